using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace Solrovia.Server
{
    /// <summary>
    /// Reads the server configuration sections from the application configuration file, where each
    /// is declared with <see cref="ServerConfigurationSectionHandler"/>:
    /// &lt;section name="MessageBus" type="Solrovia.Server.ServerConfigurationSectionHandler, Solrovia.Server.Configuration"/&gt;.
    /// A section read once is kept until <see cref="ClearCache"/>; a section the file does not
    /// hold gives null.
    /// </summary>
    public static class ServerConfigurationManager
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<string, ServerConfigurationSection> cache = new Dictionary<string, ServerConfigurationSection>();

        public static ServerConfigurationSection GetSection(string sectionName, Type sectionType)
        {
            lock (sync)
            {
                ServerConfigurationSection section;
                if (cache.TryGetValue(sectionName, out section) && sectionType.IsInstanceOfType(section))
                    return section;

                var node = ConfigurationManager.GetSection(sectionName) as XmlNode;
                if (node == null)
                    return null;

                section = (ServerConfigurationSection)Activator.CreateInstance(sectionType);
                section.Load(node);
                cache[sectionName] = section;
                return section;
            }
        }

        /// <summary>
        /// Drops the sections read so far, so the next read takes them from the file again.
        /// </summary>
        public static void ClearCache()
        {
            lock (sync)
            {
                foreach (var sectionName in cache.Keys)
                    ConfigurationManager.RefreshSection(sectionName);
                cache.Clear();
            }
        }
    }

    /// <summary>
    /// The handler a server configuration section is declared with: it hands the section's XML to
    /// <see cref="ServerConfigurationManager"/>.
    /// </summary>
    public class ServerConfigurationSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }
}
