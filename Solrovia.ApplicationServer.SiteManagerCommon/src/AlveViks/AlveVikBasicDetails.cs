using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
    /// Basic details of a alvevik: its identity, name and type.
	/// </summary>
    public struct AlveVikBasicDetails
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public long Id { get; set;}

        /// <summary>
        /// Gets or sets the logical id.
        /// </summary>
        /// <value>
        /// The logical id.
        /// </value>
        public int LogicalId { get; set; }

        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        /// <value>
        /// The name of the object.
        /// </value>
        public string ObjectName { get; set; }

        /// <summary>
        /// Gets or sets the type of the object.
        /// </summary>
        /// <value>
        /// The type of the object.
        /// </value>
        public OpenAlveVikType ObjectType { get; set;}

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public string DisplayName
        {
            // With an empty name, the text comes from a resource keyed by the enum name plus the
            // logical id, for example "<resource text> 3". Otherwise the id is put in front, so
            // LogicalId 3 and ObjectName "Gate" give "3. Gate".
            get
            {
                string DisplayName = ObjectName;
                if (string.IsNullOrEmpty(DisplayName))
                {
                    DisplayName = ResourceManager.GetString("OpenAlveVikType_" + this.ObjectType.ToString());
                    DisplayName += " ";
                    DisplayName += this.LogicalId.ToString();
                }
                else
                {
                    DisplayName = DisplayName.Insert(0, this.LogicalId.ToString(CultureInfo.InvariantCulture) + ". ");
                }
                return DisplayName;
            }
        }

        /// <summary>
        /// Gets the details of all Solrovia Objects of a particular type from a particular site.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="siteId">The site id.</param>
        /// <returns>
        /// Collection of AlveVik Details
        /// </returns>
        public static ICollection<AlveVikBasicDetails> GetSiteObjectDetails(IAlveVikController controller, OpenAlveVikType objectType, long siteId)
        {
            var ret = new List<AlveVikBasicDetails>();

            // The request is this three-element array, serialized with the binary formatter, so
            // changing the order or types of its elements changes what the controller receives.
            var itemReference = new object[] { objectType, siteId, -1 };
            var response = controller.GetAlveVikCollectionNodeChild(
                SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(itemReference));

            var data =
                SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(response).Copy();
            foreach (DataRow row in data.Rows)
            {
                // Convert.ToInt64 and Convert.ToInt32 throw on a DBNull column. Convert.ToString
                // turns DBNull into an empty string, so DisplayName then uses the resource
                // fallback.
                var id = System.Convert.ToInt64(row["Id"], CultureInfo.InvariantCulture);
                var objectName = System.Convert.ToString(row["ObjectName"], CultureInfo.InvariantCulture);
                var logicalId = System.Convert.ToInt32(row["LogicalId"], CultureInfo.InvariantCulture);
                // Every row gets the requested objectType, not a value read from the row. An empty
                // table gives an empty list.
                ret.Add(new AlveVikBasicDetails() { Id = id, ObjectName = objectName, LogicalId = logicalId, ObjectType = objectType});
            }


            return ret;
        }
    }
}
