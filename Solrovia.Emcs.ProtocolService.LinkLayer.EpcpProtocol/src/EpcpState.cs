namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
    using System;
    using Solrovia.Emcs.ProtocolService.CommonProtocol;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Diagnostics;
    using System.Reflection;
    using System.Threading;
    using System.Collections.Generic;

    /// <summary>
    /// Base class for EPCP states.  Defines the interface for EPCP states.
    /// States govern the behaviour of EPCP man-machine interface and protocol
    /// logic.  Declared abstact, since no general behaviour is defined.
    /// </summary>

    internal abstract class EpcpState : IDataReceiver, IConnectionEventReceiver, IDisposable
    {
        // Static members
        static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        // Internal member data
        readonly ReaderWriterLockSlim rwl = new ReaderWriterLockSlim();
        /// <summary>
        /// Used unchecked after construction, since the constructor throws on a null set; the null
        /// tests below only matter for states built by the copy constructor.
        /// </summary>
        readonly IPortPerformanceCounters counters;
        readonly Mutex lastSentMessageLock = new Mutex();
        FlowControlState localFlowControlStatus;
        FlowControlState remoteFlowControlStatus;
        bool transmitSequenceId;
        bool receiveSequenceId;
        byte transmitterId;

        /// <summary>
        /// The count of messages received in the last EPCP data message.  For purposes of acknowledgement
        /// of the last message received.
        /// </summary>
        int numberOfMessagesAcked;

        /// <summary>
        /// The last data message sent, if any is pending
        /// </summary>
        RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> lastSentDataMessage;

        /// <summary>
        /// The last EPCP control message sent.
        /// </summary>
        RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> lastSentControlMessage;

        readonly EpcpConfiguration connectionConfiguration;
        readonly EpcpConnection epcpConnection;
        readonly EpcpMessageFactory messageTranslator = new EpcpMessageFactory();
        readonly MessageBuilder<EpcpMessage> messageBuilder;

        readonly CpuCardPortDeviceType deviceType = CpuCardPortDeviceType.EnhancedCpuCardPort;

        long disposed;

        /// <summary>
        /// Method for sending generic application data to the RTU
        /// </summary>
        /// <param name="message">Generic data message to be sent</param>
        /// <param name="moreDataPending"/>
        /// <returns></returns>
        public abstract SendResult Send(IProtocolMessage message, Boolean moreDataPending);

        /// <summary>
        ///Property indicating the current port connection status to the RTU 
        /// </summary>

        public abstract ConnectionState ConnectionStatus { get; }

        /// <summary>
        /// Property indicating whether the port is allowed to send data to the RTU.
        /// This depends not only on the connection state of the port, but the state
        /// of protocol level flow control.  The protocol declared the status of port
        /// flow control with this property.
        /// </summary>

        public abstract Boolean IsClearToSend { get; set; }

        /// <summary>
        /// Method for connection attempt
        /// </summary>
        /// <returns>Connection Attempt Status</returns>
        public abstract Boolean Connect();

        /// <summary>
        /// Method for disconnection attempt
        /// </summary>
        /// <returns>Dsiconnection Attempt Status</returns>
        public abstract Boolean Disconnect();
        internal abstract void SendPeriodicPoll();
        internal abstract int PollTime { get; }

        // From IDataReceiver
        /// <summary>
        /// Disconnected notification.  The lower layer has been disconnected.
        /// </summary>
        public abstract void Disconnected();

        /// <summary>
        /// Permission to send has been received
        /// </summary>
        public abstract void ClearToSend();

        /// <summary>
        /// Receive data from lower layer
        /// </summary>
        /// <param name="message"></param>
        /// <param name="morePending"/>
        /// <returns></returns>
        public abstract bool ReceiveData(IProtocolMessage message, Boolean morePending);

        /// <summary>
        /// Set once by Dispose. Afterwards the flow-control getters and the send paths answer with
        /// fixed values, so callers never reach the disposed locks.
        /// </summary>
        protected Boolean IsDisposed { get { return Interlocked.Read(ref disposed) != 0; } }

        protected EpcpConfiguration ConnectionConfiguration { get { return this.connectionConfiguration; } }

        protected EpcpConnection EpcpConnection { get { return this.epcpConnection; } }

        protected IPortPerformanceCounters Counters { get { return this.counters; } }

        /// <summary>
        /// A transmitterId of 0 means no id is chosen yet. Connected and BuildIncomingMessage pick
        /// one on first use.
        /// </summary>
        public EpcpState(EpcpConnection connection, EpcpConfiguration configuration,
            int transmitterId, IPortPerformanceCounters counters)
        {
            if (counters == null)
                throw new ArgumentNullException("counters");

            this.counters = counters;
            this.epcpConnection = connection;
            this.connectionConfiguration = configuration;
            this.localFlowControlStatus = FlowControlState.ClearToSend;
            // Replaces the field initializer's default with the configured device type.
            deviceType = configuration.DeviceType;
            this.transmitterId = (byte)transmitterId;

            // Both sequence bits start false. This matches the PollWithResetSequence that
            // Connected sends.
            ResetSequenceIds();
            messageBuilder = new MessageBuilder<EpcpMessage>(messageTranslator, this.counters, "ReceiveParseErrors");
        }

        /// <summary>
        /// Copy constructor for state.  Used for recreating a state when there is a change of 
        /// connection state.
        /// 
        /// When a new EPCP connection is initiated to a device it no longer an issue of whether the
        /// two stations which should be communicating are actually communicating.  This is because,
        /// when two stations negotiate an EPCP connection, a location in the deviceId space is allocated
        /// to a single station and can therefore use the alleviate the following problem: A device that's
        /// off line will the last message it sent to the pco until it comes back on line.  When it does this
        /// sequence number will be out of sync.  The pco is expecting to see a message with a new sequence 
        /// number but instead sees the previous message.  Since the sequence number is the same the message
        /// is discarded.
        /// </summary>
        /// <param name="state"></param>
        public EpcpState(EpcpState state)
        {
            // The new state takes over the old one's sequence bits, ack count, pending retry
            // monitors and message builder, so a state change does not restart the sequencing.
            if (state == null)
                throw new ArgumentNullException("state");

            this.epcpConnection = state.epcpConnection;

            this.localFlowControlStatus = state.LocalFlowControlStatus;
            this.remoteFlowControlStatus = state.RemoteFlowControlStatus;
            this.transmitSequenceId = state.transmitSequenceId;
            this.receiveSequenceId = state.receiveSequenceId;
            this.numberOfMessagesAcked = state.numberOfMessagesAcked;

            // Most likely there shouldn't be any unacknowledge messages.
            //
            RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> oldDataMonitor, oldControlMonitor;
            try
            {
                state.lastSentMessageLock.WaitOne();
                oldDataMonitor = state.lastSentDataMessage;
                state.lastSentDataMessage = null;
                oldControlMonitor = state.lastSentControlMessage;
                state.lastSentControlMessage = null;
            }
            finally
            {
                state.lastSentMessageLock.ReleaseMutex();
            }

            try
            {
                lastSentMessageLock.WaitOne();

                this.lastSentDataMessage = adoptMonitor(oldDataMonitor, state.ConnectionConfiguration, state.counters);
                this.lastSentControlMessage = adoptMonitor(oldControlMonitor, state.ConnectionConfiguration, state.counters);
            }
            finally
            {
                lastSentMessageLock.ReleaseMutex();
            }

            this.connectionConfiguration = state.ConnectionConfiguration;
            this.counters = state.counters;
            this.messageBuilder = state.messageBuilder;
            this.transmitterId = state.transmitterId;

            this.deviceType = state.deviceType;
        }

        /// <summary>
        /// Moves a pending message from a monitor of another state to a monitor reporting to this state.
        /// </summary>
        RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> adoptMonitor(
            RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> old,
            EpcpConfiguration configuration, IPortPerformanceCounters monitorCounters)
        {
            if (old == null)
                return null;

            RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> adopted = null;
            EpcpMessage pending = old.LastSentMessage;
            if (pending != null)
                adopted = new RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs>(
                    88, pending, configuration.ResponseTimeout, configuration.Retries,
                    lastSentMessage_OnMessageTimedOut, monitorCounters);

            old.ReceivedAcknowledge();
            old.Dispose();
            return adopted;
        }

        /// <summary>
        /// Property for local flow control status.  This is the condition which the PCO wants the
        /// device attached to it to maintain.  If the previous state was ClearToSend and the port is
        /// asked to go into XOff, the protocol will need to be executed to declare the port into this
        /// state.
        /// </summary>
        /// 
        public FlowControlState LocalFlowControlStatus
        {
            get
            {
                // Checked before the lock: entering a disposed ReaderWriterLockSlim throws
                // ObjectDisposedException.
                if (IsDisposed)
                    return FlowControlState.ClearToSend;

                rwl.EnterReadLock();
                try { return this.localFlowControlStatus; }
                finally { rwl.ExitReadLock(); }
            }
            set
            {
                rwl.EnterWriteLock();
                try { this.localFlowControlStatus = value; }
                finally { rwl.ExitWriteLock(); }
            }
        }

        /// <summary>
        /// Property for remote Device flow control status.  This is the flow control status of the
        /// device attached to the PCO.  When this value changes the local capability to flow control
        /// the protocol state should also change.  This may require protocol intervention.
        /// </summary>
        /// 

        public FlowControlState RemoteFlowControlStatus
        {
            get
            {
                if (IsDisposed)
                    return FlowControlState.ClearToSend;

                rwl.EnterReadLock();
                try { return this.remoteFlowControlStatus; }
                finally { rwl.ExitReadLock(); }
            }
            set
            {
                // The poll is sent after the write lock is released. SendPoll ends in
                // sendEpcpMessage, which enters the same non-recursive lock, so sending inside it
                // would throw LockRecursionException.
                Boolean changed = false;
                rwl.EnterWriteLock();
                try { if (this.remoteFlowControlStatus != value) { this.remoteFlowControlStatus = value; changed = true; } }
                finally { rwl.ExitWriteLock(); }

                // A poll is sent only on a real change. Assigning the current value again sends
                // nothing.
                if (changed)
                {
                    if (value == FlowControlState.ClearToSend)
                        SendPoll(EpcpMessage.PollType.Poll);
                    else
                        SendPoll(EpcpMessage.PollType.XOffPoll);
                }
            }
        }

        /// <summary>
        /// Generate a random transmitter id in the range 1 - 13.
        /// </summary>
        /// <returns></returns>
        static byte GenerateRandomTransmitterId()
        {
            // Next(13) yields 0..12, so the result is 1..13 and never 0, the "not yet chosen"
            // value.
            Random rand = new Random(DateTime.Now.Millisecond);
            return (byte)(rand.Next(13) + 1);
        }

        /// <summary>
        /// Given the reserved id provided by the RTU initialize the transmitter Id
        /// for the PCO.
        /// </summary>
        /// <param name="reservedId"></param>
        void initializeTransmitterId(byte reservedId)
        {
            byte id = GenerateRandomTransmitterId();
            // The chosen id must differ from the peer's. If it collides, step down by one, or wrap
            // to 14 when it is 1. So reserved 5 with random 5 gives 4, and reserved 1 with random
            // 1 gives 14. The final range is 1..14. A reservedId of 0 can never collide.
            if (id == reservedId)
            {
                if (id > 1)
                    --id;
                else
                    id = 14;

            }
            this.transmitterId = id;
        }

        /// <summary>
        /// Process an incoming poll operation and send a response
        /// </summary>
        /// <param name="pollType"></param>
        void sendPollAcknowledge(EpcpMessage.PollType pollType)
        {
            EpcpControlMessage controlMsg = new EpcpControlMessage(deviceType, 0,
                this.ConnectionConfiguration.GetAddressBytes());

            // While this side is XOff, a plain Poll is answered as an XOffPoll so the peer learns
            // it must hold off. Any other poll type is echoed unchanged.
            if (LocalFlowControlStatus == FlowControlState.XOff && pollType == EpcpMessage.PollType.Poll)
            {
                controlMsg.PollResponseMethod = EpcpMessage.PollType.XOffPoll;
            }
            else
            {
                controlMsg.PollResponseMethod = pollType;
            }

            // Poll acknowledgements are never themselves acknowledged, so no retry monitor is set
            // up.
            sendEpcpControlMessage(controlMsg, false);
        }

        /// <summary>
        /// Send an EPCP message of any type, this is the most basic message sending 
        /// functionality in the protocol. 
        /// </summary>
        /// <param name="message"></param>
        /// <param name="moreMessagesPending"></param>
        /// <returns>A value from the SendResult enum indicating status of transmission
        /// attempt.</returns>
        SendResult sendEpcpMessage(EpcpMessage message, Boolean moreMessagesPending)
        {
            // After disposal this reports Success and sends nothing, so callers do not retry.
            if (IsDisposed)
                return SendResult.Success;
            // Pack the message contents
            //
            message.TransmitterId = this.transmitterId;

            rwl.EnterWriteLock();
            try
            {
                message.IsReceiveSequenceNumberSet = this.receiveSequenceId;
                message.IsTransmitSequenceNumberSet = this.transmitSequenceId;
                message.SubMessagesAcknowledgedInLastMessage = (byte)this.numberOfMessagesAcked;
            }
            finally
            {
                rwl.ExitWriteLock();
            }

            message.UseGuardCharacter = true;

            Byte[] buffer = message.GetBytes();
            if (Counters != null)
                Counters.IncrementCounter("SentBytes", buffer.LongLength);

            return epcpConnection.LowerLayerConnection.Send(new ProtocolMessage(buffer), moreMessagesPending);
        }

        /// <summary>
        /// Send an EPCP control message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="acknowledgeExpected">If true this method will add a control message 
        /// to the list of messages awaiting an acknowledge.</param>
        /// <returns>A value from the SendResult enum indicating status of transmission
        /// attempt.</returns>
        SendResult sendEpcpControlMessage(EpcpControlMessage message, Boolean acknowledgeExpected)
        {
            if (IsDisposed)
                return SendResult.Success;

            // Only one control message is tracked at a time. A new tracked send replaces the
            // previous monitor, which is disposed outside the mutex.
            if (acknowledgeExpected)
            {
                RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> tempMonitor;
                try
                {
                    lastSentMessageLock.WaitOne();
                    tempMonitor = lastSentControlMessage;

                    lastSentControlMessage = new RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs>(
                        88, message,
                        this.ConnectionConfiguration.ResponseTimeout, this.ConnectionConfiguration.Retries,
                        lastSentMessage_OnMessageTimedOut, this.Counters);
                }
                finally
                {
                    lastSentMessageLock.ReleaseMutex();
                }

                if (tempMonitor != null)
                    tempMonitor.Dispose();
            }

            SendResult answer = sendEpcpMessage(message, false);
            // Counting and logging happen only for a result other than the enum's zero value.
            if (answer != 0)
            {
                if (Counters != null)
                    Counters.IncrementCounter("SendControlMessageCount");

                log.Debug(() => string.Format("EPCP control message sent : " + message.DebugString()));
            }
            return answer;
        }

        /// <summary>
        /// Respond to a timeout of the message last sent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lastSentMessage_OnMessageTimedOut(Object sender, EpcpMessageTimeoutEventArgs e)
        {

            // No reason to go looking for things to do is there is nothing to do.
            if (IsDisposed)
                return;

            // A timeout from a monitor that has already been replaced still arrives here. It is
            // matched against the current data monitor below.
            RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> monitor = (RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs>)sender;
            if (monitor != null)
            {
                if (Counters != null)
                    Counters.IncrementWarningCount("SendTimeoutErrors", "(" + monitor.RetriesLeft.ToString() + ") : " + e.ElapsedMessage.DebugString());

                // check for the retries
                if (monitor.RetriesLeft > 1)
                {
                    EpcpMessage msg = e.ElapsedMessage;
                    if (msg != null)
                        sendEpcpMessage(msg, false);
                }
                else
                {
                    if (Counters != null)
                        Counters.IncrementWarningCount("SendErrors", "EPCP message send failure : " + e.ElapsedMessage.DebugString());

                    // force acknowledge...simply to dispose of the timer and remove the references.
                    monitor.ReceivedAcknowledge();

                    Boolean wasTheDataMessage;
                    var removedSubMessages = new List<EpcpDataSubMessage>();

                    RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> monitorToDispose;
                    try
                    {
                        lastSentMessageLock.WaitOne();
                        // Only the current data or control monitor is cleared. A monitor that has
                        // already been replaced is ignored.
                        if (monitor == this.lastSentDataMessage)
                        {
                            var dataMessage = this.lastSentDataMessage.LastSentMessage as EpcpDataMessage;
                            if (dataMessage != null)
                                removedSubMessages = new List<EpcpDataSubMessage>(dataMessage.SubMessages);

                            monitorToDispose = this.lastSentDataMessage;
                            this.lastSentDataMessage = null;
                            wasTheDataMessage = true;
                        }
                        else if (monitor == this.lastSentControlMessage)
                        {
                            wasTheDataMessage = false;
                            monitorToDispose = this.lastSentControlMessage;
                            this.lastSentControlMessage = null;
                        }
                        else
                        {
                            return;
                        }
                    }
                    finally
                    {
                        lastSentMessageLock.ReleaseMutex();
                    }

                    if (monitorToDispose != null)
                        monitorToDispose.Dispose();

                    if (wasTheDataMessage)
                    {
                        log.Warn("EPCP Data timeout : " + monitor.LastSentMessage?.ToString());

                        // Every submessage of the failed data message is handed back as a failed
                        // delivery. Clear-to-send is then restored so queued data can flow again.
                        foreach (var subMessage in removedSubMessages)
                        {
                            this.epcpConnection.DelayedSendFailed(subMessage.MessageBuffer);
                        }
                        EpcpConnection.SetClearToSend(true);
                    }
                    else
                    {
                        log.Warn("EPCP Control timeout : " + monitor.LastSentMessage?.ToString());

                        // Exhausted retries on a control message, such as a poll, are reported as
                        // a lost connection.
                        GeneratePortEvent(ConnectionEventType.ConnectionLost, false);
                    }
                }
            }
        }

        /// <summary>
        /// Determine if the actual poll acknowledge matches the type of the poll sent.
        /// </summary>
        /// <param name="lastPollMethod"></param>
        /// <param name="thisPollResponseMethod"></param>
        /// <returns></returns>
        static bool doesPollResponseMatchLastPoll(EpcpMessage.PollType lastPollMethod,
            EpcpMessage.PollType thisPollResponseMethod)
        {
            // Poll and XOffPoll answer each other, because a responder in XOff turns a Poll into
            // an XOffPoll (see sendPollAcknowledge). Any other type matches only itself.
            if (lastPollMethod == thisPollResponseMethod)
                return true;

            if (lastPollMethod == EpcpMessage.PollType.XOffPoll &&
                thisPollResponseMethod == EpcpMessage.PollType.Poll)
                return true;

            if (lastPollMethod == EpcpMessage.PollType.Poll &&
                thisPollResponseMethod == EpcpMessage.PollType.XOffPoll)
                return true;

            return false;
        }

        /// <summary>
        /// Determine how to respond when a poll acknowledge message is received.  If an unacknowledged
        /// message was outstanding free the resources and act based on the contents of the acknowledge.
        /// </summary>
        /// <param name="pollResponseMethod"></param>
        void processPollResponse(EpcpMessage.PollType pollResponseMethod)
        {
            bool removedExpectedAcknowledgement = false;
            RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> monitorToDispose = null;
            // Only a response matching the outstanding control message clears it. A non-matching
            // response leaves the monitor timing.
            try
            {
                lastSentMessageLock.WaitOne();
                if (lastSentControlMessage != null)
                {
                    if (doesPollResponseMatchLastPoll(lastSentControlMessage.LastSentMessage.PollMethod, pollResponseMethod))
                    {
                        removedExpectedAcknowledgement = true;
                        monitorToDispose = this.lastSentControlMessage;
                        this.lastSentControlMessage = null;
                    }
                }
            }
            finally
            {
                lastSentMessageLock.ReleaseMutex();
            }

            // Acknowledged and disposed outside the mutex, so the mutex is held only for the swap.
            if (monitorToDispose != null)
            {
                monitorToDispose.ReceivedAcknowledge();
                monitorToDispose.Dispose();
            }

            if (removedExpectedAcknowledgement)
            {
                switch (pollResponseMethod)
                {
                    case EpcpMessage.PollType.Poll:
                        break;
                    // The peer accepted the sequence reset. Clear both bits locally, then send a
                    // plain Poll that again expects an acknowledgement.
                    case EpcpMessage.PollType.PollWithResetSequence:
                        ResetSequenceIds();
                        SendPoll(EpcpMessage.PollType.Poll);
                        break;
                    case EpcpMessage.PollType.XOffPoll:
                        break;
                }
            }
        }

        /// <summary>
        /// Build and send a poll with an outstanding acknowledge to be received.
        /// </summary>
        /// <param name="pollType"></param>
        protected void SendPoll(EpcpMessage.PollType pollType)
        {
            EpcpControlMessage controlMsg = new EpcpControlMessage(deviceType, 0,
                this.ConnectionConfiguration.GetAddressBytes());

            // This is sent as a tracked control message. It replaces any control message still
            // awaiting acknowledgement.
            controlMsg.PollMethod = pollType;
            sendEpcpControlMessage(controlMsg, true);
        }

        /// <summary>
        /// Logic to perform the sequence synchronization procedure when a new associate is
        /// read.
        /// </summary>
        protected void ResetSequenceIds()
        {
            if (IsDisposed)
                return;

            log.Debug("Reset EPCP Rx, Tx");

            if (Counters != null)
                Counters.IncrementCounter("SequenceReset");

            rwl.EnterWriteLock();
            try
            {
                this.transmitSequenceId = false;
                this.receiveSequenceId = false;
            }
            finally
            {
                rwl.ExitWriteLock();
            }
        }

        protected SendResult SendEpcpDataMessage(EpcpDataMessage message, Boolean moreMessagesPending)
        {
            if (IsDisposed)
                return SendResult.Success;

            // An empty data message is refused with DataError before flow control or monitors are
            // touched.
            if (message.SubMessages.Count <= 0)
                return SendResult.DataError;

            // Clear-to-send is dropped while a data message is outstanding. It is raised again by
            // its acknowledgement or by final timeout.
            this.EpcpConnection.SetClearToSend(false);

            RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> tempMonitor = null;
            try
            {
                lastSentMessageLock.WaitOne();
                // Only one data message is tracked. A still-pending one is force-acknowledged and
                // disposed without reporting its submessages as failed.
                if (this.lastSentDataMessage != null)
                {
                    tempMonitor = this.lastSentDataMessage;
                    this.lastSentDataMessage = null;
                }

                this.lastSentDataMessage = new RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs>(
                        88, message, this.ConnectionConfiguration.ResponseTimeout, this.ConnectionConfiguration.Retries,
                        lastSentMessage_OnMessageTimedOut, this.Counters);
            }
            finally
            {
                lastSentMessageLock.ReleaseMutex();
            }

            if (tempMonitor != null)
            {
                tempMonitor.ReceivedAcknowledge();
                tempMonitor.Dispose();
            }

            SendResult answer = sendEpcpMessage(message, moreMessagesPending);
            if (answer != 0)
            {
                if (Counters != null)
                {
                    Counters.IncrementCounter("SendDataMessageCount");
                    log.Debug(() => string.Format("EPCP data message sent={0}", message.DebugString()));
                }

            }
            return answer;
        }

        protected EpcpMessage BuildIncomingMessage(byte[] data)
        {
            EpcpMessage poll = this.messageBuilder.CreateMessage(data);

            if (poll != null)
            {
                // The first message received while no id is chosen picks one that differs from the
                // sender's.
                if (transmitterId == 0)
                {
                    // Still not initialized
                    initializeTransmitterId(poll.TransmitterId);
                }

                // A message carrying this side's own transmitter id is its own echo. It is
                // dropped, and a new id different from the echoed one is chosen. Callers must
                // expect null here as well as for unparseable data.
                if (poll.TransmitterId == this.transmitterId)
                {
                    log.Debug("EPCP loop-back message received.");
                    if (Counters != null)
                        Counters.IncrementCounter("ReceiveLoopbackMessageCount");

                    initializeTransmitterId(poll.TransmitterId);
                    return null;
                }
            }

            return poll;
        }


        protected bool IsDataMessageNew(EpcpDataMessage message)
        {
            // A data message is new when its transmit bit equals the expected receive bit.
            // Accepting it flips the receive bit, so a retransmission with the same bit is then
            // seen as a repeat.
            if (message.IsTransmitSequenceNumberSet == this.receiveSequenceId)
                return true;

            return false;
        }

        protected void SendDataMessageAcknowledge(EpcpDataMessage message)
        {
            if (IsDisposed)
                return;

            EpcpControlMessage dataAcknowledge = new EpcpControlMessage(deviceType, 0, null);
            dataAcknowledge.PollMethod = EpcpMessage.PollType.NotIncluded;
            dataAcknowledge.PollResponseMethod = message.PollMethod;

            int numSubMessages;
            // A new message flips the receive bit and records its submessage count. For example,
            // accepting 3 submessages makes every later send report 3 until the next new message.
            if (IsDataMessageNew(message))
            {
                // Piggybacks an XOffPoll on the acknowledgement so the peer stops while this side
                // is XOff.
                if (LocalFlowControlStatus == FlowControlState.XOff)
                {
                    dataAcknowledge.PollMethod = EpcpMessage.PollType.XOffPoll;
                }

                numSubMessages = message.SubMessages.Count;
                rwl.EnterWriteLock();

                try
                {
                    this.receiveSequenceId = !this.receiveSequenceId;
                    this.numberOfMessagesAcked = numSubMessages;
                }
                finally
                {
                    rwl.ExitWriteLock();
                }
            }
            else
            {
                // A repeat is acknowledged again with the previously recorded count. This lets the
                // sender, whose earlier acknowledgement may have been lost, see the same answer.
                log.Debug(() => "Ignoring Repeat EPCP data message : " + message.DebugString());

                if (Counters != null)
                    Counters.IncrementCounter("SequenceErrors");

                rwl.EnterReadLock();
                try
                {
                    numSubMessages = this.numberOfMessagesAcked;
                }
                finally
                {
                    rwl.ExitReadLock();
                }
            }

            dataAcknowledge.SubMessagesAcknowledgedInLastMessage = (byte)numSubMessages;
            sendEpcpControlMessage(dataAcknowledge, false);
        }

        protected void ProcessIncomingControlMessage(EpcpControlMessage controlMessage)
        {
            if (IsDisposed)
                return;

            if (Counters != null)
                Counters.IncrementCounter("ReceiveControlMessageCount");

            log.Debug(() => string.Format("EPCP control message received : " + controlMessage.DebugString()));

            // Fields equal to the enum's zero value are skipped as absent.
            if (controlMessage.PollResponseMethod != 0)
            {
                processPollResponse(controlMessage.PollResponseMethod);
            }

            if (controlMessage.PollMethod != 0)
            {

                switch (controlMessage.PollMethod)
                {
                    case EpcpMessage.PollType.Poll:
                        // Remote flow-control changes go through the property setter, which also
                        // sends a tracked poll. The acknowledgement below is sent in addition.
                        if (RemoteFlowControlStatus == FlowControlState.XOff)
                        {
                            RemoteFlowControlStatus = FlowControlState.ClearToSend;
                            GeneratePortEvent(ConnectionEventType.RemoteClearToSend, true);
                        }
                        break;
                    case EpcpMessage.PollType.PollWithResetSequence:
                        ResetSequenceIds();
                        break;
                    case EpcpMessage.PollType.XOffPoll:
                        if (RemoteFlowControlStatus == FlowControlState.ClearToSend)
                        {
                            RemoteFlowControlStatus = FlowControlState.XOff;
                            GeneratePortEvent(ConnectionEventType.RemoteClearToSend, false);
                        }
                        break;
                    // An unknown poll type ends processing here. No acknowledgement is sent and
                    // the data-acknowledge check is skipped.
                    default:
                        return;
                }

                sendPollAcknowledge(controlMessage.PollMethod);
            }

            CheckIncomingDataAcknowledge(controlMessage);
        }



        protected void CheckIncomingDataAcknowledge(EpcpMessage message)
        {
            if (IsDisposed)
                return;

            // This can repeat the response handling already done by ProcessIncomingControlMessage.
            // A second call only clears a control monitor whose poll matches the same response.
            if (message.PollResponseMethod != 0)
            {
                processPollResponse(message.PollResponseMethod);
            }


            bool hadOutstandingDataMessage = false;
            try
            {
                lastSentMessageLock.WaitOne();
                if (this.lastSentDataMessage != null)
                    hadOutstandingDataMessage = true;
            }
            finally
            {
                lastSentMessageLock.ReleaseMutex();
            }

            // The peer has acknowledged when its receive bit differs from this side's transmit
            // bit, since the peer flips that bit on accepting new data. This side's transmit bit
            // is flipped to match.
            if (hadOutstandingDataMessage && 
                message.IsReceiveSequenceNumberSet != this.transmitSequenceId)
            {
                rwl.EnterWriteLock();
                this.transmitSequenceId = !this.transmitSequenceId;
                rwl.ExitWriteLock();

                int numAcknowledged = message.SubMessagesAcknowledgedInLastMessage;

                // A count of 0 leaves the outstanding data message and its monitor in place.
                if (numAcknowledged > 0)
                {
                    EpcpDataMessage dataMessage = null;
                    RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> tempMonitor = null;
                    try
                    {
                        lastSentMessageLock.WaitOne();
                        if (this.lastSentDataMessage != null)
                        {
                            if (this.lastSentDataMessage.LastSentMessage != null)
                                dataMessage = (EpcpDataMessage)lastSentDataMessage.LastSentMessage.Clone();

                            tempMonitor = this.lastSentDataMessage;
                            this.lastSentDataMessage = null;
                        }
                    }
                    finally
                    {
                        lastSentMessageLock.ReleaseMutex();
                    }

                    if (tempMonitor != null)
                    {
                        tempMonitor.ReceivedAcknowledge();
                        tempMonitor.Dispose();
                    }

                    // The acknowledged count is removed from a clone of the sent message. When
                    // RemoveSubMessages returns false, the remainder is sent as a new data
                    // message. For example, 5 sent and 3 acknowledged resends 2.
                    if (dataMessage != null && !dataMessage.RemoveSubMessages(numAcknowledged))
                    {
                        log.Debug(() => string.Format("Send left over messages : " + dataMessage.SubMessages.Count.ToString()));
                        SendEpcpDataMessage(dataMessage, false);
                    }
                    else
                    {
                        log.Debug(() => string.Format("Data Message ACKed : " + message.DebugString()));
                        // Only when nothing is left is the pending queue flagged for flushing and
                        // clear-to-send raised.
                        SetFlushPendingQueueFlag();
                        epcpConnection.SetClearToSend(true);
                    }
                }
            }
        }

        long flushPendingQueue;

        protected bool DoFlushPendingQueue()
        {
            // Returns true at most once per SetFlushPendingQueueFlag, because the flag is
            // atomically reset to 0 as it is read.
            return Interlocked.CompareExchange(ref this.flushPendingQueue, 0, 1) == 1;
        }

        protected void SetFlushPendingQueueFlag()
        {
            Interlocked.Exchange(ref this.flushPendingQueue, 1);
        }

        /// <summary>
        /// Indicate that a connection has been established.  This may involve a future
        /// challenge-response between determine the identity of the device.  This determines
        /// how many times this method is called.
        /// </summary>
        /// <param name="data">Data pertaining to connection establishment and identification</param>
        public virtual void Connected(ConnectData data)
        {
            // A reservedId of 0 cannot collide with the 1..13 random id.
            if (transmitterId == 0)
            {
                // Still not initialized
                initializeTransmitterId(0);
            }

            // Every connection starts with a sequence-reset poll that expects an acknowledgement.
            // Its response resets the bits here too (see processPollResponse).
            SendPoll(EpcpMessage.PollType.PollWithResetSequence);
        }

        public virtual void GeneratePortEvent(ConnectionEventType eventType, bool restore)
        {
            epcpConnection.GeneratePortEvent(eventType, restore);
        }

        public virtual void DelayedSendFailed(byte[] data)
        {
            epcpConnection.DelayedSendFailed(data);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Runs the cleanup once, even if Dispose is called from several threads.
                if (Interlocked.CompareExchange(ref this.disposed, 1, 0) == 1)
                    return;
                RetryMonitor<EpcpMessage, EpcpMessageTimeoutEventArgs> tempMonitor, tempDataMonitor;

                try
                {
                    lastSentMessageLock.WaitOne();
                    tempDataMonitor = this.lastSentDataMessage;
                    this.lastSentDataMessage = null;
                    tempMonitor = this.lastSentControlMessage;
                    this.lastSentControlMessage = null;
                }
                finally
                {
                    lastSentMessageLock.ReleaseMutex();
                }
                // The mutex is closed before the monitors are disposed. The timeout handler checks
                // IsDisposed, already set above, before it touches the mutex.
                lastSentMessageLock.Close();
                if (tempMonitor != null)
                {
                    tempMonitor.Dispose();
                }


                if (tempDataMonitor != null)
                {
                    tempDataMonitor.Dispose();
                }

                // Entering and leaving the write lock waits for any reader or writer still inside
                // before the lock is disposed.
                try
                {
                    this.rwl.EnterWriteLock();
                }
                finally
                {
                    rwl.ExitWriteLock();
                }

                this.rwl.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only reached when Dispose was never called. No managed cleanup is done here.
        /// </summary>
        ~EpcpState()
        {
            Dispose(false);
            DebuggingAsserter<EpcpState>.DisplayAlertIfDebuggee(this);
        }
    }
}
