/*
 * Converts between bytes and data-transfer messages using ASN.1 DER formatters. Decoding happens
 * in two steps. The outer message is read first, and its inner data is serialised again into a
 * memory stream with its first byte replaced. That stream is then read back with the formatter for
 * the inner type named by the outer message type. Encoding uses only the outer formatter.
 */
using System.IO;
using System.Runtime.Serialization;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.DataTransfer
{
    /// <summary>
    /// The formatters are static, so every instance shares them.
    /// </summary>
    class DataTransferTranslator : IMessageTranslator<IOpenSolroviaMessageContents>
    {
        /// <summary>
        /// Shared by all six formatters below.
        /// </summary>
        private static readonly StreamingContext context = new StreamingContext(StreamingContextStates.CrossMachine, true);

        /// <summary>
        /// Serves three purposes: reading the outer message, re-serialising its inner data in
        /// ToMessage, and writing whole messages in GetBytes.
        /// </summary>
        private static readonly Asn1DerFormatter asnSerializer = new Asn1DerFormatter(typeof(DataTransferMessage), false, context);
        private static readonly Asn1DerFormatter asnLogOnResponseDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaDataLogOnResponse), false, context);
        private static readonly Asn1DerFormatter asnLogOnDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaDataLogOn), false, context);
        private static readonly Asn1DerFormatter asnDataDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaData), false, context);
        private static readonly Asn1DerFormatter asnAcknowledgeDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaDataAcknowledge), false, context);
        private static readonly Asn1DerFormatter asnEndDeserializer = new Asn1DerFormatter(typeof(OpenSolroviaDataEnd), false, context);

        /// <summary>
        /// Returns null when the outer message deserialises to null or when its message type is
        /// none of the five handled here.
        /// </summary>
        public IOpenSolroviaMessageContents ToMessage(Stream data)
        {
            //Fill a message :
            DataTransferMessage message = (DataTransferMessage)asnSerializer.Deserialize(data);

            // Two steps deserialization has to be done as the IObject sub type cannot be deserialised as a byte[]
            // So the IObject sub type has to be deserialised twice, one as a byte 
            // Then step 2 as a sub obiect of the message (sudo bjword array type deserialisation) 
            if (message != null)
            {
                // Step 1 :-->
                MemoryStream messageDataStore = new MemoryStream();
                // Writes the inner data with an EMBEDDED_PDV tag 0 attribute, producing bytes that
                // the type-specific formatters can read.
                asnSerializer.Serialize(messageDataStore, message.MessageData, 
                                        new Asn1TypeAttribute(UniversalType.EMBEDDED_PDV, 0));
                // Rewinding first makes the next WriteByte overwrite the first byte instead of
                // appending to the stream.
                messageDataStore.Position = 0;

                // We know that messageDataStore is [44] i.e. EMBEDDED_PDV but message.MessageData wants to be EMBEDDED_PDV 0x31
                messageDataStore.WriteByte((byte)0x31);
                // Rewinds again so the inner formatter reads from the replaced first byte.
                messageDataStore.Position = 0;
                // Step 2 :-->
                switch (message.MessageType)
                {
                    // Each case uses the formatter matching the message type. It keeps the outer
                    // node ID, controller address and transfer ID, and wraps the decoded inner
                    // data in the matching message class.
                    case OpenDataTransferMessageType.Data:
                        OpenSolroviaData dataData = (OpenSolroviaData)asnDataDeserializer.Deserialize(messageDataStore);
                        return new DataTransferDataMessage(message.DtpNodeId, message.ControllerAddress, 
                                                            message.TransferId, dataData);

                    case OpenDataTransferMessageType.Acknowledge:
                        OpenSolroviaDataAcknowledge ackData = (OpenSolroviaDataAcknowledge)asnAcknowledgeDeserializer.Deserialize(messageDataStore);
                        return new DataTransferAcknowledgeMessage(message.DtpNodeId, message.ControllerAddress, 
                                                                    message.TransferId, ackData);

                    case OpenDataTransferMessageType.LogOn:
                        OpenSolroviaDataLogOn logOnData = (OpenSolroviaDataLogOn)asnLogOnDeserializer.Deserialize(messageDataStore);
                        return new DataTransferLogOnMessage(message.DtpNodeId, message.ControllerAddress, 
                                                            message.TransferId, logOnData);

                    case OpenDataTransferMessageType.End:
                        OpenSolroviaDataEnd endData = (OpenSolroviaDataEnd)asnEndDeserializer.Deserialize(messageDataStore);
                        return new DataTransferEndMessage(message.DtpNodeId, message.ControllerAddress, 
                                                            message.TransferId, endData);

                    case OpenDataTransferMessageType.LogOnResponse:
                        OpenSolroviaDataLogOnResponse logOnResponseData = (OpenSolroviaDataLogOnResponse)asnLogOnResponseDeserializer.Deserialize(messageDataStore);
                        return new DataTransferLogOnResponseMessage(message.DtpNodeId, message.ControllerAddress, 
                                                                    message.TransferId, logOnResponseData);
                }
            }
            return null;
        }

        /// <summary>
        /// Wraps the array in a memory stream and follows the same two-step decode.
        /// </summary>
        public IOpenSolroviaMessageContents ToMessage(byte[] data)
        {
            return ToMessage(new MemoryStream(data));
        }

        /// <summary>
        /// Uses the outer formatter whatever the concrete message type is, so encoding has no
        /// second step.
        /// </summary>
        public byte[] GetBytes(IOpenSolroviaMessageContents message)
        {
                return asnSerializer.ToByteArray(message);
        }
    }
}
