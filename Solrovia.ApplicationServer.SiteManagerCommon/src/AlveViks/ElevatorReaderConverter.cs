/*
 * Shows, for an elevator in the property grid, the formatted name of the legacy reader linked to
 * it. For a string target it asks the elevator's controller for the site's legacy readers as a
 * binary-serialized DataTable. It picks the first row whose LogicalId matches the elevator, loads
 * that reader, and returns its name only when the reader's ElevatorSetElevatorReader flag is set.
 * Other targets go to Int64Converter.
 */
#define CODE_ANALYSIS

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.Serialization;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class ElevatorReaderConverter : Int64Converter
    {
        /// <summary>
        /// The suppression applies because CODE_ANALYSIS is defined at the top of this file.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string readerName = String.Empty;
            try
            {
                if (destinationType == typeof(string))
                {
                    Elevator elevator = context.Instance as Elevator;
                    if (elevator != null)
                    {
                        // The request is an object array of the reader type and site id,
                        // serialized to bytes, which is the form
                        // GetAlveVikCollectionNodeContentDetail takes.
                        object[] arguments = new object[] { OpenAlveVikType.LegacyReader, elevator.SiteId };
                        byte[] readerContent = elevator.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(arguments));
            
                        System.Data.DataTable availableAlveViks = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<System.Data.DataTable>(readerContent).Copy();
                        // Builds a DataTable filter such as "LogicalId = 42". Only the first
                        // matching row is used.
                        System.Data.DataRow[] parentReader = availableAlveViks.Select("LogicalId = " + elevator.LogicalId.ToString());
                        if (parentReader.Length > 0)
                        {
                            LegacyReader reader = (LegacyReader)elevator.Controller.GetAlveVik((long)parentReader[0]["Id"]);
                            // A reader that matches but lacks this flag leaves the result as an
                            // empty string.
                            if (reader.ElevatorSetElevatorReader)
                            {  
                                readerName = CommonUtilities.FormatObjectName(reader.LogicalId, reader.ObjectName);
                            }
                        }
                    }
                }
                else
                {
                    // Non-string targets use the standard Int64 conversion of the value.
                    readerName = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return readerName;
        }
    }
}
