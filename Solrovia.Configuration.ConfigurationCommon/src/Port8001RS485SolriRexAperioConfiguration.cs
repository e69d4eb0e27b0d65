using Solrovia.Core.Attributes;
using System;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    ///     Port configuration for RS485 port reserved for SolriRex Aperio communication.
    /// </summary>
    public class Port8001RS485SolriRexAperioConfiguration : Port8001RS485Configuration
    { 
        /// <summary>
        ///     Port protocol which is associated with the derived RS number.
        /// </summary>
        public override PortProtocol PortProtocol
        {
            // Fixed per type; the Aperio defaults of 19200 baud and no parity override the base
            // RS485 defaults of 38400 baud and even parity.
            get { return PortProtocol.SolriRexAperio; }
        }

        /// <summary>
        ///     Gets or sets the RS485 baudrate.
        /// </summary>
        [Category("Communication Settings", Order = 1)]
        [DefaultValue(RS485BaudRate.Baud19200)]
        public override RS485BaudRate RS485BaudRate { get; set; }

        /// <summary>
        ///     Gets or sets the RS485 data bits.
        /// </summary>
        [Category("Communication Settings", Order = 2)]
        [DisplayList(true)]
        [DefaultValue(8)]
        [Range(5, 8)]
        public override int DataBits { get; set; }

        /// <summary>
        ///     Gets or sets the RS485 stop bits.
        /// </summary>
        [Category("Communication Settings", Order = 3)]
        [DefaultValue(StopBits.One)]
        public override StopBits StopBits { get; set; }
        
        /// <summary>
        ///     Gets or sets the RS485 parity.
        /// </summary>
        [Category("Communication Settings", Order = 4)]
        [DefaultValue(SerialParity.None)]
        public override SerialParity Parity { get; set; }

        /// <summary>
        /// Gets or sets the aperio device address offset.
        /// </summary>
        [Category("SolriRex Aperio Settings", Order = 1)]
        [DefaultValue(0)]
        [Range(0, 127)]
        public int AperioDeviceAddressOffset { get; set; }
    }
}
