using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// A custom enum converter that supports localizable enum values where the resource keys are
    /// build from a specified format (e.g. SomeEnumValue -> Display_SomeEnumValue).
    /// </summary>
    public class SolroviaResourceEnumConverter : EnumConverter
    {
        /// <summary>
        /// A cache that stores resolved resources for each enum value.
        /// </summary>
        private IDictionary<Enum, string> valueLookup;

        /// <summary>
        /// Creates a new instance of the SolroviaResourceEnumConverter class.
        /// </summary>
        public SolroviaResourceEnumConverter(Type type) : base(type) { }

        /// <summary>
        /// Converts from a string value to an enum value.
        /// </summary>
        /// <param name="context">A component that describes the property that called the converter.</param>
        /// <param name="sourceType">The type of the source value.</param>
        /// <returns>true if the conversion is possible, otherwise 
        /// false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are accepted only while IsEnabled is true, so a derived converter that
            // disables itself also refuses text input.
            return IsEnabled(context) && (sourceType == typeof(string) || base.CanConvertFrom(context, sourceType));
        }

        /// <summary>
        /// Converts from an enum value to a string value.
        /// </summary>
        /// <param name="context">A component that describes the property that called the converter.</param>
        /// <param name="sourceType">The type of the source value.</param>
        /// <returns>true if the conversion is possible, otherwise 
        /// false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts from a string value to an enum value.
        /// </summary>
        /// <param name="context">A component that describes the property that called the converter.</param>
        /// <param name="culture">The CultureInfo to use as the current culture.</param>
        /// <param name="value">The value to convert to an enum.</param>
        /// <returns>An enumeration whose value is equivalent to the specified string.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object enumValue = null;
            string sValue = value as string;
            if (sValue != null)
            {
                // The lookup is rebuilt for each call so it reflects this context's attribute
                // settings.
                valueLookup = CreateLookup(context);

                // It's a string, see if it maps to an enum display string
                foreach (KeyValuePair<Enum, string> enumValuePair in valueLookup)
                {
                    // Matching is an exact, case-sensitive comparison against the localized
                    // display text. A string that matches nothing returns null rather than
                    // throwing, and if two values share a display string the first one found wins.
                    if (enumValuePair.Value.Equals(value))
                    {
                        enumValue = enumValuePair.Key;
                        break;
                    }
                }
            }
            else
            {
                enumValue = base.ConvertFrom(context, culture, value);
            }
            return enumValue;
        }

        /// <summary>
        /// Converts from an enum value to a string value.
        /// </summary>
        /// <param name="context">A component that describes the property that called the converter.</param>
        /// <param name="culture">The CultureInfo to use as the current culture.</param>
        /// <param name="value">The enum value to convert to a string.</param>
        /// <param name="destinationType">The type being converted to.</param>
        /// <returns>A string that represents the specified enum value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string displayString = String.Empty;
            if (destinationType == typeof(string) && value is Enum)
            {
                valueLookup = CreateLookup(context);
                // The indexer throws KeyNotFoundException for a value outside the lookup, for
                // example one excluded by AllowedValues.
                displayString = valueLookup[(Enum)value];
            }
            else if (destinationType == typeof(string) && value is IEnumerable)
            {
                valueLookup = CreateLookup(context);
                StringBuilder sb = new StringBuilder();
                foreach (object o in (IEnumerable)value)
                {
                    // Non-enum items are skipped silently. Example: {Open, Locked} becomes
                    // "Opened, Locked" using their localized texts.
                    if (o is Enum)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(valueLookup[(Enum)o]);
                    }
                }
                displayString = sb.ToString();
            }
            else
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            return displayString;
        }

        /// <summary>
        /// When overridden in a derived class, determines whether property grid drop downs should be shown.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. You can use this object to get additional information about the environment from which this TypeConverter is being invoked. This can include information such as the container and parent object.</param>
        /// <returns>true if drop downs should be shown, otherwise false</returns>
        public virtual bool IsEnabled(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values valid for a data type.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. You can use this object to get additional information about the environment from which this TypeConverter is being invoked. This can include information such as the container and parent object.</param>
        /// <returns>A collection of standard values</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection standardValues = null;
            // The lookup is always rebuilt here so the drop-down reflects this context's
            // attribute, and this also refreshes the cache used by the conversions.
            valueLookup = CreateLookup(context);

            List<Enum> lookupKeys = new List<Enum>(valueLookup.Keys);

            standardValues = new TypeConverter.StandardValuesCollection(lookupKeys);
            return standardValues;
        }

        /// <summary>
        /// Gets a value that indicates whether the collection returned from GetStandardValues is exhaustive.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. You can use this object to get additional information about the environment from which this TypeConverter is being invoked. This can include information such as the container and parent object.</param>
        /// <returns>true if the list is a complete set of standard values, otherwise false</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning true limits the editor to the listed values; free text is not accepted.
            return true;
        }

        /// <summary>
        /// Gets a value that indicates whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. You can use this object to get additional information about the environment from which this TypeConverter is being invoked. This can include information such as the container and parent object.</param>
        /// <returns>true if the list should be presented as a drop down control</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return IsEnabled(context);
        }

        /// <summary>
        /// Creates a dictionary from a type's enum values to their localized strings. If AllowedValues is specified in the context
        /// then we only use those otherwise we use all the enum fields.
        /// </summary>
        protected virtual IDictionary<Enum, string> CreateLookup(ITypeDescriptorContext context)
        {
            Dictionary<Enum, string> lookup = new Dictionary<Enum, string>();
            SolroviaResourceEnumAttribute propertyMetadata = null;

            // A null context or one with no property descriptor gets no attribute overrides.
            if (context != null && context.PropertyDescriptor != null)
            {
                propertyMetadata = context.PropertyDescriptor.Attributes[typeof(SolroviaResourceEnumAttribute)] as SolroviaResourceEnumAttribute;
            }

            Type type;
            if (propertyMetadata != null && propertyMetadata.EnumType != null)
            {
                type = propertyMetadata.EnumType;
            }
            else
            {
                type = EnumType;
            }

            string resourceKeyFormat = SolroviaResourceEnumAttribute.DefaultResourceKeyFormat;
            if (propertyMetadata != null && !string.IsNullOrEmpty(propertyMetadata.ResourceKeyFormat))
            {
                resourceKeyFormat = propertyMetadata.ResourceKeyFormat;
            }

            Array values;
            if (propertyMetadata != null && propertyMetadata.AllowedValues != null && propertyMetadata.AllowedValues.Length > 0)
            {
                values = propertyMetadata.AllowedValues;
            }
            else
            {
                values = Enum.GetValues(type);
            }

            // Every entry in AllowedValues must be an Enum, or the cast fails. Duplicate allowed
            // values make Add throw ArgumentException.
            foreach (Enum enumValue in values)
            {
                // Argument 0 is the value and argument 1 is the type name, which matches the order
                // in DefaultResourceKeyFormat.
                string resourceKey = string.Format(CultureInfo.InvariantCulture, resourceKeyFormat, enumValue, type.Name);
                // The resource text is stored as returned. If two values resolve to the same text,
                // ConvertFrom cannot tell them apart.
                string value = Solrovia.ResourceManagement.ResourceManager.GetString(resourceKey);
                lookup.Add(enumValue, value);
            }
            return lookup;
        }
    }
}
