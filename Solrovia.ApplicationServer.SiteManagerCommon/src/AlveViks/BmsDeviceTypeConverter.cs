using System;

#pragma warning disable
#pragma warning restore

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable
#pragma warning restore

using System.Runtime.CompilerServices;

using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Attributes;
using Solrovia.Cryptography;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters.Asn1;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Provides a type descriptor for the device type of BMS inputs and outputs.
    /// </summary>
    public class BmsDeviceTypeConverter : StringConverter
    {
        /// <summary>
        /// Specifies whether a drop-down list provided by <see cref="GetStandardValues"/> includes only the listed values.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> object providing typing information.</param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The property grid accepts only entries from the standard values list and rejects
            // free text.
            return true; // Specifies this is an enumeration
        }

        /// <summary>
        /// Converts the given value object to the specified destination type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> object providing typing information.</param>
        /// <param name="culture">The <see cref="System.Globalization.CultureInfo"/> of the value to display.</param>
        /// <param name="value">The <see cref="object"/> being converted.</param>
        /// <param name="destinationType">The <see cref="Type"/> of the destination object.</param>
        /// <returns>An object representing the plain-text display of <paramref name="value" /> using the parameters specified.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // The result stays empty when the instance is neither type, has no positive parent id
            // or no controller, or when the lookup throws.
            var result = string.Empty;
            try
            {
                // For string output, the text comes from the instance's parent device, and value
                // is ignored.
                if (destinationType == typeof(string))
                {
                    // The type must match exactly, so a subclass of BmsInput or BmsOutput falls
                    // through and gets an empty string.
                    if (context.Instance.GetType() == typeof(BmsInput))
                    {
                        var bmsInput = context.Instance as BmsInput;
                        if (bmsInput != null && bmsInput.ParentId > 0 && bmsInput.Controller != null)
                        {
                            result = getDeviceType(bmsInput.Controller, bmsInput.ParentId);
                        }
                    }
                    else if (context.Instance.GetType() == typeof(BmsOutput))
                    {
                        var bmsOutput = context.Instance as BmsOutput;
                        if (bmsOutput != null && bmsOutput.ParentId > 0 && bmsOutput.Controller != null)
                        {
                            result = getDeviceType(bmsOutput.Controller, bmsOutput.ParentId);
                        }
                    }
                }
                else
                {
                    result = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            // Errors go to the instance's display provider instead of being thrown, so the caller
            // then gets an empty string.
            return result;
        }

        /// <summary>
        /// Returns empty unless the parent is a BmsDevice whose hardware is a DeviceModbus. The key
        /// is the prefix plus the DeviceType text, so each device type needs its own resource
        /// entry.
        /// </summary>
        private static string getDeviceType(IAlveVikController controller, long parentId)
        {
            var result = string.Empty;
            var parent = controller.GetAlveVik(parentId) as BmsDevice;
            if (parent != null)
            {
                var dev = parent.DeviceHardware as DeviceModbus;
                if (dev != null)
                {
                    result = ResourceManager.GetString("Modbus_Enum_ModbusDeviceType_" + dev.DeviceType);
                }
            }
            return result;
        }
    }
}
