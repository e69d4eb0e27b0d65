/*
 * Turns an integer bit mask into a comma-separated list of localized alarm names for display.
 * ConvertTo uses the name of the property being converted to pick one of three alarm enums. It
 * appends the resource text of every member whose bits overlap the mask, then trims the final
 * separator. Other conversions go to the base Int32Converter. A NotSupportedException from either
 * method is shown through the edited object's display provider instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// ImportantAlarmFilterConverter
    /// </summary>
    public class ImportantAlarmFilterConverter : Int32Converter
    {
        /// <summary>
        /// Returning true tells the property grid that only standard values may be chosen, not free
        /// text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvertTo = false;

            try
            {
                // int as a destination is accepted here without asking the base converter.
                if (destinationType == typeof(int))
                {
                    canConvertTo = true;
                }
                else
                {
                    canConvertTo = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // Stays false when the base call throws NotSupportedException, after the error has
            // been displayed.
            return canConvertTo;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Returned unchanged when the instance is null, is not a Controller, or the property
            // name matches no case, so such values show as empty text.
            string convertTo = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    if (context.Instance != null)
                    {
                        Controller controller = context.Instance as Controller;

                        if (controller != null)
                        {
                            StringBuilder strbldr = new StringBuilder();
                            // The property name, not the value's type, decides which enum and
                            // resource prefix apply; any other name yields empty text.
                            switch (context.PropertyDescriptor.Name)
                            {
                                case "TriggerRtuDialCardAccessAlarm":
                                    // A member matches when it shares any bit with the mask, so a
                                    // mask of 5 matches every member holding bit 1 or bit 4. Names
                                    // are appended in the order Enum.GetValues returns them, which
                                    // is sorted by value.
                                    foreach (var alarm in Enum.GetValues(typeof(ImportantCardAccessAlarms)))
                                    {
                                        // Any enum member whose value is zero never matches here,
                                        // so it is never shown.
                                        if (((int)value & (int)alarm) != 0)
                                        {
                                            strbldr.Append(ResourceManager.GetString("ImportantCardAccessAlarms_Enum_" + alarm.ToString()));
                                            strbldr.Append(", ");
                                        }
                                    }
                                    break;

                                case "TriggerRtuDialInternalAlarm":
                                    foreach (var alarm in Enum.GetValues(typeof(ImportantInternalAlarms)))
                                    {
                                        if (((int)value & (int)alarm) != 0)
                                        {
                                            strbldr.Append(ResourceManager.GetString("ImportantInternalAlarms_Enum_" + alarm.ToString()));
                                            strbldr.Append(", ");
                                        }
                                    }
                                    break;

                                case "TriggerRtuDialStatusAlarm":
                                    foreach (var alarm in Enum.GetValues(typeof(ImportantStatusAlarms)))
                                    {
                                        if (((int)value & (int)alarm) != 0)
                                        {
                                            strbldr.Append(ResourceManager.GetString("ImportantStatusAlarms_Enum_" + alarm.ToString()));
                                            strbldr.Append(", ");
                                        }
                                    }
                                    break;

                                default:
                                    break;
                            }

                            // With two matches this holds "A, B, " before trimming.
                            convertTo = strbldr.ToString();

                            // On an empty string LastIndexOf returns -1, which Remove would
                            // reject, so the trim runs only when something was appended; it cuts
                            // from the last separator to the end.
                            if (!string.IsNullOrEmpty(convertTo))
                                convertTo = convertTo.Remove(convertTo.LastIndexOf(", "));
                        }
                    }
                }
                else
                {
                    // Any pair other than an int value to string, such as int to int, is left to
                    // the base converter.
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return convertTo;
        }
    }
}
