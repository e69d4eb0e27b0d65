/*
 * Base for one controller's event-protocol session. It keeps the parameters agreed at log-on and
 * gives the shared OpenSolroviaSession machinery an EventTranslator and the OpenEvent protocol
 * type. Its SendMessage overload works out, from an event message's type, the transport message
 * type and whether a reply is expected, then passes both to the base send. SendLogOnResponse
 * converts the stored TimeSpan settings into the integer units of the wire reply and sends it
 * through that overload. Subclasses supply event acknowledgement.
 */
using System;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol
{
    internal abstract class EventSession : OpenSolroviaSession
    {
        private readonly int windowSize;
        private readonly TimeSpan nextHeartbeatTime;
        private readonly TimeSpan minimumKeepAliveTime;
        private readonly bool configurationUpdated;
        private readonly bool cardAccessUpdated;
        private readonly TimeZoneInfo timeZone;
        private readonly TimeSpan stayOnlineTime;

        public int WindowSize { get { return windowSize; } }
        public TimeSpan HeartbeatTime { get { return nextHeartbeatTime; } }
        public TimeSpan MinimumKeepAliveTime { get { return minimumKeepAliveTime; } }
        public bool ConfigurationUpdated { get { return configurationUpdated; } }
        public bool CardAccessUpdated { get { return cardAccessUpdated; } }
        public TimeZoneInfo TimeZoneOffsetMinutes { get { return timeZone; } }

        public EventSession(LogicalAddress protocolServiceAddress, LogicalAddress destinationAddress,
            IOpenSolroviaDataSender sendConnection, IPortPerformanceCounters counters,
            long conversationId, ISessionAuthenticator authenticator, int windowSize,
            TimeSpan nextHeartbeatTime, TimeSpan minimumKeepAliveTime, bool configurationUpdated,
            bool cardAccessUpdated, int retries, int timeout, 
            TimeZoneInfo timeZone, TimeSpan stayOnlineTime, int controllerOffset)
            : base(new EventTranslator(), OpenProtocolType.OpenEvent, protocolServiceAddress, destinationAddress, sendConnection, counters, conversationId, authenticator, retries, timeout, controllerOffset)
        {
            this.windowSize = windowSize;
            this.nextHeartbeatTime = nextHeartbeatTime;
            this.minimumKeepAliveTime = minimumKeepAliveTime;
            this.configurationUpdated = configurationUpdated;
            this.cardAccessUpdated = cardAccessUpdated;
            this.timeZone = timeZone;
            this.stayOnlineTime = stayOnlineTime;
        }

        protected void SendMessage(EventMessageBase message)
        {
            bool expectsResponse = false;

            // The condition reduces to: the type is Event, LogOff or Challenge. So a log-off
            // expects a response, while a LogOn or KeepAlive does not.
            if (!(message.MessageType != OpenEventMessageType.Event && message.MessageType != OpenEventMessageType.LogOff) ||
                message.MessageType == OpenEventMessageType.Challenge)
                expectsResponse = true;

            log.Debug(string.Format("Sending event message: {0}",message.MessageType));

            ProtocolMessageType type;

            // Any type not listed maps to ProtocolMessageType.Unknown; no exception is raised.
            switch (message.MessageType)
            {
                case OpenEventMessageType.LogOn:
                case OpenEventMessageType.LogOnResponse:
                case OpenEventMessageType.Challenge:
                case OpenEventMessageType.ChallengeResponse:
                case OpenEventMessageType.LogOff:
                case OpenEventMessageType.LogOffResponse:
                    type = ProtocolMessageType.EventProtocol;
                    break;
                case OpenEventMessageType.Event:
                    type = ProtocolMessageType.EventData;
                    break;
                case OpenEventMessageType.EventAcknowledge:
                    type = ProtocolMessageType.EventDataAck;
                    break;
                case OpenEventMessageType.KeepAlive:
                case OpenEventMessageType.KeepAliveAcknowledge:
                    type = ProtocolMessageType.KeepAlive;
                    break;
                default:
                    type = ProtocolMessageType.Unknown;
                    break;
            }

            SendMessage(message, type, expectsResponse, null);
        }

        public void SendLogOnResponse(long nextSessionId, LogOnResult result, FailReason reason)
        {
            // Whole seconds, truncated, so 2.9 s becomes 2.
            int minimumKeepAliveTimeInSeconds = (int)minimumKeepAliveTime.TotalSeconds;
            byte[] diffieHellmanMod = null;
            // With no authenticator the reply's SessionKey is null. Otherwise SessionKey carries
            // the value from GenerateEncryptedSessionKey. In either case DiffieHellmanMod is sent
            // as null, as the argument order in the call below shows.
            if (Authenticator != null)
            {
                diffieHellmanMod = Authenticator.GenerateEncryptedSessionKey();
            }
            DateTime systemUtcTime = DateTime.UtcNow;
            int minutes = 0;
            // The offset is taken at the moment being reported, so any daylight saving in force
            // then is included; a zone at +05:30 gives 330, and a null zone gives 0.
            if (timeZone != null)
            {
                minutes = (int)timeZone.GetUtcOffset(systemUtcTime).TotalMinutes;
            }
            // Units differ per field: heartbeat is in whole minutes (a 90-second heartbeat becomes
            // 1), keep-alive and stay-online in whole seconds, and the time zone in minutes. The
            // reply reuses this session's id as its conversation id and carries nextSessionId
            // separately.
            var response = new EventLogOnResponseMessage(ProtocolServiceAddress, RemoteAddress, SessionId, result, reason, nextSessionId, windowSize, (int)nextHeartbeatTime.TotalMinutes, systemUtcTime, minimumKeepAliveTimeInSeconds, configurationUpdated, cardAccessUpdated, 
                    diffieHellmanMod, null, minutes, (int)stayOnlineTime.TotalSeconds, EncryptNextSessionId(nextSessionId));
            log.Debug(()=>string.Format("Logon Response={0} (Address={1} Reason={2} CID={3}, Next CID={4}, HB= {5}, Keep Alive={6}, Stay online={7})", response.Result, RemoteAddress, reason, response.ConversationId, response.NextConversationId, response.HeartbeatTime, response.MinimumKeepAliveTime, response.StayOnlineTime));
            SendMessage(response);
        }

        public abstract void SendEventAcknowledge(long sequenceId, bool isNewMessage);

        /// <summary>
        /// One logger for the class, keyed by the declaring type found through reflection at type
        /// initialization.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
