namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    using System.ComponentModel;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// RS-232 EchoStream communication radio port configuration
    /// </summary>
    public class Port8001RS232InovonicsEchostreamConfiguration : Port8001RS232Configuration
    {
        #region Properties

        /// <summary>
        /// Gets the port protocol that this comms port will use
        /// </summary>
        public override PortProtocol PortProtocol
        {
            // Fixed to InovonicsEchoStream, with defaults of 9600 baud and no parity, where the
            // RS-232 base uses 38400 and even parity.
            get
            {
                // Read-only, so the receiver protocol cannot be changed without changing the
                // port's class.
                return PortProtocol.InovonicsEchoStream;
            }
        }

        /// <summary>
        /// Gets or sets the BaudRate
        /// </summary>
        [Category("Communication Settings", Order = 1)]
        [DefaultValue(RS232BaudRate.Baud9600)]
        public override RS232BaudRate RS232BaudRate { get; set; }

        /// <summary>
        /// Gets or sets the number of DataBits
        /// </summary>
        [Category("Communication Settings", Order = 2)]
        [DisplayList(true)]
        [DefaultValue(8)]
        [Range(5, 8)]
        public override int DataBits { get; set; }

        /// <summary>
        /// Gets or sets the number of StopBits
        /// </summary>
        [Category("Communication Settings", Order = 3)]
        [DefaultValue(StopBits.One)]
        public override StopBits StopBits { get; set; }

        /// <summary>
        /// Gets or sets the Parity of the port
        /// </summary>
        [Category("Communication Settings", Order = 4)]
        [DefaultValue(SerialParity.None)]
        public override SerialParity Parity { get; set; }

        /// <summary>
        /// Gets or sets the ApplicationID - 0 to 255, non-zero to each deisgnate a separate Inovonic Echo Stream system
        /// </summary>
        [Category("Inovonics Settings", Order = 1)]
        [DefaultValue(0)]
        [Range(0, 255)]
        public int ApplicationID { get; set; }

        /// <summary>
        /// Gets or sets the maximum delay between parameter downloads from the server to the base station before supervisory events are acknowledged
        /// </summary>
        [Category("Inovonics Settings", Order = 2)]
        [DefaultValue(1080000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Range(0, 15300000)]
        public TimeSpan SupervisionWindow { get; set; }

        /// <summary>
        /// Gets or sets the wait time between polls for new message data 
        /// </summary>
        [Category("Inovonics Settings", Order = 3, IsAdvancedProperty = true)]
        [DefaultValue(20000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [TimeSpanRange(0, 255000)]
        public TimeSpan ReceiverPollTime { get; set; }

        /// <summary>
        /// Gets or sets the reset time 
        /// </summary>
        [Category("Inovonics Settings", Order = 4, IsAdvancedProperty = true)]
        [DefaultValue(300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Range(0, 15300000)]
        public TimeSpan ResetTime { get; set; }

        #endregion
    }
}
