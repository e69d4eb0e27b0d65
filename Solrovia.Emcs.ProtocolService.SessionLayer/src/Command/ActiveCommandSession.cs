/*
 * Runs the controller side of a command session: it builds a log-on message once, sends commands,
 * and checks each command response against its own command and response sequence numbers. A log-on
 * response or a response to the current command sets an auto-reset event, and SendCommand waits on
 * that event. So each command can be sent only after the previous one has been answered. Incoming
 * data is acknowledged with an empty data message, decrypted when needed and passed up as a
 * command request. An idle timer is restarted by valid traffic; if it elapses, the session is
 * marked failed and aborted.
 */
using System;
using System.Reflection;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    /// <summary>
    /// Keeps two counters. The command ID is raised by each send, and the response ID by each new
    /// data response accepted. The event and the state field are shared between the receive path
    /// and the sending thread.
    /// </summary>
    sealed class ActiveCommandSession : CommandSession
    {
        /// <summary>
        /// Starts unset, so the first SendCommand blocks until a successful log-on response sets
        /// it. Being auto-reset, each Set releases only one waiting send, which enforces one
        /// outstanding command at a time.
        /// </summary>
        private readonly AutoResetEvent responseArrivedEvent = new AutoResetEvent(false);
        /// <summary>
        /// Holds the ID of the last command sent. It starts at 0, so the first command carries ID
        /// 1, and responses are matched against this value.
        /// </summary>
        private int commandSequenceNumber = 0;
        /// <summary>
        /// Holds the response ID of the last data response accepted. It starts at 0 and is both
        /// sent in outgoing commands and compared with incoming response IDs.
        /// </summary>
        private int responseSequenceNumber;
        /// <summary>
        /// Elapsing closes the session. Start is called again on keep-alives, acknowledgements,
        /// valid responses and each send.
        /// </summary>
        private readonly ProtocolTimer sessionIdleTimeoutTimer; 
        private CommandSessionState state;
        /// <summary>
        /// Built once by the constructor, then sent and returned unchanged by every SendLogOn call.
        /// </summary>
        private readonly CommandLogOnMessage logOnMessage;
        internal FailReason Reason { get; set; }
        /// <summary>
        /// Set to true by a successful log-on response that prefers an encrypted format. The shown
        /// code never resets it, and SendCommand then encrypts every payload.
        /// </summary>
        private bool encryptCommandData;
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Chooses the log-on contents from the authenticator and starts the idle timer at once, so
        /// the session can time out even before any reply arrives.
        /// </summary>
        public ActiveCommandSession(LogicalAddress protocolServiceAddress, LogicalAddress destinationAddress,
                                        IOpenSolroviaDataSender sendConnection, IPortPerformanceCounters counters,
                                        long sessionId, int idleTimeout, ISessionAuthenticator authenticator,
                                        byte[] encryptedSessionKey, byte[] diffieHellmanModValue, int retries, 
                                        int timeout, int controllerOffset) : 
                                base(protocolServiceAddress, destinationAddress, sendConnection, 
                                        counters, sessionId, idleTimeout, authenticator, retries, timeout,
                                        controllerOffset)
        {
            // Stays Connecting until a log-on response moves it to Connected or Fail.
            state = CommandSessionState.Connecting;

            // With no authenticator the log-on carries default mode and no key, MAC or hash. The
            // idle value is idleTimeout / 1000 + 3, so 30000 gives 33.
            if (authenticator == null)
            {
                logOnMessage = new CommandLogOnMessage(protocolServiceAddress, destinationAddress, sessionId,
                                    idleTimeout / 1000 + 3,
                                    ControllerAuthenticationMode.Default,
                                    KeyAlgorithmType.None,
                                    MacType.None,
                                    null, null,
                                    HashType.None);
            }
            else
            {
                // With an authenticator, the algorithms and commissioned state come from its
                // session data, plus the supplied key and modulus. The idle value adds 5 instead
                // of 3, so 30000 gives 35.
                logOnMessage = new CommandLogOnMessage(protocolServiceAddress, destinationAddress, sessionId,
                                    idleTimeout / 1000 + 5,
                                    authenticator.SessionData.CommissionedState,
                                    authenticator.SessionData.KeyAlgorithm,
                                    authenticator.SessionData.Mac,
                                    encryptedSessionKey, diffieHellmanModValue,
                                    authenticator.SessionData.Hash);
            }

            // Session idle timeout timer
            sessionIdleTimeoutTimer = new ProtocolTimer(26, idleTimeout, counters);
            sessionIdleTimeoutTimer.Elapsed += sessionIdleTimeoutTimer_Elapsed;
            sessionIdleTimeoutTimer.Start();

            Reason = FailReason.None;
        }

        /// <summary>
        /// Handles log-on responses, command responses and keep-alives; other message types return
        /// false. It returns true only when a response carries an unexpected command ID or an
        /// unacceptable response ID.
        /// </summary>
        public override OpenSolroviaProcessedSessionData ProcessIncomingMessage(IOpenSolroviaMessageContents message, IOpenSolroviaDataSender sender)
        {
            if (message == null) throw new ArgumentNullException("message");

            // Called before the switch, so every reply sent below goes through the connection
            // handed in with this message.
            UpdateSendConnection(sender);

            // The as-cast result is used without a null check, so the message must be a
            // CommandMessageBase.
            CommandMessageBase commandMessage = message as CommandMessageBase;
            switch (commandMessage.MessageType)
            {
                // On failure the event is left unset, so a waiting SendCommand simply times out.
                // In both branches the log-on is still acknowledged.
                case OpenCommandMessageType.LogOnResponse:
                    CommandLogOnResponseMessage receivedLogOnResponse = commandMessage as CommandLogOnResponseMessage;
                    if (receivedLogOnResponse.Result == LogOnResult.Fail)
                    {
                        log.Debug(() => "Command Log On Fail : " + receivedLogOnResponse.Reason.ToString() + " (Controller : " + receivedLogOnResponse.ControllerAddress + ")");
                        if (Counters != null) Counters.IncrementCounter("Command.LogOnFailure");
                        state = CommandSessionState.Fail;
                    }
                    else
                    {
                        log.Debug(() => string.Format("Command LogOn Response Received (Next SID : {0})", receivedLogOnResponse.NextSessionId));
                        state = CommandSessionState.Connected;
                        // Either encrypted preferred format turns on encryption for all later
                        // commands in this session.
                        if(receivedLogOnResponse.PreferredFormat == DataEncodingFormat.EncryptedBinaryPelnoZo
                            || receivedLogOnResponse.PreferredFormat == DataEncodingFormat.EncryptedAsn1Der)
                            encryptCommandData = true;
                        // Releases the first SendCommand only after the state and the encryption
                        // flag are set.
                        responseArrivedEvent.Set();
                    }
                    AcknowledgeLastSentMessage();
                    return new OpenSolroviaProcessedSessionData(false);

                // First the command ID decides whether this response completes the current
                // command. Then the response ID decides whether it is new data, a plain
                // acknowledgement or a repeat.
                case OpenCommandMessageType.CommandResponse:
                    CommandResponseMessage commandResponseMessage = commandMessage as CommandResponseMessage;

                    log.Debug(() => "Command Response Received (Command ID : " + commandResponseMessage.CommandId
                        + ", Response ID: " + commandResponseMessage.ResponseId + ", data - "
                        + (commandResponseMessage.Data != null) + ")");

                    // Only a response to the current command ID sets this, and only then is the
                    // waiting sender released.
                    bool processResponseMessage = false; // Specifies whether to pass this message to the layer above.
                    // Marks the response ID as the next one expected, meaning the data is new and
                    // may be passed up.
                    bool sendDataResponse = false; // Specifies whether to send this message to the controller.

                    // Determine whether to process this message by the session id
                    if (commandResponseMessage.CommandId == commandSequenceNumber)
                        processResponseMessage = true;
                    else if (commandResponseMessage.CommandId == commandSequenceNumber - 1)
                    {
                        // A response to the previous command, for example ID 3 while the counter
                        // is 4, is counted as a warning but still handled below. Its data is
                        // acknowledged, yet it releases no sender.
                        if (Counters != null)
                            Counters.IncrementWarningCount("Command.CommandIdError",
                                "Command repeated Command ID received : " + commandResponseMessage.CommandId
                                + " expected : " + commandSequenceNumber);
                    }
                    else
                    {
                        // Any other ID, for example 7 while 4 is expected, is rejected immediately
                        // with no acknowledgement.
                        if (Counters != null)
                            Counters.IncrementWarningCount("Command.CommandIdError",
                                "Bad Command ID received : " + commandResponseMessage.CommandId
                                + " expected : " + commandSequenceNumber);
                        return new OpenSolroviaProcessedSessionData(true);
                    }

                    // Determine whether this is a data response by the response id.
                    if (commandResponseMessage.ResponseId == responseSequenceNumber + 1)
                        sendDataResponse = true;
                    else
                    {
                        // With responseSequenceNumber 2, a data-less response with ID 0, 1 or 2
                        // counts as an acknowledgement. It releases the sender whatever its
                        // command ID was, and does not advance the counter.
                        if ((commandResponseMessage.ResponseId == 0
                            || commandResponseMessage.ResponseId == responseSequenceNumber
                            || commandResponseMessage.ResponseId == responseSequenceNumber - 1)
                            && commandResponseMessage.Data == null)
                        {
                            //We've recieved a response, but it does not contain data!
                            //We can treat it as an acknowledge message.
                            responseArrivedEvent.Set();
                            AcknowledgeLastSentMessage();
                            sessionIdleTimeoutTimer.Start();
                            return new OpenSolroviaProcessedSessionData(false);
                        }

                        // A repeat of the last response ID that carries data is logged, and
                        // processing then continues. Its data is acknowledged again but not passed
                        // up, because sendDataResponse stays false.
                        if (commandResponseMessage.ResponseId == responseSequenceNumber)
                        {
                            log.Warn("Command repeated Response ID received : " + commandResponseMessage.ResponseId
                                    + " expected : " + (responseSequenceNumber + 1));

                            if (Counters != null) Counters.IncrementCounter("Command.ResponseIdError");                        
                        }
                        else
                        {
                            // Any other response ID, for example 5 while 3 is expected, is
                            // rejected with no acknowledgement and no release.
                            log.Warn("Command Bad Response ID received : " + commandResponseMessage.ResponseId
                                    + " expected : " + (responseSequenceNumber + 1));
                            if (Counters != null) Counters.IncrementCounter("Command.ResponseIdError");
                            return new OpenSolroviaProcessedSessionData(true);
                        }
                    }
                    
                    // If we are here, we are processing a message with a valid id.
                    sessionIdleTimeoutTimer.Start();
                    // The counter advances only for new data. With the counter at 2, a data
                    // response with ID 3 moves it to 3, so the next command carries response ID 3.
                    if ((commandResponseMessage.Data != null) && sendDataResponse)
                    {
                        responseSequenceNumber++;
                    }

                    // Every response that carries data, new or repeated, is answered with an empty
                    // data message echoing its command and response IDs.
                    if (commandResponseMessage.Data != null)
                    {
                        SendMessage(new CommandDataMessage(ProtocolServiceAddress, RemoteAddress, SessionId,
                                                            commandResponseMessage.CommandId, commandResponseMessage.ResponseId, 
                                                            DataEncodingFormat.None, null), false, null);
                        log.Debug(() => "Command Send (Command ID: " + commandResponseMessage.CommandId
                                        + ", Response ID: " + commandResponseMessage.ResponseId + ", No data)");
                    }

                    // Done after the data acknowledgement has been sent, so the released sender's
                    // next command follows it.
                    if (processResponseMessage)
                    {
                        responseArrivedEvent.Set();
                        AcknowledgeLastSentMessage();
                    }

                    // Only new data is passed up. The sender's declared format decides decryption,
                    // not the session's own encryption flag.
                    if ((commandResponseMessage.Data != null) && sendDataResponse)
                    {
                        byte[] realData;
                        switch (commandResponseMessage.DataFormat)
                        {
                            case DataEncodingFormat.EncryptedBinaryPelnoZo:
                            case DataEncodingFormat.EncryptedAsn1Der:
                                realData = DecryptIncomingData(commandResponseMessage.Data);
                                break;
                            default:
                                realData = commandResponseMessage.Data;
                                break;
                        }

                        return new OpenSolroviaProcessedSessionData(
                            new SessionProtocolMessage(ProtocolMessageType.CommandRequest,
                                                          commandResponseMessage.CommandId,
                                                          commandResponseMessage.ControllerAddress, realData), false);
                    }

                    // Leads to the shared false result at the end, for example for a repeated data
                    // response.
                    break;

                // Each keep-alive is answered directly and also reported to the layer above, and
                // it restarts the idle timer.
                case OpenCommandMessageType.KeepAlive:
                    // send a keep alive acknowledge
                    sessionIdleTimeoutTimer.Start();
                    SendMessage(new CommandKeepAliveAcknowledgeMessage(ProtocolServiceAddress, RemoteAddress, SessionId), false, null);
                    return new OpenSolroviaProcessedSessionData(
                                new SessionProtocolMessage(ProtocolMessageType.KeepAliveEnquire, commandMessage.ControllerAddress), false);
            }
            return new OpenSolroviaProcessedSessionData(false);
        }

        /// <summary>
        /// Sends one command once the previous exchange has completed. If no response arrives
        /// within MaxTimeout, the command is dropped with a warning and no counter changes.
        /// </summary>
        public override void SendCommand(byte[] commandData, IOpenSolroviaDataSender sender, MessageFormat format)
        {
            sessionIdleTimeoutTimer.Start();

            log.Debug(() => "Command Send start (Command ID: " + (commandSequenceNumber + 1) + ", Response ID: "
                + (responseSequenceNumber) + ", includes data)");

            // Wait for responses from the session
            bool responseExists = responseArrivedEvent.WaitOne(MaxTimeout); // NB : Must be MaxTiemout as underlying 
            // connection may be trying to lock on a port loop

            if (responseExists)
            {
                // Raised before the message is built, so the command goes out with the new ID, and
                // responses are later matched against it. For example, a counter of 0 sends ID 1.
                commandSequenceNumber++;
                    
                CommandDataMessage message;
                // The declared format is computed with the same encryption flag that chooses which
                // payload is sent below.
                DataEncodingFormat dataFormat = ConvertFormat(format, encryptCommandData);
                if (encryptCommandData == true)
                {
                    byte[] encryptedData = EncryptOutgoingData(commandData);
                    message = new CommandDataMessage(ProtocolServiceAddress, RemoteAddress, SessionId,
                        commandSequenceNumber, responseSequenceNumber, dataFormat, encryptedData);
                }
                else
                {
                    message = new CommandDataMessage(ProtocolServiceAddress, RemoteAddress, SessionId,
                        commandSequenceNumber, responseSequenceNumber, dataFormat, commandData);
                }
                SendMessage(message, true, sender);
                log.Debug(() => "Command Send end (Command ID: " + commandSequenceNumber + ", Response ID: "
                    + (responseSequenceNumber) + ", includes data)");                
            }
            else
            {
                // The command data is discarded here; nothing is queued for a later retry.
                log.Warn("Command cannot be sent as session is still waiting for a response.");
                if (Counters != null) Counters.IncrementCounter("Command.NoResponseError");
            }
        }

        /// <summary>
        /// Empty, so no log-on response is sent from this session.
        /// </summary>
        public override void SendLogOnResponse(long nextSessionId)
        {
        }

        /// <summary>
        /// Empty, so no end message is sent from this session.
        /// </summary>
        public override void SendEnd(EndReason reason)
        {
        }

        /// <summary>
        /// Sends the message built in the constructor and returns that same instance.
        /// </summary>
        public override ILogOnMessage SendLogOn()
        {
            log.Debug(() => "Command Log On Send (SID: " + logOnMessage.SessionId + " SITE: "
                            + logOnMessage.ControllerAddress + " MODE: " + logOnMessage.CommissionedStatus + ")");
            SendMessage(logOnMessage, false, null);
            return logOnMessage;
        }

        public CommandSessionState State { get { return state; } }

        /// <summary>
        /// Idle expiry is the only shown path that calls closeSession.
        /// </summary>
        void sessionIdleTimeoutTimer_Elapsed(object sender, ProtocolTimerElapsedEventArgs e)
        {
            // Close the session
            closeSession();
        }

        /// <summary>
        /// Marks the session failed and unhooks the handler before aborting, so the timer cannot
        /// close it a second time.
        /// </summary>
        private void closeSession()
        {
            log.Debug(() => "Close Command Session (SID: " + SessionId + ")");
            state = CommandSessionState.Fail;
            sessionIdleTimeoutTimer.Stop();
            sessionIdleTimeoutTimer.Elapsed -= sessionIdleTimeoutTimer_Elapsed;
            AbortSession(EndReason.None, false);
            }

        /// <summary>
        /// Failures while releasing the timer and the event are only counted, and the base class is
        /// always disposed through finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Close the session
                    state = CommandSessionState.Fail;
                    sessionIdleTimeoutTimer.Stop();
                    sessionIdleTimeoutTimer.Dispose();
                    responseArrivedEvent.Close();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    if (Counters != null) Counters.IncrementCriticalErrorCount("OtherErrors", ex);
                }
                catch { } // ignore pool full errors at this point
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Passes false, so the timer and the event are not touched from the finalizer thread.
        /// </summary>
        ~ActiveCommandSession()
        {
            Dispose(false);
            DebuggingAsserter<ActiveCommandSession>.DisplayAlertIfDebuggee(this);
        }
    }
}
