using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// BaseGenericLogicalIdConverter.
    /// </summary>
    public class BaseGenericLogicalIdConverter : System.ComponentModel.Int32Converter
    {
        private readonly OpenAlveVikType objectType;
        private Dictionary<string, int> list = new Dictionary<string, int>();

        /// <summary>
        /// initializes a new instance of the <see cref="BaseGenericLogicalIdConverter"/> class.
        /// </summary>
        /// <param name="type">Type.</param>
        protected BaseGenericLogicalIdConverter(OpenAlveVikType type)
            : base()
        {
            this.objectType = type;
        }

        /// <summary>
        /// Gets a value indicating whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <returns>true if GetStandardValues should be called to find a common set of values the object supports; otherwise, false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values for the data type this validator is designed for.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <returns>the standard values collection.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            AlveVikGeneric alveVik = null;

            //Check if context is null(When SMC window grid is shown)
            if (context != null)
                alveVik = context.Instance as AlveVikGeneric;

            if (alveVik != null)
            {
                try
                {
                    //Get context item details.
                    object[] parameters =
                        new object[] { this.objectType, alveVik.SiteId };

                    byte[] serializedResult = alveVik.Controller.GetAlveVikCollectionNodeContentDetail(
                        SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));

                    DataTable extData =
                        SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(
                            serializedResult).Copy();
                    list.Clear();
                    foreach (DataRow row in extData.Rows)
                    {
                        string displayName = CommonUtilities.FormatObjectName((int)row["LogicalId"], 
                            (string)row["ObjectName"]);

                        list.Add(displayName, (int)row["LogicalId"]);
                    }
                }
                catch (Exception e)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
                    }
                }
            }
            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Gets a value indicating whether the list of standard values returned from GetStandardValues is an exclusive list.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <returns>true if the StandardValuesCollection returned from GetStandardValues is an exhaustive list of possible values; otherwise, false.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether this converter can convert the object to the specified type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="destinationType">Type.</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;
            try
            {
                //now Check if object is list<int>
                if (destinationType == typeof(List<int>))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return canConvert;
        }

        /// <summary>
        /// Converts the object to list of int object to the specified destination type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="culture">CultureInfo.</param>
        /// <param name="value">Object.</param>
        /// <param name="destinationType">Type.</param>
        /// <returns>The list of int as a converted string</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string convertedValue = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is List<int>)
                {
                    GetStandardValues(context);

                    ICollection<int> values = (ICollection<int>)value;
                    StringBuilder sb = new StringBuilder();
                    foreach (KeyValuePair<string, int> pair in list)
                    {
                        if (values.Contains(pair.Value))
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(", ");
                            }
                            sb.Append(pair.Key);
                        }
                    }
                    convertedValue = sb.ToString();
                }
                else if (destinationType == typeof(string) && value is int)
                {
                    if((int)value > 0 && !list.ContainsValue((int)value))
                    {
                        GetStandardValues(context);
                    }
                    foreach (KeyValuePair<string, int> pair in list)
                    {
                        if (pair.Value == (int)value)
                        {
                            convertedValue = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    convertedValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception e)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
                }
            }

            return convertedValue;
        }

        /// <summary>
        /// Checks whether the int object can be converted from the source type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>a value indicating whether can convert from.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception e)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
            }
            return canConvert;
        }

        /// <summary>
        /// Converts to the int object from a specified value.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="culture">CultureInfo.</param>
        /// <param name="value">Object.</param>
        /// <returns>the converted object as int.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object convertedValue = null;
            try
            {
                if (value as string != null)
                {
                    convertedValue = list[(string)value];
                }
                else
                {
                    convertedValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception e)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(e);
                }
            }
            return convertedValue;
        }

        /// <summary>
        /// Gets a list of text and logicalid pair.
        /// </summary>
        public Dictionary<string, int> List
        {
            get
            {
                return this.list;
            }
        }
    }
}
