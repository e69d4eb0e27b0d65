using Solrovia.Core.Attributes;
using System;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    ///     Port configuration for RS232 port reserved for Timecon TTC communication.
    /// </summary>
    public class Port8001RS232TimeconTtcConfiguration : Port8001RS232Configuration
    { 
        /// <summary>
        ///     Port protocol which is associated with the derived RS number.
        /// </summary>
        public override PortProtocol PortProtocol
        {
            // Only this subclass reports TimeconTtc; its defaults of 2400 baud, 7 data bits and
            // even parity differ from the other RS232 port types, so they are not shared through
            // the base class.
            get { return PortProtocol.TimeconTtc; }
        }

        /// <summary>
        ///     Gets or sets the RS232 baudrate.
        /// </summary>
        [Category("Communication Settings", Order = 1)]
        [DefaultValue(RS232BaudRate.Baud2400)]
        public override RS232BaudRate RS232BaudRate { get; set; }

        /// <summary>
        ///     Gets or sets the RS232 data bits.
        /// </summary>
        [Category("Communication Settings", Order = 2)]
        [DisplayList(true)]
        [DefaultValue(7)]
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
        [DefaultValue(SerialParity.Even)]
        public override SerialParity Parity { get; set; }

        /// <summary>
        ///     Gets or sets the protocol message retries.
        /// </summary>
        [Category("Timecon TTC Settings", Order = 1, IsAdvancedProperty = true)]
        [DefaultValue(2)]
        [Range(0, 255)]
        public int MessageRetries { get; set; }

        /// <summary>
        ///     Gets or sets the the amount of time to wait for a response from the device.
        /// </summary>
        [Category("Timecon TTC Settings", Order = 2, IsAdvancedProperty = true)]
        [DefaultValue(1000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Both)]
        [TimeSpanRange(100, 25500)]
        public TimeSpan ResponseTimeout { get; set; }
    }
}
