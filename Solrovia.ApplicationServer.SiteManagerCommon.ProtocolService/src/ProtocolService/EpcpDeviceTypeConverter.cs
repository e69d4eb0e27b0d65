namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Attributes;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// Converter for the DeviceType property of an Epcp port.
    /// </summary>
    public class EpcpDeviceTypeConverter : EnumConverter
    {
        /// <summary>
        /// Dictionary containing the list of valid port types and their corresponding string.
        /// </summary>
        private Dictionary<string, CpuCardPortDeviceType> list = new Dictionary<string, CpuCardPortDeviceType>();

        /// <summary>
        /// Initializes a new instance of the <see cref="EpcpDeviceTypeConverter"/> class.
        /// </summary>
        /// <param name="type">THe type.</param>
        public EpcpDeviceTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this converter supports a standard set of values
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true in all conditions.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Always offering standard values lets the grid show localised device-type names in a
            // drop-down.
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this converter is designed for when provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// A collection of standard values for the data type this converter is designed for when provided with a format context.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // This stays null if building the list fails, so in that case the grid receives no
            // standard values at all.
            TypeConverter.StandardValuesCollection retVal = null;

            try
            {
                // Get the UI display strings for the device types.
                this.list.Clear();

                // Every member of CpuCardPortDeviceType is offered, and each one is looked up
                // under its own resource key.
                foreach (CpuCardPortDeviceType value in Enum.GetValues(typeof(CpuCardPortDeviceType)))
                {
                    // The key is the localised text for
                    // "ProtocolServiceConfig_CpuCardPortDeviceType_" followed by the member name.
                    // If two members resolve to the same text, Add throws; the error is shown and
                    // the collection stays null.
                    this.list.Add(ResourceManager.GetString("ProtocolServiceConfig_CpuCardPortDeviceType_" + value.ToString()), value);
                }

                retVal = new TypeConverter.StandardValuesCollection(this.list.Values);
            }
            catch (Exception exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return retVal;
        }

        /// <summary>
        /// Returns true.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// Always true.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Marks the localised device types as the only values offered.
            return true;
        }

        /// <summary>
        /// Determines whether the value passed can be converted to the specified destination type.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="T:System.Type"/> that represents the type you wish to convert to.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool toConvert = false;

            try
            {
                // The enum type itself is accepted as a destination in addition to what
                // EnumConverter reports.
                if (destinationType == typeof(CpuCardPortDeviceType))
                {
                    toConvert = true;
                }
                else
                {
                    toConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return toConvert;
        }

        /// <summary>
        /// Converts the given object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/> that provides information about the current culture.</param>
        /// <param name="value">An <see cref="T:System.Object"/> that specifies the enum to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"/> to convert the value to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string converted = string.Empty;

            // Only NotSupportedException is caught and shown; other exceptions reach the caller.
            try
            {
                if (destinationType == typeof(string) && value is CpuCardPortDeviceType)
                {
                    // The list is built lazily so a stored device type can be shown as localised
                    // text before the drop-down has been opened.
                    if (this.list.Count == 0)
                    {
                        this.GetStandardValues(context);
                    }

                    // This is a reverse lookup from enum value to display text. A value with no
                    // entry gives an empty string.
                    foreach (KeyValuePair<string, CpuCardPortDeviceType> type in this.list)
                    {
                        if (type.Value == (CpuCardPortDeviceType)value)
                        {
                            converted = type.Key;
                            break;
                        }
                    }
                }
                else
                {
                    converted = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return converted;
        }

        /// <summary>
        /// Determines whether an object can be converted from this converter to the type of the value.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool fromConvert = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    fromConvert = true;
                }
                else
                {
                    fromConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return fromConvert;
        }

        /// <summary>
        /// Converts the given object to the converter's native type.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/> that specifies the culture to represent the number.</param>
        /// <param name="value">An <see cref="T:System.Object"/> that specifies the display text to convert.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object converted = null;

            try
            {
                string toConvert = value as string;

                // The text must equal a localised name already in the list. Unmatched text throws
                // KeyNotFoundException, which is not caught here. Non-string values go to
                // EnumConverter.
                if (toConvert != null)
                {
                    converted = this.list[toConvert];
                }
                else
                {
                    converted = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException exc)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
            }

            return converted;
        }
    }
}
