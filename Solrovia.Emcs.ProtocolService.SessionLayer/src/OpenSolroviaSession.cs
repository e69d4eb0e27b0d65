/*
 * Provides the shared base for a session with one remote address. It serializes outgoing message
 * contents, may attach a MAC from the session authenticator, and sends them through a data sender
 * that can be replaced. For a message that needs a reply, it resends the same wrapper and MAC on
 * each timer expiry until the retries run out, then aborts the session. Derived classes handle
 * incoming messages, log-on responses and end messages, and call AcknowledgeLastSentMessage when a
 * reply arrives to stop the resend cycle. One reader-writer lock guards the sender, the awaiting
 * flag and timer starts against concurrent timer callbacks.
 */
namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    using System;
    using System.Security.Cryptography;

    using Solrovia.Diagnostics;
    using Solrovia.Emcs.ProtocolService.CommonProtocol;
    using Solrovia.Emcs.ProtocolService.Contracts;
    using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    internal abstract class OpenSolroviaSession : IOpenSolroviaSession, IDisposable
    {
        #region Private Data

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly LogicalAddress protocolServiceAddress;
        private readonly LogicalAddress destinationAddress;
        private IOpenSolroviaDataSender sendConnection;

        private readonly IPortPerformanceCounters counters;
        private readonly long sessionId;
        private readonly IMessageTranslator<IOpenSolroviaMessageContents> translator;
        private readonly ProtocolTimer timeOutTimer;
        private readonly OpenProtocolType protocolType;
        /// <summary>
        /// Kept so the timer callback can resend exactly the last wrapper that needed a response,
        /// together with its MAC.
        /// </summary>
        private SessionProtocolMessage lastSentMessageData;
        private byte[] lastSentMessageMac;
        /// <summary>
        /// Reset to retries on each send that needs a response and decremented once per resend; the
        /// timer callback aborts when it reaches zero.
        /// </summary>
        private int retriesRemaining;
        private readonly int retries;
        /// <summary>
        /// Written only under the write lock; the timer callback reads it under that lock to decide
        /// whether a resend is still wanted.
        /// </summary>
        private bool awaitingResponse;

        private readonly ISessionAuthenticator authenticator;
        private readonly int controllerOffset;

        /// <summary>
        /// Guards sendConnection, awaitingResponse, the last-sent message and timer starts, so a
        /// timer resend cannot interleave with a new send or an acknowledgement.
        /// </summary>
        private readonly System.Threading.ReaderWriterLockSlim sendLock = new System.Threading.ReaderWriterLockSlim();
        private bool disposed;

        #endregion

        #region Constructors

        public OpenSolroviaSession(
            IMessageTranslator<IOpenSolroviaMessageContents> translator,
            OpenProtocolType protocolType,
            LogicalAddress protocolServiceAddress,
            LogicalAddress destinationAddress,
            IOpenSolroviaDataSender sendConnection,
            IPortPerformanceCounters counters,
            long sessionId,
            ISessionAuthenticator authenticator,
            int retries,
            int timeout,
            int controllerOffset)
        {
            this.translator = translator;
            this.protocolServiceAddress = protocolServiceAddress;
            this.destinationAddress = destinationAddress;
            this.sendConnection = sendConnection;
            this.counters = counters;
            this.sessionId = sessionId;
            this.authenticator = authenticator;
            this.protocolType = protocolType;
            this.retries = retries;
            this.controllerOffset = controllerOffset;

            // The timer is created before any send, so SendMessage and the callback can always
            // start and stop it.
            this.timeOutTimer = new ProtocolTimer(timeout, this.Counters);
            this.timeOutTimer.Elapsed += this.timeOutTimer_OnTimerElapsed;
        }

        #endregion

        #region Public Events

        public event EventHandler<OpenSolroviaSessionEndEventArgs> OnSessionAborted;

        #endregion

        #region Public Properties

        public long SessionId
        {
            get { return this.sessionId; }
        }

        public LogicalAddress RemoteAddress
        {
            get { return this.destinationAddress; }
        }

        public int MaxTimeout
        {
            // Worst-case wait given by the number of retries times the timer interval, e.g. 3
            // retries at an interval of 5000 give 15000.
            get { return this.retries * this.timeOutTimer.Interval; }
        }

        public ISessionAuthenticator Authenticator
        {
            get { return this.authenticator; }
        }

        #endregion

        #region Protected Properties

        protected LogicalAddress ProtocolServiceAddress
        {
            get { return this.protocolServiceAddress; }
        }

        protected IPortPerformanceCounters Counters
        {
            get { return this.counters; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// With retries = 3 a send sets retriesRemaining to 3; three expiries resend and count it
        /// down 3, 2, 1, 0, and the fourth expiry aborts the session with Timeout. With retries = 0
        /// the first expiry aborts.
        /// </summary>
        private void timeOutTimer_OnTimerElapsed(object sender, ProtocolTimerElapsedEventArgs e)
        {
            if (this.disposed)
            {
                return;
            }
            if (this.retriesRemaining == 0)
            {
                log.Debug("Open Solrovia Message Timed out completely.");
                if (this.counters != null) this.counters.IncrementCounter("Command.NoResponseError");
                this.lastSentMessageData = null;
                this.lastSentMessageMac = null;
                this.AbortSession(EndReason.Timeout, true);
            }
            else
            {
                this.sendLock.EnterWriteLock();
                try
                {
                    // A reply acknowledged between the timer firing and this lock being taken
                    // leaves the flag false, so nothing is resent and the timer is not restarted.
                    if (!this.awaitingResponse)
                    {
                        return;
                    }
                    if (this.lastSentMessageData != null)
                    {
                        this.sendConnection.Send(this.lastSentMessageData, this.protocolType, this.lastSentMessageMac);
                    }
                    // Restarted after each resend so the next expiry either resends again or, at
                    // zero retries, aborts.
                    this.timeOutTimer.Start();
                }
                finally
                {
                    this.sendLock.ExitWriteLock();
                }
                this.retriesRemaining--;

                log.Debug("Open Solrovia Message Timed out (" + retriesRemaining + ").");
                if (this.counters != null) this.counters.IncrementCounter("Command.TimeoutError");
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Clearing the flag and stopping the timer together under the write lock stops a
        /// concurrent timer callback from resending after the reply has been seen.
        /// </summary>
        protected void AcknowledgeLastSentMessage()
        {
            if (this.disposed)
            {
                this.timeOutTimer.Stop();
                return;
            }
            this.sendLock.EnterWriteLock();
            try
            {
                this.awaitingResponse = false;
                this.timeOutTimer.Stop();
            }
            finally
            {
                this.sendLock.ExitWriteLock();
            }
        }

        protected void SendMessage(
            IOpenSolroviaMessageContents message,
            ProtocolMessageType messageType,
            bool needsResponse,
            IOpenSolroviaDataSender sender)
        {
            if (this.disposed)
            {
                return;
            }
            // Called before the write lock is taken below, because UpdateSendConnection takes the
            // same lock itself.
            this.UpdateSendConnection(sender);
            try
            {
                // The offset is removed for the wire form and reapplied in the outer finally, so
                // the caller's message object keeps its original controller address even if
                // serialization or sending throws.
                message.ControllerAddress = message.ControllerAddress.RemoveControllerOffset(this.controllerOffset);
                byte[] data = null;
                try
                {
                    data = this.translator.GetBytes(message);
                }
                catch (System.Runtime.Serialization.SerializationException pex)
                {
                    log.Error("SendMessage ex : " + pex);
                    if (this.Counters != null) this.Counters.IncrementCounter("DeserializationError");
                }
                if (data != null)
                {
                    try
                    {
                        this.sendLock.EnterWriteLock();
                        var wrapper = new SessionProtocolMessage(messageType, new LogicalAddress(message.ControllerAddress), data);
                        byte[] mac = null;
                        if (this.authenticator != null)
                        {
                            // The MAC is computed over the payload with its first byte temporarily
                            // replaced by a fixed value, and the original byte is restored right
                            // after, so the sent data is unchanged.
                            var originalFirst = data[0];
                            data[0] = 148;
                            mac = this.authenticator.ComputeHash(data);
                            data[0] = originalFirst;

                            // An empty hash is treated as no MAC, so the sender receives null
                            // rather than an empty array.
                            if (mac.Length == 0)
                                mac = null;
                        }
                        this.sendConnection.Send(wrapper, this.protocolType, mac);
                        // Only messages that expect a reply arm the timer and are remembered for
                        // resending; others are sent once.
                        if (needsResponse)
                        {
                            this.retriesRemaining = this.retries;
                            this.awaitingResponse = true;
                            this.timeOutTimer.Start();
                            this.lastSentMessageData = wrapper;
                            this.lastSentMessageMac = mac;
                        }
                    }
                    finally
                    {
                        this.sendLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                bool isBroadcast;
                // The broadcast flag produced by reapplying the offset is not used here.
                message.ControllerAddress = message.ControllerAddress.AddControllerOffset(controllerOffset, out isBroadcast);
            }
        }

        /// <summary>
        /// A null sender keeps the current connection. The upgradeable read lock allows the
        /// comparison without blocking readers and is upgraded to a write lock only when the sender
        /// actually differs.
        /// </summary>
        protected void UpdateSendConnection(IOpenSolroviaDataSender sender)
        {
            if (sender == null)
            {
                return;
            }
            var changed = false;
            try
            {
                this.sendLock.EnterUpgradeableReadLock();
                if (this.sendConnection != sender)
                {
                    try
                    {
                        this.sendLock.EnterWriteLock();
                        this.sendConnection = sender;
                        changed = true;
                    }
                    finally
                    {
                        this.sendLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                this.sendLock.ExitUpgradeableReadLock();
            }

            // Logged after all locks are released.
            if (changed)
                log.Debug(() => "Changed Link Connection used on Open Solrovia : " + this.destinationAddress);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Raised both by callers and by the timer callback after retries are exhausted. The timer
        /// is stopped first so no resend fires during shutdown.
        /// </summary>
        public void AbortSession(EndReason reason, bool sendEnd)
        {
            log.Debug(() => "Open Solrovia Abort Session : " + reason + " (" + this.sessionId + ")");
            this.timeOutTimer.Stop();
            if (sendEnd)
            {
                // Uses the derived class's end message, which goes through the normal send path.
                this.SendEnd(reason);
            }
            if (this.OnSessionAborted != null)
            {
                try
                {
                    this.OnSessionAborted(this, new OpenSolroviaSessionEndEventArgs(this.SessionId, this.destinationAddress));
                }
                catch (System.Exception ex)
                {
                    log.Error("AbortSession ex : " + ex);
                    if (this.Counters != null) this.Counters.IncrementSeriousErrorCount("OtherErrors", ex);
                }
            }
        }

        public abstract OpenSolroviaProcessedSessionData ProcessIncomingMessage(IOpenSolroviaMessageContents message, IOpenSolroviaDataSender sender);

        public abstract void SendLogOnResponse(long nextSessionId);

        public abstract void SendEnd(EndReason reason);

        /// <summary>
        /// Returns null when there is no authenticator or the authenticator yields no encryptor.
        /// Only the low 32 bits of the id are used, packed big-endian into four bytes and padded
        /// with PKCS7.
        /// </summary>
        public byte[] EncryptNextSessionId(long nextSessionId)
        {
            if (this.Authenticator == null)
            {
                return null;
            }
            else
            {
                byte[] encryptedData = null;

                using (ICryptoTransform encryptor = this.Authenticator.CreateEncryptor(PaddingMode.PKCS7))
                {
                    if (encryptor != null)
                    {
                        byte[] bytes = BytePacker.GetBigEndianBytes((uint)nextSessionId);
                        encryptedData = encryptor.TransformFinalBlock(bytes, 0, bytes.Length);
                    }
                }

                return encryptedData;
            }
        }

        /// <summary>
        /// Inverse of EncryptNextSessionId, returning 0 when there is no authenticator or
        /// decryptor. With no padding removal, the decrypted block keeps its padding and only its
        /// first four bytes are read as a big-endian unsigned value.
        /// </summary>
        public long DecryptNextSessionId(byte[] nextSessionId)
        {
            if (this.Authenticator == null)
            {
                return 0;
            }
            else
            {
                long decryptedData = 0;

                using (
                    ICryptoTransform decryptor = this.Authenticator.CreateDecryptor(PaddingMode.None))
                {
                    if (decryptor != null)
                    {
                        byte[] bytes = decryptor.TransformFinalBlock(nextSessionId, 0, nextSessionId.Length);
                        decryptedData = BytePacker.ToUInt32FromBigEndian(bytes, 0);
                    }
                }

                return decryptedData;
            }
        }

        /// <summary>
        /// Requires an authenticator; both directions use PKCS7, so data encrypted here decrypts
        /// with DecryptIncomingData under the same authenticator.
        /// </summary>
        public byte[] EncryptOutgoingData(byte[] data)
        {
            byte[] encryptedData;
            using (ICryptoTransform encryptor = this.authenticator.CreateEncryptor(PaddingMode.PKCS7))
            {
                encryptedData = encryptor.TransformFinalBlock(data, 0, data.Length);
            }

            return encryptedData;
        }

        public byte[] DecryptIncomingData(byte[] data)
        {
            byte[] decryptedData;

            using (ICryptoTransform decryptor = this.authenticator.CreateDecryptor(PaddingMode.PKCS7))
            {
                decryptedData = decryptor.TransformFinalBlock(data, 0, data.Length);
            }

            return decryptedData;
        }

        /// <summary>
        /// Combines a message format and an encryption flag into one encoding value; formats other
        /// than the two listed map to None regardless of the flag.
        /// </summary>
        public static DataEncodingFormat ConvertFormat(MessageFormat format, bool isEncrypted)
        {
            switch (format)
            {
                case MessageFormat.Asn1DER:
                    return isEncrypted ? DataEncodingFormat.EncryptedAsn1Der : DataEncodingFormat.Asn1Der;
                case MessageFormat.BinaryPelnoZo:
                    return isEncrypted ? DataEncodingFormat.EncryptedBinaryPelnoZo : DataEncodingFormat.BinaryPelnoZo;
                default:
                    return DataEncodingFormat.None;
            }
        }

        /// <summary>
        /// Reverse mapping that drops the encryption distinction, so both plain and encrypted
        /// variants map to the same message format and anything else maps to None.
        /// </summary>
        public static MessageFormat ConvertFormat(DataEncodingFormat format)
        {
            switch (format)
            {
                case DataEncodingFormat.Asn1Der:
                case DataEncodingFormat.EncryptedAsn1Der:
                    return MessageFormat.Asn1DER;
                case DataEncodingFormat.BinaryPelnoZo:
                case DataEncodingFormat.EncryptedBinaryPelnoZo:
                    return MessageFormat.BinaryPelnoZo;
                default:
                    return MessageFormat.None;
            }
        }

        #endregion


        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Set first so timer callbacks and sends that arrive from now on return early.
                disposed = true;

                // Entering and leaving the write lock waits until any thread holding the lock has
                // released it, so the lock is not disposed while in use.
                this.sendLock.EnterWriteLock();
                try
                {
                }
                finally
                {
                    this.sendLock.ExitWriteLock();
                }
                this.sendLock.Dispose();

                this.timeOutTimer.Dispose();
                if (this.authenticator != null)
                {
                    this.authenticator.Dispose();
                }
            }
        }

        public virtual void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(false) releases nothing; the finalizer only hands this instance to a debugging
        /// helper.
        /// </summary>
        ~OpenSolroviaSession()
        {
            this.Dispose(false);
            DebuggingAsserter<OpenSolroviaSession>.DisplayAlertIfDebuggee(this);
        }

        #endregion
    }
}
