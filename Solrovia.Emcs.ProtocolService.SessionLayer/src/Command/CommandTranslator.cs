/*
 * Decodes command-protocol wire bytes in two passes: first the outer CommandMessage envelope, then
 * its MessageData payload with a formatter chosen by the envelope's message type. The envelope's
 * node id, controller address and session id are copied into the resulting message object.
 * Keep-alive types carry no payload. GetBytes encodes outgoing messages with the envelope
 * formatter.
 */
using Solrovia.Emcs.ProtocolService.Contracts;
using System.IO;
using Solrovia.Serialization.Formatters.Asn1;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    internal sealed class CommandTranslator : IMessageTranslator<IOpenSolroviaMessageContents>
    {
        /// <summary>
        /// CrossMachine streaming context shared by every formatter below.
        /// </summary>
        private static readonly StreamingContext context = new StreamingContext(StreamingContextStates.CrossMachine, true);

        /// <summary>
        /// One formatter for the envelope and one per payload type; being static, they are shared
        /// by every translator instance.
        /// </summary>
        private static readonly Asn1DerFormatter asnSerializer = new Asn1DerFormatter(typeof(CommandMessage), false, context);
        private static readonly Asn1DerFormatter asnLogOnDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaCommandLogOn), false, context);        
        private static readonly Asn1DerFormatter asnLogOnResponseDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaCommandLogOnResponse), false, context);
        private static readonly Asn1DerFormatter asnCommandDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaCommandData), false, context);
        private static readonly Asn1DerFormatter asnResponseDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaCommandResponse), false, context);
        
        public CommandTranslator()
        {
        }

        public IOpenSolroviaMessageContents ToMessage(Stream data)
        {
            // Decode the contents of the Command request wire, and create the matching Command message
            CommandMessage request = (CommandMessage)asnSerializer.Deserialize(data);
            // A null envelope, like any message type without a case below, gives null.
            if (request != null)
            {
                MemoryStream stream = new MemoryStream();
                // The payload bytes are written back out as a DER element tagged as a SET. Its
                // first byte is then overwritten with 0x31, the DER identifier of a universal
                // constructed SET, so the payload formatters read a SET header followed by the
                // original content. The position is reset twice: once to overwrite the tag, then
                // to read from the start.
                asnSerializer.Serialize(stream, request.MessageData, new Asn1TypeAttribute(UniversalType.Set, 0));
                stream.Position = 0;
                stream.WriteByte(0x31);
                stream.Position = 0;
                // Challenge, ChallengeResponse and any unlisted type fall through the switch and
                // give null.
                switch (request.MessageType)
                {
                    case OpenCommandMessageType.LogOn:
                        OpenSolroviaCommandLogOn session = (OpenSolroviaCommandLogOn)asnLogOnDeserializer.Deserialize(stream);
                        return new CommandLogOnMessage(request.DtpNodeId, request.ControllerAddress, request.SessionId, session);

                    case OpenCommandMessageType.LogOnResponse:
                        OpenSolroviaCommandLogOnResponse response = (OpenSolroviaCommandLogOnResponse)asnLogOnResponseDeserializer.Deserialize(stream);
                        return new CommandLogOnResponseMessage(request.DtpNodeId, request.ControllerAddress, request.SessionId, response);

                    case OpenCommandMessageType.Command:
                        OpenSolroviaCommandData command = (OpenSolroviaCommandData)asnCommandDeserializer.Deserialize(stream);
                        return new CommandDataMessage(request.DtpNodeId, request.ControllerAddress, request.SessionId, command);                        

                    case OpenCommandMessageType.CommandResponse:
                        OpenSolroviaCommandResponse commandResponse = (OpenSolroviaCommandResponse)asnResponseDeserializer.Deserialize(stream);
                        return new CommandResponseMessage(request.DtpNodeId, request.ControllerAddress, request.SessionId, commandResponse);

                    case OpenCommandMessageType.KeepAlive:
                        return new CommandKeepAliveMessage(request.DtpNodeId, request.ControllerAddress, request.SessionId);

                    case OpenCommandMessageType.KeepAliveAcknowledge:
                        return new CommandKeepAliveAcknowledgeMessage(request.DtpNodeId, request.ControllerAddress, request.SessionId);
                }
            }
            return null;
        }

        /// <summary>
        /// Wraps the bytes in a MemoryStream and decodes them with the stream overload.
        /// </summary>
        public IOpenSolroviaMessageContents ToMessage(byte[] data)
        {
            return ToMessage(new MemoryStream(data));
        }

        /// <summary>
        /// Encodes with the envelope formatter, the same one that ToMessage uses to read the outer
        /// CommandMessage.
        /// </summary>
        public byte[] GetBytes(IOpenSolroviaMessageContents message)
        {
            return asnSerializer.ToByteArray(message);
        }
    }
}
