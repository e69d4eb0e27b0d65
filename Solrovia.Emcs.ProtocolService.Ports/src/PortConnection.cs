namespace Solrovia.Emcs.ProtocolService.Ports
{
    using System;
    using System.Reflection;
    using System.Text;
    using Solrovia.Diagnostics;
    using Solrovia.Emcs.MessageBus;
    using Solrovia.Emcs.ProtocolService.CommonProtocol;
    using Solrovia.Emcs.ProtocolService.Contracts;
    using Solrovia.Emcs.ProtocolService.Protocol.Translation;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Port connection class. A single instance of this is created on a successful logon - i.e. the representation of the 
    /// connection to the external controller instance.
    /// </summary>
    public class PortConnection
    {
        /// <summary>
        /// logger instance.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// Translation connection. The connection which interacts with the 
        /// external controller.
        /// </summary>
        private readonly ITranslationConnection translationConnection;

        /// <summary>
        /// Port identifier. The identifier of the port this connection is running on.
        /// </summary>
        private readonly int portId;

        /// <summary>
        /// Connection time. The time when the connection instance was created.
        /// </summary>
        private readonly DateTime connectTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="PortConnection"/> class.
        /// </summary>
        /// <param name="translationConnection">The communication protocol.</param>
        /// <param name="portId">Port Identifier</param>
        /// <param name="portGroupId">the port group identifier</param>
        public PortConnection(ITranslationConnection translationConnection, int portId, CompoundId portGroupId)
        {
            // The translation connection is also cast to IConnection, IDataReceiver,
            // IConnectionEventReceiver and IMessageSender below, so it must implement all of them
            // or those members throw InvalidCastException.
            this.translationConnection = translationConnection;
            this.portId = portId;
            this.PortGroupId = portGroupId;
            // A new connection starts as primary, allowed both to send commands and to receive
            // events; callers change these flags afterwards.
            this.IsStandby = false;
            this.AllowSendCommands = true;
            this.AllowReceiveEvents = true;
            // UTC is used so ConnectionTime is not skewed by local clock or daylight-saving
            // changes.
            this.connectTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Occurs when [on disconnect].
        /// </summary>
        public event EventHandler OnDisconnect;

        /// <summary>
        /// Gets the port id.
        /// </summary>
        public int PortId
        {
            get { return this.portId; }
        }

        /// <summary>
        /// Gets the port group id.
        /// </summary>
        public CompoundId PortGroupId { get; private set; }

        /// <summary>
        /// Gets the underlying communication protocol of this connection.
        /// </summary>
        /// <value>The protocol.</value>
        public ITranslationConnection TranslationConnection
        {
            get { return this.translationConnection; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is standby.
        /// </summary>
        /// <value><c>true</c> if this instance is standby; otherwise, <c>false</c>.</value>
        public bool IsStandby { get; set; }

        /// <summary>
        /// Gets or sets the controller protocol in use between ProtocolService and Controller.
        /// </summary>
        public ControllerProtocolType Protocol { get; set; }
        
        /// <summary>
        /// Whether this connection allows sending of commands
        /// </summary>
        public bool AllowSendCommands { get; set; }

        /// <summary>
        /// Whether this connection allows reception of events in response to commands
        /// </summary>
        public bool AllowReceiveEvents { get; set; }

        /// <summary>
        /// Gets the time for which this connection has been open for.
        /// </summary>
        public TimeSpan ConnectionTime
        {
            get
            {
                // Elapsed time since construction, for example created at 10:00:00 and read at
                // 10:05:30 gives 5 minutes 30 seconds.
                return DateTime.UtcNow - this.connectTime;
            }
        }

        /// <summary>
        /// Whether this connection has been used to send a command
        /// </summary>
        public bool HasSentCommand { get; private set; }
        
        /// <summary>
        /// Equals comparison.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// The Boolean value indicating if this equals comparison is true or not.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (this.GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var pc = obj as PortConnection;
                if (pc == null)
                {
                    return false;
                }

                // Equality rests on the port identifier and the chain of layer type names, so
                // connections on different ports never compare equal.
                return this.portId == pc.portId && this.ToString() == pc.ToString();
            }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>
        /// The hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash comes from the layer type names alone, not from port id, address or state,
            // so it stays stable while those change.
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns>
        /// The string representation of this instance.
        /// </returns>
        public override string ToString()
        {
            // The text is the chain of layer type names from the translation layer downwards, each
            // followed by a dot, e.g. two layers give "A.B."; it is empty when the translation
            // connection is not an IConnection.
            var sb = new StringBuilder();
            var connection = this.TranslationConnection as IConnection;
            while (connection != null)
            {
                sb.Append(connection.GetType().Name);
                sb.Append('.');
                // The walk stops at the first null lower layer, so the chain must not loop back on
                // itself or this never ends.
                connection = connection.LowerLayerConnection;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Adds a data receiver. A data receiver adapts device events into 
        /// protocol and physical messages. 
        /// </summary>
        /// <param name="connectionAddress">The connection address.</param>
        /// <param name="receiver">The receiver.</param>
        public void AddDataReceiver(LogicalAddress connectionAddress, IDeviceConnection receiver)
        {
            this.translationConnection.AddDataReceiver(connectionAddress, receiver);
        }

        /// <summary>
        /// Removes a data receiver. A data receiver adapts device events into 
        /// protocol and physical messages.
        /// </summary>
        /// <param name="connectionAddress">The connection address.</param>
        public void RemoveDataReceiver(LogicalAddress connectionAddress)
        {
            this.translationConnection.RemoveDataReceiver(connectionAddress);
        }

        /// <summary>
        /// Gets the receiver count. The number of registered addresses.
        /// </summary>
        public int ReceiverCount
        {
            get
            {
                return this.translationConnection.ReceiverCount;
            }
        }

        /// <summary>
        /// Occurs when a message had no receivers.
        /// </summary>
        public event EventHandler<UnhandledMessageEventArgs> OnMessageReceivedUnhandled
        {
            add
            {
                // Handlers are stored on the translation connection, not here, so removing must go
                // through the same translation connection.
                this.translationConnection.OnMessageReceivedUnhandled += value;
            }
            remove
            {
                this.translationConnection.OnMessageReceivedUnhandled -= value;
            }
        }

        /// <summary>
        /// Occurs when a connect message has no receivers.
        /// </summary>
        public event EventHandler<UnhandledConnectionEventArgs> OnConnectionReceivedUnhandled
        {
            add
            {
                this.translationConnection.OnConnectionReceivedUnhandled += value;
            }
            remove
            {
                this.translationConnection.OnConnectionReceivedUnhandled -= value;
            }
        }

        /// <summary>
        /// Occurs when [on port event]. Informational port events that can be raised.
        /// </summary>
        public event EventHandler<PortEventArgs> OnPortEvent
        {
            add
            {
                this.translationConnection.OnPortEvent += value;
            }
            remove
            {
                this.translationConnection.OnPortEvent -= value;
            }
        }

        #region IConnection Members

        /// <summary>
        /// Connect this instance.
        /// </summary>
        /// <returns>a boolean indicating of the connection succeeded.</returns>
        public bool Connect()
        {
            return ((IConnection)this.translationConnection).Connect();
        }

        /// <summary>
        /// Disconnect this instance.
        /// </summary>
        /// <returns>a boolean indicating of the disconnection succeeded.</returns>
        public bool Disconnect()
        {
            bool result;
            // Subscriber failures are logged and swallowed so the underlying connection is always
            // disconnected afterwards.
            try
            {
                if (this.OnDisconnect != null)
                {
                    // Subscribers are told before the lower layer is closed, so they can still use
                    // the connection while handling the event.
                    this.OnDisconnect(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                PortConnection.log.Error("PortConnection Critical Exception : ", ex);
            }

            result = ((IConnection)this.translationConnection).Disconnect();

            return result;
        }

        /// <summary>
        /// Gets the connection status.
        /// </summary>
        public ConnectionState ConnectionStatus
        {
            get
            {
                return ((IConnection)this.translationConnection).ConnectionStatus;
            }
        }

        /// <summary>
        /// Gets or sets the flow control status.
        /// </summary>
        public FlowControlState FlowControlStatus
        {
            get
            {
                return ((IConnection)this.translationConnection).FlowControlStatus;
            }
            set
            {
                ((IConnection)this.translationConnection).FlowControlStatus = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is clear to send.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is clear to send; otherwise, <c>false</c>.
        /// </value>
        /// <seealso cref="FlowControlStatus"/>
        public bool IsClearToSend
        {
            get
            {
                return ((IConnection)this.translationConnection).IsClearToSend;
            }
        }

        /// <summary>
        /// Gets the lower layer connection.
        /// </summary>
        public IProtocolConnection LowerLayerConnection
        {
            get
            {
                return ((IConnection)this.translationConnection).LowerLayerConnection;
            }
        }

        /// <summary>
        /// Gets the physical address.
        /// </summary>
        public string PhysicalAddress
        {
            get
            {
                return ((IConnection)this.translationConnection).PhysicalAddress;
            }
        }

        /// <summary>
        /// Receives the data.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="morePending">if set to <c>true</c> [more pending].</param>
        /// <returns>a value indicating of there is more data pending.</returns>
        public bool ReceiveData(IProtocolMessage message, bool morePending)
        {
            return ((IDataReceiver)this.translationConnection).ReceiveData(message, morePending);
        }

        /// <summary>
        /// Clears to send.
        /// </summary>
        public void ClearToSend()
        {
            ((IConnectionEventReceiver)this.translationConnection).ClearToSend();
        }

        /// <summary>
        /// Notifies the connection that it has been disconnected.
        /// </summary>
        public void Disconnected()
        {
            ((IConnectionEventReceiver)this.translationConnection).Disconnected();
        }

        /// <summary>
        /// Indicates a delayed sent operation failed.
        /// </summary>
        /// <param name="data">The data.</param>
        public void DelayedSendFailed(byte[] data)
        {
            ((IConnectionEventReceiver)this.translationConnection).DelayedSendFailed(data);
        }

        #endregion IConnection Member

        /// <summary>
        /// Send data using the connection. A container for the message to send, details of the controller and component it is sent to, and the
        /// device connection to register the message with.
        /// </summary>
        /// <param name="message">The message to send</param>
        /// <param name="morePending">whether more messages are pending to be sent</param>
        /// <returns>indicating the result of the update</returns>
        public UpdateResult Send(OutgoingMessage message, bool morePending)
        {
            // HasSentCommand only ever becomes true; it is set before sending, so it stays true
            // even when the send fails or throws.
            if (message.Message.Type == MessageType.Command)
            {
                HasSentCommand = true;
            }
            return ((IMessageSender)this.translationConnection).Send(message, morePending);
        }
    }
}
