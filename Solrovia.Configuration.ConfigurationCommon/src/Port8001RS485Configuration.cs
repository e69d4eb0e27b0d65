using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// A configuration for a port representing a specific RS485 protocol.
    /// </summary>
    public abstract class Port8001RS485Configuration : Port8001ConfigurationBase
    {
        /// <summary>
        /// Port protocol which is associated with the derived RS number.
        /// </summary>
        public virtual PortProtocol PortProtocol
        {
            // Unused is only the fallback of the abstract base; each concrete RS485 port type
            // overrides it, so a value of Unused means a subclass left it as it is.
            get { return PortProtocol.Unused; }
        }

        /// <summary>
        /// Gets or sets the physical layer for this port. 
        /// </summary>
        [DefaultValue(PortPhysicalLayer.RS485)]
        public virtual PortPhysicalLayer PhysicalLayer { get; set; }
        
        /// <summary>
        ///     Gets or sets the RS485 baudrate.
        /// </summary>
        [Category("Communication Settings", Order = 1)]
        [DefaultValue(RS485BaudRate.Baud38400)]
        public virtual RS485BaudRate RS485BaudRate { get; set; }

        /// <summary>
        ///     Gets or sets the RS485 data bits.
        /// </summary>
        [Category("Communication Settings", Order = 2)]
        [DisplayList(true)]
        [DefaultValue(8)]
        [Range(5, 8)]
        public virtual int DataBits { get; set; }

        /// <summary>
        ///     Gets or sets the RS485 stop bits.
        /// </summary>
        [Category("Communication Settings", Order = 3)]
        [DefaultValue(StopBits.One)]
        public virtual StopBits StopBits { get; set; }
        
        /// <summary>
        ///     Gets or sets the RS485 parity.
        /// </summary>
        [Category("Communication Settings", Order = 4)]
        [DefaultValue(SerialParity.Even)]
        public virtual SerialParity Parity { get; set; }

    }
}
