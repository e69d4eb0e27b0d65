namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// Configure a Gprs type port
    /// </summary>
    public class Port8001GprsConfiguration : Port8001ConfigurationBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the DialupBaudrate
        /// </summary>
        [Category("Communication Settings", Order = 1)]
        [DefaultValue(DialupBaudRate.Baud115200)]
        public DialupBaudRate DialupBaudRate { get; set; }

        /// <summary>
        /// Gets or sets the number of DataBits
        /// </summary>
        [Category("Communication Settings", Order = 2)]
        [DisplayList(true)]
        [DefaultValue(8)]
        [Range(5, 8)]
        public int DataBits { get; set; }

        /// <summary>
        /// Gets or sets the StopBits
        /// </summary>
        [Category("Communication Settings", Order = 3)]
        [DefaultValue(StopBits.One)]
        public StopBits StopBits { get; set; }

        /// <summary>
        /// Gets or sets the PortParity
        /// </summary>
        [Category("Communication Settings", Order = 4)]
        [DefaultValue(SerialParity.None)]
        public SerialParity Parity { get; set; }

        /// <summary>
        /// Gets or sets the TcpUdpPortNumber on the simluator side
        /// </summary>
        [Category("GPRS Protocol Options", Order = 1)]
        [DefaultValue(3435)]
        [Range(1, 65535)]
        public int TcpUdpPortNumber { get; set; }

        /// <summary>
        /// Gets or sets the Initialization string
        /// </summary>
        [Category("GPRS Protocol Options", Order = 2)]
        public string InitializationString { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Network idle poll should be enabled or not
        /// </summary>
        [Category("GPRS Protocol Options", Order = 3)]
        [DefaultValue(true)]
        public bool EnableNetworkIdlePoll { get; set; }

        #endregion
    }
}
