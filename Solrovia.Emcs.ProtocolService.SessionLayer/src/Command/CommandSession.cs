/*
 * Base for command-protocol sessions. It keeps the idle timeout and declares the command and
 * log-on sends that concrete sessions implement. Its SendMessage maps each command message type
 * onto the protocol message type passed to the base session's send.
 */
using Solrovia.Messaging;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using System.Reflection;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging.Enums;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    internal abstract class CommandSession : OpenSolroviaSession
    {
        private readonly int idleTimeout;

        /// <summary>
        /// Each session is built with its own CommandTranslator and the OpenCommand protocol type;
        /// the idle timeout is kept here for subclasses.
        /// </summary>
        public CommandSession(LogicalAddress protocolServiceAddress, LogicalAddress destinationAddress, IOpenSolroviaDataSender sendConnection,
            Solrovia.Emcs.ProtocolService.CommonProtocol.IPortPerformanceCounters counters, long sessionId, int idleTimeout,
            ISessionAuthenticator authenticator, int retries, int timeout, int controllerOffset)
            : base(new CommandTranslator(), OpenProtocolType.OpenCommand, protocolServiceAddress, destinationAddress,
                sendConnection, counters, sessionId, authenticator, retries, timeout, controllerOffset)
        {
            this.idleTimeout = idleTimeout;
        }

        /// <summary>
        /// CommandManager calls this for each ComData message once the session's log-on has
        /// succeeded.
        /// </summary>
        public abstract void SendCommand(byte[] commandData, IOpenSolroviaDataSender sender, MessageFormat format);

        /// <summary>
        /// The returned log-on message is later passed by CommandManager to StartSessionLogOn.
        /// </summary>
        public abstract ILogOnMessage SendLogOn();

        protected int IdleTimeout
        {
            get { return this.idleTimeout; }
        }

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The four log-on and challenge types map to ComSession, Command to ComData,
        /// CommandResponse to ComResponse, and both keep-alive types to ComKeepAlive. Any other
        /// type is still sent, tagged as Unknown.
        /// </summary>
        protected void SendMessage(CommandMessageBase message, bool requiresResponse, IOpenSolroviaDataSender sender)
        {
            log.Debug(() => string.Format("Sending command message: {0}", message.MessageType));

            ProtocolMessageType pmt;

            switch (message.MessageType)
            {
                case OpenCommandMessageType.LogOn:
                case OpenCommandMessageType.LogOnResponse:
                case OpenCommandMessageType.Challenge:
                case OpenCommandMessageType.ChallengeResponse:
                    pmt = ProtocolMessageType.ComSession;
                    break;

                case OpenCommandMessageType.Command:
                    pmt = ProtocolMessageType.ComData;
                    break;

                case OpenCommandMessageType.CommandResponse:
                    pmt = ProtocolMessageType.ComResponse;
                    break;

                case OpenCommandMessageType.KeepAlive:
                case OpenCommandMessageType.KeepAliveAcknowledge:
                    pmt = ProtocolMessageType.ComKeepAlive;
                    break;

                default:
                    pmt = ProtocolMessageType.Unknown;
                    break;
            }

            SendMessage(message, pmt, requiresResponse, sender);
        }
    }
}
