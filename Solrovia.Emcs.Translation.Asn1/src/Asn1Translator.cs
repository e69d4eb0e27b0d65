using System.Collections.Generic;
using System.IO;

using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.Translation.Asn1
{
    /// <summary>
    /// Translates messages to and from ASN.1 DER, the encoding the message bus uses for them. One
    /// buffer may hold several messages one after the other. Controller node numbers on the wire
    /// are shifted by the controller offset: it is added to the addresses of incoming messages and
    /// taken off the target of outgoing ones.
    /// </summary>
    public sealed class Asn1Translator : IPackedMessageTranslator<Message>
    {
        private readonly int controllerOffset;

        public Asn1Translator(int controllerOffset)
        {
            this.controllerOffset = controllerOffset;
        }

        public MessageFormat Encoding
        {
            get { return MessageFormat.ASN1; }
        }

        public ICollection<Message> ToMessage(byte[] data)
        {
            return ToMessage(new MemoryStream(data));
        }

        public ICollection<Message> ToMessage(Stream data)
        {
            var messages = new List<Message>();
            var formatter = MessageSerializerFactory.CreateDeserializer();

            while (data.Position < data.Length)
            {
                var message = formatter.Deserialize(data) as Message;
                if (message == null)
                    break;

                var wrapper = message as IAsn1Wrapper;
                if (wrapper != null)
                    wrapper.PostAsn1();

                if (controllerOffset != 0)
                {
                    bool inRange;
                    if (message.LogicalSourceAddress != null)
                        message.LogicalSourceAddress = message.LogicalSourceAddress.AddControllerOffset(controllerOffset, out inRange);
                    var eventMessage = message as EventMessage;
                    if (eventMessage != null && eventMessage.EventAddress != null)
                        eventMessage.EventAddress = eventMessage.EventAddress.AddControllerOffset(controllerOffset, out inRange);
                }

                messages.Add(message);
            }

            return messages;
        }

        public byte[] GetBytes(Message message)
        {
            var target = message.LogicalTargetAddress;
            if (controllerOffset == 0 || target == null)
                return message.SerializeMessageUsingAsn1DerFormatter();

            message.LogicalTargetAddress = target.RemoveControllerOffset(controllerOffset);
            try
            {
                return message.SerializeMessageUsingAsn1DerFormatter();
            }
            finally
            {
                message.LogicalTargetAddress = target;
            }
        }
    }
}
