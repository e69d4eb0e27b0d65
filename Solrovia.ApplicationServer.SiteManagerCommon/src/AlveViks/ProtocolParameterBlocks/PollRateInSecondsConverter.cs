using System;
using System.Collections.Generic;
using System.ComponentModel;
using Solrovia.ResourceManagement;
#pragma warning disable CA1031

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    /// <summary>
    /// Lookup converter for poll rate as true[seconds|false[10th of a second]
    /// when the field is a value type
    /// </summary>
    public class PollRateInSecondsConverter : TextBooleanConverter
    {
        /// <summary>
        /// Gets the standard values supported by the display type converter
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection valuesCollection = null;
            try
            {
                // The list is cleared and refilled on each call so the two entries never duplicate
                // and pick up the current resource strings.
                List.Clear();
                // True means the poll rate is in whole seconds.
                List.Add(ResourceManager.GetString("ModbusOverSerialGeneralParameter_Boolean_Second"), true);
                // False means the poll rate is in tenths of a second.
                List.Add(ResourceManager.GetString("ModbusOverSerialGeneralParameter_Boolean_OneTenthSecond"), false);
                valuesCollection = new StandardValuesCollection(List.Values);
            }
            catch (Exception exception)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }
            // Null is returned when building the list failed and the error has been shown.
            return (valuesCollection);
        }
    }
}
