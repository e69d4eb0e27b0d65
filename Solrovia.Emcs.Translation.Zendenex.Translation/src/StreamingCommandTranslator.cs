/*
 * Converts outbound controller status requests into Zendenex streaming commands. Inbound Zendenex
 * traffic is not translated here. For a status request, ToZendenex takes the RTU number from the
 * message and the port from its logical source address. It then asks the shared stream connection
 * for a fresh session and embeds that session in a RequestRtuStatusUsingStreamingCommand.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System.Collections.Generic;

    using Solrovia.Emcs.Translation.Zendenex.Commands;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Messaging;

    internal sealed class StreamingCommandTranslator : CommandTranslatorBase
    {
        /// <summary>
        /// Shared stream connection; every translated status request asks it for a new session.
        /// </summary>
        private readonly IStreamConnection streamingManager;

        public StreamingCommandTranslator(int systemId, SourcePortMap portLookup, IStreamConnection streamingManager)
            : base(systemId, portLookup)
        {
            this.streamingManager = streamingManager;
        }

        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // Only the outbound direction is handled, so every inbound message yields null rather
            // than an empty collection.
            return null;
        }

        public override ZendenexMessage ToZendenex(Message message)
        {
            var commandMessage = message as CommandMessage;
            // The port is looked up before the type check, so it is computed even for messages
            // that end up returning null.
            int port = this.DeterminePortNumber(message.LogicalSourceAddress);
            // Dispatch is by simple type name, so a class from another namespace with the same
            // name also enters this case; the as-cast and null check below send such a message to
            // the final null.
            switch (message.GetType().Name)
            {
                case "ControllerRequestStatusCommand":
                    var statusCommand = commandMessage as ControllerRequestStatusCommand;
                    if (statusCommand != null)
                    {
                        return new ZendenexMessage(
                            this.DetermineRtuNumber(message),
                            port,
                            false,
                            true,
                            new RequestRtuStatusUsingStreamingCommand(false, streamingManager.GenerateNewSession(true, ZendenexFunctionCode.SolroviaStreamControl)));
                    }

                    break;
            }

            return null;
        }
    }
}
