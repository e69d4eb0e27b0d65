/*
 * Decides from the edited ApplicationServerSettingsData whether an integer setting may be
 * converted from any source type. With ULCompliance off it always can; with ULCompliance on, only
 * while TransactionsPauseTimeout is already above zero.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using Solrovia.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// TransactionsPauseTimeoutConverter.
    /// </summary>
    public class TransactionsPauseTimeoutConverter : Int32Converter
    {
        /// <summary>
        /// Checks whether the value can be converted from the source type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>a value indicating whether can convert from.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Stays false when the instance is not ApplicationServerSettingsData.
            bool canConvert = false;
            try
            {
                ApplicationServerSettingsData ApplicationSettings = context.Instance as ApplicationServerSettingsData;

                if (ApplicationSettings != null)
                {
                    // Worked cases: ULCompliance on with a timeout of 30 gives true, ULCompliance
                    // on with 0 gives false, and ULCompliance off gives true whatever the timeout.
                    if (ApplicationSettings.ULCompliance && ApplicationSettings.TransactionsPauseTimeout > 0)
                        canConvert = true;
                    else if (!ApplicationSettings.ULCompliance)
                        canConvert = true;
                }
            }
            catch (NotSupportedException e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError((e));
            }
            return canConvert;
        }
    }
}
