using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Custom converter to handle displaying Solrovia objects in the Host PC
    /// </summary>
    public class GlobalObjectConverter : Int64Converter
    {
        readonly Messaging.OpenAlveVikType objectType;
        readonly bool noneIncluded;

        /// <summary>
        /// Construct a new instance of GlobalObjectConverter
        /// </summary>
        /// <param name="type">Object type to convert</param>
        public GlobalObjectConverter(Messaging.OpenAlveVikType type)
            : this(type, false)
        {
        }

        /// <summary>
        /// Maps the shown text, such as "12. Door" for LogicalId 12 and ObjectName Door, to the
        /// stored Id. GetStandardValues rebuilds it, and ConvertFrom can only resolve text that
        /// this map already holds.
        /// </summary>
        Dictionary<string, Int64> list = new Dictionary<string, Int64>();

        /// <summary>
        /// Construct a new instance of GlobalObjectConverter
        /// </summary>
        /// <param name="type">Object type to convert</param>
        /// <param name="noneIncluded">True to include a "none" entry</param>
        public GlobalObjectConverter(Messaging.OpenAlveVikType type, bool noneIncluded)
        {
            objectType = type;
            this.noneIncluded = noneIncluded;
        }

        #region TypeConverter implementation

        /// <summary>
        /// GetStandardValuesSupported
        /// </summary>
        /// <param name="context">The context</param>
        /// <returns>True if supported</returns>
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// GetStandardValues
        /// </summary>
        /// <param name="context">The context</param>
        /// <returns>Standard values collection</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            AlveVik alveVik = null;
            if (context != null)
                alveVik = context.Instance as AlveVik;

            if (alveVik != null)
            {
                try
                {
                    DataTable data = ((AlveVik)context.Instance).Controller.GetAlveViksInSystem(objectType);

                    // The map is cleared before it is refilled, so a repeated call does not hit
                    // duplicate keys left from an earlier fill.
                    list.Clear();

                    if (noneIncluded)
                    {
                        StringBuilder key = new StringBuilder();
                        key.Append("0. ");
                        key.Append(ResourceManager.GetString("GlobalObjectConverter_None"));
                        // The "none" choice is stored as id 0.
                        list.Add(key.ToString(), 0);
                    }
                                        
                    foreach (DataRow dr in data.Rows)
                    {
                        StringBuilder key = new StringBuilder();
                        key.Append(dr["LogicalId"]);
                        key.Append(". ");
                        key.Append(dr["ObjectName"]);
                        // Two rows with the same number and name make Add throw. The error is then
                        // shown, and the entries added before it stay in the map.
                        list.Add(key.ToString(), (long)dr["Id"]);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are shown through the instance's display provider instead of being
                    // thrown, so the grid keeps working with the entries loaded so far.
                    if (context != null)
                    {
                        Attributes.IPropertyObject propertyObject = (Attributes.IPropertyObject)context.Instance;
                        propertyObject.DisplayProvider.DisplayError(ex);
                    }
                }
            }

            // The grid receives ids and turns each one into text through ConvertTo. If there is no
            // AlveVik, whatever the map held before is returned, which may be empty.
            return new TypeConverter.StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// GetStandardValuesExclusive
        /// </summary>
        /// <param name="context">The context</param>
        /// <returns>True if exclusive</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// CanConvertTo
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="destinationType">The destination type</param>
        /// <returns>True if conversion is supported, otherwise false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;

            try
            {
                if (destinationType == typeof(long))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                Attributes.IPropertyObject propertyObject = (Attributes.IPropertyObject)context.Instance;
                propertyObject.DisplayProvider.DisplayError(ex);
            }
            return canConvert;
        }

        /// <summary>
        /// ConvertTo
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="culture">The culture</param>
        /// <param name="value">The to convert</param>
        /// <param name="destinationType">The destination type</param>
        /// <returns>The conversion value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string v = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is Int64)
                {
                    // An id above zero that is not in the map causes a reload first. Zero and
                    // negative ids never cause a reload, so zero resolves only when the "none"
                    // entry is present.
                    if ((long)value > 0 && !this.list.ContainsValue((long)value))
                    {
                        this.GetStandardValues(context);
                    }

                    // The first entry with a matching id gives the text. An id that is still not
                    // found gives an empty string.
                    foreach (KeyValuePair<string, long> kvp in list)
                    {
                        if (kvp.Value == ((long)value))
                        {
                            v = kvp.Key;
                            break;
                        }
                    }
                }
                else
                {
                    v = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    Attributes.IPropertyObject propertyObject = (Attributes.IPropertyObject)context.Instance;
                    propertyObject.DisplayProvider.DisplayError(ex);
                }
            }

            // After an error, this is an empty string.
            return v;
        }

        /// <summary>
        /// CanConvertFrom
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="sourceType">The source type</param>
        /// <returns>True if conversion is supported, otherwise false</returns>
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
            catch (Exception ex)
            {
                Attributes.IPropertyObject propertyObject = (Attributes.IPropertyObject)context.Instance;
                propertyObject.DisplayProvider.DisplayError(ex);
            }
            return canConvert;
        }

        /// <summary>
        /// ConvertFrom
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="culture">The culture</param>
        /// <param name="value">The to convert</param>
        /// <returns>The converted value</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object o = null;

            try
            {
                string v = value as string;
                if (v != null)
                {
                    // The text must match a key exactly. Unknown text throws KeyNotFoundException,
                    // which is shown to the user, and null is returned.
                    o = list[v];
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
                    Attributes.IPropertyObject propertyObject = (Attributes.IPropertyObject)context.Instance;
                    propertyObject.DisplayProvider.DisplayError(ex);
                }
            }

            // After an error, or when the text is not in the map, this is null.
            return o;
        }
        #endregion
    }
}
