/*
 * Turns an integer bit mask of peer-to-peer alarm filter flags into a comma-separated string of
 * localized alarm type names for display. CanConvertTo also reports int as a supported target.
 * ConvertTo tests seven flags in a fixed order, collects the matching filter names in the list
 * field, and looks each name up as a resource string. Errors are passed to the display provider of
 * the context's instance instead of being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    internal class PeerToPeerFilterSettingConverter : Int32Converter
    {
        /// <summary>
        /// Holds the filter names for one conversion; it is cleared at the start of each string
        /// conversion, so it keeps only the names from the latest call.
        /// </summary>
        private List<string> list = new List<string>();

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retPeerToPeerFilterSetting = false;
            try
            {
                if (destinationType == typeof(int))
                {
                    retPeerToPeerFilterSetting = true;
                }
                else
                {
                    // Any target other than int goes to the Int32Converter rules, which cover
                    // string.
                    retPeerToPeerFilterSetting = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject) context.Instance).DisplayProvider.DisplayError(ex);
            }

            // Stays false if the base call threw NotSupportedException.
            return retPeerToPeerFilterSetting;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
            Type destinationType)
        {
            string returnValue = string.Empty;
            try
            {
                //can convert string
                if (destinationType == typeof(string) && value is int)
                {
                    //clear current strings
                    list.Clear();

                    //convert int to alarm types
                    int intValue = (int) value;

                    // Each flag is tested on its own, so a mask with several bits set yields
                    // several names, always in this order and not in bit order.
                    if ((intValue & (int) PeerToPeerAlarmFilterSetting.Access) != 0)
                    {
                        list.Add(AlarmOrMessageTypeFilters.FilterAccessAlarm.ToString());
                    }

                    if ((intValue & (int) PeerToPeerAlarmFilterSetting.External) != 0)
                    {
                        list.Add(AlarmOrMessageTypeFilters.FilterExternalAlarm.ToString());
                    }

                    if ((intValue & (int) PeerToPeerAlarmFilterSetting.Internal) != 0)
                    {
                        list.Add(AlarmOrMessageTypeFilters.FilterInternalAlarm.ToString());
                    }

                    if ((intValue & (int) PeerToPeerAlarmFilterSetting.Mode) != 0)
                    {
                        list.Add(AlarmOrMessageTypeFilters.FilterModeAlarm.ToString());
                    }

                    if ((intValue & (int) PeerToPeerAlarmFilterSetting.Other) != 0)
                    {
                        list.Add(AlarmOrMessageTypeFilters.FilterOtherAlarm.ToString());
                    }

                    if ((intValue & (int) PeerToPeerAlarmFilterSetting.Output) != 0)
                    {
                        list.Add(AlarmOrMessageTypeFilters.FilterOutputAlarm.ToString());
                    }

                    if ((intValue & (int) PeerToPeerAlarmFilterSetting.Status) != 0)
                    {
                        list.Add(AlarmOrMessageTypeFilters.FilterStatusAlarm.ToString());
                    }

                    //loop through and create string, remove last comma
                    foreach (string val in list)
                    {
                        // The resource key is the prefix plus the enum member name, for example
                        // "AlarmOrMessageTypeFilters_Enum_FilterAccessAlarm"; a comma follows
                        // every entry.
                        returnValue += ResourceManager.GetString("AlarmOrMessageTypeFilters_Enum_" + val) + ",";
                    }

                    // Drops the trailing comma, so the Access and Mode flags give "A,M" rather
                    // than "A,M,"; a mask with no known flags leaves the string empty.
                    if (returnValue.Length > 0)
                        returnValue = returnValue.Remove(returnValue.Length - 1);
                }
                else
                {
                    // A non-string target or a non-int value is handed to the base converter.
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                // With no context the exception is swallowed, and the method returns the text
                // built so far, which may be empty or partial.
                if (context != null)
                {
                    ((IPropertyObject) context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnValue;
        }
    }
}
