using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Class is used to convert isolation mode values to a string.
    /// </summary>
    public class IsolationModeConverter : StringConverter
    {
        /// <summary>
        /// Gets are standard values exclusive.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <returns>Returns the value.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True confines the value to the entries from the standard values list.
            return true;
        }

        /// <summary>
        /// Converts the editor value display.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <param name="culture">Defines the culture info.</param>
        /// <param name="value">Defines the value.</param>
        /// <param name="destinationType">Defines the destination type.</param>
        /// <returns>Returns the result.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // This stays empty when the context object is not an Input or has no isolation mode.
            // It is also what is returned after an error is shown.
            string displayedValue = string.Empty;

            try
            {
                // The display text is built from input.IsolationMode, not from value; value only
                // has to be a string for this branch to run.
                if (destinationType == typeof(string) && value is string)
                {
                    Input input = context.Instance as Input;
                    if (input != null)
                    {
                        if (!string.IsNullOrEmpty(input.IsolationMode))
                        {
                            // The stored form is comma-separated enum names. Each one is trimmed
                            // before it becomes part of the resource key, so "a, b" and "a,b" give
                            // the same text.
                            string[] isolationModes = input.IsolationMode.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            StringBuilder displayValue = new StringBuilder();
                            foreach (string s in isolationModes)
                            {
                                displayValue.Append(ResourceManager.GetString("Input_Enum_ConfigurationAreaMode_" + s.Trim()));
                                displayValue.Append(", ");
                            }

                            displayedValue = displayValue.ToString();

                            // Removes the last comma from the string.
                            if (!string.IsNullOrEmpty(displayedValue))
                                displayedValue = displayedValue.Remove(displayedValue.LastIndexOf(", "));
                        }
                    }
                }
                else
                {
                    displayedValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return displayedValue;
        }
    }
}
