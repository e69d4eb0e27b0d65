using System;
using System.Configuration;

namespace Solrovia.Server.Configuration
{
    /// <summary>
    /// Where this server's WCF services listen: &lt;wcf&gt;&lt;server address="127.0.0.1" port="9000"/&gt;&lt;/wcf&gt;,
    /// declared as &lt;section name="wcf" type="Solrovia.Server.Configuration.WcfSection, Solrovia.Server.Configuration"/&gt;.
    /// </summary>
    public class WcfSection : ConfigurationSection
    {
        public const string SectionName = "wcf";

        /// <summary>
        /// The section of the application configuration file; null when the file has none.
        /// </summary>
        public static WcfSection Current
        {
            get { return (WcfSection)ConfigurationManager.GetSection(SectionName); }
        }

        [ConfigurationProperty("server", IsRequired = true)]
        public WcfServerElement Server
        {
            get { return (WcfServerElement)this["server"]; }
        }
    }

    /// <summary>
    /// The host address and port of this server's WCF services.
    /// </summary>
    public class WcfServerElement : ConfigurationElement
    {
        [ConfigurationProperty("address", IsRequired = true)]
        public string Address
        {
            get { return (string)this["address"]; }
            set { this["address"] = value; }
        }

        [ConfigurationProperty("port", IsRequired = true)]
        public int Port
        {
            get { return (int)this["port"]; }
            set { this["port"] = value; }
        }
    }
}
