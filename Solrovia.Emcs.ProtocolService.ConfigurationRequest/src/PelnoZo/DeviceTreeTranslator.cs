using System;
using System.IO;
using System.Runtime.Serialization;
using Solrovia.Messaging;
using Solrovia.Emcs.Translation.Contracts;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.PelnoZo
{
    /// <summary>
    /// Translator to convert a solrovia configuration container 
    /// (SiteDeviceTreeStatus instance) into an ASN.1 byte array stream.
    /// </summary>
    internal class DeviceTreeTranslator : IMessageTranslator<SiteDeviceTreeStatus>
    {
        /// <summary>
        /// Streaming context for serializing the sitedevicetree object
        /// </summary>
        private static readonly StreamingContext context = new StreamingContext(StreamingContextStates.CrossMachine, true);

        /// <summary>
        /// Asn1 formatter for serializing the sitedevicetree object
        /// </summary>
        private static readonly Asn1DerFieldFormatter asnSerializer = new Asn1DerFieldFormatter( typeof(SiteDeviceTreeStatus), context );
        
        /// <summary>
        /// Convert an ASN.1 byte array stream to a solrovia configuration container 
        /// (SiteDeviceTreeStatus instance).
        /// </summary>
        /// <param name="data">ASN.1 byte array stream.</param>
        /// <returns>SiteDeviceTreeStatus instance.</returns>
        public SiteDeviceTreeStatus ToMessage(byte[] data)
        {
            // The stream wraps the given array without a copy, so that array must stay unchanged
            // while it is read.
            return ToMessage(new MemoryStream(data));
        }

        /// <summary>
        /// Convert an ASN.1 stream to a solrovia configuration container 
        /// (SiteDeviceTreeStatus instance).
        /// </summary>
        /// <param name="data">ASN.1 byte array stream.</param>
        /// <returns>SiteDeviceTreeStatus instance.</returns>
        public SiteDeviceTreeStatus ToMessage(Stream data)
        {
            // Uses one static formatter for the type, built once with a cross-machine context.
            SiteDeviceTreeStatus messageObject = (SiteDeviceTreeStatus)asnSerializer.Deserialize(data);
            return messageObject;
        }

        /// <summary>
        /// Ignore this for now!
        /// </summary>
        public byte[] GetBytes(SiteDeviceTreeStatus message)
        {
            // Only reading is supported. Calling this always throws.
            throw new NotImplementedException("We don't need support to serialize this message to ASN.1 yet.");
        }
    }
}
