using System;
using System.ComponentModel;
using System.Globalization;
using Solrovia.Attributes;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Prevents the expanded property value from being displayed in SmartPropertyGrid. Helps make for usability.
    /// </summary>
    public class ClassExpandConverter<T> : ExpandableObjectConverter
    {
        /// <summary>
        /// Returns whether this object can be converted to the specified type, 
        /// using the specified context.
        /// </summary>
        /// <param name="context"> An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <param name="destinationType"> A <see cref="T:System.Type"></see> that represents the type you want to convert to.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool returnValue = false;

            try
            {
                // Conversion to T itself is reported as supported; every other type is left to the
                // base converter.
                if (destinationType == typeof(T))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception exc)
            {
                // The error is shown through the instance's display provider only when a context
                // exists, and the result stays false.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Converts a given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context"> An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <param name="culture"> A <see cref="T:System.Globalization.CultureInfo"></see>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"></see> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"></see> to convert the value parameter to.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = string.Empty;

            try
            {
                // Any T becomes empty text so the collapsed row shows no summary. A null value is
                // not T and goes to the base converter.
                if (destinationType == typeof(string) && value is T)
                {
                    //It is a Class of T so return an empty string
                    returnValue = "";	//the expandable row shows no text in the grid
                }
                else
                {
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception exc)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
            }

            // Empty text is returned when the base conversion throws.
            return returnValue;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, 
        /// using the specified context.
        /// </summary>
        /// <param name="context">
        /// An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.
        /// </param>
        /// <param name="sourceType">A <see cref="T:System.Type"></see> that represents the type you wish to convert from.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool returnValue = false;

            try
            {
                // Text is refused so the row cannot be typed into; values change only through the
                // child properties.
                if (sourceType == typeof(string))
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception exc)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">
        /// An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.
        /// </param>
        /// <param name="culture">
        /// The <see cref="T:System.Globalization.CultureInfo"></see> to use as the current culture.
        /// </param>
        /// <param name="value">The <see cref="T:System.Object"></see> to convert.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;

            try
            {
                string val = value as string;
                // Strings never convert and leave the result null; other values go to the base
                // converter.
                if (val == null)
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception exc)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns whether changing a value on this object requires a call to 
        /// ExpandableObjectConverter.System.ComponentModel.TypeConverter.GetProperties(System.Object) 
        /// to create a new set of properties.
        /// </summary>
        /// <param name="context"></param>
        /// <returns>
        /// true if changing a property on this object requires a call to 
        /// ExpandableObjectConverter.System.ComponentModel.TypeConverter.GetProperties(System.Object) to create a new set of properties; 
        /// otherwise, false.
        /// </returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Always true, so the grid offers the row as expandable with child properties.
            return true;
        }

        /// <summary>
        /// Gets a collection of properties for the type of array specified by the value parameter, 
        /// using the specified context and attributes.
        /// </summary>
        /// <param name="context">
        /// An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.
        /// </param>
        /// <param name="value">
        /// The <see cref="T:System.Object"></see> to get the properties for.
        /// </param>
        /// <param name="attributes">An array of type Attribute that will be used as a filter.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection returnValue = null;

            try
            {
                // Child properties come from PropertySorter, so they follow the ordering it
                // applies rather than the default one.
                returnValue = new PropertySorter().GetProperties(context, value, attributes);
            }
            catch (Exception exc)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
            }

            // Null when PropertySorter throws; the error has already been reported.
            return returnValue;
        }
    }
}
