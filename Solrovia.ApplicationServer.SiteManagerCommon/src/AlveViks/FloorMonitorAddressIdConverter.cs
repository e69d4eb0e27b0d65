/*
 * Fills the drop-down for an elevator's floor monitor address with a "None" entry of ID 0, plus
 * every device of Solrovia1064Efm or Solrovia1065Efm hardware in the elevator's site. It sends the
 * type tag and site ID to the controller's content-detail query and deserializes the reply into a
 * DataTable. It then refills the List dictionary inherited from BaseDatabaseIdConverter and
 * returns its values. Errors are caught and shown through the instance's display provider.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Solrovia.Attributes;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;

    /// <summary>
    /// Converts Device Monitor Address ID using standard values
    /// (which is either a Solrovia1064 or a Solrovia1065)
    /// </summary>
    public class FloorMonitorAddressIdConverter : BaseDatabaseIdConverter
    {
        /// <summary>
        /// Creates an instance of FloorMonitorAddressIdConverter
        /// </summary>
        public FloorMonitorAddressIdConverter()
            : base(OpenAlveVikType.Elevator)
        {
        }

        /// <summary>
        /// Gets standard values for this converter
        /// </summary>
        /// <param name="context">context</param>
        /// <returns>standard values</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            Elevator elevator = null;
            if (context != null)
                elevator = context.Instance as Elevator;

            if (context.Instance != null)
                try
                {
                    // Only the type tag and site ID are sent, so the reply covers the whole site,
                    // not one elevator.
                    object[] objectData = new object[] { OpenAlveVikType.Elevator, elevator.SiteId };

                    // serialize query request
                    byte[] dataRequest = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(objectData);

                    byte[] serverResponse = elevator.Controller.GetAlveVikCollectionNodeContentDetail(dataRequest);

                    // desirialize the data
                    DataTable objectList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(serverResponse).Copy();

                    // Cleared only after a successful deserialize; an earlier failure keeps the
                    // previous entries.
                    List.Clear();

                    // Adding the None field
                    List.Add(CommonUtilities.FormatObjectName(0, ResourceManager.GetString("AlveVik_ObjectName_None")), 0);

                    // Rows of any other hardware type are skipped. A HardwareType text that is not
                    // an enum name throws and ends the loop.
                    foreach (DataRow row in objectList.Rows)
                    {
                        HardwareType ht = (HardwareType)Enum.Parse(typeof(HardwareType), row["HardwareType"].ToString());
                        if (ht == HardwareType.Solrovia1064Efm || ht == HardwareType.Solrovia1065Efm)
                        {
                            // LogicalId must be a boxed int and ObjectName a string, or the casts
                            // throw.
                            string floorName = CommonUtilities.FormatObjectName((int)row["LogicalId"], (string)row["ObjectName"]);
                            // The Id goes through text with the invariant culture, so an int or
                            // long column works as long as the value fits in an int.
                            List.Add(floorName, int.Parse(row["Id"].ToString(), CultureInfo.InvariantCulture));
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
                    }
                }

            // After an error this holds "None" plus any rows added before the failure, or the old
            // entries if the failure came before the clear.
            return new StandardValuesCollection(List.Values);
        }
    }
}
