using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.SiteManagerCommon.Tasks;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
    /// <summary>
    /// Task recurrency type converter
    /// </summary>
    public class TaskRecurrenceConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reports support for converting to TaskRecurrence itself and leaves every other
            // target to ExpandableObjectConverter.
            bool result = false;
            try
            {
                if (destinationType == typeof(TaskRecurrence))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the given object to another type. The most common types to convert are to and from a string object. 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string stringValue = string.Empty;
            try
            {

                // The collapsed grid row shows only the repeat type name, for example "Weekly";
                // the details are in the expanded sub-properties.
                TaskRecurrence taskRecurrence = value as TaskRecurrence;
                if (destinationType == typeof(string) && taskRecurrence != null)
                {
                    stringValue = taskRecurrence.RepeatType.ToString();
                }
                else
                {
                    stringValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            // Empty string when the conversion throws.
            return stringValue;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of
        /// the given type to the type of this converter,using the specified context.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // With no conversion from text, the summary row cannot be typed into; values change
            // only through the sub-properties.
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether this object supports properties on this type object
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Lets the grid expand the recurrence into its sub-properties.
            return true;
        }

        /// <summary>
        /// Gets the properties with the custom sort order
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            System.ComponentModel.PropertyDescriptorCollection propertyDescriptorCollection = null;
            try
            {
                // With no context, or when PropertySorter throws, null is returned and no
                // sub-properties are listed.
                if (context != null)
                {
                    // PropertySorter supplies the descriptors in the custom sort order.
                    PropertySorter propertySorter = new PropertySorter();
                    propertyDescriptorCollection = propertySorter.GetProperties(context, value, attributes);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return propertyDescriptorCollection;
        }
    }
}
