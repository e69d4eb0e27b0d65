using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Linq;
using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// converter class for BACnetOutputNumber
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public class BACnetOutputNumberConverter : BaseDatabaseIdConverter
    {
        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when 
        /// provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context</param>
        /// <returns>
        /// A <see cref="StandardValuesCollection"/> that holds a standard set of valid values, or null if the 
        /// data type does not support a standard set of values.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Without a BACnetAction instance nothing is fetched, and the previous contents of
            // List are returned unchanged.
            var ins = context != null ? context.Instance as BACnetAction : null;
            if (ins != null)
            {
                try
                {
                    object[] parameters = new object[] { OpenAlveVikType.BACnet, ins.SiteId };
                    var data = ins.Controller.GetAlveVikCollectionNodeContentDetail(
                            parameters.SerializeToByteArrayUsingBinaryFormatter())
                            .DeserializeFromByteArrayUsingBinaryFormatter<DataTable>().Copy();

                    // Cleared only after the fetch succeeds, so a failed request keeps the earlier
                    // entries. A failure inside the loop leaves them partly filled.
                    List.Clear();
                    // Only rows whose ThirdPartyDeviceType text equals the BACnet enum name are
                    // offered.
                    foreach (DataRow row in data.AsEnumerable().Where(f =>
                        f.Field<string>("ThirdPartyDeviceType") == ThirdPartyDeviceType.BACnet.ToString()))
                    {
                        string tempString = CommonUtilities.FormatObjectName((int)row["LogicalId"], (string)row["ObjectName"]);
                        // When several rows format to the same name, the Id of the first such row
                        // is kept.
                        if (!List.ContainsKey(tempString))
                            List.Add(tempString, (long)row["Id"]);
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }
            }

            // The collection holds the Ids, not the formatted names.
            StandardValuesCollection myList = new StandardValuesCollection(List.Values);
            return myList;
        }
    }
}
