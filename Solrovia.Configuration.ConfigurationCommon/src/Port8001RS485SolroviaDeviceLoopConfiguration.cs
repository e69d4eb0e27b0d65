using Solrovia.Core.Attributes;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    ///     Port configuration for RS485 port reserved for Solrovia Device communication.
    /// </summary>
    public class Port8001RS485SolroviaDeviceLoopConfiguration : Port8001RS485Configuration
    {
        /// <summary>
        ///     Port protocol which is associated with the derived RS number.
        /// </summary>
        public override PortProtocol PortProtocol
        {
            // This type keeps the base communication defaults of 38400 baud, 8 data bits, one stop
            // bit and even parity, and adds only the address range and loop settings.
            get { return PortProtocol.SolroviaDeviceLoopProtocol; }
        }

        /// <summary>
        ///     Gets or sets the RS485 address range for this port.  This must
        ///     To group either P2000 8001 or P2000 8002 devices on the RS485 line.
        /// </summary>
        [Category("Solrovia RS485 Settings", Order = 1)]
        [DefaultValue(RS485AddressRange.Address1To32)]
        public RS485AddressRange RS485AddressRange { get; set; }

        /// <summary>
        ///     Gets or sets the RS485 loop operation, this will open or close the RS485 loop
        ///     when set to reader type only.
        /// </summary>
        [Category("Solrovia RS485 Settings", Order = 2)]
        [DefaultValue(RS485LoopOperation.None)]
        public RS485LoopOperation LoopOperation { get; set; }
    }
}
