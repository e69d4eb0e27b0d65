/*
 * Runs the command side of the session layer: outgoing command data opens a session when needed,
 * and incoming command-protocol bytes are decoded and sent to the session they belong to.
 * ProcessSendData calls createSession, which adds a pending-response entry keyed by controller
 * address, sends a log-on and then blocks on that entry's event. ProcessReceiveData runs on the
 * receive path. When the controller's LogOnResponse arrives, it stores the response in that entry
 * and signals the event once the MAC checks. That lets createSession finish the log-on and record
 * the controller's next session id. The pendingResponses dictionary is the state the two paths
 * share, and each access to it holds responseLock's write lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging.Enums;
using Solrovia.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    internal sealed class CommandManager : OpenSolroviaManagerBase
    {
        /// <summary>
        /// Decodes incoming wire bytes into CommandMessageBase subclasses for every receive call on
        /// this manager.
        /// </summary>
        private readonly IMessageTranslator<IOpenSolroviaMessageContents> translator = new CommandTranslator();
        /// <summary>
        /// One entry per controller address with a log-on in flight: createSession adds it before
        /// the log-on is sent, ProcessReceiveData fills in the response, and createSession or
        /// cleanUpPendingResponses removes it.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<LogicalAddress, LogOnResponseDetails> pendingResponses = new Dictionary<LogicalAddress, LogOnResponseDetails>();
        /// <summary>
        /// Guards pendingResponses; this class only ever takes the write lock, so all access to the
        /// dictionary is serialised.
        /// </summary>
        private readonly ReaderWriterLockSlim responseLock = new ReaderWriterLockSlim();

        public CommandManager(LogicalAddress protocolServiceAddress, OpenSolroviaConfiguration configuration, IAuthenticatorFactory authenticatorFactory,
            int controllerOffset, IPortPerformanceCounters counters)
            : base(protocolServiceAddress, configuration, authenticatorFactory, controllerOffset, counters)
        {
        }

        /// <summary>
        /// Handles only a SessionProtocolMessage of type ComData; any other message gives null and
        /// sends nothing. The result is non-null only when this call opened a new session, and it
        /// then carries that session's ConnectData.
        /// </summary>
        public override IProtocolMessage ProcessSendData(IProtocolMessage message, IOpenSolroviaDataSender sender, bool isDialup)
        {
            IProtocolMessage response = null;

            SessionProtocolMessage sendMsg = message as SessionProtocolMessage;
            if (sendMsg != null)
            {
                LogicalAddress address = sendMsg.RemoteAddress;

                switch (sendMsg.MessageType)
                {
                    case ProtocolMessageType.ComData:
                        {
                            //  Get session from port.
                            ActiveCommandSession session = GetActiveSession(address) as ActiveCommandSession;
                            // No active session for the address, so a log-on must complete before
                            // the command can go out.
                            if (session == null)
                            {
                                ConnectData connectData;

                                long sessId = GetNextSessionId(address);
                                session = createSession(sender, sessId, address, isDialup, out connectData);

                                if (session != null)
                                {
                                    // InvalidSessionId comes from createSession when the response
                                    // names a different controller address or StartSessionLogOn
                                    // reports it. One retry is made with a freshly requested id. A
                                    // zero id skips the retry, leaving the failed session to be
                                    // disposed below.
                                    if (session.Reason == FailReason.InvalidSessionId)
                                    {
                                        //  Get sequential next sessionId.
                                        sessId = GetNextSessionId(address);
                                        if (sessId != 0x0000000000000000)
                                        {
                                            //  Destroy old session.
                                            session.Dispose();

                                            //  create new session.
                                            session = createSession(sender, sessId, address, isDialup, out connectData);
                                        }
                                    }

                                    if (session != null)
                                    {
                                        // Only a session with no failure reason is saved under its
                                        // session id and reported back. A failed session is
                                        // disposed, and its non-None Reason also stops the send
                                        // below.
                                        if (session.Reason == FailReason.None)
                                        {
                                            SaveNewSession(session.SessionId, session);
                                            response = new SessionProtocolMessage(connectData);
                                        }
                                        else
                                        {
                                            session.Dispose();
                                        }
                                    }
                                }
                            }

                            // Reached both for an existing session and for one just opened; if
                            // createSession returned null (for example on log-on timeout) the
                            // command data is dropped and null is returned.
                            if ((session != null) && (session.Reason == FailReason.None))
                            {
                                log.Debug(() => string.Format("==> {0} type=Command CID={1}", address, session.SessionId));
                                session.SendCommand(sendMsg.GetByteData(), sender, message.Encoding);
                            }
                        }
                        break;
                }
            }

            return response;
        }

        /// <summary>
        /// Decodes the bytes, applies the controller offset and routes by message type. Session
        /// traffic goes to the matching session, and a LogOnResponse goes to the createSession call
        /// waiting for it. The result is whatever the session produces, or null.
        /// </summary>
        public override IProtocolMessage ProcessReceiveData(IProtocolMessage message, IOpenSolroviaDataSender sender, byte[] mac, string physicalAddress, bool isDialup)
        {
            CommandMessageBase commandMessage = null;
            IProtocolMessage responseMessage = null;

            //  Convert message bytes to message class
            try
            {
                // The translator gives null for types it does not decode, and a
                // SerializationException is logged and counted. Either way commandMessage stays
                // null and nothing further happens; other exception types propagate to the caller.
                IOpenSolroviaMessageContents c = this.translator.ToMessage(message.GetByteData());
                commandMessage = c as CommandMessageBase;
            }
            catch (SerializationException ex)
            {
                log.Error("ProcessReceiveData ex: " + ex);
                if (Counters != null) Counters.IncrementCounter("DeserializationError");
            }

            if (commandMessage != null)
            {
                bool effectiveController;
                // Munge the controller address if we are dealing with an effective controller
                commandMessage.ControllerAddress = AddControllerOffset(commandMessage.ControllerAddress, out effectiveController);

                log.Debug(() => string.Format("<== {0} type={1} SID={2}", commandMessage.ControllerAddress,
                    commandMessage.MessageType, commandMessage.SessionId));

                // Types without a case here, such as LogOn or Command, are ignored and give a null
                // result.
                switch (commandMessage.MessageType)
                {
                    case OpenCommandMessageType.Challenge:
                    case OpenCommandMessageType.CommandResponse:
                    case OpenCommandMessageType.KeepAlive:
                    case OpenCommandMessageType.KeepAliveAcknowledge:
                        {
                            // The lookup needs both the session id and the adjusted controller
                            // address to match.
                            IOpenSolroviaSession session = GetActiveSession(commandMessage.SessionId, commandMessage.ControllerAddress);
                            if (session != null)
                            {
                                // The MAC is checked only when the session has an authenticator;
                                // without one the message is processed unchecked. On a bad MAC the
                                // message is dropped and counted, and no response is returned.
                                if ((session.Authenticator != null) && !session.Authenticator.IsMacValid(message.GetByteData(), mac))
                                {
                                    log.Warn(1004, "Command (" + commandMessage.MessageType.ToString() + ") MAC error : " + commandMessage.SessionId.ToString());
                                    if (Counters != null) Counters.IncrementCounter("MacErrors");
                                }
                                else
                                {
                                    //  MAC okay, so do what we have to do...
                                    OpenSolroviaProcessedSessionData data = session.ProcessIncomingMessage(commandMessage, sender);
                                    // A session that reports it has ended is removed from the
                                    // active set before its final response message is returned.
                                    if (data.SessionEnded)
                                    {
                                        DeleteActiveSession(commandMessage.SessionId, commandMessage.ControllerAddress);
                                    }
                                    responseMessage = data.Message;
                                }
                            }
                            else
                            {
                                log.Warn(1300, "Command SID doesn't exist " + commandMessage.SessionId.ToString());
                                if (Counters != null) Counters.IncrementCounter("Command.BadSessionIdError");
                            }
                        }
                        break;

                    // A LogOnResponse is not routed to a session by id. It is handed to the
                    // createSession call that registered a pending entry for the same controller
                    // address.
                    case OpenCommandMessageType.LogOnResponse:
                        {
                            CommandLogOnResponseMessage response = commandMessage as CommandLogOnResponseMessage;
                            if (response != null)
                            {
                                log.Debug(() => string.Format("Command LogOnResponse Result={0} Reason={1} Next SID={2}",
                                    response.Result, response.Reason, response.NextSessionId));

                                try
                                {
                                    this.responseLock.EnterWriteLock();

                                    LogOnResponseDetails details;
                                    // Matched on controller address alone, so the response's
                                    // session id plays no part in finding the waiting log-on.
                                    if (this.pendingResponses.TryGetValue(response.ControllerAddress, out details))
                                    {
                                        details.Response = response;
                                        if (details.Authenticator != null)
                                        {
                                            // The session key carried in the response is passed to
                                            // the authenticator's DecryptNewSessionKey before the
                                            // MAC of the same bytes is checked.
                                            details.Authenticator.DecryptNewSessionKey(details.Response.SessionKey);
                                            if (!details.Authenticator.IsMacValid(message.GetByteData(), mac))
                                            {
                                                // The failure reason follows the commissioned state
                                                // recorded by createSession: Edes gives
                                                // SuiteAFailed, any other state gives SuiteBFailed.
                                                // The event is not set here, so the waiting
                                                // createSession runs on until its timeout.
                                                FailReason failReason =
                                                    details.CommissionedState == ControllerAuthenticationMode.Edes
                                                    ? FailReason.SuiteAFailed : FailReason.SuiteBFailed;

                                                ProcessLogOnFailure(response.ControllerAddress, failReason, null, null, ControllerType.Unknown, ControllerProtocolType.OpenCommand);
                                            }
                                            else
                                            {
                                                // Releases createSession's WaitOne. This is the only
                                                // place the event is set, and it is reached only
                                                // when an authenticator is present and the MAC is
                                                // valid.
                                                details.ResponseEvent.Set();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No pending entry means no log-on is waiting for this
                                        // address, for instance because createSession already
                                        // timed out and removed it.
                                        log.Warn("Unprocessed Command LogOnResponse dictionary entry missing: " + response.ControllerAddress);
                                        if (Counters != null) Counters.IncrementCounter("Command.BadSessionIdError");
                                    }
                                }
                                finally
                                {
                                    this.responseLock.ExitWriteLock();
                                }
                            }
                        }
                        break;
                }
            }

            return responseMessage;
        }

        /// <summary>
        /// Removes the pending entry for the address under the write lock, then disposes it outside
        /// the lock, which closes its event; a missing entry leaves details null and nothing is
        /// disposed.
        /// </summary>
        private void cleanUpPendingResponses(LogicalAddress remoteAddress)
        {
            LogOnResponseDetails details;

            try
            {
                this.responseLock.EnterWriteLock();

                if (this.pendingResponses.TryGetValue(remoteAddress, out details))
                {
                    this.pendingResponses.Remove(remoteAddress);
                }
            }
            finally
            {
                this.responseLock.ExitWriteLock();
            }

            if (details != null) details.Dispose();
        }

        /// <summary>
        /// Logs on to the controller and blocks until its LogOnResponse is signalled or
        /// ResponseTimeout passes. On timeout it returns null. Otherwise it returns the session,
        /// whose Reason holds the outcome, and connectionData is filled from the response.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "isDialup", Justification = "TODO: Use the isDialup flag to set some idle times, etc...")]
        private ActiveCommandSession createSession(IOpenSolroviaDataSender sender, long sessionId, LogicalAddress remoteAddress, bool isDialup, out ConnectData connectionData)
        {
            log.Debug(() => string.Format("Create command session: {0} SID={1}", remoteAddress, sessionId));

            connectionData = new ConnectData();

            byte[] diffieHellmanMod;
            // The authenticator may be null; the Diffie-Hellman modulus obtained with it is passed
            // to the new session.
            ISessionAuthenticator authenticator = GetAuthenticator(remoteAddress, sessionId, out diffieHellmanMod);

            ActiveCommandSession session = new ActiveCommandSession(ProtocolServiceAddress, remoteAddress, sender, Counters, sessionId,
                Configuration.CommandIdleTimeout, authenticator, diffieHellmanMod, null, Configuration.Retries, Configuration.ResponseTimeout, this.ControllerOffset);

            AutoResetEvent logOnResponseEvent;

            try
            {
                // The commissioned state is copied out so the pending entry can choose between
                // SuiteAFailed and SuiteBFailed if the response's MAC fails.
                if ((authenticator != null) && (authenticator.SessionData != null))
                {
                    connectionData.CommissionedStatus = authenticator.SessionData.CommissionedState;
                    connectionData.AuthenticationMethod = authenticator.SessionData.AuthenticationMode;
                }

                this.responseLock.EnterWriteLock();
                // The entry is registered before SendLogOn so that a response arriving quickly
                // finds it; the indexer replaces any earlier entry for the same address.
                LogOnResponseDetails logOnResponseDetails = new LogOnResponseDetails(authenticator, connectionData.CommissionedStatus);
                this.pendingResponses[remoteAddress] = logOnResponseDetails;
                logOnResponseEvent = logOnResponseDetails.ResponseEvent;
            }
            finally
            {
                this.responseLock.ExitWriteLock();
            }

            if (logOnResponseEvent == null)
            {
                this.cleanUpPendingResponses(remoteAddress);
                session.Dispose();
                return null;
            }

            // After sending the log-on the thread waits on the entry's event; the int overload of
            // WaitOne takes ResponseTimeout in milliseconds.
            ILogOnMessage logOn = session.SendLogOn();

            // Wait for the controller to authenticate us and handle any key exchanges...
            if (!logOnResponseEvent.WaitOne(Configuration.ResponseTimeout))
            {
                // On timeout the pending entry and the session are both discarded and null is
                // returned, so ProcessSendData sends no command.
                this.cleanUpPendingResponses(remoteAddress);
                session.Dispose();

                log.Warn("Log on response timeout : " + logOn.ControllerAddress);
                if (Counters != null) Counters.IncrementCounter(Counters.OtherErrorCounterName);
                return null;
            }
            LogOnResponseDetails logOnDetails;

            try
            {
                // The entry is taken out under the lock, so a later LogOnResponse for this address
                // is logged as unprocessed rather than stored.
                this.responseLock.EnterWriteLock();
                this.pendingResponses.TryGetValue(remoteAddress, out logOnDetails);
                this.pendingResponses.Remove(remoteAddress);
            }
            finally
            {
                this.responseLock.ExitWriteLock();
            }

            if (logOnDetails != null)
            {
                CommandLogOnResponseMessage lastResponse = logOnDetails.Response;
                log.Debug(() => "Examine Command LogOnResponse : " + lastResponse.Result.ToString() + " (Reason: " +
                    lastResponse.Reason.ToString() + ", NextId: " + lastResponse.NextSessionId.ToString() + ")");

                // Disposing the details closes the event; the response itself is kept in
                // lastResponse for the steps below.
                logOnDetails.Dispose();

                //  Ignore any processing if the authentication already tells us not to continue...
                if (session.Reason == FailReason.None)
                {
                    //  If the controller address has changed, let the session know.
                    if (lastResponse.ControllerAddress != session.RemoteAddress)
                        session.Reason = FailReason.InvalidSessionId;

                    // The response is passed to the session even when the address mismatch above
                    // has already set InvalidSessionId.
                    session.ProcessIncomingMessage(lastResponse, sender);

                    // If the log-on lock cannot be acquired, the session is marked Busy and
                    // StartSessionLogOn is skipped.
                    if (!AcquireLogOnLock())
                    {
                        session.Reason = FailReason.Busy;
                        log.Error((EventId)1301, "Already processing another command session login. Controller : " + logOn.ControllerAddress);
                        if (Counters != null) Counters.IncrementCounter("OtherErrors");
                    }
                    else
                    {
                        try
                        {
                            // StartSessionLogOn's result replaces any earlier Reason, including an
                            // InvalidSessionId set by the address check.
                            session.Reason = StartSessionLogOn(logOn, "");

                            // The next session id is recorded for both None and InvalidSessionId,
                            // so the retry in ProcessSendData has a fresh id to ask for. The
                            // encrypted form is preferred and decrypted by the session; otherwise
                            // the plain NextSessionId is used.
                            if ((session.Reason == FailReason.None) || (session.Reason == FailReason.InvalidSessionId))
                            {
                                long nextSessionId = (lastResponse.NextSessionIdEncrypted != null)
                                    ? session.DecryptNextSessionId(lastResponse.NextSessionIdEncrypted)
                                    : lastResponse.NextSessionId;

                                AddNextSessionId(lastResponse.ControllerAddress, nextSessionId);
                            }
                        }
                        finally
                        {
                            // Released in finally so an exception from StartSessionLogOn or the
                            // decryption does not keep other log-ons out.
                            ReleaseLogOnLock();
                        }
                    }

                    // A Fail result from the controller overrides whatever Reason the steps above
                    // produced with the controller's own reason.
                    if (lastResponse.Result == LogOnResult.Fail) session.Reason = lastResponse.Reason;
                }

                // Filled whenever a response arrived, even if the session failed. IdleTime treats
                // CommandIdleTimeout as milliseconds, so 30000 gives 30 seconds. RemoteAddress
                // comes from the response and may differ from the address the log-on was sent to.
                connectionData.CommissionedStatus = logOn.CommissionedStatus;
                connectionData.AuthenticationMethod = ((authenticator != null) && (authenticator.SessionData != null))
                    ? authenticator.SessionData.AuthenticationMode : ControllerAuthenticationMode.None;
                connectionData.IdleTime = new TimeSpan(0, 0, 0, 0, Configuration.CommandIdleTimeout);
                connectionData.PhysicalAddress = string.Empty;
                connectionData.ProtocolType = ControllerProtocolType.OpenCommand;
                connectionData.RemoteAddress = lastResponse.ControllerAddress;
                connectionData.IsConnected = true;
            }
            else
            {
                // The pending entry vanished between the signal and its removal, so the log-on is
                // reported as Busy.
                session.Reason = FailReason.Busy;
            }

            return session;
        }

        /// <summary>
        /// Logger shared by all CommandManager instances, named after the declaring type.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Record for one in-flight log-on: the authenticator and commissioned state captured at
        /// registration, the response once it arrives, and an auto-reset event that starts
        /// unsignalled.
        /// </summary>
        private class LogOnResponseDetails : IDisposable
        {
            private readonly ISessionAuthenticator authenticator;
            private readonly ControllerAuthenticationMode commissionedState;

            public readonly AutoResetEvent ResponseEvent = new AutoResetEvent(false);

            public LogOnResponseDetails(ISessionAuthenticator authenticator, ControllerAuthenticationMode commissionedState)
            {
                this.authenticator = authenticator;
                this.commissionedState = commissionedState;
            }

            public CommandLogOnResponseMessage Response { get; set; }

            public ISessionAuthenticator Authenticator
            {
                get { return this.authenticator; }
            }

            public ControllerAuthenticationMode CommissionedState
            {
                get { return this.commissionedState; }
            }

            /// <summary>
            /// Closes the event and swallows any exception, so disposal from the cleanup and
            /// timeout paths never throws.
            /// </summary>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            private void Dispose(bool disposing)
            {
                if (disposing)
                {
                    try
                    {
                        this.ResponseEvent.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
