using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Xml;
using Solrovia.Configuration.ConfigurationCommon;
using System.Diagnostics;
using System.Globalization;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// A class for configuration available on PAC500C(8003)
    /// </summary>
    /// <remarks>
    /// This class is able to serailize/deserialize itself to/from XML.
    /// </remarks>
    [Serializable]
    [DataContract]
    public class ControllerConnection8003 : ControllerConnection8003Table
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerConnection8003"/> class.
        /// </summary>
        public ControllerConnection8003()
        {
            initializeConfigurationProperties();
        }

        /// <summary>
        /// Gets or sets the connection id.
        /// </summary>
        /// <value>The connection id.</value>
        public int ConnectionId { get; set; }

        /// <summary>
        /// Gets or sets the connection name.
        /// </summary>
        /// <value>The connection name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the sites that manageable by the connection.
        /// </summary>
        /// <value>The sites.</value>
        public string Sites { get; set; }

        /// <summary>
        /// Gets or sets the controller connection 8003 as XML.
        /// </summary>
        /// <value>The controller connection 8003 XML.</value>
        public string ControllerConnection8003Xml
        {
            // ConnectionEntry is serialized as an array, so the XML always holds a list of
            // entries, even though the constructor creates exactly one.
            get { return toXml(ConnectionEntry); }
            // The setter replaces the whole array; malformed XML throws from the serializer and
            // leaves ConnectionEntry unchanged.
            set { ConnectionEntry = fromXml<ControllerConnection8003Entry[]>(value); }
        }

        /// <summary>
        /// Gets the sites as XML.
        /// </summary>
        /// <value>The sites in XML format.</value>
        public string SitesAsXml
        {
            get
            {
                string result = string.Empty;
                // Only a null Sites gives an empty string; an empty Sites still writes the XML of
                // an empty table, schema and all.
                if(Sites != null)
                {
                    // The invariant culture keeps the numeric SiteId and SiteNumber columns
                    // independent of the user's locale.
                    TextWriter writer = new StringWriter(CultureInfo.InvariantCulture);
                    SitesStringToTable().WriteXml(writer);
                    result = writer.ToString();
                }
                return result;
            }
        }

        /// <summary>
        /// Creates a DataTable from the Sites strings.
        /// </summary>
        /// <returns>The DataTable object</returns>
        public DataTable SitesStringToTable()
        {
            DataTable dataTable = CreateEmptySitesDataTable();

            if(!string.IsNullOrEmpty(Sites))
            {
                // Sites is a flat tab-separated list in groups of three: SiteId, SiteNumber,
                // SiteName. For example, "5\t12\t" splits into three fields and gives one row with
                // SiteId 5, SiteNumber 12 and an empty SiteName.
                string[] rows = Sites.Split('\t');
                // A field count that is not a multiple of three only trips this assert in debug
                // builds; in release, rows[i + 1] or rows[i + 2] can run past the end and throw
                // IndexOutOfRangeException.
                Debug.Assert(rows.Length / 3 * 3 == rows.Length);
                for(int i = 0; i < rows.Length; i += 3)
                    dataTable.Rows.Add(Int64.Parse(rows[i]), Int64.Parse(rows[i + 1]), rows[i + 2]);
            }
            return dataTable;
        }

        /// <summary>
        /// Creates the empty sites data table.
        /// </summary>
        /// <returns></returns>
        public static DataTable CreateEmptySitesDataTable()
        {
            DataTable dataTable = new DataTable();
            // The table name and column names must match the KeypadLanguage Sites table and the
            // keys read in SitesRowsToString.
            dataTable.TableName = "Sites";
            dataTable.Locale = CultureInfo.InvariantCulture;
            dataTable.Columns.Add("SiteId", typeof(Int64));
            dataTable.Columns.Add("SiteNumber", typeof(Int64));
            dataTable.Columns.Add("SiteName", typeof(string));
            return dataTable;
        }

        /// <summary>
        /// Generates string representation of a set of rows.
        /// </summary>
        /// <param name="rows">The rows.</param>
        /// <returns>The string.</returns>
        public static string SitesRowsToString(DataRow[] rows)
        {
            StringBuilder temp = new StringBuilder();
            foreach(DataRow row in rows)
                temp.AppendFormat("{0}\t{1}\t{2}\t", row["SiteId"], row["SiteNumber"], string.Empty);
            // Drops the trailing tab; without this the split would yield an extra empty field and
            // break the multiple-of-three rule. An empty array gives an empty string.
            if(temp.Length > 0)
                temp.Remove(temp.Length - 1, 1);
            return temp.ToString();
        }

        /// <summary>
        /// Initializes the configuration properties.
        /// </summary>
        private void initializeConfigurationProperties()
        {
            // Starts with one default entry so the XML property never serializes a null array on a
            // new instance.
            ConnectionEntry = new ControllerConnection8003Entry[] { new ControllerConnection8003Entry() };
        }

        /// <summary>
        /// Converts an instance of type T into a XML string.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="inst">The instance.</param>
        /// <returns>The XML string representing the instance.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        private static string toXml<T>(T inst)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(T));

            // The CA2202 suppression covers the StringWriter, which is disposed both by its own
            // using block and by the XmlTextWriter.
            using(StringWriter stringWriter = new StringWriter())
            using(XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
            {
                ser.WriteObject(xmlWriter, inst);
                // The writer must be flushed before the StringWriter is read, or its buffered
                // output would be missing from the result.
                xmlWriter.Flush();
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Converts a XML string into an instance of type T.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xml">The XML string.</param>
        /// <returns>The object that was deserialized.</returns>
        private static T fromXml<T>(string xml)
        {
            using(Stream stream = new MemoryStream())
            {
                // The bytes are UTF-8 whatever encoding the XML declaration names; a null xml
                // throws ArgumentNullException here.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xml);
                stream.Write(data, 0, data.Length);
                stream.Position = 0;
                DataContractSerializer deserialize = new DataContractSerializer(typeof(T));
                return (T)deserialize.ReadObject(stream);
            }
        }
    }
}
