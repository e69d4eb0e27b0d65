namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    using System.ComponentModel;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Serialization.Formatters.Asn1;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// Configure a Ethernet type port
    /// </summary>
    public class Port8001EthernetConfiguration : Port8001ConfigurationBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating use Dhcp Server or not
        /// </summary>
        [Category("IP Settings", Order = 1)]
        [DefaultValue(false)]
        public bool UseDhcpServer { get; set; }

        /// <summary>
        /// Gets or sets the IPAddress of the panel
        /// </summary>
        [Category("IP Settings", Order = 2)]
        [DefaultValue("10.1.1.1")]
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets or sets the SubnetMask
        /// </summary>
        [Category("IP Settings", Order = 3)]
        [DefaultValue("255.0.0.0")]
        public string SubnetMask { get; set; }

        /// <summary>
        /// Gets or sets the Primary Gateway address
        /// </summary>
        [Category("IP Settings", Order = 4)]
        [DefaultValue("10.0.0.1")]
        public string DefaultGateway { get; set; }

        /// <summary>
        /// Gets or sets the TcpUdpPortNumber
        /// </summary>
        [Category("IP Settings", Order = 5)]
        [DefaultValue(3435)]
        [Range(1, 65535)]
        public int TcpUdpPortNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the WebServer should be enabled or not
        /// </summary>
        [Category("IP Settings", Order = 6)]
        [DefaultValue(false)]
        public bool WebServerEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Snmp should be enabled or not
        /// </summary>
        [Category("IP Settings", Order = 6)]
        [DefaultValue(false)]
        public bool SnmpEnabled { get; set; }

        /// <summary>
        /// Gets or sets the SecondaryGateway address
        /// </summary>
        [Category("IP Settings", Order = 7, IsAdvancedProperty = true)]
        [DefaultValue("10.0.0.2")]
        public string SecondaryGateway { get; set; }

        /// <summary>
        /// Gets or sets the interval in which the panel should ping its gateways to verify comms
        /// </summary>
        [Category("Gateway Monitoring", Order = 1, IsAdvancedProperty = true)]
        [DefaultValue(60000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [TimeSpanRange(0, 255000)]
        public TimeSpan GatewayPingInterval { get; set; }

        /// <summary>
        /// Gets or sets the waiting time between the pings to the gateway
        /// </summary>
        [Category("Gateway Monitoring", Order = 2, IsAdvancedProperty = true)]
        [DefaultValue(10000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [TimeSpanRange(0, 255000)]
        public TimeSpan GatewayResponseTime { get; set; }

        /// <summary>
        /// Gets or sets the number of time that the panel should ping the gateway if there is a comms fail
        /// </summary>
        [Category("Gateway Monitoring", Order = 3, IsAdvancedProperty = true)]
        [DefaultValue(3)]
        [Range(0, 15)]
        public int GatewayPingRetryCount { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// Gets or sets a value indicating whether ip settings are modified
        /// </summary>
        [Asn1Ignore]
        public bool ModifiedIpSettings { get; set; }

        #endregion
    }
}
