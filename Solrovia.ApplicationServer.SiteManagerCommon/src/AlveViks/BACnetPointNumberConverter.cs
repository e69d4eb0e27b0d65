/*
 * Supplies the pick-list of BACnet network devices for a BACnetInput's device property. It asks
 * the input's controller for the site's Device records and receives them back as a
 * binary-serialized DataTable. Rows whose ThirdPartyDeviceType is BACnet are added to the
 * inherited List, keyed by formatted display name and holding the device Id. Any failure is shown
 * through the instance's display provider instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.ApplicationServer.SiteManagerCommon;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Converter used by the BACnet selection for the Overrides. 
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public class BACnetPointNumberConverter : BaseDatabaseIdConverter
    {
        /// <summary>
        /// Gets the standard values.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "error is captured and displayed")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            BACnetInput bncInput = null;
            if (context != null)
                bncInput = context.Instance as BACnetInput;

            if (bncInput != null)
            {
                try
                {
                    //Get a list of all entries of the data in the Device table to get the network device

                    object[] bmsReturnDetail = new object[] 
                {
                   OpenAlveVikType.Device, // Network Device
                   bncInput.SiteId
                };
                    // The request is the object type plus site id, serialized to bytes for the
                    // controller; the reply bytes deserialize back into a DataTable.
                    byte[] bytes = bncInput.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(bmsReturnDetail));

                    DataTable deviceDataRetrieved = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(bytes).Copy();

                    // Clearing happens only after the fetch succeeds, so if the call or
                    // deserialization throws, the entries from the previous call stay in List and
                    // are still returned.
                    List.Clear();

                    StringBuilder filter = new StringBuilder();
                    filter.Append("ThirdPartyDeviceType = '");
                    filter.Append(ThirdPartyDeviceType.BACnet.ToString());
                    filter.Append("'");

                    var occurrences = deviceDataRetrieved.AsEnumerable().Where(f => f.Field<string>("ThirdPartyDeviceType") == ThirdPartyDeviceType.BACnet.ToString());
                    foreach (var row in occurrences)
                    {
                        string devName = CommonUtilities.FormatObjectName((int)row["LogicalId"], (string)row["ObjectName"]);
                        // When two devices format to the same name, the first row's Id is kept and
                        // later ones are skipped.
                        if (!List.ContainsKey(devName))
                            List.Add(devName, (long)row["Id"]);
                    }
                }
                catch (Exception exc)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                    }
                }
            }

            // If the context instance is not a BACnetInput, no fetch happens and List is returned
            // as it already stood.
            StandardValuesCollection returnValue = new StandardValuesCollection(List.Values);
            return returnValue;
        }
    }
}
