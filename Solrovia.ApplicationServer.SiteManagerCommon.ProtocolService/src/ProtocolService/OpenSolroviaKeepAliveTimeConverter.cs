namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Converter for the KeepAliveTimeInSeconds property of the ExternalConnectionOpenSolrovia.
    /// </summary>
    public class OpenSolroviaKeepAliveTimeConverter : Int32Converter
    {
        /// <summary>
        /// Determines whether this converter can convert an object in the given source type to the native type of the converter.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that represents the context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>
        /// Returns true when the connection is not kept alive indefinitely.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Stays false unless the edited object is an ExternalConnectionOpenSolrovia.
            bool canconvert = false;

            ExternalConnectionOpenSolrovia externalconneciton = context.Instance as ExternalConnectionOpenSolrovia;

            if (externalconneciton != null)
            {
                // When the connection is kept alive indefinitely, text entry is refused, so the
                // keep-alive time cannot be typed in.
                canconvert = !externalconneciton.KeepAliveIndefinitely;
            }

            return canconvert;
        }
    }
}
