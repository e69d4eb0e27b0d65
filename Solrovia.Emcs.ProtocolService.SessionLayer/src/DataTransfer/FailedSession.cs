/*
 * Represents a data transfer session created after a logon has failed; its only job is to send the
 * controller a logon response with LogOnResult.Fail and the stored reason. It passes the base no
 * data store, a zero block size and no encoding, with one retry and a 1000 timeout, so no data can
 * ever be sent. The base constructor still starts the idle timer. Any incoming message throws
 * NotSupportedException.
 */
using System;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.DataTransfer
{
    /// <summary>
    /// The Failed session type is created when a logon operation has failed for some reason,
    /// and the failed session allows the controller to be informed of the failure appropriately.
    /// </summary>
    internal sealed class FailedSession : DataTransferSession
    {
        /// <summary>
        /// The reason sent to the controller in the failed logon response.
        /// </summary>
        readonly FailReason failureReason;

        internal FailReason FailureReason
        {
            get { return failureReason; }
        }

        public FailedSession(
            LogicalAddress protocolServiceAddress,
            LogicalAddress destinationAddress,
            IOpenSolroviaDataSender sendConnection,
            IPortPerformanceCounters counters,
            long transferId,
            ISessionAuthenticator authenticator,
            FailReason failureReason,
            int controllerOffset) :
            base(
            protocolServiceAddress,
            destinationAddress,
            sendConnection,
            counters,
            transferId,
            null,
            authenticator,
            0,
            DataEncodingFormat.None,
            1,
            1000,
            controllerOffset)
        {
            this.failureReason = failureReason;
        }

        #region IOpenSolroviaConnection Implementation
        /// <summary>
        /// Incoming messages are never expected on this session, so receiving one throws.
        /// </summary>
        public override OpenSolroviaProcessedSessionData ProcessIncomingMessage(
            IOpenSolroviaMessageContents message,
            IOpenSolroviaDataSender sender)
        {
            throw new NotSupportedException("Cannot receive data on a failed data transfer connection");
        }

        public override void SendLogOnResponse(long nextSessionId)
        {
            byte[] sessionKey = null;
            if (Authenticator != null)
            {
                sessionKey = Authenticator.GenerateEncryptedSessionKey();
            }

            // The response carries no CRC and a data size of 0. A session key is included only
            // when an authenticator exists, and the next session id is encrypted by the base.
            var response = new DataTransferLogOnResponseMessage(ProtocolServiceAddress, RemoteAddress, this.SessionId, LogOnResult.Fail, this.FailureReason, nextSessionId, null, sessionKey, null, 0, base.EncryptNextSessionId(nextSessionId));
            log.Debug(() => string.Format("Logon Response={0} Address={1} CID={2} Next CID={3}", response.Result, RemoteAddress, SessionId, nextSessionId));

            base.SendMessage(response);
        }
        #endregion

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
