using System;
using System.IO;
using System.Runtime.Serialization;
using Solrovia.Emcs.ProtocolService.ConfigurationRequest.PelnoZo;
using Solrovia.Emcs.Translation.Contracts;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.PelnoZo
{
    /// <summary>
    /// Message translator for the preemptive Complete Record container.
    /// The complete record container is contains all of the objects for a single site that
    /// are sent to a channel at a given time.
    /// </summary>
    public class CompleteRecordTranslator : IMessageTranslator<CompleteRecordContainer>
    {
        /// <summary>
        /// Streaming context used when serializing the serializable container objects.
        /// </summary>
        private static readonly StreamingContext context = new StreamingContext(StreamingContextStates.CrossMachine, true);

        /// <summary>
        /// Asn1DerFieldFormatter object used to serialize and deserialize the serializable 
        /// container objects.
        /// </summary>
        private static readonly Asn1DerFieldFormatter asnSerializer = new Asn1DerFieldFormatter(typeof(CompleteRecordContainer), context);

        /// <summary>
        /// Convert an ASN.1 byte array stream to a complete record container (CompleteRecordContainer instance).
        /// </summary>
        /// <param name="data">ASN.1 byte array stream.</param>
        /// <returns>CompleteRecordContainer instance.</returns>
        public CompleteRecordContainer ToMessage(byte[] data)
        {
            // The MemoryStream wraps the caller's array without copying it, so the array must not
            // change until deserializing is done.
            return ToMessage(new MemoryStream(data));
        }

        /// <summary>
        /// Convert an ASN.1 stream to a complete record container (CompleteRecordContainer instance).
        /// </summary>
        /// <param name="data">ASN.1 byte array stream.</param>
        /// <returns>CompleteRecordContainer instance.</returns>
        public CompleteRecordContainer ToMessage(Stream data)
        {
            // The formatter is static and is shared by every instance of this translator.
            CompleteRecordContainer messageObject = (CompleteRecordContainer)asnSerializer.Deserialize(data);
            return messageObject;
        }
        
        /// <summary>
        /// Ignore this for now!
        /// </summary>
        public byte[] GetBytes(CompleteRecordContainer message)
        {
            // This translator only reads containers. Any call to serialize a container throws.
            throw new NotImplementedException("We don't need support to serialize this message to ASN.1 yet.");
        }
    }
}
