using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Runtime.Serialization;
using System.IO;
using System.Xml;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Attributes;
using System.Reflection;
using System.Linq;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Class representing a controller keypad language
    /// </summary>
    [Serializable]
    [DataContract]
    public class KeypadLanguage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadLanguage"/> class.
        /// </summary>
        public KeypadLanguage()
        {
            // Order is not significant: these two methods set independent properties.
            initializeConfigurationProperties();
            initialiseSitesProperty();
        }

        /// <summary>
        /// Gets or sets the language id.
        /// </summary>
        /// <value>The language id.</value>
        public int LanguageId { get; set; }

        /// <summary>
        /// Gets or sets the language name.
        /// </summary>
        /// <value>The language name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        public ControllerLanguage Language { get; set; }

        /// <summary>
        /// Properties used to save configurations properties as xml string.
        /// </summary>
        /// <value>The language properties.</value>
        public string LanguageProperties
        {
            get { return ToXml(ConfigurationProperties); }
            // The incoming dictionary replaces the default keys, so keys it does not contain are
            // gone rather than kept empty.
            set { ConfigurationProperties = FromXml<Dictionary<string, string>>(value); }
        }

        /// <summary>
        /// Converts an instance of type T into a XML string.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="inst">The instance.</param>
        /// <returns>The XML string representing the instance.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        private static string ToXml<T>(T inst)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(T));
            string result = string.Empty;
            // StringWriter is used without an explicit culture here, unlike in SitesAsXml.
            using (StringWriter stringWriter = new StringWriter()) 
            using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
            {
                ser.WriteObject(xmlWriter, inst);
                xmlWriter.Flush();
                result = stringWriter.ToString();
            }
            return result;
        }

        /// <summary>
        /// Converts a XML string into an instance of type T.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xml">The XML string.</param>
        /// <returns>The object that was deserialized.</returns>
        private static T FromXml<T>(String xml)
        {
            using (Stream stream = new MemoryStream())
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xml);
                stream.Write(data, 0, data.Length);
                stream.Position = 0;
                DataContractSerializer deSerializer = new DataContractSerializer(typeof(T));
                return (T)deSerializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Gets the keypad configurations.
        /// </summary>
        /// <value>The configuration properties.</value>
        [DataMember]
        public Dictionary<string, string> ConfigurationProperties { get; set; }

        /// <summary>
        /// Gets the sites as XML.
        /// </summary>
        /// <value>The sites in XML format.</value>
        public string SitesAsXml
        {
            get
            {
                string result = string.Empty;
                // Sites is a public settable property, so it can be null even though the
                // constructor always creates it.
                if (Sites != null)
                {
                    TextWriter writer = new StringWriter(CultureInfo.InvariantCulture);
                    Sites.WriteXml(writer);
                    result = writer.ToString();
                }
                return result;
            }
        }

        /// <summary>
        /// Gets or sets the sites.
        /// </summary>
        /// <value>The sites.</value>
        public DataTable Sites { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            // The check is case-sensitive and matches "Default" anywhere in the name, for example
            // "MyDefaultSet".
            get { return !string.IsNullOrEmpty(Name) && Name.Contains("Default"); }
        }

        /// <summary>
        /// Initializes the configuration properties.
        /// </summary>
        private void initializeConfigurationProperties()
        {
            // Collects the properties of Device8003Configuration whose CategoryAttribute,
            // inherited ones included, is exactly "KeypadLanguage"; each one becomes a dictionary
            // key with an empty value.
            IEnumerable<PropertyInfo> languageProperties = from p in typeof(Device8003Configuration).GetProperties()
                                                           select new { p, attr = p.GetCustomAttributes(typeof(CategoryAttribute), true) } into a
                                                           where a.attr.FirstOrDefault(v => (v is CategoryAttribute) && (v as CategoryAttribute).CategoryName == "KeypadLanguage") != null
                                                           select a.p;
            ConfigurationProperties = new Dictionary<string, string>();
            foreach (PropertyInfo languageProperty in languageProperties)
                ConfigurationProperties.Add(languageProperty.Name, string.Empty);
        }

        /// <summary>
        /// Initialises the sites property.
        /// </summary>
        private void initialiseSitesProperty()
        {
            // The schema must stay the same as in
            // ControllerConnection8003.CreateEmptySitesDataTable so that both produce the same
            // Sites XML.
            Sites = new DataTable();
            Sites.TableName = "Sites";
            Sites.Locale = CultureInfo.InvariantCulture;
            Sites.Columns.Add("SiteId", typeof(long));
            Sites.Columns.Add("SiteNumber", typeof(long));
            Sites.Columns.Add("SiteName", typeof(string));
        }
    }
}
