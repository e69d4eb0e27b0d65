namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    using Solrovia.Attributes;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;

    /// <summary>
    /// Converts port group id to display representation on the property grid, also
    /// Conver back the representation ot Id format.
    /// </summary>
    public class PortGroupConverter : Int32Converter
    {
        /// <summary>
        /// Dictionary recorded for the conversion between id and display string.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// Check we have a standard value list
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <returns>True if we have a standard value list</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values for the data type this validator is designed for.
        /// </summary>
        /// <param name="context">Type descriptor context.</param>
        /// <returns>Collection of standard values for the data type this validator is designed for.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ExternalConnection externalConnection = context.Instance as ExternalConnection;

            if (externalConnection != null)
            {
                try
                {
                    byte[] portGroupList = externalConnection.Controller.GetPortGroupNumbers();

                    DataTable portGroupRows = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(portGroupList).Copy();

                    this.list.Clear();

                    this.list.Add(ResourceManager.GetString("ProtocolServicePropertyEA_PortGroup_None"), -1);

                    foreach (DataRow row in portGroupRows.Rows)
                    {
                        this.list.Add(row["ObjectName"].ToString(), Convert.ToInt32(row["Id"], CultureInfo.InvariantCulture));
                    }
                }
                catch (Exception ex)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return new TypeConverter.StandardValuesCollection(this.list.Values);
        }

        /// <summary>
        /// Check if the standard value list is exclusive
        /// </summary>
        /// <param name="context">Type descriptor context</param>
        /// <returns>True if the standard value list is exclusive, false otherwise.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Converts type to int.
        /// </summary>
        /// <param name="context">Type descriptor context.</param>
        /// <param name="destinationType">Param value.</param>
        /// <returns>Converted type.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retValue = false;

            try
            {
                if (destinationType == typeof(int))
                {
                    retValue = true;
                }
                else
                {
                    retValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retValue;
        }

        /// <summary>
        /// Converts type to int.
        /// </summary>
        /// <param name="context">Type descriptor context.</param>
        /// <param name="culture">Culture to convert.</param>
        /// <param name="value">Param value.</param>
        /// <param name="destinationType">Param value.</param>
        /// <returns>Converted type.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string retValue = string.Empty;

            try
            {
                if ((destinationType == typeof(string)) && (value is int))
                {
                    int intValue = (int)value;

                    if (intValue <= 0)
                    {
                        retValue = ResourceManager.GetString("ProtocolServicePropertyEA_PortGroup_None");
                    }
                    else if (context != null && !this.list.ContainsValue(intValue))
                    {
                        this.GetStandardValues(context);
                    }

                    foreach (var pair in this.list)
                    {
                        if (pair.Value == intValue)
                        {
                            retValue = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Converts type from int.
        /// </summary>
        /// <param name="context">Type descriptor context.</param>
        /// <param name="sourceType">Param source type.</param>
        /// <returns>Converted type.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retValue = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    retValue = true;
                }
                else
                {
                    retValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retValue;
        }

        /// <summary>
        /// Converts type from int.
        /// </summary>
        /// <param name="context">Type descriptor context.</param>
        /// <param name="culture">Culture to convert.</param>
        /// <param name="value">Param value.</param>
        /// <returns>Converted type.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object retValue = null;

            try
            {
                string stringValue = value as string;

                if ((stringValue != null) && this.list.ContainsKey(stringValue))
                {
                    retValue = this.list[stringValue];
                }
                else
                {
                    retValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return retValue;
        }
    }
}
