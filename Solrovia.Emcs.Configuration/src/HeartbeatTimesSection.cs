using System;
using System.IO;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;

using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Server;
using Solrovia.Serialization;


namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// Implements the list of heartbeat time ranges used to generate heartbeat periods.
    /// </summary>
    [Serializable]
    public class HeartbeatTimesSection : ServerConfigurationSection, IHeartbeatTimeConfiguration
    {
        private readonly HeartbeatTimeCollection heartbeatTimesLookup = new HeartbeatTimeCollection();
        

        /// <summary>
        /// The section name as defined in the .server.config file.
        /// </summary>
        public const String SectionName = "HeartbeatTimes";


        /// <summary>
        /// Gets the existing and saved HeartbeatTime  configuration section.
        /// </summary>
        /// <remarks>
        /// Will throw an exception if the configuration section cannot be found.
        /// </remarks>
        public static HeartbeatTimesSection Current
        {
            get { return (HeartbeatTimesSection)ServerConfigurationManager.GetSection(SectionName, typeof(HeartbeatTimesSection)); }
        }


        /// <summary>
        /// Gets or sets the heartbeat timings in xml format.
        /// The following attributes are suppored
        /// Id             - unique identifier for this range
        /// Name           -  name of this heartbeat type
        /// MinimumTime    - minimum period in seconds
        /// MaximumTime    - maximum period in seconds.
        /// </summary> 
        public string HeartbeatTimesXml
        {
            // The raw XML is kept in Settings; the parsed collection is a cache of it.
            get { return Settings["HeartbeatTimesXml"]; }
            set 
            { 
                Settings["HeartbeatTimesXml"] = value;
                // Setting the XML reparses it at once, so the cache always matches the stored
                // text.
                ReadFromXml(value);
            }
        }


        public HeartbeatTimeCollection HeartbeatTimes
        {
            get 
            {
                // An empty collection is read as not yet loaded, so a section whose XML has no
                // valid ranges is reparsed on every access.
                if (heartbeatTimesLookup.Count == 0)
                {
                    ReadFromXml(HeartbeatTimesXml);
                }

                return heartbeatTimesLookup; 
            }

        }

        public TimeSpan GenerateNextHeartbeatTime(int heartbeatType)
        {
            return HeartbeatTimes.GenerateNextHeartbeatTime(heartbeatType);
        }

        public string WriteToXml()
        {
            string result = null;
            using(var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                var serializer = new XmlSerializer(typeof(HeartbeatTimeCollection));
                serializer.Serialize(writer, heartbeatTimesLookup);
                result = writer.ToString();
            }
            return result;
        }

        public void ReadFromXml(string heartbeatTimesXml)
        {
            // Clearing first means null or empty XML leaves no ranges at all.
            heartbeatTimesLookup.Clear();

            if (!String.IsNullOrEmpty(heartbeatTimesXml))
            {
                var doc = new XmlDocument();
                // A null resolver stops the document from fetching external entities or DTDs while
                // loading.
                doc.XmlResolver = null;
                doc.LoadXml(heartbeatTimesXml);

                var nodes = doc.SelectNodes("HeartbeatTimes/HeartbeatTimeRange");

                int id = 0;
                string name = String.Empty;
                int min = 0;
                int max = 0;
                bool valid = false;

                foreach(XmlNode node in nodes)
                {
                    // Child elements are read by position, not by name: Id, Name, MinimumTime and
                    // MaximumTime must be the first four, in that order. Nodes with fewer children
                    // are skipped.
                    if (node.ChildNodes.Count >= 4)
                    {
                        // A range is added only if Id, MinimumTime and MaximumTime all parse as
                        // integers. Otherwise the whole range is dropped without any error.
                        valid = Int32.TryParse(node.ChildNodes[0].InnerText, out id);
                        name = node.ChildNodes[1].InnerText;
                        valid &= Int32.TryParse(node.ChildNodes[2].InnerText, out min);
                        valid &= Int32.TryParse(node.ChildNodes[3].InnerText, out max);

                        if (valid)
                        {
                            var timerange = new HeartbeatTimeRange() { Id = id, Name = name, MinimumTime = min, MaximumTime = max };
                            heartbeatTimesLookup.Add(timerange);
                        }
                    }
                }
            }
        }

    }
}
