using System;
using System.Configuration;

namespace Solrovia.Server.Configuration
{
    /// <summary>
    /// Server listing configuration section.
    /// </summary>
    [Serializable]
    public class SolroviaServerListingSection : ConfigurationSection
    {
        /// <summary>
        /// Gets or sets the message bus list.
        /// </summary>
        /// <value>The message bus server list.</value>
        [ConfigurationProperty("messageBusServerList", IsRequired = true, DefaultValue = "")]
        public string MessageBusServerList
        {
            // Kept as a single string; any splitting into servers happens where it is read.
            get { return (String)this["messageBusServerList"]; }
            set { this["messageBusServerList"] = value; }
        }

        /// <summary>
        /// Retrieves the named <see cref="SolroviaServerListingSection"/> section from the application's default configuration.
        /// </summary>
        /// <param name="sectionName">Section name.</param>
        /// <returns>A <see cref="SolroviaServerListingSection"/> representing the specified <paramref name="sectionName"/>.</returns>
        public static SolroviaServerListingSection GetSection(string sectionName)
        {
            // Returns null when the section is not present.
            return (SolroviaServerListingSection)ConfigurationManager.GetSection(sectionName);
        }

    }

}
