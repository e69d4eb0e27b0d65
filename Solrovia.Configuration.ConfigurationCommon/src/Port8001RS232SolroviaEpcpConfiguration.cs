using Solrovia.Core.Attributes;
using System;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    ///     Port configuration for RS232 port reserved for Solrovia Epcp communication.
    /// </summary>
    public class Port8001RS232SolroviaEpcpConfiguration : Port8001RS232Configuration
    {
        /// <summary>
        ///     Port protocol which is associated with the derived RS number.
        /// </summary>
        public override PortProtocol PortProtocol
        {
            // The protocol is fixed by the type and has no setter, so a port is switched to
            // another protocol by replacing this configuration with another subclass.
            get { return PortProtocol.SolroviaEpcp; }
        }

        /// <summary>
        ///     Gets or sets the RS232 baudrate.
        /// </summary>
        [Category("Communication Settings", Order = 1)]
        [DefaultValue(RS232BaudRate.Baud38400)]
        public override RS232BaudRate RS232BaudRate { get; set; }

        /// <summary>
        ///     Gets or sets the RS232 data bits.
        /// </summary>
        [Category("Communication Settings", Order = 2)]
        [DisplayList(true)]
        [DefaultValue(8)]
        [Range(5, 8)]
        public override int DataBits { get; set; }

        /// <summary>
        ///     Gets or sets the RS232 stop bits.
        /// </summary>
        [Category("Communication Settings", Order = 3)]
        [DefaultValue(StopBits.One)]
        public override StopBits StopBits { get; set; }

        /// <summary>
        ///     Gets or sets the RS232 parity.
        /// </summary>
        [Category("Communication Settings", Order = 4)]
        [DefaultValue(SerialParity.None)]
        public override SerialParity Parity { get; set; }
    }
}
