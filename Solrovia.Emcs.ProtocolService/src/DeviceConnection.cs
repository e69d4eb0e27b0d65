using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

using Solrovia.ComponentState;
using Solrovia.Diagnostics;
using Solrovia.Emcs;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService;
using Solrovia.Emcs.ProtocolService.Ports;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Protocol;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server.Configuration;

namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    /// Communicate with devices through a port.
    /// </summary>
    /// <remarks>
    /// The client uses this class to connect and disconnect devices,
    /// send and receive data
    /// </remarks>
    public abstract class DeviceConnection
        : IMessageSender, IDeviceConnection, IConnectionEventReceiver, IMessageReceiver, IDisposable
    {
        #region Private Fields

        // For logging
        static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        // The port connection that we are using to send and receive
        // raw data
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected readonly PortConnection connection;

        // The component which receives all incoming messages from this device
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected readonly IMessageReceiver incomingMessageReceiver;

        /// <summary>
        /// Guards lastMessageTime. All access goes through LastMessageTime, and Dispose takes the
        /// write lock once before disposing it.
        /// </summary>
        private readonly ReaderWriterLockSlim lastMessageTimeLock = new ReaderWriterLockSlim();
        private DateTime lastMessageTime;
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected readonly TimeSpan disconnectTime;
        private readonly bool logBroadcastResponses;
        private readonly LogicalAddress logicalDeviceAddress;

        /// <summary>
        /// Holds sent commands that are waiting for a response, in send order. When Enqueue returns
        /// false, Send reports the command as failed.
        /// </summary>
        private readonly MessageQueue outgoingTranslatedCommandQueue = new MessageQueue(100);

        /// <summary>
        /// Starts unsignalled. ClearToSend, DelayedSendFailed and Disconnected set it to wake a
        /// Send that is waiting for clear-to-send.
        /// </summary>
        private readonly AutoResetEvent sendWaitEvent = new AutoResetEvent(false);

        // Can be set by the "Blacklist" feature - causes the incoming data to be discarded.
        private bool discardAllData;

        /// <summary>
        /// 0 while live and 1 once Dispose has run. It is a long so Interlocked.CompareExchange and
        /// Interlocked.Read can be used on it.
        /// </summary>
        private long disposed;

        /// <summary>
        /// DoNotGenerateConnectionEvent clears this. When it is false, the connect and disconnect
        /// flags still change but no event message is produced.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected internal bool CanGenerateConnectionEvent = true;
        /// <summary>
        /// Together these make SendConnectionEventMessage report each state only once until the
        /// opposite state is reported.
        /// </summary>
        private bool connectMessageSent;
        private bool disconnectMessageSent;

        #endregion Private Fields

        /// <summary>
        /// Creates a new DeviceConnection;
        /// </summary>
        protected DeviceConnection(PortConnection connection, LogicalAddress connectionAddress, IMessageReceiver messageReceiver, TimeSpan disconnectTime, bool logBroadcastResponses, long connectionId)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            this.connection = connection;
            this.incomingMessageReceiver = messageReceiver;
            this.disconnectTime = disconnectTime;
            this.logBroadcastResponses = logBroadcastResponses;
            this.connectionId = connectionId;

            // The dialup state is taken from the lower layer connection
            if (this.connection.LowerLayerConnection != null)
                this.isDialup = this.connection.LowerLayerConnection.IsDialup;

            // Starts the idle clock at construction, so a connection that never opens reaches the
            // 5 second limit in ReadyForDestruction counted from here.
            LastMessageTime = DateTime.UtcNow;

            // Must be set before AddDataReceiver, which registers this object under this address.
            // From then on the port can call back in.
            this.logicalDeviceAddress = connectionAddress;

            // Add ourself to the port so that we receive incoming events
            connection.AddDataReceiver(logicalDeviceAddress, this);
        }

        /// <summary>
        /// Creates the event message which reports a connection or disconnection.
        /// </summary>
        protected abstract EventMessage createConnectionEventMessage(bool connected, CompoundId portGroup, int portId, TimeSpan? heartbeatTime, ConnectData data);

        /// <summary>
        /// True if the connection is never dropped for being idle.
        /// </summary>
        public abstract bool Permanent { get; }

        /// <summary>
        /// Gets the time in milliseconds to wait for a clear to send signal.
        /// </summary>
        protected internal virtual int ClearToSendTimeout
        {
            // 3000 ms, so each Send waits at most 3 seconds for clear-to-send. Subclasses may
            // override this.
            get { return 3000; }
        }

        /// <summary>
        /// The setter does nothing after disposal because Dispose disposes the lock.
        /// </summary>
        private DateTime LastMessageTime
        {
            get
            {
                DateTime lastMessageTime;
                try
                {
                    this.lastMessageTimeLock.EnterReadLock();
                    lastMessageTime = this.lastMessageTime;
                }
                finally
                {
                    this.lastMessageTimeLock.ExitReadLock();
                }
                return lastMessageTime;
            }
            set
            {
                if (IsDisposed) return;
                try
                {
                    this.lastMessageTimeLock.EnterWriteLock();
                    this.lastMessageTime = value;
                }
                finally
                {
                    this.lastMessageTimeLock.ExitWriteLock();
                }
            }
        }

        internal PortConnection Connection
        {
            get { return this.connection; }            
        }

        /// <summary>
        /// Gets the amount of time since the device was connected.
        /// </summary>
        public TimeSpan ConnectionTime
        {
            get { return this.connection.ConnectionTime; }
        }

        /// <summary>
        /// Gets the amount of time since anything was sent or received by the device.
        /// </summary>
        public TimeSpan IdleTime
        {
            // Right after FlagForDisconnection this starts at roughly disconnectTime rather than
            // zero.
            get { return DateTime.UtcNow - LastMessageTime; }
        }

        /// <summary>
        /// Gets or sets the next connection time.
        /// </summary>
        public TimeSpan? HeartbeatTime { get; set; }

        /// <summary>
        /// Gets the idle time after which this connection should be disconnected.
        /// </summary>
        public TimeSpan MaxIdleTime {get;set;}

        /// <summary>
        /// True if the device has sent any commands.
        /// </summary>
        public bool HasSentCommand
        {
            get { return this.connection.HasSentCommand; }
        }

        /// <summary>
        /// Returns a value whether this device is finished with.
        /// </summary>
        public bool ReadyForDestruction
        {
            get
            {
                // The amount of time before a connection which never opened
                // will be removed from the system
                TimeSpan connectTimeOut = new TimeSpan(0, 0, 5);

                // There are three ways to be ready. A connection that is still Disconnected and
                // idle for more than 5 s is ready even if Permanent. A non-permanent one that is
                // port-connected and idle past ConnectTimeout is ready. A non-permanent one idle
                // past MaxIdleTime is ready. MaxIdleTime starts at zero, so without a larger value
                // a non-permanent connection qualifies as soon as any time has passed.
                bool result = false;
                // A connection which has been in the connection state for a long time
                // but has not been opened must always be dropped
                if (ConnectionStatus == ConnectionState.Disconnected && IdleTime > connectTimeOut)
                {
                    result = true;
                }
                else if (!Permanent)
                {
                    // There is some issue with dialup connections where they open the port
                    // but never proceed to open the device - need to work out a better way to
                    // fix the problem
                    if (connection.ConnectionStatus == ConnectionState.PortConnected
                         && IdleTime > ConnectTimeout)
                    {
                        result = true;
                    }
                    else if (IdleTime > MaxIdleTime)
                    {
                        result = true;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the amount of time before the connection disconnects when its in an
        /// indeterminately connected state.
        /// </summary>
        public TimeSpan ConnectTimeout
        {
            get
            {
                // Uses the lower layer's MaximumConnectionTime when there is one, otherwise 20
                // seconds.
                if (Connection != null && Connection.LowerLayerConnection != null)
                    return Connection.LowerLayerConnection.MaximumConnectionTime;
                else
                    return new TimeSpan(0, 0, 20);
            }
        }

        /// <summary>
        /// Gets the flow control status of the device.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
            Justification = "To be used later.")]
        public FlowControlState FlowControlStatus
        {
            get { return this.connection.FlowControlStatus; }
            set { this.connection.FlowControlStatus = value; }
        }

        public LogicalAddress LogicalDeviceAddress
        {
            get { return logicalDeviceAddress; }
        }

        /// <summary>
        /// All received data will be discarded.
        /// </summary>
        public bool DiscardAllData
        {
            get { return discardAllData; }
            set { discardAllData = value; }
        }

        private readonly long connectionId;

        /// <summary>
        /// Get the unique ID of this connection.
        /// </summary>
        public long ConnectionId
        {
            get { return connectionId; }
        }

        public bool AllowSendCommands
        {
            get { return connection.AllowSendCommands; }
        }

        public bool AllowReceiveEvents
        {
            get { return connection.AllowReceiveEvents; }
        }

        private readonly bool isDialup;

        public bool IsDialup
        {
            get { return this.isDialup; }
        }

        public int PortId
        {
            get { return connection.PortId; }
        }

        public CompoundId PortGroupId
        {
            get { return connection.PortGroupId; }
        }

        public ConnectionState ConnectionStatus
        {
            get { return connection.ConnectionStatus; }
        }

        /// <summary>
        /// With no lower layer, the connection counts as the active publisher. It then wins in
        /// GetSendConnection and keeps reflected responses in Receive.
        /// </summary>
        public bool IsLowerConnectionActivePublisher
        {
            get
            {
                if (Connection == null || Connection.LowerLayerConnection == null)
                    return true;
                return Connection.LowerLayerConnection.IsActivePublisher;
            }
        }

        #region Public Methods

        public bool Connect(RoutingAddress routingInformation)
        {
            // On failure nothing is reported, and routingInformation is only read on success.
            bool success = connection.Connect();            
            if (success)
            {                
                Connected(new ConnectData() { PhysicalAddress = routingInformation.Address, IsConnected = true });
            }

            return success;
        }

        /// <summary>
        /// Connect runs on every call. A repeated connect event is dropped by connectMessageSent.
        /// The send then goes straight to the port, without the discard, clear-to-send,
        /// response-queue or idle-reset steps of Send.
        /// </summary>
        public virtual UpdateResult ConnectAndSend(OutgoingMessage message, bool morePending)
        {
            if (!Connect(message.Route))
            {
                return UpdateResult.Fail;
            }

            return connection.Send(message, morePending);
        }

        /// <summary>
        /// Called by the protocol stack to generate a connection event message.
        /// </summary>
        /// <param name="connected"></param>
        public virtual void SendConnectionEventMessage(bool connected, ConnectData data)
        {
            // Example: connect, connect, disconnect, disconnect gives one connect and one
            // disconnect event. The flags change even when CanGenerateConnectionEvent is false.
            if (connected)
            {
                if (connectMessageSent) return;
                connectMessageSent = true;
                disconnectMessageSent = false;
            }
            else
            {
                if (disconnectMessageSent) return;
                connectMessageSent = false;
                disconnectMessageSent = true;
            }           

            if (CanGenerateConnectionEvent)
            {
                if (log.IsDebugEnabled) LogConnectionEvent(connected, data);
            
                EventMessage message = createConnectionEventMessage(connected, PortGroupId, PortId, HeartbeatTime, data);
                if (message != null)
                {
                    incomingMessageReceiver.Receive(new IncomingMessage(message), false);
                }

                // This is allowed for active ports to use - so that they can ensure that the connection is valid
                // by re-sending a connection message (this message also ensures that they will be
                // permanently open).
                if (!connected)
                    connectMessageSent = false;
            }
        }

        public void SendUnrecognisedDeviceEventMessage()
        {
            SendUnrecognisedDeviceEventMessage(LogicalDeviceAddress);
        }

        public void SendUnrecognisedDeviceEventMessage(LogicalAddress targetAddress)
        {
            // Addressed to targetAddress and carries this port's group and physical address. It is
            // delivered whatever the connection state.
            EventMessage message = new ControllerUnrecognizedDeviceConnectionEvent(
                targetAddress, DeviceManager.ProtocolServiceLocalAddress, DateTime.UtcNow, 1u, null, 
                null, CauseType.Undefined, null, PortGroupId, connection.PhysicalAddress, null, MessageFormat.Legacy4, null);

            if (message != null)
                incomingMessageReceiver.Receive(new IncomingMessage(message), false);
        }

        /// <summary>
        /// Disconnect the device.
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            // The receiver is removed before disconnecting, so no further data reaches this object
            // even if Disconnect returns false. OnDisconnected is raised only when Disconnect
            // succeeds.
            connection.RemoveDataReceiver(LogicalDeviceAddress);
            if (connection.Disconnect())
            {
                if (OnDisconnected != null)
                    OnDisconnected(this, new EventArgs());
                return true;
            }
            return false;
        }

        #endregion Public Methods

        public void FlagForDisconnection()
        {
            log.Debug(() => String.Format("Flag for disconnection : " + this.LogicalDeviceAddress?.ToString()));
            // Backdates the last activity by disconnectTime. Example: with disconnectTime 30 s,
            // IdleTime reads about 30 s at once, and ReadyForDestruction acts once that exceeds
            // MaxIdleTime.
            LastMessageTime = DateTime.UtcNow - disconnectTime;
        }

        public void DoNotGenerateConnectionEvent()
        {
            CanGenerateConnectionEvent = false;
        }

        /// <summary>
        /// Reset the idle time to zero.
        /// </summary>
        public void ResetIdleTime()
        {
            LastMessageTime = DateTime.UtcNow;
        }

        #region IMessageSender Members
        /// <summary>
        /// Send a message to the device.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="morePending"></param>
        /// <returns></returns>
        public UpdateResult Send(OutgoingMessage message, bool morePending)
        {
            // The checks run in order: disposed, no message, blacklisted (Fail), events not
            // allowed (Discard), then clear-to-send.
            if (IsDisposed) return UpdateResult.Fail;

            Message emcsMessage = message.Message;
            if (emcsMessage == null) return UpdateResult.Fail;

            if (this.DiscardAllData)
            {
                log.Warn("Message sent to blacklisted controller : " + this.LogicalDeviceAddress);
                return UpdateResult.Fail; // Return FALSE to inform caller that the message was not processed.
            }                

            if (!this.AllowReceiveEvents && emcsMessage.Type == MessageType.Event)
            {
                log.Warn("Device is not allowed to receive events : " + this.LogicalDeviceAddress?.ToString());
                return UpdateResult.Discard;
            }                

            if (!connection.IsClearToSend)
            {
                // Wait for the PMR500 to send Clear To Send and release this event
                if (this.ConnectionStatus != ConnectionState.Connected)
                {
                    log.Warn("Not connected : " + this.LogicalDeviceAddress?.ToString() + ", state: " + this.ConnectionStatus.ToString());
                    return UpdateResult.Fail;
                }

                log.Debug(() => String.Format("IsClearToSend = FALSE; Wait for CTS signal : " + this.LogicalDeviceAddress?.ToString()));

                // Clears any earlier signal so only a Set from here on ends the wait. The recheck
                // below covers a signal that arrived just before the reset.
                sendWaitEvent.Reset();

                // Check that a signal hasn't taken place already (due to multithread issue).
                if (!connection.IsClearToSend) sendWaitEvent.WaitOne(this.ClearToSendTimeout);

                // The wait can also end on timeout or from DelayedSendFailed or Disconnected, so
                // the state is tested again instead of trusting WaitOne.
                if (!connection.IsClearToSend)
                {
                    log.Warn("Send failed after waiting for CTS : " + this.LogicalDeviceAddress?.ToString());
                    return UpdateResult.Fail;
                }
            }

            UpdateResult result = connection.Send(message, morePending);

            // If there is a response expected to this message - add the message
            // to our pending messages
            if (result != UpdateResult.Fail)
                if (emcsMessage.Type == MessageType.Command)
                {
                    // Only acknowledged, non-broadcast commands aimed at this device are queued.
                    // processIncomingResponseMessage pairs responses with them in send order.
                    CommandMessage command = emcsMessage as CommandMessage;
                    if (command != null)
                        if (!command.NoAcknowledgeRequired && !command.Broadcast)
                        {
                            if (command.LogicalTargetAddress == LogicalDeviceAddress)
                            {
                                if (this.outgoingTranslatedCommandQueue.Enqueue(emcsMessage))
                                {
                                    log.Debug(() => String.Format("Queue command for response : " + command.Topic));
                                }
                                else
                                {
                                    // Commands older than 2 minutes are dropped to make room. This
                                    // send still reports Fail even though the port has already
                                    // taken it.
                                    this.outgoingTranslatedCommandQueue.ExpireOldMessages(new TimeSpan(0, 2, 0));
                                    log.Error("Outgoing command queue too large : " + command.LogicalTargetAddress?.ToString());
                                    result = UpdateResult.Fail;
                                }
                            }
                        }
                }
            
            // Only sends that did not fail count as activity.
            if (result != UpdateResult.Fail)
                this.ResetIdleTime();

            return result;
        }

        /// <summary>
        /// Generate port event.
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="restore"></param>
        public void GeneratePortEvent(ConnectionEventType eventType, bool restore)
        {
        }

        public void DelayedSendFailed(byte[] data)
        {
            // Wakes a waiting Send so it rechecks and fails instead of sitting out the full
            // timeout.
            sendWaitEvent.Set();
            // BitConverter.ToString gives dash-separated hex, for example bytes 1 and 255 give
            // "01-FF". A null array throws ArgumentNullException.
            log.Warn("Delayed Send Fail: " + this.LogicalDeviceAddress + " : " + BitConverter.ToString(data));
        }
        #endregion
        
        #region IDeviceConnection Members

        /// <summary>
        /// A physical-layer connect reports nothing. Only a device-level connect sets the
        /// heartbeat, idle time and events.
        /// </summary>
        public virtual void Connected(ConnectData data)
        {
            if (data.IsConnected)
            {
                if (!data.IsPhysicalLayerConnect)
                {
                    if (data.NextConnectionTime.HasValue)
                        this.HeartbeatTime = data.NextConnectionTime;

                    // MaxIdleTime only grows. For example, a current value of 60 s with data of 30
                    // s stays 60 s, and data of 120 s raises it to 120 s.
                    if (!Permanent && data.IdleTime.HasValue)
                    {
                        TimeSpan newIdleTime = data.IdleTime.Value;
                        if (this.MaxIdleTime < newIdleTime)
                            this.MaxIdleTime = newIdleTime;
                    }

                    // The event message goes out before the OnConnected handlers run.
                    SendConnectionEventMessage(true, data);

                    if (OnConnected != null)
                        OnConnected(this, new EventArgs());
                }
            }
            else
            {
                log.Info("Connection failed : " + this.LogicalDeviceAddress?.ToString());
            }
        }

        /// <summary>
        /// Called only when debug logging is enabled.
        /// </summary>
        protected internal void LogConnectionEvent(bool connected, ConnectData data)
        {
            StringBuilder sb = new StringBuilder();
            if (connected)
                sb.Append("Connected: ");
            else
                sb.Append("Disconnected: ");

            sb.Append(LogicalDeviceAddress);
            sb.Append(" (ADDR: ");
            sb.Append(data.PhysicalAddress);
            sb.Append(", PG: ");
            sb.Append(Connection.PortGroupId);
            sb.Append(", Protocol: ");
            sb.Append(data.ProtocolType);

            sb.Append(", Heartbeat in: ");
            if (data.NextConnectionTime.HasValue)
                sb.Append(data.NextConnectionTime.ToString());
            else
                sb.Append("null");

            sb.Append(", Idle: ");
            if (data.IdleTime.HasValue)
                sb.Append(data.IdleTime.ToString());
            else
                sb.Append("null");

            sb.Append(", Priority: ");
            sb.Append(data.Priority);
            sb.Append(", Commssd: ");
            sb.Append(data.CommissionedStatus);
            sb.Append(", Auth: ");
            sb.Append(data.AuthenticationMethod);
            sb.Append(", Controller Port: ");
            sb.Append(data.ControllerPortId);

            sb.Append(")");

            log.Debug(sb.ToString());
        }

        /// <summary>
        /// Does nothing once disposed. Otherwise it reports the disconnect, wakes a waiting Send so
        /// it sees the new state, then raises OnDisconnected.
        /// </summary>
        public void Disconnected()
        {            
            if (!IsDisposed)
            {
                SendConnectionEventMessage(false, new ConnectData() { IsConnected = false });
                sendWaitEvent.Set();

                if (OnDisconnected != null)
                    OnDisconnected(this, new EventArgs());
            }
        }

        #endregion

        #region IHardwareGateway Members

        /// <summary>
        /// Dispose closes sendWaitEvent, so Set is skipped after disposal.
        /// </summary>
        public void ClearToSend()
        {
            if (!IsDisposed)
            {
                sendWaitEvent.Set();
            }
        }
        #endregion

        public event EventHandler OnConnected;
        public event EventHandler OnDisconnected;

        /// <summary>
        /// Returns true when the message was handled, including when it was dropped. Returns false
        /// only when disposed or when there is no message.
        /// </summary>
        public virtual bool Receive(IncomingMessage message, bool morePending)
        {            
            if (IsDisposed) return false;
            
            if (message == null)
                return false;
            
            Message emcsMessage = message.Message;
            if (emcsMessage == null) return false;

            if (DiscardAllData)
            {
                log.Debug(() => String.Format("Discarded received message from : " + this.LogicalDeviceAddress?.ToString()));
                return true; // Return TRUE to inform caller that the message was processed.
            }

            // Any message that gets past the checks above counts as activity, even one dropped
            // below.
            ResetIdleTime();
            // Tags the message with this connection's ID, which is the key DeviceList uses in
            // sendLookup.
            message.DeviceConnectionId = this.ConnectionId;
            switch (emcsMessage.Type)
            {
                case MessageType.Event:
                    break;

                case MessageType.Response:
                    // When messages are sent over a reflected IP port, we do not want
                    // the RESPONSE messages to go to multiple ports since this breaks
                    // the command/response relationship.
                    if (emcsMessage.IsReflection)
                        if (!IsLowerConnectionActivePublisher)
                        {
                            log.Debug(() => String.Format("Discard reflected response : " + emcsMessage.Topic));
                            return true;
                        }

                    processIncomingResponseMessage(emcsMessage as ResponseMessage);
                    break;

                case MessageType.Command:
                    CommandMessage command = emcsMessage as CommandMessage;
                    if (command == null)
                        return true;

                    bool allowCommands = AllowSendCommands;
                    // Commands from a base-station device are always passed on, even when
                    // AllowSendCommands is false, and need no acknowledgement.
                    if (this.LogicalDeviceAddress.IsBaseStationDevice)
                    {
                        // Send everything from the multi-access device back to basestation.
                        command.Route = new RoutingAddress(0, new CompoundId());
                        command.NoAcknowledgeRequired = true;
                        allowCommands = true;
                    }

                    // Without permission, only blockable commands are dropped. Others still go
                    // through.
                    if (!allowCommands)
                        if (command.IsBlockable)
                            return true;
                    
                    break;

                default:
                    // Any other message type is swallowed but reported as handled.
                    return true;
            }

            incomingMessageReceiver.Receive(message, false);
            return true;
        }

        /// <summary>
        /// Responses are matched first in, first out, so each response is taken to answer the
        /// oldest outstanding command. Proprietary4 responses skip matching and leave the queue
        /// alone. Expiry runs first so a response is never paired with a command older than 2
        /// minutes.
        /// </summary>
        private void processIncomingResponseMessage(ResponseMessage response)
        {
            if (response.Format != MessageFormat.Proprietary4)
            {
                // Expire any commands in the queue that have never received a response
                this.outgoingTranslatedCommandQueue.ExpireOldMessages(new TimeSpan(0, 2, 0));

                // Get the command out of the list for this address;
                IMessage oldMessage = this.outgoingTranslatedCommandQueue.Dequeue();
                if (oldMessage != null)
                {
                    Message command = oldMessage as Message;
                    if (command != null)
                    {
                        // Routes the response back to the command's sender and carries the
                        // command's sequence number and unique ID so the sender can pair them.
                        response.LogicalTargetAddress = command.LogicalSourceAddress;

                        response.ResponseSequenceNumber = command.SequenceNumber;

                        response.ResponseUniqueId = command.UniqueId;
                        log.Debug(() => String.Format("Found command for response : " + response.Topic));
                    }
                }
            }

            // Broadcast responses are kept out of the log unless logBroadcastResponses is set.
            if (response.ResponseToBroadcast)
            {
                if (!this.logBroadcastResponses)
                    response.DoNotLog = true;
            }
        }

        public event EventHandler<CriticalQueueEventArgs> CriticalQueueStatus;

        public bool CriticalQueueFull
        {
            // Always false.
            get { return false; }
        }


        #region IDisposable Members

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void Dispose( bool disposing )
        {
            if ( disposing )
            {
                // Exceptions during disposal are swallowed so Dispose never throws.
                try
                {
                    // Only the first call proceeds. Later calls return at once, and Dispose(false)
                    // skips all of this.
                    if (Interlocked.CompareExchange(ref disposed, 1, 0) == 1)
                        return;

                    sendWaitEvent.Close();

                    // Wait until all write operations complete
                    try
                    {
                        // Taking and then releasing the write lock waits out any reader or writer
                        // still inside LastMessageTime before the lock is disposed. New setters
                        // already see IsDisposed and skip.
                        lastMessageTimeLock.EnterWriteLock();
                    }
                    finally
                    {
                        lastMessageTimeLock.ExitWriteLock();
                    }

                    lastMessageTimeLock.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        protected bool IsDisposed
        {
            get
            {
                if (Interlocked.Read(ref this.disposed) != 0)
                    return true;
                return false;
            }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~DeviceConnection()
        {
            // Nothing is released from the finalizer, because Dispose(false) does nothing.
            Dispose( false );
            DebuggingAsserter<DeviceConnection>.DisplayAlertIfDebuggee( this );
        }
        #endregion
    }
}
