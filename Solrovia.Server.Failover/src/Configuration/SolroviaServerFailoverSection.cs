using System;
using System.Configuration;

namespace Solrovia.Server.Configuration
{
    /// <summary>
    /// Server failover configuration section.
    /// </summary>
    [Serializable]
    public class SolroviaServerFailoverSection : ConfigurationSection
    {
        /// <summary>
        /// Gets or sets the instance description.
        /// </summary>
        /// <value>
        /// The instance description.
        /// </value>
        [ConfigurationProperty("instanceDescription", IsRequired = true, DefaultValue = "")]
        public String InstanceDescription
        {
            // IsRequired makes configuration loading fail if the attribute is absent; the empty
            // default applies only when the element is built in code.
            get { return (String)this["instanceDescription"]; }
            set { this["instanceDescription"] = value; }
        }

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>
        /// The priority.
        /// </value>
        [ConfigurationProperty("priority", IsRequired = true, DefaultValue = 0)]
        public Int32 Priority
        {
            // The default of 0 applies only when the element is built in code, since the attribute
            // is required.
            get { return (Int32)this["priority"]; }
            set { this["priority"] = value; }
        }

        /// <summary>
        /// Retrieves the named <see cref="SolroviaServerFailoverSection"/> section from the application's default configuration.
        /// </summary>
        /// <param name="sectionName">Section name.</param>
        /// <returns>A <see cref="SolroviaServerFailoverSection"/> representing the specified <paramref name="sectionName"/>.</returns>
        public static SolroviaServerFailoverSection GetSection(string sectionName)
        {
            // Returns null when no section of this name is declared, and the cast throws if the
            // section is declared with another handler type.
            return (SolroviaServerFailoverSection)ConfigurationManager.GetSection(sectionName);
        }

    }
}
