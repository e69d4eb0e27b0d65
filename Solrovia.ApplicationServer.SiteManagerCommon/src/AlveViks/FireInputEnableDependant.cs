/*
 * Makes an input id property on a LegacyReader usable only while the reader's FireInputEnable is
 * true. GetStandardValuesSupported returns that flag, and CanConvertFrom returns the same answer,
 * so both the value list and text entry follow it.
 */
using Solrovia.Attributes;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dependant")]
    public class FireInputEnableDependant : InputIdConverter
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Starts false, so an instance that is not a LegacyReader, a null context or a caught
            // error leaves the property disabled.
            bool result = false;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {
                    result = obj.FireInputEnable;
                }
            }
            catch (Exception ex)
            {
                (context?.Instance as IPropertyObject)?.DisplayProvider?.DisplayError(ex);
            }

            return result;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            Boolean result = GetStandardValuesSupported(context);
            return result;
        }
    }
}
