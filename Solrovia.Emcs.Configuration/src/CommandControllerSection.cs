namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;

    using Solrovia.Server;

    /// <summary>
    ///     The command controller xml configuration file
    /// </summary>
    public class CommandControllerSection : ServerConfigurationSection
    {
        /// <summary>
        ///     Defines name for command controller configuration section
        /// </summary>
        public const string SectionName = "CommandController";

        /// <summary>
        ///     Gets the current configuration instance.
        /// </summary>
        public new static CommandControllerSection Current
        {
            // The cast relies on GetSection being given this type, so the returned object is a
            // CommandControllerSection.
            get { return (CommandControllerSection)ServerConfigurationManager.GetSection(SectionName, typeof(CommandControllerSection)); }
        }

        /// <summary>
        ///     Gets dialing rules xml configuration
        /// </summary>
        public string DialingRulesXml
        {
            // Returns null, or throws, depending on the Settings indexer when the key is missing.
            // Nothing here supplies a default.
            get { return Settings["DialingRulesXml"]; }

            set { Settings["DialingRulesXml"] = value; }
        }

        /// <summary>
        ///     Gets the known route response timeout.
        /// </summary>
        public TimeSpan KnownRouteResponseTimeout
        {
            get { return TimeSpan.Parse(Settings["KnownRouteResponseTimeout"]); }

            set { Settings["KnownRouteResponseTimeout"] = value.ToString(); }
        }

        /// <summary>
        ///     Gets the known route response retries
        /// </summary>
        public int KnownRouteRetries
        {
            get { return int.Parse(Settings["KnownRouteRetries"], CultureInfo.InvariantCulture); }

            set { Settings["KnownRouteRetries"] = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        ///     Gets a value indicating whether performance counter is enabled or not
        /// </summary>
        public bool PerformanceCounterEnabled
        {
            get { return bool.Parse(Settings["PerfCounterEnabled"]); }

            set { Settings["PerfCounterEnabled"] = value.ToString(); }
        }

        /// <summary>
        ///     Gets routing retry bands XML configuration
        /// </summary>
        public string RoutingRetryBandsXml
        {
            get { return Settings["RoutingRetryBandsXml"]; }

            set
            {
                Settings["RoutingRetryBandsXml"] = value;
                // Parsing in the setter keeps the cached band dictionary in step with the stored
                // XML. Invalid XML throws after the new text has already been stored.
                parseRoutingRetryBandsXml(value);
            }
        }

        /// <summary>
        ///     Gets the parsed representation of the routing retry bands.
        ///     
        ///     Consumers of this interface should not cache this object or any objects returned from it
        /// </summary>
        public IDictionary<int, int> RoutingRetryBands
        {
            get
            {
                // The dictionary is parsed lazily on first use. When the XML yields no bands, the
                // count stays at zero and the parse is repeated on every read.
                if (retryBands.Count == 0)
                {
                    this.parseRoutingRetryBandsXml(this.RoutingRetryBandsXml);
                }

                return retryBands;
            }
        }

        /// <summary>
        ///     Parses the routing retry bands XML configuration into the internal dictionary.
        /// </summary>
        /// <param name="routingRetryBandsXml">
        ///     The routing retry bands xml.
        /// </param>
        private void parseRoutingRetryBandsXml(string routingRetryBandsXml)
        {
            // Clearing first means a replaced XML never leaves bands from the earlier text. Null
            // or empty text leaves the dictionary empty.
            retryBands.Clear();

            if (!string.IsNullOrEmpty(routingRetryBandsXml))
            {
                var xmlDoc = new XmlDocument();
                // Without a resolver, no external DTDs or entities are fetched while the XML
                // loads.
                xmlDoc.XmlResolver = null;

                xmlDoc.LoadXml(routingRetryBandsXml);

                XmlNodeList nodeList = xmlDoc.SelectNodes("/RoutingRetryBands/RoutingRetryBand");

                var servicesRangeLower = 0;
                var retries = 0;
                var success = false;

                foreach (XmlNode node in nodeList)
                {
                    // The band needs at least two child nodes. Only the first two are read: the
                    // first is the lower bound of the services range and the second is the retry
                    // count.
                    if (node.ChildNodes.Count >= 2)
                    {
                        success = int.TryParse(node.ChildNodes[0].InnerText, out servicesRangeLower);

                        success = success && int.TryParse(node.ChildNodes[1].InnerText, out retries);

                        if (success)
                        {
                            // If a lower bound appears more than once, the first band wins and
                            // later duplicates are ignored. A band with a non-numeric value is
                            // skipped.
                            if (!retryBands.ContainsKey(servicesRangeLower))
                            {
                                retryBands.Add(servicesRangeLower, retries);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This dictionary is the same object every time RoutingRetryBands is read, and it is
        /// cleared and refilled on each parse. That is why callers are told not to keep it.
        /// </summary>
        private readonly Dictionary<int, int> retryBands = new Dictionary<int, int>();
    }
}
