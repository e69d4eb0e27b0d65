/*
 * Carries the Redcare text protocol over a lower-layer connection. Outgoing upper-layer messages
 * are rewritten with a sequence number and sent as delimiter-separated lines ending in a carriage
 * return. Incoming bytes are buffered, cut into lines, checked, and then acknowledged, forwarded
 * or used to update state. Send and processIncomingData share two tables: one maps sequence
 * numbers to panel addresses so replies can be tagged with them, the other marks which alarm
 * records answer a poll. Connected starts the keep-alive and idle timers, while a lost link or
 * restored flow starts the reconnect timer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.Redcare
{
    /// <summary>
    /// Remembers where a sequenced command was sent, as either a Redcare id or a TA number with the
    /// other left null. The entry lasts until its reply arrives or its Expiry passes.
    /// </summary>
    sealed class UnacknowledgedCommandEntry
    {
        public UnacknowledgedCommandEntry(string redcareId, string taNumber, int responseTimeout)
        {
            RedcareId = redcareId;
            TANumber = taNumber;
            // Expiry counts responseTimeout in milliseconds from creation. With the default 2000,
            // a command recorded at time T expires at T plus 2 seconds unless a COK line extends
            // it.
            Expiry = DateTime.Now + new TimeSpan(0, 0, 0, 0, responseTimeout);
        }

        public string RedcareId { get; private set; }

        public string TANumber { get; private set; }

        public DateTime Expiry { get; set; }
    }

    /// <summary>
    /// A Redcare protocol implementation.
    /// </summary>
    public sealed class RedcareProtocolConnection : ProtocolConnection
    {
        private readonly RedcareProtocolConfiguration configuration;
        private readonly ProtocolTimer pollTimer;
        private readonly ProtocolTimer reconnectTimer;
        private readonly ProtocolTimer idleTimer;
        /// <summary>
        /// online and commsLineOnline hold the last reported state, so port events and the upward
        /// Connected call fire only on a change.
        /// </summary>
        private bool online;
        private bool commsLineOnline;
        private readonly Encoding stringEncoder = Encoding.ASCII;
        /// <summary>
        /// Holds text received but not yet cut into lines, and is guarded by
        /// incomingDataBufferLock.
        /// </summary>
        private string incomingDataBuffer = String.Empty;
        private readonly object incomingDataBufferLock = new object();

        /// <summary>
        /// Runs from 1 to 999999 and then wraps to 1. Each sequenced outgoing command takes the
        /// next value.
        /// </summary>
        private int nextCommandSequenceNumber = 1;
        private readonly object nextCommandSequenceNumberLock = new object();
        /// <summary>
        /// Holds the Redcare ids of PST or UST requests whose ALS reply has not been seen yet.
        /// </summary>
        private readonly List<string> pendingPollResponses = new List<string>();

        private FlowControlState localFlowControlState = FlowControlState.NoFlowControl;
        /// <summary>
        /// Keyed by the sequence number that Send wrote into the outgoing command.
        /// </summary>
        private readonly Dictionary<string, UnacknowledgedCommandEntry> unacknowledgedCommands = new Dictionary<string, UnacknowledgedCommandEntry>();

        /// <summary>
        /// Initializes a new instance of the <see cref="RedcareProtocolConnection"/> class.
        /// </summary>
        /// <param name="lowerLayerConnection">The lower layer connection.</param>
        /// <param name="configuration">Redcare configuration parameters.</param>
        /// <param name="counters">Protocol counters.</param>
        public RedcareProtocolConnection(IProtocolConnection lowerLayerConnection, RedcareProtocolConfiguration configuration, IPortPerformanceCounters counters)
            : base(lowerLayerConnection, counters)
        {
            if (lowerLayerConnection == null) throw new ArgumentNullException("lowerLayerConnection");

            this.configuration = configuration;
            // Stays false until a GST line reports both comms fields as U, and Send refuses
            // upper-layer messages until then.
            IsClearToSend = false;

            pollTimer = new ProtocolTimer(configuration.PollFrequency, Counters);
            pollTimer.Elapsed += pollTimer_Elapsed;

            // Reconnect attempts use a fixed 10000 interval that is not taken from configuration.
            reconnectTimer = new ProtocolTimer(10000, Counters);
            reconnectTimer.Elapsed += reconnectTimer_Elapsed;

            idleTimer = new ProtocolTimer(configuration.IdleTimeout, Counters);
            idleTimer.Elapsed += idleTimer_Elapsed;
        }

        /// <summary>
        /// Gets or sets the status of the upper layer's ability to accept more
        /// data.
        /// </summary>
        /// <value>
        /// The flow control status.
        /// </value>
        public override FlowControlState FlowControlStatus
        {
            get
            {
                return localFlowControlState;
            }
            set
            {
                localFlowControlState = value;
                // While flow is stopped, reconnects are halted so the link stays down. Any other
                // state starts the reconnect timer, and its elapse calls reconnectPhysicalLayer.
                if (value == FlowControlState.FlowStopped)
                {
                    //this implementation will use the transport layer to ensure that
                    //receives are blocked at the TCP/IP stack level. This ensures that 
                    //the remote station will receive no acknowledgement at the TCP/IP 
                    //level something the remote station can detect and respond to.
                    if (LowerLayerConnection.ConnectionStatus == ConnectionState.Connected)
                        LowerLayerConnection.Disconnect();
                    reconnectTimer.Stop();
                }
                else
                {
                    reconnectTimer.Start();
                }
            }
        }

        private void pollTimer_Elapsed(object sender, ProtocolTimerElapsedEventArgs e)
        {
            // Sends the keep-alive poll, which is "|KLA|\r" with the default delimiter. It calls
            // base.Send directly, so it goes out even while IsClearToSend is false.
            base.Send(new ProtocolMessage(stringEncoder.GetBytes(configuration.MessageFieldDelimiter + "KLA" + configuration.MessageFieldDelimiter + "\r")), false);
            // The timer is started again after each elapse, so the poll keeps repeating at
            // PollFrequency.
            pollTimer.Start();
        }

        private void reconnectTimer_Elapsed(object sender, ProtocolTimerElapsedEventArgs e)
        {
            reconnectPhysicalLayer();
        }

        private void idleTimer_Elapsed(object sender, ProtocolTimerElapsedEventArgs e)
        {
            // Reports that no delimiter-led line arrived within IdleTimeout, since
            // processIncomingData restarts this timer on each such line.
            GeneratePortEvent(ConnectionEventType.IdleTimeoutEvent, false);
            idleTimer.Start();
        }

        private void reconnectPhysicalLayer()
        {
            // The timer is restarted before connecting, so another attempt follows if this one
            // fails. Connected stops it once the link is up.
            reconnectTimer.Start();

            var irpc = LowerLayerConnection as IRecreatableProtocolConnection;

            if (irpc != null)
            {
                // A recreatable connection is rebuilt and connected on a pool thread. A failure
                // there is only reported to the counters, and errors raised by the counters
                // themselves are swallowed.
                ThreadPool.QueueUserWorkItem(e =>
                    {
                        try
                        {
                            irpc.RecreateConnection();
                            LowerLayerConnection.Connect();
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                if (Counters != null) Counters.IncrementCriticalErrorCount("Unhandled exception while trying to recreate connection : " + ex.Message, ex);
                            }
                            catch
                            {
                            }
                        }
                    });
            }
            else
            {
                // For any other connection, Connect runs on the reconnect timer's callback thread.
                LowerLayerConnection.Connect();
            }
        }

        /// <summary>
        /// Appends the address of the command with the given sequence number and removes its entry,
        /// so only the first reply gets tagged. With delimiter "|" and stored Redcare id P1,
        /// "|ACC|a|b|c|17|" becomes "|ACC|a|b|c|17|P1||". With TA number T5 it becomes
        /// "|ACC|a|b|c|17||T5|". An unknown number leaves the text unchanged.
        /// </summary>
        private string appendPanelAddress(string commandSequenceNumber, string message)
        {
            string redcareId = null;
            string taNumber = null;

            lock (unacknowledgedCommands)
            {
                if (unacknowledgedCommands.ContainsKey(commandSequenceNumber))
                {
                    redcareId = unacknowledgedCommands[commandSequenceNumber].RedcareId;
                    taNumber = unacknowledgedCommands[commandSequenceNumber].TANumber;
                    unacknowledgedCommands.Remove(commandSequenceNumber);
                }
            }

            if (redcareId != null && redcareId.Length > 0) return message + redcareId + configuration.MessageFieldDelimiter + configuration.MessageFieldDelimiter;
            if (taNumber != null && taNumber.Length > 0) return message + configuration.MessageFieldDelimiter + taNumber + configuration.MessageFieldDelimiter;
            return message;
        }

        private void processIncomingData()
        {
            // Runs with incomingDataBufferLock held, either by ReceiveData or by its own
            // recursion.
            if (incomingDataBuffer.Length < 4) return; // minimum valid message size
            int terminatorIndex = incomingDataBuffer.IndexOf('\r');
            if (terminatorIndex == -1) return; // no complete message to process yet
            // The line is cut from the buffer, without its carriage return, before it is checked.
            // A line that fails a check is therefore dropped rather than retried.
            string output = incomingDataBuffer.Substring(0, terminatorIndex);
            incomingDataBuffer = incomingDataBuffer.Substring(terminatorIndex + 1);
            // Lines that do not begin with the delimiter are discarded and do not restart the idle
            // timer.
            if (output.IndexOf(configuration.MessageFieldDelimiter, StringComparison.Ordinal) == 0)
            {
                idleTimer.Start();
                // The leading delimiter makes field 0 empty and field 1 the code. For
                // "|GST|a|b|c|U|U|", fields 5 and 6 are both U.
                string[] messageFields = output.Split(new string[] {configuration.MessageFieldDelimiter}, StringSplitOptions.None);
                switch (messageFields[1])
                {
                    case "GST":
                        // line connected if bad or good comms status fields are valid
                        if (messageFields.Length >= 7 && messageFields[5] == "U" && messageFields[6] == "U")
                        {
                            // A status line with both comms fields set to U opens Send and reports
                            // the link and the controller comms as online.
                            IsClearToSend = true;
                            markConnectionOnline();
                            markControllerCommsOnline();
                        }
                        else
                        {
                            // Any other status line closes Send again and reports controller comms
                            // offline, but leaves the connection marked online.
                            IsClearToSend = false;
                            markControllerCommsOffline();
                        }
                        break;
                    case "ALS":
                        // Alarm records that fail these field-count and length checks are dropped
                        // without acknowledgement.
                        if (messageFields.Length < 16 || messageFields[3].Length != 8 || messageFields[4].Length != 4 || messageFields[12].Length != 9 || messageFields[15].Length != 17)
                        {
                            break;
                        }
                        // N or F in field 9 asks for an acknowledgement, which is sent back as ACK
                        // with field 7 echoed.
                        if (messageFields[9] == "N" || messageFields[9] == "F")
                        {
                            base.Send(new ProtocolMessage(stringEncoder.GetBytes(configuration.MessageFieldDelimiter + "ACK" + configuration.MessageFieldDelimiter + messageFields[7] + configuration.MessageFieldDelimiter + "\r")), false);
                        }
                        bool pollResponse = false;
                        lock (pendingPollResponses)
                        {
                            // Field 12 is matched against the Redcare ids that Send recorded for
                            // PST or UST requests. A match is consumed, so only one record per
                            // request is tagged.
                            if (pendingPollResponses.Contains(messageFields[12]))
                            {
                                pendingPollResponses.Remove(messageFields[12]);
                                pollResponse = true;
                            }
                        }
                        if (pollResponse)
                        {
                            // The forwarded text ends in a delimiter, so "...|" becomes
                            // "...|PollResponse|". Forwarded lines carry no carriage return.
                            output = output + "PollResponse" + configuration.MessageFieldDelimiter;
                        }
                        base.ReceiveData(new ProtocolMessage(stringEncoder.GetBytes(output)), false);
                        break;
                    case "ALM":
                        if (messageFields.Length < 15 || messageFields[3].Length != 8 || messageFields[4].Length != 4)
                        {
                            break;
                        }
                        if (messageFields[9] == "N" || messageFields[9] == "F")
                        {
                            base.Send(new ProtocolMessage(stringEncoder.GetBytes(configuration.MessageFieldDelimiter + "ACK" + configuration.MessageFieldDelimiter + messageFields[7] + configuration.MessageFieldDelimiter + "\r")), false);
                        }
                        base.ReceiveData(new ProtocolMessage(stringEncoder.GetBytes(output)), false);
                        break;
                    case "MSG":
                        // A text message needs field 6 to be one character long and field 7 to be
                        // 1 to 120 characters long.
                        if (messageFields.Length < 8 || messageFields[3].Length != 8 || messageFields[4].Length != 4 || messageFields[6].Length != 1 || messageFields[7].Length < 1 || messageFields[7].Length > 120)
                        {
                            break;
                        }
                        base.ReceiveData(new ProtocolMessage(stringEncoder.GetBytes(output)), false);
                        break;
                    case "REJ":
                    case "ACC":
                        if (messageFields.Length < 6)
                        {
                            break;
                        }
                        // Field 5 of an accept or reject reply is the sequence number that Send
                        // gave the command.
                        base.ReceiveData(new ProtocolMessage(stringEncoder.GetBytes(appendPanelAddress(messageFields[5], output))), false);
                        break;
                    case "CER":
                        if (messageFields.Length < 3)
                        {
                            break;
                        }
                        // For CER, the sequence number is in field 2.
                        base.ReceiveData(new ProtocolMessage(stringEncoder.GetBytes(appendPanelAddress(messageFields[2], output))), false);
                        break;
                    case "COK":
                        if (messageFields.Length < 3)
                        {
                            break;
                        }
                        // COK is not forwarded. It pushes the entry's expiry a day ahead, so
                        // keep-alive purges leave it in place for a later ACC, REJ or CER.
                        lock (unacknowledgedCommands)
                        {
                            // adjust the entry that signals the completion of the command
                            if (unacknowledgedCommands.ContainsKey(messageFields[2])) unacknowledgedCommands[messageFields[2]].Expiry = DateTime.Now + new TimeSpan(1, 0, 0, 0); // in a day
                        }
                        break;
                    case "KAL":
                    case "KLA":
                        // remove expired unacknowledged commands
                        lock (unacknowledgedCommands)
                        {
                            // Keys are collected first and removed after the loop, because
                            // removing from a Dictionary while enumerating it throws.
                            List<string> removalList = new List<string>();
                            foreach (KeyValuePair<string, UnacknowledgedCommandEntry> unacknowledgedCommand in unacknowledgedCommands)
                            {
                                if (unacknowledgedCommand.Value.Expiry < DateTime.Now)
                                {
                                    removalList.Add(unacknowledgedCommand.Key);
                                }
                            }
                            foreach (string commandKey in removalList) unacknowledgedCommands.Remove(commandKey);
                        }
                        break;
                    default:
                        // Any other delimiter-led line, including an unknown code, is forwarded
                        // unchanged.
                        base.ReceiveData(new ProtocolMessage(stringEncoder.GetBytes(output)), false);
                        break;
                }
            }
            // Recurses once per buffered line. A tail without a carriage return stays in the
            // buffer for the next ReceiveData.
            if (incomingDataBuffer.Length >= 4) processIncomingData(); // we might have more than one buffered message
        }

        private void markConnectionOnline()
        {
            if (!online)
            {
                online = true;
                GeneratePortEvent(ConnectionEventType.ProtocolConnectedEvent, true);
                // The upper layer is told of the connection only here, on the first good status
                // line, and not when the lower layer connects.
                base.Connected(new ConnectData {ProtocolType = ControllerProtocolType.RedCare, IsConnected = true});
            }
        }

        private void markControllerCommsOnline()
        {
            if (!commsLineOnline)
            {
                commsLineOnline = true;
                GeneratePortEvent(ConnectionEventType.ControllerCommsOnline, true);
            }
        }

        private void markControllerCommsOffline()
        {
            if (commsLineOnline)
            {
                commsLineOnline = false;
                GeneratePortEvent(ConnectionEventType.ControllerCommsOnline, false);
            }
        }

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <param name="moreDataPending">if set to <c>true</c> indicates that
        /// more data is pending.</param>
        /// <returns>The result of the send operation.</returns>
        public override SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            #region Protocol Status Checks

            // Status-change messages are reported as sent without anything being written.
            if (!IsClearToSend) return SendResult.UnableToSend;
            if (message.MessageType == ProtocolMessageType.ConnectionStatusChange) return SendResult.MessageSent;
            byte[] buffer = message.GetByteData();
            if (buffer == null) return SendResult.ErrorOccured;

            #endregion

            #region Send Data

            if (Counters != null) Counters.IncrementCounter("BytesSent", buffer.Length);
            string output = stringEncoder.GetString(buffer);
            // The upper-layer text ends with three control fields followed by an empty field.
            // These give the positions of the Redcare id, the sequence-number slot and the TA
            // number, and each value is shifted by one to index the split array.
            string[] messageFields = output.Split(new string[] {configuration.MessageFieldDelimiter}, StringSplitOptions.None);
            if (messageFields.Length > 3)
            {
                int responseMessageId;
                int commandMessageId;
                int responseTA;
                // A value of 0 or less fails the > 1 tests and means the field is absent. A
                // non-numeric value makes Int32.Parse throw out of Send.
                responseMessageId = Int32.Parse(messageFields[messageFields.Length - 4], CultureInfo.InvariantCulture) + 1;
                commandMessageId = Int32.Parse(messageFields[messageFields.Length - 3], CultureInfo.InvariantCulture) + 1;
                responseTA = Int32.Parse(messageFields[messageFields.Length - 2], CultureInfo.InvariantCulture) + 1;
                if (commandMessageId > 1)
                {
                    lock (nextCommandSequenceNumberLock)
                    {
                        // For "|PST|P1|0|1|2|0|", field 4 (1) points at index 2, which is P1.
                        // Field 5 (2) points at index 3, whose 0 becomes the next number, say 17.
                        // Field 6 (0) gives no TA number. The command is stored under 17 with id
                        // P1, P1 is added as pending, and "|PST|P1|17|\r" is sent.
                        messageFields[commandMessageId] = nextCommandSequenceNumber.ToString(CultureInfo.InvariantCulture);
                        nextCommandSequenceNumber++;
                        if (nextCommandSequenceNumber > 999999) nextCommandSequenceNumber = 1;
                    }
                    if (responseMessageId > 1)
                    {
                        lock (unacknowledgedCommands)
                        {
                            // Entries leave this table when appendPanelAddress tags a reply or
                            // when a keep-alive line finds them expired.
                            unacknowledgedCommands.Add(messageFields[commandMessageId], new UnacknowledgedCommandEntry(messageFields[responseMessageId], null, configuration.ResponseTimeout));
                        }
                    }
                    else if (responseTA > 1)
                    {
                        // A TA number is recorded only when no Redcare id field is given.
                        lock (unacknowledgedCommands)
                        {
                            unacknowledgedCommands.Add(messageFields[commandMessageId], new UnacknowledgedCommandEntry(null, messageFields[responseTA], configuration.ResponseTimeout));
                        }
                    }
                }
                // Only status requests that carry a Redcare id are recorded, without duplicates,
                // so the matching ALS reply can be tagged.
                if ((messageFields[1] == "PST" || messageFields[1] == "UST") && responseMessageId > 1)
                {
                    lock (pendingPollResponses)
                    {
                        if (!pendingPollResponses.Contains(messageFields[responseMessageId]))
                            pendingPollResponses.Add(messageFields[responseMessageId]);
                    }
                }
                output = String.Empty;
                // Drops the three control fields and the final empty field, writing a delimiter
                // after each kept field.
                for (int i = 0; i < messageFields.Length - 4; i++) output += messageFields[i] + configuration.MessageFieldDelimiter;
            }
            // Text with three or fewer fields is sent unchanged apart from the added carriage
            // return.
            output += "\r";
            return base.Send(new ProtocolMessage(stringEncoder.GetBytes(output)), false);

            #endregion
        }

        /// <summary>
        /// Receives some data.
        /// </summary>
        /// <param name="message">Data that has been received.</param>
        /// <param name="morePending">if set to <c>true</c> indicates that
        /// more data is pending and that this message does not represent all of the 
        /// data. This parameter must be ignored if <see cref="IConnection.FlowControlStatus"/> 
        /// is set to <see cref="FlowControlState.NoFlowControl"/>.</param>
        /// <returns>
        /// Returns <c>true</c> to indicate that the implementation will provide
        /// more data when requested to do so, and <c>false</c> to indicate that it has
        /// no more data.
        /// </returns>
        public override bool ReceiveData(IProtocolMessage message, bool morePending)
        {
            byte[] buffer = message.GetByteData();
            if (buffer == null) return true; // effectively a nop
            if (Counters != null)
            {
                Counters.IncrementCounter("BytesReceived", buffer.Length);
            }
            string output = stringEncoder.GetString(buffer);
            lock (incomingDataBufferLock)
            {
                incomingDataBuffer += output;
                // Once the buffer passes 10000 characters, its oldest 5000 are discarded, which
                // bounds its size when no carriage return arrives.
                if (incomingDataBuffer.Length > 10000) incomingDataBuffer = incomingDataBuffer.Substring(5000);
                processIncomingData();
            }
            return true;
        }

        /// <summary>
        /// Signals whether the underlying communication channel has been initialized.
        /// </summary>
        /// <param name="data">Data about the signal.</param>
        public override void Connected(ConnectData data)
        {
            // When the link comes up, the first keep-alive goes out at once rather than after
            // PollFrequency.
            if (data.IsConnected)
            {
                // start polling
                base.Send(new ProtocolMessage(stringEncoder.GetBytes(configuration.MessageFieldDelimiter + "KLA" + configuration.MessageFieldDelimiter + "\r")), false);
                reconnectTimer.Stop();
                pollTimer.Start();
                idleTimer.Start();
            }
            else
            {
                pollTimer.Stop();
                idleTimer.Stop();
                reconnectTimer.Start(); // if we have lost connection attempt to reconnect
                // Clearing online makes the next good status line report the connection upward
                // again.
                online = false;
            }
        }

        /// <summary>
        /// Gets the current connection state.
        /// </summary>
        public override ConnectionState ConnectionStatus
        {
            get
            {
                // Reports Connecting while Send is still closed, whatever state the lower layer
                // reports.
                if (!IsClearToSend) return ConnectionState.Connecting;
                return base.ConnectionStatus;
            }
        }

        /// <summary>
        /// Signals that the underlying physical connection has been disconnected.
        /// </summary>
        public override void Disconnected()
        {
            // Clearing online lets the next good status line report the connection upward again.
            online = false;
            pollTimer.Stop();
            idleTimer.Stop();

            // generate connection event that forced us to disconnect (or lost
            // comms) and attempt to reestablish the connection
            if (FlowControlStatus == FlowControlState.NoFlowControl)
            {
                // When flow is stopped, the FlowControlStatus setter caused this disconnect, so no
                // event, reconnect or upward notice is raised.
                GeneratePortEvent(ConnectionEventType.IdleTimeoutEvent, false);
                reconnectTimer.Start();
                base.Disconnected();
            }
        }

        /// <summary>
        /// Disposes of this protocol object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Get rid of managed resources.
                    pollTimer.Elapsed -= pollTimer_Elapsed;
                    reconnectTimer.Elapsed -= reconnectTimer_Elapsed;
                    idleTimer.Elapsed -= idleTimer_Elapsed;
                    // Handlers are detached first so a timer that fires during teardown no longer
                    // reaches this object. base.Dispose still runs in finally if any step throws.
                    pollTimer.Stop();
                    reconnectTimer.Stop();
                    idleTimer.Stop();
                    pollTimer.Dispose();
                    reconnectTimer.Dispose();
                    idleTimer.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
