/*
 * Allows an integer setting to be converted from any source type only while the edited
 * ApplicationServerSettingsData uses Simple authentication with the duration-based lockout type.
 * Unlike the allowed-failures check, any other lockout type blocks conversion, not just none.
 */
using System;
using System.ComponentModel;
using Solrovia.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// PasswordLockoutPeriodConverter.
    /// </summary>
    public class PasswordLockoutPeriodConverter : Int32Converter
    {
        /// <summary>
        /// Checks whether the value can be converted from the source type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>a value indicating whether can convert from.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;
            try
            {
                ApplicationServerSettingsData ApplicationSettings = context.Instance as ApplicationServerSettingsData;
                if (ApplicationSettings != null)
                {
                    // Requires exactly LockoutType.durationBased; Simple mode with none, or with
                    // any other lockout type, gives false.
                    if (ApplicationSettings.SolroviaSecurityAuthenticationMode == AuthenticationMode.Simple 
                        && ApplicationSettings.PasswordLockoutType == LockoutType.durationBased)
                        canConvert = true;
                }
            }
            catch (NotSupportedException e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError((e));
            }
            // Also false when the instance is not ApplicationServerSettingsData, or when a
            // NotSupportedException was caught and displayed.
            return canConvert;
        }
    }
}
