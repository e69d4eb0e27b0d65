using System;
using System.IO;
using System.Runtime.Serialization;
using Solrovia.Messaging;
using Solrovia.Emcs.Translation.Contracts;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.PelnoZo
{
    /// <summary>
    /// Translator to convert a solrovia status container 
    /// (SiteShortStatus instance) into an ASN.1 byte array stream.
    /// </summary>
    internal class ShortStatusTranslator : IMessageTranslator<SiteShortStatus>
    {
        /// <summary>
        /// Streaming context for serializing the siteshortstatus object
        /// </summary>
        private static readonly StreamingContext context = new StreamingContext(StreamingContextStates.CrossMachine, true);

        /// <summary>
        /// Asn1 formatter for serializing the siteshortstatus object
        /// </summary>
        private static readonly Asn1DerFieldFormatter asnSerializer = new Asn1DerFieldFormatter(typeof(SiteShortStatus), context);

        /// <summary>
        /// Convert an ASN.1 byte array stream to a solrovia status container 
        /// (SiteShortStatus instance).
        /// </summary>
        /// <param name="data">ASN.1 byte array stream.</param>
        /// <returns>SiteShortStatus instance.</returns>
        public SiteShortStatus ToMessage(byte[] data)
        {
            // The stream wraps the given array without a copy, so that array must stay unchanged
            // while it is read.
            return ToMessage(new MemoryStream(data));
        }

        /// <summary>
        /// Convert an ASN.1 stream to a solrovia status container 
        /// (SiteShortStatus instance).
        /// </summary>
        /// <param name="data">ASN.1 byte array stream.</param>
        /// <returns>SiteShortStatus instance.</returns>
        public SiteShortStatus ToMessage(Stream data)
        {
            // The result is cast straight to SiteShortStatus, so any other deserialized type fails
            // the cast.
            SiteShortStatus messageObject = (SiteShortStatus)asnSerializer.Deserialize(data);
            return messageObject;
        }

        /// <summary>
        /// Ignore this for now!
        /// </summary>
        public byte[] GetBytes(SiteShortStatus message)
        {
            // Only reading is supported. Calling this always throws.
            throw new NotImplementedException("We don't need support to serialize this message to ASN.1 yet.");
        }
    }
}
