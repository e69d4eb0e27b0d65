/*
 * Shows a TimeScheduleScope in a property grid as an expandable node with empty text that cannot
 * be typed into, and lists its child properties through PropertySorter. Each override catches
 * exceptions and reports them through the instance's DisplayProvider, then returns its default
 * value: false, an empty string or null.
 */
#pragma warning disable 1591

namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    using Solrovia.Attributes;

    public class TimeScheduleScopeConverter : ExpandableObjectConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                // TimeScheduleScope is reported as a supported target in addition to the base
                // converter's targets.
                if (destinationType == typeof(TimeScheduleScope))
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
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(
            ITypeDescriptorContext context, 
            CultureInfo culture, 
            object value, 
            Type destinationType)
        {
            string resultValue = string.Empty;
            try
            {
                var timeScheduleScope = value as TimeScheduleScope;
                // A scope is always displayed as an empty string, so the row itself shows no
                // summary text.
                if (destinationType == typeof(string) && timeScheduleScope != null)
                {
                    resultValue = string.Empty;
                }
                else
                {
                    resultValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return resultValue;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retValue = false;
            try
            {
                // Refusing string as a source keeps the row from accepting typed text, so the
                // scope is edited only through its child properties.
                if (sourceType == typeof(string))
                {
                    retValue = false;
                }
                else
                {
                    retValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retValue;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;
            try
            {
                // String input produces null, matching the refusal in CanConvertFrom; every other
                // source goes to the base converter.
                if (value is string)
                {
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context, 
            object value, 
            Attribute[] attributes)
        {
            PropertyDescriptorCollection returnCollection = null;

            // PropertySorter supplies the child properties shown when the node is expanded; if it
            // throws, null is returned.
            PropertySorter sorter = new PropertySorter();

            try
            {
                returnCollection = sorter.GetProperties(context, value, attributes);
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnCollection;
        }
    }
}
