namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Attributes;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// Converter for the NodeType enum.
    /// </summary>
    public class NodeTypeConverter : EnumConverter
    {
        /// <summary>
        /// Dictionary containing the list of valid node types and their corresponding string.
        /// </summary>
        private Dictionary<string, NodeType> list = new Dictionary<string, NodeType>();

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeTypeConverter"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public NodeTypeConverter(Type type)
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
            // Always offering standard values lets the grid show the localised node-type name in a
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
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Want to handle all exceptions at this point.")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // This stays null if building the list fails, so in that case the grid receives no
            // standard values.
            TypeConverter.StandardValuesCollection retVal = null;

            try
            {
                // Get the UI display strings for the node types.
                this.list.Clear();

                // Dsio Node is the only option available.
                this.list.Add(ResourceManager.GetString("ProtocolServiceConfig_NodeType_" + NodeType.Dsio.ToString()), NodeType.Dsio);

                // The collection holds a single entry, keyed by the text for
                // "ProtocolServiceConfig_NodeType_Dsio".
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
            // Marks Dsio as the only value offered.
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
                // NodeType itself is accepted as a destination in addition to what EnumConverter
                // reports.
                if (destinationType == typeof(NodeType))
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
                if (destinationType == typeof(string) && value is NodeType)
                {
                    if (this.list.Count == 0)
                    {
                        // The list is built lazily so a stored node type can be shown as localised
                        // text before the drop-down has been opened.
                        this.GetStandardValues(context);
                    }

                    // Only Dsio has an entry, so any other NodeType value displays as an empty
                    // string.
                    foreach (KeyValuePair<string, NodeType> type in this.list)
                    {
                        if (type.Value == (NodeType)value)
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

                // Only the localised Dsio text is found. Any other text throws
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
