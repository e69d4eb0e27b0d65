namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Converter for the PortNumber property of a Zendenex port.
    /// </summary>
    public class ZendenexPortNumberConverter : Int32Converter
    {
        /// <summary>
        /// Determines whether this converter can convert an object in the given source type to the native type of the converter using the context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you want to convert from.</param>
        /// <returns>
        /// Returns true.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Accepts every source type, so text entry is always allowed. The actual conversion,
            // and the exceptions it throws for unsupported input, remain those of Int32Converter.
            return true;
        }
    }
}
