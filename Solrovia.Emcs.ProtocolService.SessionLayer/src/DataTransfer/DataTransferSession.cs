using System;
using System.Text;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.DataTransfer
{
    /// <summary>
    /// A session that transfers data (related to verifying data store (when not logged in)
    /// and downloading logic pages.
    /// Both of these operations are blocking to the controller firmware, hence a big data timeout is provided necessary however this means the client must
    /// wait long periods before knowing if the transfer has failed. Hence the retry and timeout values are independant of the underlying
    /// default ones used by the protocol service for transferring event reports.
    /// Note this class also contains some elements that are only relevant to transferring logic pages (to avoid copy/paste code. Hence this
    /// is not a clean abstract base class (but the alternative seemed worse)
    /// </summary>
    internal abstract class DataTransferSession : OpenSolroviaSession, IDisposable
    {
        /// <summary>
        /// Owned by the session and closed in Dispose; this may be null, as with a failed session.
        /// </summary>
        private readonly System.IO.Stream dataStore;
        private readonly int maximumBlockSize;
        private readonly ProtocolTimer sessionIdleTimeoutTimer;
        private readonly DataEncodingFormat dataFormat;

        #region Properties
        protected int MaximumBlockSize
        {
            get { return maximumBlockSize; }
        }

        protected DataEncodingFormat DataFormat
        {
            get { return dataFormat; }
        }

        public System.IO.Stream DataStore
        {
            get { return dataStore; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The retry and timeout values given here apply only to this session, separate from the
        /// service's defaults for event traffic.
        /// </summary>
        public DataTransferSession(
            LogicalAddress protocolServiceAddress,
            LogicalAddress destinationAddress,
            IOpenSolroviaDataSender sendConnection,
            IPortPerformanceCounters counters,
            long transferId,
            System.IO.Stream dataStore,
            ISessionAuthenticator authenticator,
            int maximumBlockSize,
            DataEncodingFormat dataFormat,
            int retries,
            int timeout,
            int controllerOffset)
            : base(new DataTransferTranslator(), OpenProtocolType.OpenDataTransfer, protocolServiceAddress, destinationAddress, sendConnection, counters, transferId, authenticator, retries, timeout, controllerOffset)
        {
            this.dataStore = dataStore;
            this.maximumBlockSize = maximumBlockSize;
            this.dataFormat = dataFormat;

            // start the session idle timeout timer
            sessionIdleTimeoutTimer = new ProtocolTimer(54, 30000, counters);
            sessionIdleTimeoutTimer.Elapsed += new EventHandler<ProtocolTimerElapsedEventArgs>(sessionIdleTimeoutTimer_Elapsed);
            sessionIdleTimeoutTimer.Start();
        }
        #endregion

        #region SendMessage
        /// <summary>
        /// All data transfer output should go through here, so that every send restarts the idle
        /// timer and is given the right protocol message type.
        /// </summary>
        protected void SendMessage(DataTransferMessageBase message)
        {
            // restart the session idle timeout timer first, as we are sending data rather than receiving
            // if the connection is restablised
            sessionIdleTimeoutTimer.Start();

            bool pingBackOnFailure = false;

            // Only Data and Challenge ask for a ping back when a send fails, to check that the
            // link is still up.
            if (message.MessageType == OpenDataTransferMessageType.Data || message.MessageType == OpenDataTransferMessageType.Challenge)
            {
                // If there was a remote failure sending the message, we need to ping back to verify connection
                // is still alive, hnece we identify 'Challenge' and 'Data' as two messages requiring ping back
                pingBackOnFailure = true;
            }

            ProtocolMessageType outMessageType;
            // Logon, challenge and end messages all go out as LogonMessage; unknown types go out
            // as None.
            switch (message.MessageType)
            {
                case OpenDataTransferMessageType.LogOn:
                case OpenDataTransferMessageType.LogOnResponse:
                case OpenDataTransferMessageType.Challenge:
                case OpenDataTransferMessageType.ChallengeResponse:
                case OpenDataTransferMessageType.End:
                    outMessageType = ProtocolMessageType.LogonMessage;
                    break;
                case OpenDataTransferMessageType.Data:
                    outMessageType = ProtocolMessageType.UChannelMessage;
                    break;
                case OpenDataTransferMessageType.Acknowledge:
                    outMessageType = ProtocolMessageType.UChannelAcknowledgeMessage;
                    break;
                default:
                    outMessageType = ProtocolMessageType.None;
                    break;
            }
            base.SendMessage(message, outMessageType, pingBackOnFailure, null);
        }

        /// <summary>
        /// The success logon response. A session key is included only when there is an
        /// authenticator, and the next session id is encrypted by the base session.
        /// </summary>
        public void SendLogOnResponse(long nextSessionId, byte[] dataCrc, int dataSize)
        {
            byte[] sessionKey = null;
            if (Authenticator != null)
            {
                sessionKey = Authenticator.GenerateEncryptedSessionKey();
            }

            var response = new DataTransferLogOnResponseMessage(ProtocolServiceAddress, RemoteAddress, this.SessionId, LogOnResult.Success, FailReason.None,
                nextSessionId, dataCrc, sessionKey, null, dataSize, base.EncryptNextSessionId(nextSessionId));
            log.Debug(() => string.Format("Logon Response={0} Address={1} CID={2} Next CID={3}", response.Result, RemoteAddress, SessionId, nextSessionId));

            SendMessage(response);
        }

        public override void SendEnd(EndReason reason)
        {
            var outMessage = new DataTransferEndMessage(ProtocolServiceAddress, RemoteAddress, this.SessionId, reason);
            log.Debug(() => string.Format("Data Transfer End Send : {0}", outMessage.Reason));
            SendMessage(outMessage);
        }
        #endregion

        /// <summary>
        /// The timer is stopped and unhooked before aborting, so a late tick cannot abort the same
        /// session twice.
        /// </summary>
        void sessionIdleTimeoutTimer_Elapsed(object sender, ProtocolTimerElapsedEventArgs e)
        {
            sessionIdleTimeoutTimer.Stop();
            sessionIdleTimeoutTimer.Elapsed -= new EventHandler<ProtocolTimerElapsedEventArgs>(sessionIdleTimeoutTimer_Elapsed);
            AbortSession(EndReason.Timeout, true);
        }

        /// <summary>
        /// Failures during cleanup are counted but never thrown, and the base class is always
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    sessionIdleTimeoutTimer.Stop();
                    sessionIdleTimeoutTimer.Dispose();
                    // The null check is needed because FailedSession passes no data store.
                    if (dataStore != null)
                        dataStore.Close();
                }
            }
            catch (Exception ex)
            {
                // Counting the error must not throw from Dispose, so any exception here is
                // swallowed.
                try
                {
                    if (Counters != null)
                        Counters.IncrementCriticalErrorCount("OtherErrors", ex);
                }
                catch { }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The finalizer runs only when Dispose was never called, and only unmanaged cleanup is
        /// valid on this path.
        /// </summary>
        ~DataTransferSession()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
            //asserts (breaks in debugger) only if debugger is attached
            DebuggingAsserter<DataTransferSession>.DisplayAlertIfDebuggee(this);
        }

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
