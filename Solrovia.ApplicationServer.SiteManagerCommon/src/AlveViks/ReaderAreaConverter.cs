using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using Solrovia.Serialization;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// This class is used to convert areas entered with sub areas. It will then update the door and door controller areas
    /// with those sub areas.
    /// </summary>
    public class ReaderAreaConverter : StringConverter
    {

        /// <summary>
        /// Return whether or not the combobox should show only values in the list of values defined by GetStandardValues, 
        /// or if a free form value may be used. 
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <returns> True meaning the drop down will only contain values in the list defined by GetStandardValues.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Convert method for area member field of AlveVik.
        /// </summary>
        /// <param name="context">context for the converter</param>
        /// <param name="culture">culture info</param>
        /// <param name="value">area values</param>
        /// <param name="destinationType">string as destination type</param>
        /// <returns>the value passed in as value parameter</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string s = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is string)
                {
                    if (context != null)
                    {
                        object o = context.Instance;
                        if (o is LegacyReader)
                        {
                            LegacyReader reader = o as LegacyReader;
                            // When the door and the door controller already hold the reader's
                            // areas, nothing is written and no server request is made.
                            if (reader.Areas == reader.DoorController.Areas && reader.Areas == reader.Door.Areas)
                                return (String)value;
                            // Converting for display has a side effect: it pushes the reader's
                            // areas onto the door and the door controller.
                            reader.Door.Areas = reader.Areas;
                            reader.DoorController.Areas = reader.Areas;
                            UpdateAreasInDoorAndDoorController(reader);
                        }
                        s = (string)value;
                    }
                }
                else
                {
                    s = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return s;
        }

        private static void UpdateAreasInDoorAndDoorController(LegacyReader reader)
        {
            // The request is an object array of area type and site id, sent in binary-serialized
            // form.
            object[] info = new object[] { OpenAlveVikType.Area, reader.SiteId };
            byte[] values = reader.Controller.GetAlveVikCollectionNodeContentDetail(
                SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(info));
            // The reply must deserialize to a DataTable; any other content throws, and the error
            // is reported by ConvertTo.
            DataTable dt = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(values);

            // The filter is built as text, so Areas must form a valid expression after "LogicalId
            // = ", e.g. "12". An empty Areas gives an invalid expression that throws.
            DataRow[] dDoorarray = dt.Select("LogicalId = " + reader.Areas);
            // Both tables are cleared before refilling so old rows do not accumulate. If no row
            // matches, both end up empty.
            reader.Door.AlveVikAreaInfo.Clear();
            reader.DoorController.AlveVikAreaInfo.Clear();
            // Each matching Id is added to both the door and the door controller as an Area entry.
            foreach (DataRow arrayRow in dDoorarray)
            {
                reader.Door.AlveVikAreaInfo.Rows.Add(new object[] { arrayRow["Id"], OpenAlveVikType.Area });
                reader.DoorController.AlveVikAreaInfo.Rows.Add(new object[] { arrayRow["Id"], OpenAlveVikType.Area });
            }
        }
    }
}
