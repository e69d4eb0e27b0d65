using System;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.DataTransfer;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol
{
    /// <summary>
    /// Event session that exists only to tell a controller its logon failed; it accepts no traffic
    /// and sends no end or acknowledge messages.
    /// </summary>
    internal sealed class FailedEventSession : EventSession
    {
        readonly FailReason failureReason;

        internal FailReason FailureReason
        {
            get { return failureReason; }
        }

        /// <summary>
        /// The base values below give it no events, a zero-length unconfirmed window and zero
        /// timeouts, since it only sends a failed logon response.
        /// </summary>
        public FailedEventSession(
            LogicalAddress protocolServiceAddress,
            LogicalAddress destinationAddress,
            IOpenSolroviaDataSender sendConnection,
            IPortPerformanceCounters counters,
            long conversationId,
            ISessionAuthenticator authenticator,
            FailReason failureReason,
            int controllerOffset) :
            // I have passed no events to send, (null)
            // Max Unconfirmed Flow to 0, 1- Events, 0 - Bytes. 
            // I have set the ack timeout to zero, this is because it isnt relevant, when the connection fails it is never used,
            //    if the previous total retries is exceeded, then it fails anyway so the new ack timeout and total retries isnt used
            //    a block is allocated to an event infinitely until it is acknowledged, so total retries only applies to a nak
            base(
                protocolServiceAddress,
                destinationAddress,
                sendConnection,
                counters,
                conversationId,
                authenticator,
                0, new TimeSpan(0, 0, 0), new TimeSpan(0, 0, 0),
                false /*own end id hardcoded to false!!*/,
                false /*authenticate upload hardcoded to false for now!!*/,
                1, 1000, null, new TimeSpan(0, 0, 0),
                controllerOffset)
        {
            // Kept so the logon response can report why the logon was refused.
            this.failureReason = failureReason;
        }

        #region IOpenSolroviaConnection Implementation
        /// <summary>
        /// Anything arriving on this session is rejected by throwing; callers must not route
        /// controller traffic here.
        /// </summary>
        public override OpenSolroviaProcessedSessionData ProcessIncomingMessage(
            IOpenSolroviaMessageContents message,
            IOpenSolroviaDataSender sender)
        {
            throw new NotSupportedException("Cannot receive data on a failed event connection");
        }

        /// <summary>
        /// Always reports LogOnResult.Fail together with the stored reason, whatever the caller
        /// intended.
        /// </summary>
        public override void SendLogOnResponse(long nextSessionId)
        {
            SendLogOnResponse(nextSessionId, LogOnResult.Fail, this.FailureReason);
        }
        #endregion

        #region IEventActions Members

        /// <summary>
        /// Ending is not part of a failed session's life; this throws instead of sending.
        /// </summary>
        public override void SendEnd(EndReason reason)
        {
            throw new NotSupportedException("Cannot send an end message on a failed event connection");
        }

        /// <summary>
        /// A failed session has no events to acknowledge, so this throws rather than sending
        /// anything.
        /// </summary>
        public override void SendEventAcknowledge(long sequenceId, bool isNewMessage)
        {
            throw new NotSupportedException("Cannot send an event acknowledge message on a failed event connection");
        }
        #endregion
    }
}
