namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Solrovia.Attributes;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// Maps BmsMacroCondition values to display text for property grids. None uses a resource
    /// string and the other values use comparison symbols. The conversion methods fill the shared
    /// table on demand.
    /// </summary>
    public class BmsMacroConditionConverter : EnumConverter
    {
        /// <summary>
        /// Keyed by display text. GetStandardValues rebuilds it, and the conversion methods call
        /// that when a key or value is missing.
        /// </summary>
        private Dictionary<string, BmsMacroCondition> list = new Dictionary<string, BmsMacroCondition>();
        public BmsMacroConditionConverter(Type type)
            : base(type)
        {

        }

        public override bool GetStandardValuesSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values for the data type
        /// this type converter is designed for
        /// when provided with a format context.
        /// </summary>
        /// <param name="context">Provides additional context. Used to report errors.</param>
        /// <returns>The standard values collection containing BmsMacroCondition values.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(
            ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection sVCollection = null;

            try
            {
                // Clearing first lets this method run repeatedly; without it the second Add of
                // each key would throw.
                this.list.Clear();
                // The None label is localized, so it must differ from the symbols below.
                // Dictionary.Add throws on a duplicate key, the failure is only reported, and the
                // method then returns null.
                this.list.Add(ResourceManager.GetString("BmsMacro_Enum_BmsMacroCondition_None"), BmsMacroCondition.None);
                this.list.Add("=", BmsMacroCondition.EqualTo);
                this.list.Add(">", BmsMacroCondition.GreaterThan);
                this.list.Add("<", BmsMacroCondition.LessThan);
                this.list.Add(">=", BmsMacroCondition.GreaterThanOrEqual);
                this.list.Add("<=", BmsMacroCondition.LessThanOrEqual);

                sVCollection = new TypeConverter.StandardValuesCollection(this.list.Values);
            }
            catch (Exception exception)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }

            // Null when building the table failed.
            return sVCollection;
        }

        /// <summary>
        /// Indicates whether a custom value is an acceptable value of the type designated by a specified format context.
        /// </summary>
        /// <param name="context">Provides additional context. Not used.</param>
        /// <returns>Returns True since a data type is a closed set.</returns>
        public override bool GetStandardValuesExclusive(
            ITypeDescriptorContext context)
        {
            // The grid offers only the listed values, so ConvertFrom normally receives one of the
            // keys built above.
            return true;
        }

        /// <summary>
        /// Indicates a type can be converted to a destination type in the
        /// context passed in.
        /// </summary>
        /// <param name="context">Provides additional context. Used to report errors.</param>
        /// <param name="destinationType">The type to be converted to.</param>
        /// <returns>True if the type can be converted; otherwise, false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(
            ITypeDescriptorContext context,
            Type destinationType)
        {
            bool rc = false;

            try
            {
                // Conversion to the enum type itself is claimed here, but ConvertTo handles only
                // string targets locally and sends this case to the base converter.
                if (destinationType == typeof(BmsMacroCondition))
                {
                    rc = true;
                }
                else
                {
                    rc = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception exception)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }

            return rc;
        }

        /// <summary>
        /// Converts a type object to a specified destination type.
        /// </summary>
        /// <param name="context">Provides extra context. Used to report errors.</param>
        /// <param name="culture">Provides the locale of the item.</param>
        /// <param name="value">The object to be converted.</param>
        /// <param name="destinationType">The type to be converted to.</param>
        /// <returns>As Base.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            string descriptiveName = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is BmsMacroCondition)
                {
                    // Rebuilds the table when it is empty or lacks the value, for example when
                    // conversion runs before the grid has asked for standard values.
                    if (!(list.ContainsValue((BmsMacroCondition)value)))
                    {
                        GetStandardValues(context);
                    }
                    // Reverse lookup by value. If nothing matches, the empty string set above is
                    // returned.
                    foreach (KeyValuePair<string,BmsMacroCondition> pair in list)
                    {
                        if (pair.Value == (BmsMacroCondition)value)
                        {
                            descriptiveName = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    descriptiveName = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception exception)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }

            // Errors are reported through the display provider instead of being thrown, so callers
            // get an empty string on failure.
            return descriptiveName;
        }

        /// <summary>
        /// Indicates a type can be converted from a source type in the
        /// context passed in.
        /// </summary>
        /// <param name="context">Provides additional context. Used to report errors.</param>
        /// <param name="sourceType">The type to be converted from.</param>
        /// <returns>True if the type can be converted from the passed in type; otherwise, false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(
            ITypeDescriptorContext context,
            Type sourceType)
        {
            bool rc = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    rc = true;
                }
                else
                {
                    rc = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception exception)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }

            return rc;
        }

        /// <summary>
        /// Translates an object to an enum value.
        /// </summary>
        /// <param name="context">Provides additional context. Used to report errors.</param>
        /// <param name="culture">Provides the locale of the item.</param>
        /// <param name="value">The object to be converted.</param>
        /// <returns>Translated value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value)
        {
            object translatedValue = null;

            try
            {
                string stringValue = value as string;

                if (stringValue != null)
                {
                    // Same on-demand rebuild as in ConvertTo, keyed by text instead of value.
                    if (!(list.ContainsKey(stringValue)))
                    {
                        GetStandardValues(context);
                    }
                    // The lookup is exact and case-sensitive, and the culture is not used. Text
                    // still absent after the rebuild makes the indexer throw KeyNotFoundException,
                    // which is reported and yields null.
                    translatedValue = list[stringValue];
                }
                else
                {
                    translatedValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception exception)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
                }
            }

            return translatedValue;
        }
    }
}
