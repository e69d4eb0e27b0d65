/*
 * Lets a string be converted in only while the edited ApplicationServerSettingsData instance uses
 * Active_Directory_Users mode; the rest is StringConverter's behaviour.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Configuration;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    public class DefaultUpnSuffixConverter : StringConverter
    {
        #region Overrides of TypeConverter

        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                // A string source yields false for any other instance type or mode; non-string
                // sources keep StringConverter's answer, and a NotSupportedException is reported
                // through the instance's display provider with false returned.
                if (sourceType == typeof(string))
                {
                    ApplicationServerSettingsData applicationServerConfigurationData = context.Instance as ApplicationServerSettingsData;
                    if (applicationServerConfigurationData != null)
                    {
                        if (applicationServerConfigurationData.SolroviaSecurityAuthenticationMode == AuthenticationMode.Active_Directory_Users)
                            result = true;
                    }
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ex)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        #endregion
    }
}
