using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Inernal")]
    public class BmsActionInernalIdConverter : Int32Converter
    {
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list, using 
        /// the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context</param>
        /// <returns>
        /// true if <see cref="TypeConverter.GetStandardValues()"/> should be called to find a common set of values the 
        /// object supports; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when 
        /// provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context</param>
        /// <returns>
        /// A <see cref="StandardValuesCollection"/> that holds a standard set of valid values, or null if the 
        /// data type does not support a standard set of values.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                list.Clear();

                if (context != null)
                {
                    var action = context.Instance as BmsAction;

                    if (action != null && action.Controller != null && action.ParentId > 0)
                    {
                        // Send a request to get all the BMS actions fro that device
                        object[] sendRequestParams = new object[] { OpenAlveVikType.BmsActionCollection, action.SiteId };
                        var BmsActions = action.Controller.GetAlveVikCollectionNodeContentDetail(sendRequestParams.SerializeToByteArrayUsingBinaryFormatter());

                        DataTable data = BmsActions.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>().Copy();

                        int maxActionPoints = 0;

                        var parentDevice = (BmsDevice)action.Controller.GetAlveVik(action.ParentId);
                        BmsType bmsType = parentDevice.BmsType;

                        switch (bmsType)
                        {
                            case BmsType.BACnet: // For BACnet device, the number of action points is limited
                                DeviceBACnet deviceBACNet = parentDevice.DeviceHardware as DeviceBACnet;
                                if (deviceBACNet != null)
                                    maxActionPoints = DeviceBACnet.MaxActionPoints;
                                break;
                            default:
                                break;
                        }

                        for (int i = 1; i <= maxActionPoints; i++)
                        {
                            var testExisting = from DataRow a in data.AsEnumerable()
                                               where a.Field<int>("InternalId") == i
                                               select a;

                            if (testExisting.Count() > 0) // if the id was already used -> add ObjectName to that id
                            {
                                string tempString = String.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("BmsAction_FormatMessage_InternalIdUsed"), i, testExisting.ElementAt(0)["LogicalId"]);
                                list.Add(tempString, i);
                            }
                            else
                            {
                                list.Add(i.ToString(CultureInfo.InvariantCulture), i);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            StandardValuesCollection myList = new StandardValuesCollection(list.Values);
            return myList;
        }

        /// <summary>
        /// Returns whether the collection of standard values returned from <see cref="TypeConverter.GetStandardValues()"/> 
        /// is an exclusive list using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context</param>
        /// <returns>
        /// true if the <see cref="StandardValuesCollection"/> returned from <see cref="TypeConverter.GetStandardValues()"/>
        /// is an exclusive list of possible values; otherwise, false if other values are possible.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Determines whether this converter can convert an object to the specified type, using the 
        /// specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context</param>
        /// <param name="destinationType">A <see cref="Type"/> that represents the type you wish to convert to</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            bool retVal = false;

            try
            {
                if (destinationType == typeof(int))
                {
                    retVal = true;
                }
                else
                {
                    // default
                    retVal = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context
        /// and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context</param>
        /// <param name="culture">The <see cref="CultureInfo"/></param>
        /// <param name="value">The object to convert</param>
        /// <param name="destinationType">The <see cref="Type"/> to convert the value parameter to</param>
        /// <returns>The converted object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            string ret = string.Empty;

            try
            {
                if (destinationType == typeof(String) && value is int)
                {
                    if (((int)value > 0) && (!list.ContainsValue((int)value)))
                    {
                        GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, int> item in list)
                    {
                        if (item.Value == (int)value)
                        {
                            ret = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return ret;
        }

        /// <summary>
        /// Determines whether this converter can convert an object of the given type to the type of this converter,
        /// using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context</param>
        /// <param name="sourceType">A <see cref="Type"/> that represents the type you wish to convert to</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            bool retVal = false;

            try
            {
                if (sourceType == typeof(String))
                {
                    retVal = true;
                }
                else
                {
                    // default
                    retVal = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Converts the given value to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context</param>
        /// <param name="culture">The <see cref="CultureInfo"/></param>
        /// <param name="value">The object to convert</param>
        /// <returns>The converted object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object retVal = null;

            try
            {
                string strValue = value as string;

                if (strValue != null)
                {
                    retVal = list[strValue];
                }
                else
                {
                    retVal = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return retVal;
        }
    }
}
