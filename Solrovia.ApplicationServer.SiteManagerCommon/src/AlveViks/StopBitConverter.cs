/*
 * Supplies a property-grid drop-down of the values in AsynchronousDriverParameter.StopBit and
 * converts between an int and its invariant-culture text. The private dictionary from text to
 * value is rebuilt by GetStandardValues. ConvertTo and ConvertFrom build it themselves when they
 * find it empty, so no call order is required. Handlers report errors through the DisplayProvider
 * of context.Instance, cast to IPropertyObject. Apart from those catching Exception, they catch
 * only NotSupportedException.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.Attributes;

#endregion NameSpaces

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class StopBitConverter : Int32Converter
    {
        /// <summary>
        /// Text-to-value map; a value 2 would sit under the key "2". Every GetStandardValues call
        /// clears and refills it.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                // Clearing lets repeated calls rebuild the list without duplicate-key errors. A
                // value repeated within StopBit would make Add throw, and the collection returned
                // would hold only the entries before it.
                list.Clear();
                foreach (int baudrate in AsynchronousDriverParameter.StopBit)
                {
                    // Invariant culture keeps the key text the same whatever culture the caller
                    // passes to the conversions.
                    list.Add(baudrate.ToString(CultureInfo.InvariantCulture), baudrate);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return new StandardValuesCollection(list.Values);
        }

        /// <summary>
        /// Restricts the property to the listed values.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool converted = false;
            try
            {
                // Conversion to int is claimed directly; any other destination is decided by
                // Int32Converter.
                if (destinationType == typeof(int))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            string displayText = String.Empty;
            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    // An empty dictionary means no list has been built yet, so one is built before
                    // searching.
                    if (list.Count == 0) GetStandardValues(context);
                    // Linear search by value. An int that is not in StopBit produces the empty
                    // string.
                    foreach (KeyValuePair<string, int> pair in list)
                    {
                        if (pair.Value == (int)value)
                        {
                            displayText = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Any other destination, or a value that is not a boxed int, is handled
                    // entirely by Int32Converter.
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return displayText;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool converted = false;
            try
            {
                // Any string is accepted here; an unknown text only fails later, at the dictionary
                // lookup in ConvertFrom.
                if (sourceType == typeof(string))
                {
                    converted = true;
                }
                else
                {
                    converted = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return converted;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            object convert = null;
            try
            {
                string displayText = value as string;
                if (displayText != null)
                {
                    if (list.Count == 0) GetStandardValues(context);
                    // Trimming lets " 2 " match "2". Text with no entry throws
                    // KeyNotFoundException, which the NotSupportedException handler does not
                    // catch, so it reaches the caller.
                    convert = list[displayText.Trim()];
                }
                else
                {
                    // Non-string input is left to Int32Converter.
                    convert = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return convert;
        }
    }
}
