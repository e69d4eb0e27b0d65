/*
 * Gates an area id property on a LegacyReader: its list of standard values and conversion from
 * text are offered only while the reader's category is InArea or InOutArea, because CanConvertFrom
 * simply returns the GetStandardValuesSupported answer.
 */
using Solrovia.Attributes;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using System;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class AreaDependent : AreaIdConverter
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Starts true, so an instance that is not a LegacyReader keeps the list. A null
            // context makes the cast throw, which is caught and also leaves true.
            bool result = true;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {
                    if (obj.Category != ReaderCategoryType.InArea && obj.Category != ReaderCategoryType.InOutArea)
                        result = false;
                }
            }
            catch (Exception ex)
            {
                IPropertyObject propertyObject = context != null ? context.Instance as IPropertyObject : null;
                if (propertyObject != null)
                    propertyObject.DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            Boolean result = GetStandardValuesSupported(context);
            return result;
        }
    }
}
