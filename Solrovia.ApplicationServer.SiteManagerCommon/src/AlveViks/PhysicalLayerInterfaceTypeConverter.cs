/*
 * Presents the PhysicalLayerInterfaceType enumeration as localized display names in a
 * property-grid drop-down and converts between those names and the enum values. GetStandardValues
 * builds the name-to-value dictionary for ten members from resource strings whose keys are
 * "PhysicalLayerInterfaceType_Enum_" plus the member name. ConvertTo refills that dictionary when
 * it is empty, but ConvertFrom does not. Text can therefore be turned back into a value only after
 * GetStandardValues or ConvertTo has run on the same converter instance. Errors are caught broadly
 * and reported through the edited object's DisplayProvider when a context exists.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;
using Solrovia.Attributes;

#endregion NameSpaces

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class PhysicalLayerInterfaceTypeConverter : EnumConverter
    {
        /// <summary>
        /// Keyed by localized name, so each member needs a resource string of its own. It is
        /// rebuilt on every GetStandardValues call and read by ConvertTo and ConvertFrom.
        /// </summary>
        private Dictionary<string, PhysicalLayerInterfaceType> list = new Dictionary<string, PhysicalLayerInterfaceType>();

        /// <summary>
        /// Hands the enum type to EnumConverter, which the base-class conversions below rely on.
        /// </summary>
        public PhysicalLayerInterfaceTypeConverter(Type type) : base(type)
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Stays null unless every Add succeeds. A failure part-way therefore returns null
            // rather than a partial collection, while the entries added before the failure stay in
            // the dictionary for the conversions.
            StandardValuesCollection result = null;
            try
            {
                list.Clear();
                // Each display name is looked up under a key built from the member name. For
                // example, NoInterface is read from "PhysicalLayerInterfaceType_Enum_NoInterface".
                list.Add(ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_" + PhysicalLayerInterfaceType.NoInterface.ToString()), PhysicalLayerInterfaceType.NoInterface);
                list.Add(ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_" + PhysicalLayerInterfaceType.EiaRS232C.ToString()), PhysicalLayerInterfaceType.EiaRS232C);
                list.Add(ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_" + PhysicalLayerInterfaceType.EiaRS422.ToString()), PhysicalLayerInterfaceType.EiaRS422);
                list.Add(ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_" + PhysicalLayerInterfaceType.EiaRS485.ToString()), PhysicalLayerInterfaceType.EiaRS485);
                list.Add(ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_" + PhysicalLayerInterfaceType.EiaRS499.ToString()), PhysicalLayerInterfaceType.EiaRS499);
                list.Add(ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_" + PhysicalLayerInterfaceType.EiaRS530.ToString()), PhysicalLayerInterfaceType.EiaRS530);
                list.Add(ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_" + PhysicalLayerInterfaceType.EiaRS530A.ToString()), PhysicalLayerInterfaceType.EiaRS530A);
                list.Add(ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_" + PhysicalLayerInterfaceType.V21Answer.ToString()), PhysicalLayerInterfaceType.V21Answer);
                list.Add(ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_" + PhysicalLayerInterfaceType.V21Originate.ToString()), PhysicalLayerInterfaceType.V21Originate);
                list.Add(ResourceManager.GetString("PhysicalLayerInterfaceType_Enum_" + PhysicalLayerInterfaceType.V36.ToString()), PhysicalLayerInterfaceType.V36);
                result = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                // The null check guards only the reporting. With no context the error is dropped
                // and null is returned.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return result;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only the ten listed members may be chosen; free text is not offered.
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool converted = false;
            try
            {
                // Conversion to the enum type itself is claimed directly; other destinations
                // follow EnumConverter.
                if (destinationType == typeof(PhysicalLayerInterfaceType))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            string displayText = String.Empty;
            try
            {
                if (destinationType == typeof(string) && value is PhysicalLayerInterfaceType)
                {
                    // Fills the dictionary on first use, so a value can be shown before the
                    // drop-down has ever been opened.
                    if (list.Count == 0) GetStandardValues(context);
                    // Searches by value. A member with no entry yields the empty string.
                    foreach (KeyValuePair<string, PhysicalLayerInterfaceType> pair in list)
                    {
                        if (pair.Value == (PhysicalLayerInterfaceType)value)
                        {
                            displayText = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // The base result is cast to string. For a destination that yields something
                    // else, the cast throws and the handler leaves the empty string as the result.
                    displayText = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return displayText;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool converted = false;
            try
            {
                // Any string is accepted here; whether it names a member is only checked by the
                // lookup in ConvertFrom.
                if (sourceType == typeof(string))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            object convert = null;
            try
            {
                string displayText = value as string;
                if (displayText != null)
                {
                    // Exact lookup of the display name, with no trimming and no lazy fill. If the
                    // dictionary is still empty or the text matches no name, the
                    // KeyNotFoundException is caught and null is returned.
                    convert = list[displayText];
                }
                else
                {
                    // Non-string input, such as an enum value, is left to EnumConverter.
                    convert = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return convert;
        }
    }
}
