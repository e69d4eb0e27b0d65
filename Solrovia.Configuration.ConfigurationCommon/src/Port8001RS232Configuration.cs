namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// The 8001 RS-232 port configuration
    /// </summary>
    public abstract class Port8001RS232Configuration : Port8001ConfigurationBase
    {
        #region Properties

        /// <summary>
        /// Gets the port protocol being used with this phyical port.
        /// </summary>
        public virtual PortProtocol PortProtocol
        {
            // The base class reports Unused; each concrete RS-232 port overrides this to name the
            // protocol it carries.
            get
            {
                return PortProtocol.Unused;
            }
        }

        /// <summary>
        /// Virtual so that a derived port can use another physical layer while keeping the RS232
        /// default.
        /// </summary>
        [DefaultValue(PortPhysicalLayer.RS232)]
        public virtual PortPhysicalLayer PhysicalLayer { get; set; }

        /// <summary>
        /// Gets or sets the BaudRate
        /// </summary>
        [Category("Communication Settings", Order = 1)]
        [DefaultValue(RS232BaudRate.Baud38400)]
        public virtual RS232BaudRate RS232BaudRate { get; set; }

        /// <summary>
        /// Gets or sets the number of DataBits
        /// </summary>
        [Category("Communication Settings", Order = 2)]
        [DisplayList(true)]
        [DefaultValue(8)]
        [Range(5, 8)]
        public virtual int DataBits { get; set; }

        /// <summary>
        /// Gets or sets the number of StopBits
        /// </summary>
        [Category("Communication Settings", Order = 3)]
        [DefaultValue(StopBits.One)]
        public virtual StopBits StopBits { get; set; }

        /// <summary>
        /// Gets or sets the Parity of the port
        /// </summary>
        [Category("Communication Settings", Order = 4)]
        [DefaultValue(SerialParity.Even)]
        public virtual SerialParity Parity { get; set; }

        #endregion
    }
}
