using System;
using System.ComponentModel;
using System.Globalization;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// This class is used to convert any PO field with collections and remove '0' value. Before it is displayed on screen.
    /// </summary>
    public class AlveVikCollectionConverter : StringConverter
    {
        #region Overrides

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
        /// Convert method for property with collection of AlveVik.
        /// </summary>
        /// <param name="context">context for the converter </param>
        /// <param name="culture">culture info</param>
        /// <param name="value">value of PO Node</param>
        /// <param name="destinationType">string as destination type</param>
        /// <returns>the value passed in as value parameter</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Returned unchanged when there is no context, or when the instance is neither
            // AreaContent nor AlveVik.
            string s = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is string)
                {
                    if (context != null)
                    {
                        object o = context.Instance;
                        Type type = o.GetType();
                        // Exact type match, so subclasses of AreaContent do not get the "0" to
                        // empty mapping.
                        if (type == typeof(AreaContent))
                        {
                            s = ((string)value) == "0" ? string.Empty : (string)value;
                        }
                        else if (o is AlveVik)
                        {
                            HardwareType rtuType = ((AlveVik)o).RtuType;
                            // For these two hardware types, a value holding a comma after its
                            // first character, i.e. more than one entry, is shown as "0". Unknown
                            // hardware always shows "0".
                            if (rtuType == HardwareType.Solrovia1057 || rtuType == HardwareType.Solrovia1058)
                                s = (((string)value).IndexOf(',') > 0 ? "0" : (string)value);
                            else if (rtuType == HardwareType.Unknown)
                                s = "0";
                            else
                                s = (string)value;
                        }
                    }
                }
                else
                {
                    s = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return s;
        }

        #endregion 
    }
}
