using Solrovia.Core.Attributes;
using System;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    ///     Port configuration for RS485 port reserved for Schlage RSI communication.
    /// </summary>
    public class Port8001RS485SchlageRsiConfiguration : Port8001RS485Configuration
    {
        /// <summary>
        ///     Port protocol which is associated with the derived RS number.
        /// </summary>
        public override PortProtocol PortProtocol
        {
            // Fixed per type. The poll period and response timeout below share the range 100 to
            // 25500, and both default to 300, which suggests milliseconds in the same way as the
            // 1000 used for the Timecon timeout.
            get { return PortProtocol.SchlageRsi; }
        }

        /// <summary>
        ///     Gets or sets the RS485 baudrate.
        /// </summary>
        [Category("Communication Settings", Order = 1)]
        [DefaultValue(RS485BaudRate.Baud9600)]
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
        /// Gets or sets the Schlage address range.
        /// </summary>
        [Category("Schlage RSI Settings", Order = 1)]
        [DefaultValue(SchlageAddressRange.Address1To64)]
        public SchlageAddressRange SchlageAddressRange { get; set; }

        /// <summary>
        ///     Gets or sets the Schlage poll period.
        /// </summary>
        [Category("Schlage RSI Settings", Order = 2, IsAdvancedProperty = true)]
        [DefaultValue(300)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Both)]
        [TimeSpanRange(100, 25500)]
        public TimeSpan PollPeriod { get; set; }

        /// <summary>
        /// Gets or sets the response timeout.
        /// </summary>
        [Category("Schlage RSI Settings", Order = 3, IsAdvancedProperty = true)]
        [DefaultValue(300)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Both)]
        [TimeSpanRange(100, 25500)]
        public TimeSpan ResponseTimeout { get; set; }
    }
}
