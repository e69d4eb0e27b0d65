using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// This class is to convert time schedule id and name based converter.
    /// </summary>
    public class TimeScheduleIdConverter : Int32Converter
    {
        #region Member Fields

        private Dictionary<string, int> list = new Dictionary<string, int>();

        #endregion

        #region Overrides of Converter

        /// <summary>
        /// Return the list of values that will be associated with the field.
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <returns>list of possible values</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            AlveVik po = context.Instance as AlveVik;
            if (po != null)
            {
                try
                {
                    DataTable dt = po.TimeScheduleController.GetTimeSchedules();
                    list.Clear();
                    //create a dictionary of time schedule names and their ids so we can easily look up the id for each name. 
                    foreach (DataRow row in dt.Rows)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(row["TimeScheduleName"]);
                        list.Add(sb.ToString(), (int)row["Id"]);
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
                    }
                }
            }
            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Return whether or not the combobox should show only values in the list of values defined by GetStandardValues, 
        /// or if a free form value may be used. 
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <returns> True meaning the drop down will only contain values in the list defined by GetStandardValues.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Return true if the converter can convert the value to another type.
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <param name="destinationType">The System.Type to convert to.</param>
        /// <returns>true if the value is of type int.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
            bool b = false;
            try
            {
                if (destinationType == typeof(int))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }          

            return b;
        }

        /// <summary>
        /// Convert to the destination type.
        /// </summary>
        /// <param name="context">context for the converter</param>
        /// <param name="culture">culture info</param>
        /// <param name="value">value of PO Node</param>
        /// <param name="destinationType">string as destination type</param>
        /// <returns>the value passed in as value parameter</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string s = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    if (((int)value > 0) && !list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, int> item in list)
                    {
                        if (item.Value == (int)value)
                        {
                            s = item.Key;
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
                    ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
                }
            }
            return s;
        }

        /// <summary>
        /// Return true if the converter can convert the value from another type.
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <param name="sourceType">The System.Type to convert from.</param>
        /// <returns> true if the value can be converted from the source type.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool b = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    b = true;
                }
                else
                {
                    b = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }

            return b;
        }

        /// <summary>
        /// Convert From method definition.
        /// </summary>
        /// <param name="context">context for the converter</param>
        /// <param name="culture">culture info</param>
        /// <param name="value">this is the selected value</param>
        /// <returns>time schedule id</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object o = null;
            try
            {
                string s = value as string;
                if (s != null)
                {
                    GetStandardValues(context); //Refresh the time schedule values.
                    if(list.ContainsKey(s))
                        o = list[s];
                    else
                        o = 0;
                }
                else
                {
                    o = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
                }
            }
            return o;
        }

        #endregion
    }
}
