/*
 * Integer converter for id properties that treats -1 as "no id": blank text converts to -1, and -1
 * converts back to a blank string.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    public class IdIntegerConverter : Int32Converter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (String.IsNullOrEmpty(value.ToString()))
            {
                return -1;
            }
            else
            {
                int sensingObject = -1;
                // TryParse sets the out value to 0 when parsing fails, so text such as "abc"
                // becomes 0, not -1.
                Int32.TryParse(value.ToString(), out sensingObject);
                return sensingObject;
            }
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            int sensingObject = -1;
            Int32.TryParse(value.ToString(), out sensingObject);
            // Only -1 is shown blank. For example, 42 is passed to the base converter and displays
            // as "42".
            if (sensingObject == -1)
                return string.Empty;
            else
                return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
