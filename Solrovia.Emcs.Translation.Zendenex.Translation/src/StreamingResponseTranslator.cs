/*
 * Handles stream-control frames coming from an RTU by passing them to the shared stream
 * connection. When the connection hands back a reply payload, the reply is re-wrapped as a
 * Zendenex message with the original RTU number, port and internal flag. It is then translated by
 * a ResponseTranslator built from the same system id and port map. Outbound translation is not
 * supported.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System;
    using System.Collections.Generic;

    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Streaming;
    using Solrovia.Messaging;

    internal sealed class StreamingResponseTranslator : TranslatorFactoryBase
    {
        private readonly IStreamConnection streamingManager;
        /// <summary>
        /// Kept only to build the ResponseTranslator that translates replies returned by the stream
        /// connection.
        /// </summary>
        private readonly SourcePortMap portLookup;

        public StreamingResponseTranslator(int systemId, SourcePortMap portLookup, IStreamConnection streamingManager)
            : this(0, systemId, portLookup, streamingManager)
        {
        }

        public StreamingResponseTranslator(int controllerOffset, int systemId, SourcePortMap portLookup, IStreamConnection streamingManager)
            : base(controllerOffset, systemId)
        {
            this.streamingManager = streamingManager;
            this.portLookup = portLookup;
        }

        public override ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset)
        {
            // A message without a payload yields null, as does any function code other than
            // StreamControlFromRtu; SolroviaStreamControl is listed but also ends in null.
            if (message.Payload != null)
            {
                switch (message.Payload.FunctionCode)
                {
                    case ZendenexFunctionCode.SolroviaStreamControl: // 0x87
                        break;
                    case ZendenexFunctionCode.StreamControlFromRtu: // 9A
                        var request = message.Payload as StreamControlFromRtuBase;
                        // The payload is turned into a stream-control message and fed to the
                        // connection together with the port the frame arrived on; a null result
                        // means this frame produces no OpenSolrovia messages.
                        var response = streamingManager.ReceiveStreamData(request.BuildStreamControlMessage(), message.Port);
                        if (response != null)
                        {
                            // A fresh ResponseTranslator is created for each reply, and its
                            // translation becomes this method's result.
                            var responseTranslator = new ResponseTranslator(SystemId, portLookup);
                            return responseTranslator.ToOpenSolrovia(
                                new ZendenexMessage((uint)message.RtuNumber, message.Port, message.IsInternalMessage, false, response),
                                sourceAddress,
                                sequenceId,
                                sequenceIdReset);
                        }

                        break;
                }
            }

            return null;
        }

        public override ZendenexMessage ToZendenex(global::Solrovia.Messaging.Message message)
        {
            // Only the inbound direction exists, so any outbound call throws
            // NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
