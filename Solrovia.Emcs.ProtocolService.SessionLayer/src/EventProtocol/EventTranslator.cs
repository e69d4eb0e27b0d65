/*
 * Converts between wire bytes and event-protocol message objects. Decoding runs in two stages.
 * First the envelope formatter reads an EventMessage header, whose MessageData still holds the
 * encoded payload. That payload is then re-encoded into a memory stream and read by the formatter
 * for the class that MessageType selects, which yields one of the typed message classes. Encoding
 * goes through the envelope formatter alone, and EventSession hands an instance of this class to
 * its base session.
 */
using System.IO;
using System.Runtime.Serialization;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol
{
    internal sealed class EventTranslator : IMessageTranslator<IOpenSolroviaMessageContents>
    {
        /// <summary>
        /// All formatters share this cross-machine streaming context and are static, so every
        /// translator instance uses the same ones.
        /// </summary>
        private static readonly StreamingContext context = new StreamingContext(StreamingContextStates.CrossMachine, true);
        /// <summary>
        /// There is one formatter per payload class; the envelope formatter is also used to
        /// re-encode MessageData and to encode outgoing messages.
        /// </summary>
        private static readonly Asn1DerFormatter asnSerializer = new Asn1DerFormatter(typeof(EventMessage),
            false, context);
        private static readonly Asn1DerFormatter asnLogOnDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaEventLogOn),
            false, context);
        private static readonly Asn1DerFormatter asnLogOnResponseDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaEventLogOnResponse),
            false, context);
        private static readonly Asn1DerFormatter asnEventDataDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaEventData),
            false, context);
        private static readonly Asn1DerFormatter asnAcknowledgeDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaEventAcknowledge),
            false, context);
        private static readonly Asn1DerFormatter asnKeepAliveDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaEventKeepAlive),
            false, context);
        private static readonly Asn1DerFormatter asnKeepAliveAcknowledgeDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaEventKeepAliveAcknowledge),
            false, context);
        private static readonly Asn1DerFormatter asnLogOffDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaEventLogOut),
            false, context);

        public EventTranslator()
        {
        }

        public IOpenSolroviaMessageContents ToMessage(Stream data)
        {
            // This is an as-cast, so a stream that decodes to something other than EventMessage
            // leads to a null result rather than an exception.
            var message = asnSerializer.Deserialize(data) as EventMessage;

            if (message != null)
            {
                var memoryStream = new MemoryStream();
                // Re-encodes the raw payload bytes, tagged as an ASN.1 sequence, so that a payload
                // formatter can read them.
                asnSerializer.Serialize(memoryStream, message.MessageData, new Asn1TypeAttribute(UniversalType.Sequence));
                memoryStream.Position = 0;
                // Rewinds, overwrites the first byte of that encoding with 49, then rewinds again,
                // because WriteByte advances the position and the payload formatter must read from
                // the start.
                memoryStream.WriteByte((byte)49);
                memoryStream.Position = 0;
                switch (message.MessageType)
                {
                    case OpenEventMessageType.LogOn:
                        {
                            // These are direct casts, so a formatter result of another type throws
                            // InvalidCastException instead of returning null.
                            var logOnMessage = (OpenSolroviaEventLogOn)asnLogOnDeserializer.Deserialize(memoryStream);
                            return new EventLogOnMessage(message.DtpNodeId, message.ControllerAddress, message.ConversationId, logOnMessage);
                        }
                    case OpenEventMessageType.LogOnResponse:
                        {
                            var responseMessage = (OpenSolroviaEventLogOnResponse)asnLogOnResponseDeserializer.Deserialize(memoryStream);
                            return new EventLogOnResponseMessage(message.DtpNodeId, message.ControllerAddress, message.ConversationId, responseMessage);
                        }
                    case OpenEventMessageType.Event:
                        {
                            var eventMessage = (OpenSolroviaEventData)asnEventDataDeserializer.Deserialize(memoryStream);
                            return new EventDataMessage(message.DtpNodeId, message.ControllerAddress, message.ConversationId, eventMessage);
                        }
                    case OpenEventMessageType.EventAcknowledge:
                        {
                            var acknowledgeMessage = (OpenSolroviaEventAcknowledge)asnAcknowledgeDeserializer.Deserialize(memoryStream);
                            return new EventDataAcknowledgeMessage(message.DtpNodeId, message.ControllerAddress, message.ConversationId, acknowledgeMessage);
                        }
                    case OpenEventMessageType.KeepAlive:
                        {
                            var keepAliveMessage = (OpenSolroviaEventKeepAlive)asnKeepAliveDeserializer.Deserialize(memoryStream);
                            return new EventKeepAliveMessage(message.DtpNodeId, message.ControllerAddress, message.ConversationId, keepAliveMessage);
                        }
                    case OpenEventMessageType.KeepAliveAcknowledge:
                        {
                            var keepAliveResponseMessage = (OpenSolroviaEventKeepAliveAcknowledge)asnKeepAliveAcknowledgeDeserializer.Deserialize(memoryStream);
                            return new EventKeepAliveAcknowledgeMessage(message.DtpNodeId, message.ControllerAddress, message.ConversationId, keepAliveResponseMessage);
                        }
                    case OpenEventMessageType.LogOff:
                        {
                            var endMessage = (OpenSolroviaEventLogOut)asnLogOffDeserializer.Deserialize(memoryStream);
                            return new EventLogOutMessage(message.DtpNodeId, message.ControllerAddress, message.ConversationId, endMessage);
                        }
                    // No payload is read for a log-off acknowledgement; the header fields are
                    // enough.
                    case OpenEventMessageType.LogOffResponse:
                        {
                            return new EventLogOutResponseMessage(message.DtpNodeId, message.ControllerAddress, message.ConversationId);
                        }
                }
            }
            // Reached for an envelope that did not decode, or for a message type with no case
            // above, such as Challenge or ChallengeResponse.
            return null;
        }

        public IOpenSolroviaMessageContents ToMessage(byte[] data)
        {
            // Wraps the array without copying; a null array makes the MemoryStream constructor
            // throw ArgumentNullException.
            return ToMessage(new MemoryStream(data));
        }

        public byte[] GetBytes(IOpenSolroviaMessageContents message)
        {
            // Encodes the message object with the envelope formatter only; no separate payload
            // pass is made.
            return Asn1Tools.ToByteArray(asnSerializer, message);
        }
    }
}
