using System;
using System.ComponentModel;
#pragma warning disable CA1031

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    /// <summary>
    /// Text boolean converter that is dependant on the Predilal digits property
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dependant")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Predial")]
    public class PredialDigitsDependantConverter : StringConverter
    {
        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context</param>
        /// <param name="sourceType">A <see cref="Type"/> that represents the type you want to convert from</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Editing stays blocked unless the edited object is a dialup parameter whose pre-dial
            // digits flag is set.
            bool convert = false;

            try
            {
                // With no context or instance there is nothing to read, so false is returned and
                // the field cannot be edited.
                if (null != context && context.Instance != null)
                {
                    // An instance of any other type becomes null here, and reading the flag then
                    // throws into the handler below.
                    DialupParameter parameter = context.Instance as DialupParameter;
                    // The returned value follows the EnablePreDialDigits flag on every call, so
                    // the field's editability tracks that flag.
                    convert = parameter.EnablePreDialDigits;
                }
            }
            catch(Exception exception)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }

            return (convert);
        }
    }
}
