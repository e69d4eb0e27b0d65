/*
 * Turns raw event-protocol traffic from controllers into session activity and replies to the upper
 * layers. On receive, the bytes are deserialized into an event message and its controller address
 * gets the controller offset; messages the offset step rejects are dropped. LogOn goes to
 * processLogOn, while Event, KeepAlive and LogOff are MAC-checked and passed to the matching
 * session, which is deleted once it reports that it ended. processLogOn checks the expected
 * conversation id, authenticates, and under the base logon lock builds an EventUploadSession or a
 * FailedEventSession, then answers the controller and returns connect data or reports the failure.
 * On send, a SessionAcknowledge from above becomes an event acknowledgement on the controller's
 * active EventSession.
 */
using System;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Session lookups, saves and deletes go through the base class's session table, keyed by
    /// controller address and, for most traffic, by conversation id as well.
    /// </summary>
    internal sealed class EventManager : OpenSolroviaManagerBase
    {
        /// <summary>
        /// Per-node time zone lookup; when it returns null for a node, processLogOn falls back to
        /// the machine's local zone.
        /// </summary>
        private readonly ISiteTimeZones timeZoneConfiguration;
        /// <summary>
        /// Deserializes raw bytes into message contents; a SerializationException from it is caught
        /// and counted in ProcessReceiveData.
        /// </summary>
        private readonly IMessageTranslator<IOpenSolroviaMessageContents> translator = new EventTranslator();
        /// <summary>
        /// Gives the time until the next daylight-saving change in a zone; processLogOn uses it to
        /// shorten long keep-alive periods.
        /// </summary>
        private readonly DaylightSavingsChangeMonitor daylightSavingsMonitor = new DaylightSavingsChangeMonitor();

        public EventManager(LogicalAddress protocolServiceAddress, OpenSolroviaConfiguration configuration, IAuthenticatorFactory authenticatorFactory, ISiteTimeZones timeZoneConfiguration, int controllerOffset, IPortPerformanceCounters counters)
            : base(protocolServiceAddress, configuration, authenticatorFactory, controllerOffset, counters)
        {
            this.timeZoneConfiguration = timeZoneConfiguration;
        }

        /// <summary>
        /// Only a SessionProtocolMessage of type SessionAcknowledge has any effect; every path
        /// returns null, so nothing is passed back down.
        /// </summary>
        public override IProtocolMessage ProcessSendData(IProtocolMessage message, IOpenSolroviaDataSender sender, bool isDialup)
        {
            SessionProtocolMessage ackMessage = message as SessionProtocolMessage;

            if (ackMessage != null)
            {
                LogicalAddress remoteAddress = ackMessage.RemoteAddress;

                if (ackMessage.MessageType == ProtocolMessageType.SessionAcknowledge)
                {
                    // Looked up by remote address alone, because the acknowledgement carries no
                    // conversation id.
                    IOpenSolroviaSession sessionInfo = this.GetActiveSession(remoteAddress);

                    if (sessionInfo == null)
                    {
                        log.WarnFormat("Cannot find session for event ack : {0}", remoteAddress);
                    }
                    else
                    {
                        // A session that is not an EventSession is skipped without a log entry.
                        EventSession session = sessionInfo as EventSession;

                        if (session != null)
                        {
                            log.Debug(() => string.Format("==> {0} type=EventAcknowledge CID={1}", remoteAddress, sessionInfo.SessionId));
                            session.SendEventAcknowledge(ackMessage.SequenceId, true);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the reply for the upper layer, or null when the bytes don't decode, the message
        /// isn't ours, the MAC fails, the CID is unknown or the message is an acknowledgement.
        /// </summary>
        public override IProtocolMessage ProcessReceiveData(IProtocolMessage message, IOpenSolroviaDataSender sender, byte[] mac, string physicalAddress, bool isDialup)
        {
            EventMessageBase eventMessage = null;
            IProtocolMessage retVal = null;


            try
            {
                // Contents of any other type leave eventMessage null, so the method falls through
                // and returns null.
                IOpenSolroviaMessageContents p = translator.ToMessage(message.GetByteData());
                eventMessage = p as EventMessageBase;
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                // eventMessage stays null after this, so the rest of the method is skipped.
                log.Error(e);

                if (Counters != null)
                    Counters.IncrementCounter("DeserializationError");
            }

            if (eventMessage != null)
            {
                bool addOffset;
                // The message's address is replaced with the offset address, so every later lookup
                // and log entry uses the offset form.
                eventMessage.ControllerAddress = this.AddControllerOffset(eventMessage.ControllerAddress, out addOffset);
                if (!addOffset) return null; // Accept messages that are ours only

                switch (eventMessage.MessageType)
                {
                    case OpenEventMessageType.LogOn:
                        retVal = this.processLogOn(message, sender, eventMessage, mac, physicalAddress);
                        break;

                    case OpenEventMessageType.Event:
                    case OpenEventMessageType.KeepAlive:
                    case OpenEventMessageType.LogOff:
                        log.Debug(() => string.Format("<== {0} type={1} CID={2}", eventMessage.ControllerAddress, eventMessage.MessageType, eventMessage.ConversationId));

                        // Matching on both conversation id and address keeps a message with a
                        // stale CID away from the controller's current session.
                        IOpenSolroviaSession eventSession = this.GetActiveSession(eventMessage.ConversationId, eventMessage.ControllerAddress);

                        if (eventSession != null)
                        {
                            // A session without an authenticator skips the MAC check.
                            if (eventSession.Authenticator != null &&
                                !eventSession.Authenticator.IsMacValid(message.GetByteData(), mac))
                            {
                                // The message is dropped; retVal stays null and the session is not
                                // touched.
                                log.WarnFormat("MAC error: CID={0}", eventMessage.ConversationId);

                                if (Counters != null)
                                    Counters.IncrementCounter("MacErrors");
                            }
                            else
                            {
                                OpenSolroviaProcessedSessionData sessionData = eventSession.ProcessIncomingMessage(eventMessage, sender);

                                // The session is deleted only after it has processed the message,
                                // so it still sees the LogOff that ends it.
                                if (sessionData.SessionEnded)
                                {
                                    this.DeleteActiveSession(eventMessage.ConversationId, eventMessage.ControllerAddress);
                                }

                                // A KeepAlive is answered with a KeepAlive session message to the
                                // controller, whatever message the session returned.
                                if (eventMessage.MessageType == OpenEventMessageType.KeepAlive)
                                {
                                    retVal = new SessionProtocolMessage(ProtocolMessageType.KeepAlive, eventMessage.ControllerAddress);
                                }
                                else
                                {
                                    retVal = sessionData.Message;
                                }
                            }
                        }
                        else
                        {
                            log.InfoFormat("CID={0} doesn't exist", eventMessage.ConversationId);

                            if (Counters != null)
                                Counters.IncrementCounter("Event.BadConversationIdError");
                        }

                        break;

                    // Acknowledgements return null from here.
                    case OpenEventMessageType.EventAcknowledge:
                        break;

                    case OpenEventMessageType.KeepAliveAcknowledge:
                        // This can be ignored
                        // Higher up layers must determine if there was a timeout etc
                        break;
                }
            }

            return retVal;
        }



        /// <summary>
        /// Validates a LogOn, builds the session and sends the LogOn response; returns ConnectData
        /// on success and null on every failure.
        /// </summary>
        private IProtocolMessage processLogOn(IProtocolMessage message, IOpenSolroviaDataSender sender, EventMessageBase eventMessage, byte[] mac, string physicalAddress)
        {
            IProtocolMessage retVal = null;
            // Stays zero unless an upload session is built below.
            TimeSpan nextConnectionTime = new TimeSpan(0, 0, 0);
            // CommandIdleTimeout is milliseconds; the default 20000 gives 20 s.
            TimeSpan idleTime = new TimeSpan(0, 0, 0, 0, Configuration.CommandIdleTimeout);
            TimeZoneInfo timeZone = timeZoneConfiguration.GetTimeZone(eventMessage.ControllerAddress.NodeId) ?? TimeZoneInfo.Local;
            bool absoluteMinimumEventHeartbeat = this.Configuration.EventKeepAliveIndefinitely;
            // With the indefinite setting the minimum keep-alive is 12 h; otherwise it is the
            // configured milliseconds, 30000 by default, which is 30 s.
            TimeSpan minimumKeepAliveTime = absoluteMinimumEventHeartbeat ? new TimeSpan(12, 0, 0) : new TimeSpan(0, 0, 0, 0, Configuration.EventMinimumKeepAliveTime);
            TimeSpan timeUntilDaylightSavingsTime = daylightSavingsMonitor.TimeUntilDaylightSavingsChange(timeZone);

            // Keep alive shortly after the daylight savings change, with a random [0,5] minute offset
            // to avoid everyone becoming synchronised and sending keep alives at the exact same time
            if (minimumKeepAliveTime.TotalSeconds > 600 && timeUntilDaylightSavingsTime < minimumKeepAliveTime)
            {
                // Only keep-alive periods over 600 s are adjusted, so the 30 s default never is.
                Random random = new Random();
                // Example: a 12 h keep-alive with the change 3 h away becomes 3 h + 2 min + 0 to
                // 299 s, since Random.Next(300) returns 0 to 299.
                minimumKeepAliveTime = timeUntilDaylightSavingsTime + new TimeSpan(0, 2, 0) + new TimeSpan(0, 0, 0, random.Next(300));
            }

            // LogOn messages are expected to be EventLogOnMessage; any other type makes this cast
            // throw InvalidCastException.
            EventLogOnMessage logOnMessage = (EventLogOnMessage)eventMessage;

            log.Debug(() => string.Format("<== LogOn: {0} ({1}) CID={2}", logOnMessage.ControllerAddress, logOnMessage.CommissionedStatus, logOnMessage.ConversationId));

            bool authenticationSucceeded = false;

            // Found by address only; if the new logon succeeds, this older session is aborted
            // further down.
            IOpenSolroviaSession session = GetActiveSession(eventMessage.ControllerAddress);

            // A repeat LogOn with the active session's own id gets no reply and returns null; a
            // different id goes on and may replace the session.
            if (session != null && logOnMessage.SessionId == session.SessionId)
            {
                log.Error("Event session already exists (CID=" + logOnMessage.SessionId + ")");

                if (Counters != null)
                    Counters.IncrementCounter("Event.BadConversationIdError");

                retVal = null;
            }
            else
            {
                //
                // Check if session id is as expected...
                //
                long nextSessionId = GetNextSessionId(eventMessage.ControllerAddress);

                // if this is a new controller (not in the cid table), this will return zero
                if (nextSessionId == 0)
                    nextSessionId = GenerateNextSessionId(eventMessage.ControllerAddress, 0);

                bool badSessionId = false;

                if (nextSessionId != logOnMessage.SessionId)
                {
                    badSessionId = true;

                    log.InfoFormat("{0}: Bad CID: expected={1} actual={2}",
                        eventMessage.ControllerAddress,
                        nextSessionId,
                        eventMessage.ConversationId);

                    if (Counters != null)
                        Counters.IncrementCounter("Event.BadConversationIdError");
                }

                FailReason authenticationFailReason;
                // May return null with the reason set; the bad-CID reason below only applies when
                // this step found nothing wrong.
                ISessionAuthenticator authenticator = GetAuthenticator(logOnMessage, logOnMessage.PasswordSessionKey, out authenticationFailReason);

                // The CID which the controller uses is wrong. Delay informing it of that until we check the authentication.
                if (badSessionId && authenticationFailReason == FailReason.None)
                    authenticationFailReason = FailReason.BadConversationId;


                // Without an authenticator, authenticationSucceeded stays false and the reason
                // from GetAuthenticator stands.
                if (authenticator != null)
                {
                    // A MAC failure replaces any earlier reason, including BadConversationId;
                    // default-password controllers get their own reason.
                    if (!authenticator.IsMacValid(message.GetByteData(), mac))
                    {
                        if (authenticator.SessionData.CommissionedState == ControllerAuthenticationMode.DefaultPassword)
                        {
                            authenticationFailReason = FailReason.DefaultPasswordMacInvalid;
                        }
                        else
                        {
                            authenticationFailReason = FailReason.MacInvalid;
                        }

                        if (Counters != null)
                        {
                            log.WarnFormat(LogEvents.Opc.MacError, "LogOn MAC error: CID={0}", eventMessage.ConversationId);

                            Counters.IncrementCounter("MacErrors");
                        }
                    }
                    else if (authenticationFailReason == FailReason.None)
                    {
                        // Success needs an authenticator, a valid MAC and no earlier reason, so a
                        // bad CID still fails here.
                        authenticationSucceeded = true;
                    }
                }

                EventSession eventSession = null;

                if (authenticationSucceeded)
                {
                    // If the lock can't be taken, the logon is refused with AlreadyLoggedOn right
                    // away.
                    if (!AcquireLogOnLock())
                    {
                        log.Warn("Already processing another event session login. Controller : " + logOnMessage.ControllerAddress);

                        if (Counters != null)
                            Counters.IncrementCounter("OtherErrors");

                        authenticationFailReason = FailReason.AlreadyLoggedOn;
                    }
                    else
                    {
                        // OK - we can do some work

                        try
                        {
                            // The reason from StartSessionLogOn replaces the earlier one; only
                            // AlreadyLoggedOn and SessionStartError stop the upload session being
                            // built.
                            authenticationFailReason = StartSessionLogOn(logOnMessage, logOnMessage.SerialNumber);

                            if (authenticationFailReason != FailReason.AlreadyLoggedOn &&
                                authenticationFailReason != FailReason.SessionStartError)
                            {
                                int windowSize = Configuration.EventWindowSize;
                                // The window is the smaller of the configured size and the
                                // controller's maximum, e.g. config 10 and controller 4 give 4.
                                if (windowSize > logOnMessage.MaximumWindowSize) windowSize = logOnMessage.MaximumWindowSize;

                                // Get the next preferred RTU call in time
                                if (absoluteMinimumEventHeartbeat)
                                    nextConnectionTime = new TimeSpan(0, 0, -1);
                                else
                                    nextConnectionTime = HeartbeatTimeMonitor.Current.GenerateNextHeartbeatTime(logOnMessage.HeartbeatType);

                                eventSession = new EventUploadSession(
                                    ProtocolServiceAddress,
                                    eventMessage.ControllerAddress,
                                    sender,
                                    this.Counters,
                                    logOnMessage.ConversationId,
                                    logOnMessage.NextEventId,
                                    authenticator,
                                    windowSize,
                                    nextConnectionTime,
                                    idleTime,
                                    false,
                                    false,
                                    Configuration.Retries,
                                    Configuration.ResponseTimeout,
                                    timeZone,
                                    minimumKeepAliveTime,
                                    ControllerOffset);
                            }
                        }
                        finally
                        {
                            // The lock is released before the old session is aborted and the new
                            // one saved, so those steps run outside it.
                            ReleaseLogOnLock();
                        }

                        // if we were able to log on, we kill off the other (existing) session
                        if (session != null)
                        {
                            // The controller's previous session is aborted once this logon gets
                            // past the lock.
                            session.AbortSession(EndReason.None, false);
                        }

                        // create our new session
                        SaveNewSession(logOnMessage.ConversationId, eventSession);
                    }
                }


                // Create a dummy session if the above didn't create one
                if (eventSession == null)
                {
                    // Holds the fail reason and authenticator so the LogOn response can still be
                    // sent, and is disposed below.
                    eventSession = new FailedEventSession(
                        ProtocolServiceAddress,
                        eventMessage.ControllerAddress,
                        sender,
                        this.Counters,
                        logOnMessage.ConversationId,
                        authenticator,
                        authenticationFailReason,
                        ControllerOffset);
                }


                //
                // Acknowledge LogOn
                //
                switch (authenticationFailReason)
                {
                    // Only these reasons get a LogOn response; MacInvalid,
                    // DefaultPasswordMacInvalid and any unlisted reason get no reply.
                    case FailReason.None:
                    case FailReason.NodeDoesNotExist:
                    case FailReason.BadSiteId:
                    case FailReason.AlreadyLoggedOn:
                    case FailReason.SessionStartError:
                    case FailReason.BadConversationId:

                        // choose the conversation ID to return
                        long cidToReturn = nextSessionId;
                        // On BadConversationId the expected id goes back so the controller can
                        // retry with it; otherwise a new id is generated from the one just used.
                        if (authenticationFailReason != FailReason.BadConversationId) cidToReturn = GenerateNextSessionId(eventMessage.ControllerAddress, logOnMessage.ConversationId);

                        eventSession.SendLogOnResponse(cidToReturn);

                        break;
                }

                if (authenticationFailReason == FailReason.None)
                {

                    TimeSpan adjustNextConnectTimeWithMargin = nextConnectionTime;
                    // Under 10 min, 2 min is added, e.g. 5 min becomes 7 min; otherwise 20% is
                    // added, e.g. 30 min becomes 36 min. Zero or negative values are unchanged.
                    if (nextConnectionTime.TotalSeconds > 0)
                    {
                        if (nextConnectionTime.TotalMinutes < 10)
                            adjustNextConnectTimeWithMargin = adjustNextConnectTimeWithMargin + new TimeSpan(0, 2, 0);
                        else
                            adjustNextConnectTimeWithMargin = addMarginOfError(nextConnectionTime);
                    }

                    string hardwareDescription = logOnMessage.HardwareDescription;
                    if (hardwareDescription != null)
                        hardwareDescription = hardwareDescription.TrimEnd(new char[] { '\0' });

                    ConnectData connectData = new ConnectData
                    {
                        CommissionedStatus = logOnMessage.CommissionedStatus,
                        AuthenticationMethod = authenticator != null && authenticator.SessionData != null ? authenticator.SessionData.AuthenticationMode : Solrovia.Messaging.Enums.ControllerAuthenticationMode.Unknown,
                        ControllerPortId = logOnMessage.ControllerPortId,
                        IdleTime = addMarginOfError(idleTime),
                        NextConnectionTime = adjustNextConnectTimeWithMargin,
                        PhysicalAddress = physicalAddress,
                        Priority = logOnMessage.Priority,
                        ProtocolType = Messaging.Enums.ControllerProtocolType.RemoteEvents,
                        RemoteAddress = eventMessage.ControllerAddress,
                        RtuType = logOnMessage.HardwareType,
                        HardwareDescription = hardwareDescription,
                        IsConnected = true,
                    };

                    // Connect data goes up to the caller, telling it the controller is connected.
                    retVal = new SessionProtocolMessage(connectData);
                }
                else
                {
                    // Whichever session was made, failed or built, is disposed before the failure
                    // is reported.
                    eventSession.Dispose();

                    ProcessLogOnFailure(
                        eventMessage.ControllerAddress,
                        authenticationFailReason,
                        physicalAddress,
                        logOnMessage.SerialNumber,
                        logOnMessage.HardwareType,
                        ControllerProtocolType.RemoteEvents);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Adds 20% and truncates to whole seconds, e.g. 100 s gives 120 s and 25.5 s gives 30 s
        /// (30.6 truncated).
        /// </summary>
        private static TimeSpan addMarginOfError(TimeSpan time)
        {
            double totalSeconds = time.TotalSeconds * 1.2; // 20% margin of error
            return new TimeSpan(0, 0, (int)totalSeconds);
        }

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
    }
}
