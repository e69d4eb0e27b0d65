/*
 * Sits between an application-facing layer and a lower protocol connection. Outgoing messages are
 * mapped to a protocol message type, serialized by the translator and passed down. Incoming
 * protocol messages are decoded into messages and routed to device connections registered by
 * logical address. The address-to-receiver map is shared by every routing and notification path
 * and guarded by a reader-writer lock; notification paths copy it under a read lock and call
 * receivers outside it. Messages without a registered receiver raise OnMessageReceivedUnhandled,
 * and a connect with no receivers raises OnConnectionReceivedUnhandled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
	public abstract class TranslationConnection : ConnectionBase, ITranslationConnection
	{
	    private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Raised by receiveMessage when no receiver is registered for a message's lookup address;
		/// handlers report through WasDataProcessed whether they consumed it.
		/// </summary>
		public event EventHandler<UnhandledMessageEventArgs> OnMessageReceivedUnhandled;
		/// <summary>
		/// Raised by Connected only when the receiver map is empty at the time of the connect.
		/// </summary>
		public event EventHandler<UnhandledConnectionEventArgs> OnConnectionReceivedUnhandled;
		/// <summary>
		/// Raised by GeneratePortEvent; exceptions thrown by handlers are logged there and not
		/// propagated.
		/// </summary>
		public event EventHandler<PortEventArgs> OnPortEvent;

	    /// <summary>
	    /// One receiver per controller address; AddDataReceiver keeps the first registration for an
	    /// address and ignores later ones.
	    /// </summary>
	    private readonly Dictionary<LogicalAddress, IDeviceConnection> receiveConnectionList = new Dictionary<LogicalAddress, IDeviceConnection>();
		/// <summary>
		/// Guards receiveConnectionList; readers copy the map or look up a single entry, so
		/// receiver callbacks never run while the lock is held.
		/// </summary>
		private readonly ReaderWriterLockSlim receiveConnectionsLock = new ReaderWriterLockSlim();
        /// <summary>
        /// May be null; every use below checks for null before incrementing.
        /// </summary>
        private readonly IPortPerformanceCounters counters;
        /// <summary>
        /// Set once by Dispose(true); sending, registration and notification methods check it first
        /// and return early afterwards.
        /// </summary>
        private bool disposed;

        protected TranslationConnection(IProtocolConnection lowerLayerConnection, IPortPerformanceCounters counters)
			: base(lowerLayerConnection)
		{
			this.counters = counters;
			// A new connection starts clear to send; ClearToSend sets the flag again when the
			// lower layer signals it.
			IsClearToSend = true;
		}
		
		/// <summary>
		/// Gets the translator which has already been set up for this connection.
		/// </summary>
		protected abstract IPackedMessageTranslator<Message> Translator { get; }

        
        /// <summary>
        /// Gets the translator which has already been set up for this connection. Optionally overridden
        /// in subclasses which wish to use a different translator for different messages, overriding the
        /// encoding type defined in the connection or connection pool configuration data.
        /// </summary>
	    protected virtual IPackedMessageTranslator<Message> GetTranslatorWithFormat(MessageFormat format)
	    {
	        // The default ignores format, so the Undefined format passed for non-session messages
	        // also resolves to the configured translator.
	        return Translator;
	    }

		public IPortPerformanceCounters Counters
		{
			get { return counters; }
		}

	    /// <summary>
        /// Process a message for sending to our connection.  Prepares outgoing messages for transmission from 
        /// our layer via the layers below.
	    /// </summary>
        /// <param name="message">An outgoing message going from the MC to the MS</param>
        /// <param name="morePending">More messages are queued up and ready to go from the MC to the MS</param>
		public virtual UpdateResult Send(OutgoingMessage message, bool morePending)
		{
		    // After disposal the caller gets NotProcessed, not Failed, and nothing reaches the
		    // lower layer.
		    if (disposed)
		        return UpdateResult.NotProcessed;

            Message sendMessage = message.Message;
            if (sendMessage == null)
                return UpdateResult.NotProcessed;

            ProtocolMessageType sendType;
            // Commands travel as status commands and events as status responses; message types
            // other than the three below are refused with NotProcessed.
            switch (sendMessage.Type)
            {
                case MessageType.Command:
                    sendType = ProtocolMessageType.StatusCommand;
                    break;
                case MessageType.Event:
                    sendType = ProtocolMessageType.StatusResponse;
                    break;
                case MessageType.Response:
                    // A response addressed from a session node, or the message logger's event
                    // acknowledgement, is a session acknowledgement with no payload. Any other
                    // response goes out as a dedicated message.
                    sendType = (sendMessage.LogicalSourceAddress.Type == NodeType.Session || sendMessage.LogicalSourceAddress.Type == NodeType.Logger) ? ProtocolMessageType.Session : ProtocolMessageType.DedicatedMessage;
                    break;
                default:
                    return UpdateResult.NotProcessed;
            }

            // Prepare the message to be transmitted via our level's protocol
		    IProtocolMessage protocolMessage = null;
		    // A session acknowledgement echoes the ResponseSequenceNumber of the response it
		    // acknowledges and carries no payload.
		    if (sendType == ProtocolMessageType.Session)
		    {
		        ResponseMessage responseMessage = sendMessage as ResponseMessage;
                if (responseMessage != null)
                    protocolMessage = new SessionProtocolMessage(sendType, responseMessage.ResponseSequenceNumber, sendMessage.LogicalTargetAddress, null);
            }
		    else
            {
                byte[] messageBinary;
                // Stays Undefined when translation fails, so the protocol message built below then
                // has a null payload and an Undefined encoding.
                MessageFormat format = MessageFormat.Undefined;

                try
		        {
		            // With UnisonJson encoding, a configuration-change event naming a user (UserId
		            // other than -1) is preceded by a separate user log-on event sent down first.
		            if (Translator.Encoding == MessageFormat.UnisonJson && sendMessage.Type == MessageType.Event)
		            {
		                ControllerConfigurationChangeEvent changeMessage = sendMessage as ControllerConfigurationChangeEvent;
		                if (changeMessage != null && (changeMessage.UserId != -1))
		                {
		                    postLogonMessage(sendMessage as ControllerConfigurationChangeEvent, sendType, Translator);
		                }
		            }

		            // The sent-messages counter is incremented only if GetBytes returns without
		            // throwing; an exception skips it and lands in the catch below.
		            messageBinary = Translator.GetBytes(sendMessage);
		            format = Translator.Encoding;
                    if (Counters != null)
                        Counters.IncrementCounter(Counters.MessagesSentCounterName);
                }
                catch (Exception ex)
		        {
		            // Translation failures are logged with event id 1006 and turned into a null
		            // payload instead of propagating to the caller.
		            log.Error((EventId) 1006, "Translation exception : " +ex.Message, ex);
		            messageBinary = null;
		        }
		        // A failed translation is only logged; the protocol message is still built and
		        // handed to the lower layer below.
		        if (messageBinary == null)
                {
                    if (log.IsInfoEnabled)
		                log.Info("Didn't translate/send : " + sendMessage.Topic);
                    
                }
                else
		        {
		            if (Counters != null) Counters.IncrementCounter(Counters.BytesSentCounterName, messageBinary.Length);
                }
		        // The original message's SequenceNumber and target address are carried into the
		        // session message along with the encoding actually used.
		        protocolMessage = new SessionProtocolMessage(sendType, sendMessage.SequenceNumber, sendMessage.LogicalTargetAddress, messageBinary) { Encoding = format };
		    }

            if (log.IsDebugEnabled)
                log.Debug(() => string.Format("==> {0}", sendMessage.AsString()));
            // morePending is passed through so the lower layer can hold off flushing; its
            // SendResult is then mapped by convertSendResult.
            SendResult result = LowerLayerConnection.Send(protocolMessage, morePending);

            // Logged after the lower-layer send, whatever its result.
            LogUnisonSendMessage(message);

            return convertSendResult(result);
		}

        /// <summary>
        /// Writes the outgoing message's Unison rendering to the fine log, keyed by the primary
        /// node id and sequence number; any exception while rendering or logging is caught and
        /// logged as a warning, so a logging failure does not fail the send.
        /// </summary>
        private static void LogUnisonSendMessage(OutgoingMessage message)
        {
            try
            {
                log.Fine(message.Message.PrimaryLogicalAddress.NodeId, message.SequenceNumber, MessageDirection.Outgoing, () => message.Message.AsUnisonString());
            }
            catch (Exception ex)
            {
                log.Warn(string.Format("Exception during logging: {0}", ex));
            }
        }

        /// <summary>
        /// Builds a UserLogOn area event from the change event's address, timestamp, object, cause
        /// and user fields, translates it and sends it down with morePending true, as the change
        /// event follows it. The send result is not checked. A translation exception here
        /// propagates into Send's catch, so the change event is then handled as a failed
        /// translation.
        /// </summary>
        private void postLogonMessage(ControllerConfigurationChangeEvent changeMessage, ProtocolMessageType sessionType, IPackedMessageTranslator<Message> translator)
        {
            if (changeMessage == null)
                return;

            AreaEventMessage logonMessage = new AreaEventMessage(
                changeMessage.EventAddress,
                changeMessage.LogicalSourceAddress,
                changeMessage.UtcTimestamp,
                changeMessage.ObjectId,
                changeMessage.ObjectName,
                changeMessage.ObjectLocation,
                changeMessage.Cause,
                null,  // outputs
                AreaEventType.UserLogOn,
                false, MessageFormat.None, null);

            // The user identity is copied after construction, since the constructor takes no user
            // fields.
            logonMessage.UserId = changeMessage.UserId;
            logonMessage.OriginUserType = changeMessage.OriginUserType;
            byte[] logonBinary = translator.GetBytes(logonMessage);

            SessionProtocolMessage logonProtocolMessage = new SessionProtocolMessage(
                sessionType,
                logonMessage.SequenceNumber,
                logonMessage.LogicalTargetAddress,
                logonBinary) { Encoding = Translator.Encoding };

            LowerLayerConnection.Send(logonProtocolMessage, true);
        }
        
        /// <summary>
        /// Maps lower-layer outcomes: NotOnline becomes NotProcessed, and any value not listed is
        /// treated as Blocked.
        /// </summary>
        private static UpdateResult convertSendResult(SendResult result)
		{
			switch (result)
			{
				case SendResult.Failed:
					return UpdateResult.Failed;
				case SendResult.OK:
					return UpdateResult.Success;
				case SendResult.NotOnline:
					return UpdateResult.NotProcessed;
				case SendResult.More:
					return UpdateResult.More;
				default:
					return UpdateResult.Blocked;
			}
		}

		/// <summary>
		/// Adds a message receiver to the connection. Messages are sent to the 
		/// matching receiver based on the address specified.
		/// </summary>
		/// <param name="connectionAddress">Address of the connection (controller).</param>
		/// <param name="receiver">The protocol connection that handles the system responses and message for the originating controller.</param>
		public void AddDataReceiver(LogicalAddress connectionAddress, IDeviceConnection receiver)
		{
			// Registration after disposal is silently ignored.
			if (disposed)
				return;

			try
			{
				// The upgradeable read lock lets an already-registered address return without
				// taking the write lock; a duplicate address leaves the existing receiver in
				// place.
				receiveConnectionsLock.EnterUpgradeableReadLock();
				if (!receiveConnectionList.ContainsKey(connectionAddress))
				{
					try
					{
						receiveConnectionsLock.EnterWriteLock();
						if (!receiveConnectionList.ContainsKey(connectionAddress))
							receiveConnectionList.Add(connectionAddress, receiver);
					}
					finally
					{
						receiveConnectionsLock.ExitWriteLock();
					}
				}
			}
			finally
			{
				receiveConnectionsLock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// Removes a message receiver from the connection.
		/// </summary>
		/// <param name="connectionAddress">Address of the message receiver.</param>
		public void RemoveDataReceiver(LogicalAddress connectionAddress)
		{
			// A null address returns early, since Dictionary.Remove throws on a null key; removing
			// an address that is not registered does nothing.
			if (disposed || connectionAddress == null)
				return;

			try
			{
				receiveConnectionsLock.EnterWriteLock();
			    receiveConnectionList.Remove(connectionAddress);
			}
			finally
			{
				receiveConnectionsLock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Gets the number of message receivers attached to the
		/// connection.
		/// </summary>
		public int ReceiverCount
		{
			get
			{
				// After disposal the count is 0 and the lock, which Dispose has released, is not
				// touched.
				var count = 0;
				if (!disposed)
				{
					try
					{
						receiveConnectionsLock.EnterReadLock();
						count = receiveConnectionList.Count;
					}
					finally
					{
						receiveConnectionsLock.ExitReadLock();
					}
				}
				return count;
			}
		}


		#region Event Handling

		/// <summary>
		/// Notifies only OnPortEvent subscribers, not the registered receivers; a throwing handler
		/// is logged as fatal and swallowed.
		/// </summary>
		public override void GeneratePortEvent(ConnectionEventType eventType, bool restore)
		{
			try
			{
				if (OnPortEvent != null)
					OnPortEvent.Invoke(this, new PortEventArgs(eventType, restore));
			}
		    catch (Exception ex)
		    {
		        log.Fatal("OnPortEvent unhandled exception : ", ex);
		    }
		}

		public override void DelayedSendFailed(byte[] data)
		{
            if (disposed)
                return;

            Dictionary<LogicalAddress, IDeviceConnection> list;
            try
            {
                receiveConnectionsLock.EnterReadLock();
                // The snapshot lets receivers add or remove registrations from inside their
                // callback; the lock does not allow recursion, so entering the write lock while
                // this read lock was held would throw.
                list = new Dictionary<LogicalAddress, IDeviceConnection>(receiveConnectionList);
            }
            finally
            {
                receiveConnectionsLock.ExitReadLock();
            }

            // Every receiver registered at snapshot time gets the same failed data.
            foreach (var receiver in list.Values)
            {
                receiver.DelayedSendFailed(data);
            }
        }

		public override void ClearToSend()
		{
			// The flag is set even after disposal, but receivers are only told when not disposed.
			IsClearToSend = true;
            sendClearToSendToDataReceivers();
		}

        private void sendClearToSendToDataReceivers()
        {
            if (disposed)
                return;

            Dictionary<LogicalAddress, IDeviceConnection> list;
            try
            {
                receiveConnectionsLock.EnterReadLock();
                list = new Dictionary<LogicalAddress, IDeviceConnection>(receiveConnectionList);
            }
            finally
            {
                receiveConnectionsLock.ExitReadLock();
            }

            foreach (IDeviceConnection receiver in list.Values)
            {
                receiver.ClearToSend();
            }
        }

		/// <summary>
		/// Every registered receiver gets the connect data; with none registered, the connect is
		/// surfaced through OnConnectionReceivedUnhandled instead.
		/// </summary>
		public override void Connected(ConnectData data)
		{
            if (disposed)
                return;
			receiveConnectionsLock.EnterReadLock();
            Dictionary<LogicalAddress, IDeviceConnection> connectList;
            try
            {
                connectList = new Dictionary<LogicalAddress, IDeviceConnection>(receiveConnectionList);
                
            }
            finally
            {
                receiveConnectionsLock.ExitReadLock();
            }

            if (connectList.Count > 0)
            {
                foreach (var connection in connectList.Values)
                {
                    connection.Connected(data);
                    // The connection log entry is written once per receiver, right after that
                    // receiver is notified.
                    LogUnisonConnection(data, connectList, connection);
                }
            }
        else
            {
                if (OnConnectionReceivedUnhandled != null)
                    OnConnectionReceivedUnhandled(this, new UnhandledConnectionEventArgs(data));
            }
		}

        /// <summary>
        /// Only a physical-layer connect that succeeded is logged. The site number is the NodeId of
        /// the address under which this receiver is registered, found by searching the snapshot by
        /// value; First takes the first matching entry if the same receiver is registered under
        /// several addresses.
        /// </summary>
        private static void LogUnisonConnection(ConnectData data, Dictionary<LogicalAddress, IDeviceConnection> connectList, IDeviceConnection connection)
        {
            if (data.IsPhysicalLayerConnect && data.IsConnected)
                try
                {
                    // First throws if no entry matches; the catch below turns that into a warning.
                    uint siteNumber = connectList.First(l => l.Value == connection).Key.NodeId;

                    log.Fine(siteNumber, -1, MessageDirection.Incoming, () => string.Format("messageType={0}; customSubType={1}; Physical connection established, targetIP: {2}, site number: {3}", "Custom", "connected", data.PhysicalAddress, siteNumber));
                }
                catch (Exception ex)
                {
                    log.Warn(string.Format("Exception during logging: {0}", ex));
                }
        }

        /// <summary>
        /// Tells each receiver in a snapshot of the map that the connection dropped;
        /// OnConnectionReceivedUnhandled is not raised here.
        /// </summary>
        public override void Disconnected()
		{
            if (disposed)
                return;
            Dictionary<LogicalAddress, IDeviceConnection> list;
            try
            {
                receiveConnectionsLock.EnterReadLock();
                list = new Dictionary<LogicalAddress, IDeviceConnection>(receiveConnectionList);
            }
            finally
            {
                receiveConnectionsLock.ExitReadLock();
            }

			foreach (var receiver in list.Values)
			{
				receiver.Disconnected();
			}
		}

        /// <summary>
        /// Returns true when the routed message, or any message decoded from the packet, was
        /// reported processed by its receiver or an unhandled-message handler.
        /// </summary>
        public override bool ReceiveData(IProtocolMessage message, bool morePending)
		{
            var dataHandled = false;

		    // Bytes are counted for every incoming message with data, control types included.
		    byte[] data = message.GetByteData();
            if (data != null && (Counters != null))
                Counters.IncrementCounter(Counters.BytesReceivedCounterName, data.Length);

		    // Null for non-session messages, which then skip the control types below and are
		    // routed without packet metadata.
		    SessionProtocolMessage sessionLayerMessage = message as SessionProtocolMessage;

		    log.Debug(() => string.Format("<== {0} type={1}", sessionLayerMessage == null ? string.Empty : sessionLayerMessage.RemoteAddress.ToString(), message.MessageType));
            switch (message.MessageType)
		    {
		        case ProtocolMessageType.ControllerConnected:
		            if (sessionLayerMessage != null)
                    {
                        // The controller's own remote address serves as both the source address
                        // and the event address, and its ObjectId becomes the object id.
                        var receivedMessage = new ControllerEventMessage(sessionLayerMessage.RemoteAddress, sessionLayerMessage.RemoteAddress, DateTime.UtcNow, (uint)sessionLayerMessage.RemoteAddress.ObjectId, "", "", CauseType.NotSet, null, ControllerEventType.Connected, false, MessageFormat.None, null);
		                // Set before routing, so the receiver gets the event already flagged.
		                receivedMessage.DoNotLog = true;
                        dataHandled = receiveMessage(new IncomingMessage(receivedMessage), false);
                    }
		            break;
		        case ProtocolMessageType.PollCommand:
		            if (sessionLayerMessage != null)
		            {
		                // A poll is routed as a PollMessage from the remote address, so the
		                // receiver registered for that controller gets it.
		                dataHandled = receiveMessage(new IncomingMessage(new PollMessage(sessionLayerMessage.RemoteAddress)), false);
                    }
		            break;
		        case ProtocolMessageType.OpenSolroviaMessage:
		            if (sessionLayerMessage != null)
		                dataHandled = receiveMessage(new IncomingMessage(sessionLayerMessage.OpenSolroviaMessage), false);
                    break;
		        default:
                    // Status responses and other payload-carrying types are decoded here; the
                    // messages-received counter counts packets, not decoded messages.
                    if (data != null)
                    {
                        if (Counters != null) Counters.IncrementCounter(Counters.MessagesReceivedCounterName);
                        // The payload is copied into a stream at position 0 so the translator can
                        // read consecutive batches from it.
                        MemoryStream ms = new MemoryStream();
                        ms.Write(data, 0, data.Length);
                        ms.Position = 0;
                        ICollection<Message> msgs = null;
                        IList<Message> normalMessages = new List<Message>();
                        // Numbers messages across every batch of the packet, starting at 0.
                        // Example: batches of 2, 1 and then 0 messages give
                        // TranslationSequenceNumbers 0, 1 and 2, and the empty batch ends the
                        // loop.
                        int sequenceNumber = 0;
                        // now get translated messages from the received bytes
                        do
                        {
                            MessageFormat format = MessageFormat.Undefined;
                            if (sessionLayerMessage != null)
                                format = sessionLayerMessage.Encoding;
                            // The translator is chosen on every pass from the session message's
                            // encoding.
                            var currentTranslator = GetTranslatorWithFormat(format);

                            try
                            {
                                // An exception is logged with event id 1006 and gives null, which
                                // ends the loop; messages decoded in earlier batches are still
                                // delivered.
                                msgs = currentTranslator.ToMessage(ms);
                            }
                            catch (Exception ex)
                            {
                                log.Error((EventId) 1006, "Translation exception : " + ex.Message, ex);
                                msgs = null;
                            }
                            // if there is more data to translate into messages in the pdu *don't* read 
                            // anything else from ms using translator after this!
                            if (msgs != null)
                            {
                                foreach (Message translatedMessage in msgs)
                                {
                                    log.Debug(() => string.Format("<== {0}", translatedMessage.AsString()));

                                    translatedMessage.TranslationSequenceNumber = sequenceNumber;
                                    sequenceNumber++;

                                    normalMessages.Add(translatedMessage);
                                }
                            }
                        } while (msgs != null && msgs.Count > 0);

                        // discard messages from a source other than the remote controller
                        IList<Message> validatedNormalMessages = new List<Message>();
                        // Only when the remote end is a controller must each message's logical
                        // source equal the remote address; mismatches are logged and dropped.
                        // Other remote node types and non-session messages keep all their
                        // messages.
                        foreach (Message message1 in normalMessages)
                        {
                            if (sessionLayerMessage != null &&
                                sessionLayerMessage.RemoteAddress.NodeType == NodeType.Controller)
                            {
                                if (message1.LogicalSourceAddress != sessionLayerMessage.RemoteAddress)
                                {
                                    log.ErrorFormat("Discard message from source: type={0} remoteAddress={1} logicalSourceAddress={2}", sessionLayerMessage.MessageType, sessionLayerMessage.RemoteAddress, message1.LogicalSourceAddress);
                                    continue;
                                }
                            }
                            validatedNormalMessages.Add(message1);
                        }

                        // Counted after validation, so dropped events neither count in the packet
                        // metadata nor stop the acknowledgement below.
                        int eventCount = validatedNormalMessages.OfType<EventMessage>().Count();
                        foreach (Message translatedMessage in validatedNormalMessages)
                        {
                            IncomingMessage incomingMessage;
                            if (sessionLayerMessage != null)
                            {
                                // Each message carries the packet's SequenceId and the validated
                                // message and event totals of its packet.
                                incomingMessage = new IncomingMessage(translatedMessage)
                                {
                                    ProtocolSequenceId = sessionLayerMessage.SequenceId,
                                    PacketMessageCount = validatedNormalMessages.Count,
                                    PacketEventCount = eventCount
                                };
                            }
                            else
                                incomingMessage = new IncomingMessage(translatedMessage);
                            // The OR keeps dataHandled true once any message in the packet was
                            // processed.
                            dataHandled |= receiveMessage(incomingMessage, false);
                        }

                        // no events were received, so the end point can send the response here
                        if (message.MessageType == ProtocolMessageType.StatusResponse && sessionLayerMessage != null)
                        {
                            // A status response packet without validated events is acknowledged
                            // straight away with the packet's SequenceId. The Session node type of
                            // the source address makes Send treat this response as a payload-less
                            // session acknowledgement. Packets containing events get no
                            // acknowledgement here. Example: 3 messages, 0 events gives an
                            // acknowledgement; 3 messages, 1 event gives none.
                            if (validatedNormalMessages.Count == 0 || eventCount == 0)
                            {
                                var statusResponse = new OutgoingMessage(
                                                        new ResponseMessage(new LogicalAddress(0, NodeType.Session, 1),
                                                                            sessionLayerMessage.RemoteAddress, sessionLayerMessage.SequenceId, MessageType.Event, null, string.Empty), null, sessionLayerMessage.RemoteAddress);
                                Send(statusResponse, false); 
                            }
                        }
                    }
                    else
                    {
                        // A payload-carrying type with no data is only logged, and the method
                        // returns false.
                        log.Warn("Received empty message");
                    }
                    break;
            }
			return dataHandled;
		}

		#endregion


	    /// <summary>
	    /// Messages normally route by source address; a ControllerConnectedEvent from a port node
	    /// routes by its EventAddress instead, so the controller it names receives it rather than
	    /// the port.
	    /// </summary>
	    private static LogicalAddress getMessageLookupAddress(Message message)
	    {
            LogicalAddress msgAddress = message.LogicalSourceAddress;
            if (msgAddress.Type == NodeType.Port)
            {
                ControllerConnectedEvent connectedEvent = message as ControllerConnectedEvent;
                if (connectedEvent != null)
                {
                    // From a specific controller
                    msgAddress = connectedEvent.EventAddress; 
                }
            }
            
            return msgAddress;
        }

        private bool receiveMessage(IncomingMessage message, bool morePending)
        {
            // After disposal, or for an empty incoming message, nothing is routed or logged and
            // false is returned.
            if (disposed || message == null || message.Message == null)
                return false;

            bool dataProcessed;

            LogicalAddress msgAddress = getMessageLookupAddress(message.Message);

            IDeviceConnection connection = null;
            // A null lookup address skips the map and goes straight to the unhandled path.
            if (msgAddress != null)
            {
                // The read lock covers only the lookup; Receive is called after it is released.
                receiveConnectionsLock.EnterReadLock();
                try
                {
                    receiveConnectionList.TryGetValue(msgAddress, out connection);
                }
                finally
                {
                    receiveConnectionsLock.ExitReadLock();
                }
            }

            if (connection != null)
            {
                try
                {
                    dataProcessed = connection.Receive(message, morePending);
                }
                catch (Exception ex)
                {
                    // A receiver exception is logged with its stack trace and rethrown, so it
                    // leaves ReceiveData and the Unison receive log entry is not written.
                    log.Error(ex.Message + " : " + ex.StackTrace);
                    throw;
                }
            }
            else
            {
                UnhandledMessageEventArgs args = new UnhandledMessageEventArgs(message, msgAddress);
                try
                {
                    if (OnMessageReceivedUnhandled != null)
                        OnMessageReceivedUnhandled(this, args);
                }
                catch (Exception ex)
                {
                    log.Fatal("OnMessageReceivedUnhandled exception : ", ex);
                }
                // The result is whatever the handlers set on WasDataProcessed; if a handler
                // throws, the value set so far is used.
                dataProcessed = args.WasDataProcessed;
            }

            // Logged after routing, whether a receiver, the unhandled handler or nobody took the
            // message.
            LogUnisonReceiveMessage(message);

            return dataProcessed;
        }

        private static void LogUnisonReceiveMessage(IncomingMessage message)
        {
            try
            {
                // Keyed by the source node id and the incoming message's sequence number; any
                // exception is turned into a warning.
                log.Fine((message.Message.LogicalSourceAddress).NodeId, message.SequenceNumber, MessageDirection.Incoming, () => message.Message.AsUnisonString());
            }
            catch (Exception ex)
            {
                log.Warn(string.Format("Failed to log notice, exception: {0}", ex));
            }
        }

        /// <summary>
        /// Attempts to Disconnect the connection. If there are message 
        /// receivers on this connection then the shutdown fails.
        /// </summary>
        public override bool Disconnect()
		{
			// An already disposed connection reports a successful disconnect.
			if (disposed)
				return true;

			var success = false;
			// While any receiver is registered, the lower connection stays up and false is
			// returned.
			if (ReceiverCount <= 0)
				success = base.Disconnect();
			return success;
		}


		#region IDispose

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Only the managed path clears the map and disposes the lock; the finalizer path
				// goes straight to base.Dispose(false).
				if (disposing)
				{
					if (!disposed)
					{
						// Set before the lock is disposed, so later calls return early instead of
						// entering it.
						disposed = true;

						// Destroy the connections
						receiveConnectionsLock.EnterWriteLock();
						try
						{
							receiveConnectionList.Clear();
						}
						finally
						{
							receiveConnectionsLock.ExitWriteLock();
						}
						receiveConnectionsLock.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				log.Fatal("AuthenticatorFactory Dispose un-caught exception : ", ex);
			}
			finally
			{
				// The base class is disposed even if the cleanup above throws.
				base.Dispose(disposing);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
		~TranslationConnection()
		{
			// The finalizer runs only the unmanaged path, leaving the map and lock alone.
			Dispose(false);
			DebuggingAsserter<TranslationConnection>.DisplayAlertIfDebuggee(this);
		}

		#endregion
	}
}
