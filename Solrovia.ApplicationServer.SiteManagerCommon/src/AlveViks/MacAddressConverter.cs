/*
 * Lets text be typed into the property only while the edited LanMacParameter has
 * FlagSetting.MacAddressParameterEnabled set. Otherwise CanConvertFrom answers false, and it also
 * answers false when there is no context or no instance.
 */
#region NameSpaces

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.Attributes;

#endregion NameSpaces

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class MacAddressConverter : StringConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool converted = false;
            try
            {
                if (context != null && context.Instance != null)
                {
                    // The edited object is assumed to be a LanMacParameter. Any other instance
                    // makes this cast throw; the error is caught and reported, and the answer
                    // stays false.
                    LanMacParameter parameter = (LanMacParameter)context.Instance;
                    if (parameter.FlagSetting.MacAddressParameterEnabled)
                    {
                        if (sourceType == typeof(string)) converted = true;
                        else converted = base.CanConvertFrom(context, sourceType);
                    }
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }
    }
}
