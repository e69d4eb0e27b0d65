using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Solrovia.Server.Configuration
{
    /// <summary>
    /// Settings the server changes while it runs (e.g. its failover priority), kept by name in
    /// DynamicConfiguration.xml beside the application's configuration file, so that they hold
    /// after a restart.
    /// </summary>
    public static class DynamicConfiguration
    {
        public const string FileName = "DynamicConfiguration.xml";

        private static readonly object sync = new object();
        private static Dictionary<string, string> values;

        public static string FilePath
        {
            get
            {
                var configurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                var directory = string.IsNullOrEmpty(configurationFile) ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName(configurationFile);
                return Path.Combine(directory, FileName);
            }
        }

        /// <summary>The value of the setting, or null when it has none.</summary>
        public static string GetConfigurationValue(string name)
        {
            lock (sync)
            {
                string value;
                return load().TryGetValue(name, out value) ? value : null;
            }
        }

        public static void SetConfigurationValue(string name, string value)
        {
            lock (sync)
            {
                var all = load();
                all[name] = value;
                new XElement("DynamicConfiguration",
                    from entry in all select new XElement("add", new XAttribute("key", entry.Key), new XAttribute("value", entry.Value ?? string.Empty)))
                    .Save(FilePath);
            }
        }

        private static Dictionary<string, string> load()
        {
            if (values != null)
                return values;

            values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(FilePath))
                foreach (var element in XElement.Load(FilePath).Elements("add"))
                    values[(string)element.Attribute("key")] = (string)element.Attribute("value");
            return values;
        }
    }
}
