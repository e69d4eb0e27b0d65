/*
 * Lets a string setting take typed text only while the edited ApplicationServerSettingsData is in
 * Active authentication mode. Non-string source types fall back to the standard string converter.
 * A NotSupportedException is reported through the instance's display provider.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// UserNameConverter.
    /// </summary>
    public class UserNameConverter : StringConverter
    {
        /// <summary>
        /// Checks whether the value can be converted from the source type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>a value indicating whether can convert from.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Starts false, so every path that fails the checks below reports that no conversion
            // is possible.
            bool canConvert = false;
            try
            {
                // The mode check applies to string input only, so the authentication mode never
                // affects other source types.
                if (sourceType == typeof(string))
                {
                    ApplicationServerSettingsData ApplicationSettings = context.Instance as ApplicationServerSettingsData;
                    if (ApplicationSettings != null)
                    {
                        // Simple mode, or an instance of another type, leaves the answer false.
                        if (ApplicationSettings.SolroviaSecurityAuthenticationMode == AuthenticationMode.Active)
                            canConvert = true;
                    }
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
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
