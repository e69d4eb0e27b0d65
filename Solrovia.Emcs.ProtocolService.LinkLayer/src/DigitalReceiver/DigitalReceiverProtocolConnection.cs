using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Diagnostics;
using System.Text;
using System.Collections.Generic;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.DigitalReceiver
{
    /// <summary>
    /// This class represents a digital receiver protocol connection.
    /// The DRXProtocol Connection, serializes a valid EPCP into a DRX
    /// compliant set of data. To acknowledge the successful receipt of a 
    /// message on the destination DRX, the DRXProtocolConnection, has to be connected
    /// to a lower link layer. i.e. EPCP Protocol.
    /// </summary>
    public sealed class DigitalReceiverProtocolConnection : ProtocolConnection
    {
        #region Variable Definitions
        /// <summary>
        /// A single 0x06 byte is the acknowledge both sent and recognised on this link.
        /// </summary>
        private static readonly byte[] dataAcknowledge = { 0x06 };
        private static readonly string dataAcknowledgeString = Encoding.ASCII.GetString(dataAcknowledge);
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// This lock guards lastSentMessage. Only one unacknowledged message, poll or data, exists
        /// at a time, and sendSemaphore enforces that.
        /// </summary>
        private readonly ReaderWriterLock lastMessageLock = new ReaderWriterLock();
        private readonly Encoding stringEncoder = Encoding.ASCII;
		private readonly DigitalReceiverProtocolConfiguration configuration;
		private readonly ProtocolTimer pollTimer;
        private Semaphore sendSemaphore = new Semaphore(1, 1);
        private string stringBuffer;
        private readonly object flowControlLock = new object();
        private FlowControlState flowControlState = FlowControlState.Poll;
        private RetryMonitor<byte[], ByteMessageTimeoutEventArgs> lastSentMessage;
        /// <summary>
        /// Counts polls skipped because another message was awaiting its acknowledge. Only whether
        /// it is non-zero matters.
        /// </summary>
        private int pollsPending;
        private bool online;
        private enum DigitalRxProtocolMessageType
		{
			None,
			Heartbeat,
			HeartbeatResponse,
			DataAcknowledge
		}
        /// <summary>
        /// Limits the "Lost" events raised in a row. processAcknowledge and heartbeat receipt reset
        /// it to zero.
        /// </summary>
        private long linkFailedEvents;
        #endregion Variable Definitions

        #region Constructors

        /// <summary>
        /// This function initializes a DRXProtocolConnection and connects it
        /// to the lowerLayerConnection specified.
        /// </summary>
        /// <param name="lowerLayerConnection">the lower link layer to connect to.</param>
        /// <param name="configuration">the DRXProtocol configuration</param>
        /// <param name="counters">The counters to use when tracking DRx port specific data.</param>
        public DigitalReceiverProtocolConnection(IProtocolConnection lowerLayerConnection,
                                            DigitalReceiverProtocolConfiguration configuration,
                                                 IPortPerformanceCounters counters)
            : base(lowerLayerConnection, counters)
        {
            if (lowerLayerConnection == null)
                throw new ArgumentNullException("lowerLayerConnection");
            this.configuration = configuration;
            // The connection stays closed until a heartbeat, heartbeat response or acknowledge is
            // recognised in received data.
            IsClearToSend = false;

            // Initialise poll timer.
            pollTimer = new ProtocolTimer(configuration.PollFrequency, Counters);
            pollTimer.Elapsed += pollTimer_Elapsed;
            log.Debug(() => string.Format("Heartbeat setting : {0}", configuration.HeartbeatMessage));
            log.Debug(() => string.Format("HBRSP setting : {0}", configuration.HeartbeatResponseMessage));
            log.Debug(() => string.Format("Send HB setting : " + configuration.SendHeartbeat));            
        }
        #endregion Constructors

        #region Public Members
		/// <summary>
		/// Queries the serial port and returns the flow control status.
		/// </summary>
		public override FlowControlState FlowControlStatus
		{
			get
			{
				return flowControlState;
			}
			set
			{
				lock (flowControlLock)
				{
					flowControlState = value;
				}
			}
		}

		/// <summary>
		/// Send function, serializes a valid EPCP into a DRX compliant set of data. to 
		/// </summary>
		/// <param name="message">The EPCP message to serialize and send.</param>
		public override SendResult Send(IProtocolMessage message, bool moreDataPending)
		{
			if (!IsClearToSend)
				return SendResult.PermanentError;

		    // Bytes are counted before the Data check, so Data messages count as sent even though
		    // none are written.
		    var messageBytes = message.GetByteData();
			if (messageBytes != null && Counters != null)
			{
				Counters.IncrementCounter(DigitalReceiverProtocolCounters.BytesSentName, messageBytes.Length);
			}

            // Messages of type Data report success without being sent on this link.
            if (message.MessageType == ProtocolMessageType.Data)
		        return SendResult.Success;

		    return sendData(message.GetByteData());
		}

		/// <summary>
		/// Receive a valid EPCP from the DRX.
		/// </summary>
		public override bool ReceiveData(IProtocolMessage message, bool morePending)
		{
			lock (flowControlLock)
			{
				// While flow is stopped, incoming data is dropped but still reported as handled.
				if (FlowControlStatus == FlowControlState.Stop)
					return true;
			}
            
            var messageBytes = message.GetByteData();
			
            if (messageBytes == null)
			{
				log.Error( "Empty message received on Digital Receiver." );
				// Counters is not null-checked here, unlike the branch below.
				Counters.IncrementCounter("OtherErrors");
			}
			else
			{
				if (Counters != null)
				{
					Counters.IncrementCounter(DigitalReceiverProtocolCounters.BytesReceivedName, messageBytes.Length);
				}

				string incomingString = stringEncoder.GetString(messageBytes);
				string newBuffer = stringBuffer + incomingString;
				// Caps the buffer. A 10001-character buffer keeps only its last 5001 characters,
				// discarding the oldest half.
				if (newBuffer.Length > 10000)
					newBuffer = newBuffer.Substring(5000);
				processIncomingData(newBuffer);
			}

			return true;
		}

		/// <summary>
		/// Start polling the DRX.
		/// </summary>
		public override void ClearToSend()
		{
			startPolling(configuration.PollFrequency);
		}
        #endregion Public Members

        #region Private Members
        public override ConnectionState ConnectionStatus
        {
            get
            {
                if (!IsClearToSend)
                    return ConnectionState.Closed;
                return base.ConnectionStatus;
            }
        }

        public override void Connected(ConnectData data)
        {
            if (!data.IsConnected)
            {
                //ClearToSend has been cancelled - we should no longer consider ourselves clear to send
                GeneratePortEvent(ConnectionEventType.Lost, false);
                base.Connected(data);
                pollTimer.Stop();
                online = false;
            }
        }

	    public override bool Connect()
	    {
            base.Connect();
            // Returning false stops a reconnect to the backup when AutoConnect is on.
            return false; //Do not connect again to backup if AutoConnect is on
	    }

        public override void Disconnected()
        {
            online = false;
            //Stop polling
            pollTimer.Stop();

            base.Disconnected();
        }

		/// <summary>
		/// This function starts the poll timer with a given frequency.
		/// At every iteration of the timer sendPoll is called.
		/// </summary>
		private void startPolling(int interval)
		{
			if (configuration.SendHeartbeat)
			{
				pollTimer.Interval = interval;
				sendPoll();
			}
			else
			{
				//Heeartbeat received, let the heartbeat response pending time act as polling.
				pollTimer.Interval = interval * 2;
			}

			pollTimer.Start();
		}

		/// <summary>
		/// This function is called from the timer elapsed event handler
		/// and sends a poll to the DRX.
		/// </summary>
		private void sendPoll()
		{
			if (IsDisposed)
				return;

			lock (flowControlLock)
			{
				if (FlowControlStatus == FlowControlState.Stop)
					return;
			}
            var pollMessage = configuration.GetHeartbeatMessageBytes();
		    // The zero timeout means a poll never blocks. If the slot is busy, the poll is
		    // recorded as pending and sent after the next acknowledge.
		    bool success = sendSemaphore.WaitOne(0);
            if (success)
            {
                try
                {
                    lastMessageLock.AcquireWriterLock(-1);
                    if (lastSentMessage == null)
                    {
                        lastSentMessage = new RetryMonitor<byte[], ByteMessageTimeoutEventArgs>(
                            42,
                            pollMessage, configuration.ResponseTimeout, configuration.Retries,
                            lastSentMessage_OnMessageTimedOut, Counters);
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }
                }
                finally { lastMessageLock.ReleaseWriterLock(); }
            }
		    if (success)
		    {
                log.Debug("-> POLL");
                //Queue the poll message
                sendBytes(new ProtocolMessage(pollMessage), false);
		    }
		    else
		    {
                log.Debug("-> POLL delayed");
		        Interlocked.Increment(ref pollsPending);
		    }
		}

        private SendResult sendData(byte[] data)
        {
            if (IsDisposed)
                return SendResult.PermanentError;

            if (data == null)
                return SendResult.InvalidInput;

            // Data waits up to 400 ms for the single send slot, then fails permanently.
            var success = sendSemaphore.WaitOne(400);
            if (success)
            {
                //Create a retry monitor for the message and store it as the last sent message.
                try
                {
                    lastMessageLock.AcquireWriterLock(-1);
                    if (lastSentMessage == null)
                    {
                        lastSentMessage =
                            new RetryMonitor<byte[], ByteMessageTimeoutEventArgs>(42, data,
                                                                                  configuration.ResponseTimeout,
                                                                                  configuration.Retries,
                                                                                  lastSentMessage_OnMessageTimedOut,
                                                                                  Counters);
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }
                }
                finally
                {
                    lastMessageLock.ReleaseWriterLock();
                }
            }
            // If the semaphore was taken but a monitor already existed, the semaphore is not
            // released on this path.
            if (!success)
                return SendResult.PermanentError;
            
            log.Debug(() => string.Format("-> DRx out: {0}",Encoding.ASCII.GetString(data)));
            return sendBytes(new ProtocolMessage(data), false);
        }
        /// <summary>
        /// Send pending poll messages.
        /// </summary>
        /// <param name="pollAck">True if the last sent message was a poll.</param>
        private void sendPendingPolls(bool pollAck)
        {
            if (Interlocked.Exchange(ref pollsPending, 0) != 0)
            {
                // After a poll is acknowledged, the link has just been proven, so the deferred
                // poll is dropped.
                if (!pollAck)
                    sendPoll();
            }
        }
        private SendResult sendBytes(IProtocolMessage data, bool moreDataPending)
        {
            return base.Send(data, moreDataPending);
        }

		/// <summary>
		/// Event handler for the poll timer ellapsed.
		/// </summary>
		/// <param name="sender">Timer</param>
		/// <param name="e">Arguments for the event.</param>
		private void pollTimer_Elapsed(object sender, ProtocolTimerElapsedEventArgs e)
		{			
            lock (flowControlLock)
            {
                if (FlowControlStatus == FlowControlState.Stop)
                    return;
            }
            if(configuration.SendHeartbeat)
                sendPoll();
	        else
	        {
	            // When no heartbeat arrives in the watchdog period, a link failure is counted.
	            // When the interval is over 150000 ms, it counts as three.
	            processLinkFail();
	            if (pollTimer.Interval > (60 * 2500))
	            {
                    processLinkFail();
                    processLinkFail();
	            }
	        }

			pollTimer.Start();
        }

        private void processLinkFail()
        {
            // Only the first six consecutive failures raise a Lost event, so a long outage does
            // not flood events.
            if (Interlocked.Increment(ref linkFailedEvents) > 6 )
                return;
            GeneratePortEvent(ConnectionEventType.Lost, false);
        }

        /// <summary>
        /// Event handler for last sent message time out.
        /// this function resends the message up to the retry limit.
        /// At this limit, all pending messages are discarded.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The args associated with the event.</param>
        private void lastSentMessage_OnMessageTimedOut(object sender, ByteMessageTimeoutEventArgs e)
        {
            //Copy the sender as event may be raised after ClosePort is called
            var message = (RetryMonitor<byte[], ByteMessageTimeoutEventArgs>)sender;
            if (message != null)
            {
                if (Counters != null)
                {
                    Counters.IncrementCounter(DigitalReceiverProtocolCounters.SendTimeoutErrorsName);
                }
                log.Info("DigitalRx message timeout (Retries = " + message.RetriesLeft + ") : " + BitConverter.ToString(e.ElapsedMessage));
                //Send only as many times as configured in the retry count.
                if (message.RetriesLeft > 0)
                {
                    var elapsedMessage = e.ElapsedMessage;
                    if (elapsedMessage != null)
                        sendBytes(new ProtocolMessage(elapsedMessage), false);
                }
                else
                {
                    //Next action taken from here on is considered as a message timeout.
                    if (Counters != null)
                    {
                        Counters.IncrementCounter("WriteErrors");
                    }
                    log.Warn(1200, "EPCP message send failure : " + BitConverter.ToString(e.ElapsedMessage));

                    //Discard the last sent message.
                    var lastSentMessage = message.LastSentMessage;
                    bool isCurrent;
                    lastMessageLock.AcquireWriterLock(-1);
                    try
                    {
                        isCurrent = this.lastSentMessage == message;
                        if (isCurrent)
                        {
                            message.ReceivedAcknowledge();
                            clearLastMessage();
                        }
                    }
                    finally { lastMessageLock.ReleaseWriterLock(); }
                    if (!isCurrent)
                        return;
                    // The monitor is cleared before the failure is reported, so a send triggered
                    // by DelayedSendFailed can take the slot.
                    this.DelayedSendFailed(lastSentMessage);
                    processLinkFail();
                    //Assume at this point that if we don't get a response, we have no clear to send
                    base.ClearToSend();
                }
            }
        }
        /// <summary>
        /// Garbage collects the last message and polls variables.
        /// </summary>
        private void clearLastMessage()
        {
            lastMessageLock.AcquireWriterLock(-1);
            try
            {
                if (lastSentMessage != null)
                    lastSentMessage.Dispose();
                lastSentMessage = null;
            }
            finally { lastMessageLock.ReleaseWriterLock(); }
            // Releases the single send slot. It must be called once for each successful WaitOne,
            // or the semaphore throws SemaphoreFullException.
            sendSemaphore.Release();
        }

        /// <summary>
        /// Process incoming serial data turned into a string.
        /// </summary>
        /// <param name="incomingString">The corresponding string from the stream.</param>
        private void processIncomingData(string incomingString)
        {
            if (string.IsNullOrEmpty(incomingString))
                return;
			log.Debug(() => string.Format("<- DRx in: {0}", incomingString));
			int messageStart;
            int messageEnd = incomingString.Length;
            DigitalRxProtocolMessageType pendingMessageType = DigitalRxProtocolMessageType.None;

            //Check for heartbeat
		    if (configuration.SendHeartbeat)
		    {
				//check for response first to detect poll responses
				messageStart = incomingString.IndexOf(configuration.HeartbeatResponseMessage, 0, messageEnd, StringComparison.Ordinal);
                if (messageStart >= 0)
                {
                    messageEnd = messageStart;
                    pendingMessageType = DigitalRxProtocolMessageType.HeartbeatResponse;
                }
		    }
            
            // Each later search is limited to text before the earliest match so far, so the
            // earliest control message wins.
            messageStart = incomingString.IndexOf(configuration.HeartbeatMessage, 0, messageEnd, StringComparison.Ordinal);
            if (messageStart >= 0)
            {
                messageEnd = messageStart;
                pendingMessageType = DigitalRxProtocolMessageType.Heartbeat;
            }

            //Check for Ack
            messageStart = incomingString.IndexOf(dataAcknowledgeString, 0, messageEnd, StringComparison.Ordinal);
            if (messageStart >= 0)
	        {
		        messageEnd = messageStart;
		        pendingMessageType = DigitalRxProtocolMessageType.DataAcknowledge;
	        }

			//Get message type to send (if any)
			//If heartbeat was processed, new data may have started
			//start polling again
			switch (pendingMessageType)
		    {
			    //Payload messages
			    case DigitalRxProtocolMessageType.None:
				{
					// The whole buffer is offered upward as payload. If the upper layer rejects
					// it, the text is kept and retried with the next bytes.
					var messageParsed = tryTranslateString(incomingString);
					if (messageParsed)
                    {
                        sendBytes(new ProtocolMessage(dataAcknowledge), false);

					    stringBuffer = string.Empty;
                        //Start polling if we do not use heartbeat polling
					    if (!configuration.SendHeartbeat)
						    startPolling(configuration.PollFrequency);
					}
					else
					{
						stringBuffer = incomingString;
					}
				}
				break;

		        default:
					//Process the message found
					if (messageEnd < incomingString.Length)
					{
                        //Mark the connection as online.
                        IsClearToSend = true;
                        if (!online)
                        {
                            //Mark the port as 'online'.
                            markConnectionOnline();
                        }
				        int messageLength;
						//Process data preceeding the message first
						if (messageEnd > 0)
						{
							// Payload text before the control message is delivered and
							// acknowledged first. If it is not parsed, it stays in the string.
							var messageParsed = tryTranslateString(incomingString.Substring(0, messageEnd));
							if (messageParsed)
							{
								sendBytes(new ProtocolMessage(dataAcknowledge), false);

                                //Start polling if we do not use heartbeat polling
								if (!configuration.SendHeartbeat)
									startPolling(configuration.PollFrequency);

								incomingString = incomingString.Remove(0,messageEnd);
								messageEnd = 0;
							}
						}

					    switch (pendingMessageType)
					    {
                            //Poll control messages
					        case DigitalRxProtocolMessageType.Heartbeat:
					            startPolling(configuration.PollFrequency);
					            sendHeartbeatResponse();
					            messageLength = configuration.HeartbeatMessage.Length;
					            break;

					        case DigitalRxProtocolMessageType.HeartbeatResponse:
					            processAcknowledge();
					            messageLength = configuration.HeartbeatResponseMessage.Length;
                                if (configuration.AcknowledgeHeartbeatResponse)
                                {
                                    sendBytes(new ProtocolMessage(dataAcknowledge), false);
                                }
					            break;

					        case DigitalRxProtocolMessageType.DataAcknowledge:
					            processAcknowledge();
					            messageLength = dataAcknowledgeString.Length;
					            break;

					        default:
					            messageLength = 1;
					            break;
					    }
					    // The recursion handles the rest after removing one control message. It
					    // ends because the string shrinks on every call.
					    if (messageLength < incomingString.Length)
							processIncomingData( incomingString.Remove(messageEnd, messageLength) );
						else
							stringBuffer = string.Empty;

					}
					break;
		    }

        }

        private void markConnectionOnline()
        {
            if (online)
                return;

            online = true;
            GeneratePortEvent(ConnectionEventType.Registered, true);

            //ClearToSend has been granted - so port has been registered
            base.Connected(new ConnectData() {ProtocolType = ControllerProtocolType.DigitalReceiver, IsConnected = true});
        }

        /// <summary>
        /// Helper function to directly send a string to the EPCP protocol connection.
        /// </summary>
        /// <param name="incomingString"></param>
        /// <returns></returns>
        private bool tryTranslateString( string incomingString )
		{
			byte[] rxBytes = stringEncoder.GetBytes(incomingString);
			var testMessageEvent = base.ReceiveData(new ProtocolMessage(rxBytes), false);
			return testMessageEvent;
        }

        /// <summary>
        /// Process the reception of a 6.
        /// </summary>
        private void processAcknowledge()
        {
            if (!online)
            {
                markConnectionOnline();
            }
            //Send the next message if there is one.
            try
            {
                lastMessageLock.AcquireWriterLock(-1);
                if (lastSentMessage != null)
                {
                    // This is a reference comparison. It works because the poll monitor holds the
                    // configuration's cached array.
                    var lastMessageWasPoll = lastSentMessage.LastSentMessage == configuration.GetHeartbeatMessageBytes();
                    lastSentMessage.ReceivedAcknowledge();
                    // clearLastMessage takes the writer lock again. ReaderWriterLock allows a
                    // thread to re-acquire its own writer lock.
                    clearLastMessage();
                    sendPendingPolls(lastMessageWasPoll);
                }
            }
            finally { lastMessageLock.ReleaseWriterLock(); }
	        Interlocked.Exchange(ref linkFailedEvents, 0);
        }

        /// <summary>
        /// Send a response to the heartbeat.
        /// </summary>
        private void sendHeartbeatResponse()
        {
	        log.Debug("-> POLL RSP");
            //Acknowledge heartbeat
	        Interlocked.Exchange(ref linkFailedEvents, 0);

	        var handShake = configuration.GetHeartbeatResponseMessageBytes();
			if (configuration.AcknowledgeHeartbeatResponse)
			{
                // When responses must be acknowledged, the response takes the single send slot and
                // is retried like data.
                sendData(handShake);
            }
			else
                sendBytes(new ProtocolMessage(handShake), false);
        }
        #endregion Private Members

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // stop and destroy timers.
                    pollTimer.Elapsed -= pollTimer_Elapsed;

                    RetryMonitor<byte[], ByteMessageTimeoutEventArgs> localMonitor;
                    try
                    {
                        lastMessageLock.AcquireWriterLock(-1);

                        localMonitor = lastSentMessage;
                        lastSentMessage = null;
                    }
                    finally { lastMessageLock.ReleaseWriterLock(); }
                    if (sendSemaphore != null)
                    {
                        // The semaphore is nulled, but sendPoll and sendData still dereference it
                        // after disposal checks.
                        sendSemaphore.Close();
                        sendSemaphore = null;
                    }
                    if (localMonitor != null)
                    {
                        localMonitor.Dispose();
                    }
                    pollTimer.Stop();
                    pollTimer.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~DigitalReceiverProtocolConnection()
        {
            Dispose(false);
            DebuggingAsserter<DigitalReceiverProtocolConnection>.DisplayAlertIfDebuggee(this);
        }

        #endregion
    }
}
