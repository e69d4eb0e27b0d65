namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Converter for the Address Connected property of the Epcp port.
    /// </summary>
    public class EpcpAddressConverter : StringConverter
    {
        /// <summary>
        /// Determines whether this converter can convert an object in the given source type to the native type of the converter.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that represents the context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>
        /// Returns true.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Accepts every source type, so text entry is always allowed. The actual conversion,
            // and the exceptions it throws for unsupported input, remain those of StringConverter.
            return true;
        }
    }
}
