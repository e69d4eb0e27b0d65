namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    using System.ComponentModel;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// RS-232 elevator high level interface port configuration
    /// </summary>
    public class Port8001RS232ElevatorHliConfiguration : Port8001RS232Configuration
    {
        #region Properties

        /// <summary>
        /// Gets the port protocol that this comms port should be set to
        /// </summary>
        public override PortProtocol PortProtocol
        {
            // Fixed to ElevatorHli; it is read-only, so a port's protocol follows from its class
            // rather than from a stored setting.
            get
            {
                // The serial defaults below differ from the base RS-232 ones: 1200 baud, no
                // parity.
                return PortProtocol.ElevatorHli;
            }
        }

        /// <summary>
        /// Gets or sets the BaudRate
        /// </summary>
        [Category("Communication Settings", Order = 1)]
        [DefaultValue(RS232BaudRate.Baud1200)]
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
        /// Gets or sets the Elevator type being used
        /// </summary>
        [Category("Elevator HLI Settings", Order = 1)]
        [DefaultValue(ElevatorType.Kone)]
        public ElevatorType ElevatorType { get; set; }

        /// <summary>
        /// Gets or sets whether the bank is High, Low or None
        /// </summary>
        [Category("Elevator HLI Settings", Order = 2)]
        [DefaultValue(ElevatorBank.None)]
        public ElevatorBank ElevatorBank { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of Levels that the Elevator has
        /// </summary>
        [Category("Elevator HLI Settings", Order = 3)]
        [DefaultValue(25)]
        [Range(1, 255)]
        public int MaxElevatorLevels { get; set; }

        /// <summary>
        /// Gets or sets the SlowPollTime between ElevatorState requestd
        /// </summary>
        [Category("Advanced Elevator HLI Settings", Order = 1)]
        [DefaultValue(120000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [TimeSpanRange(1000, 255000)]
        public TimeSpan SlowPollTime { get; set; }

        /// <summary>
        /// Gets or sets the time that the panel should wait for a response from the elevator
        /// </summary>
        [Category("Advanced Elevator HLI Settings", Order = 2)]
        [DefaultValue(2000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.HundredMilliseconds)]
        [TimeSpanRange(100, 25500)]
        public TimeSpan MessageResponseTime { get; set; }

        /// <summary>
        /// Gets or sets the number of times that the panel should try communicate with the elevator if there are communcication errors
        /// </summary>
        [Category("Advanced Elevator HLI Settings", Order = 3)]
        [DefaultValue(3)]
        [Range(1, 255)]
        public int MaxRetries { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Panel should process multiple responses or not
        /// </summary>
        [Category("Advanced Elevator HLI Settings", Order = 4)]
        [DefaultValue(false)]
        public bool ProcessMultipleResponses { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Panel should expect a response or not
        /// </summary>
        [Category("Advanced Elevator HLI Settings", Order = 5)]
        [DefaultValue(false)]
        public bool ExpectNoResponse { get; set; }

        /// <summary>
        /// Gets or sets a delay time before the next poll is sent to the elevator
        /// </summary>
        [Category("Advanced Elevator HLI Settings", Order = 6)]
        [DefaultValue(0)]
        [TimeSpanDisplay(TimeSpanDisplayOption.HundredMilliseconds)]
        [TimeSpanRange(0, 25500)]
        public TimeSpan DelayCountBeforeNextPoll { get; set; }

        /// <summary>
        /// Gets or sets the interval to resend all the acccessed Floors to the Elevators
        /// </summary>
        [Category("Advanced Elevator HLI Settings", Order = 7)]
        [DefaultValue(0)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [TimeSpanRange(0, 918000000)]
        public TimeSpan ResendAccessedFloors { get; set; }

        /// <summary>
        /// Gets or sets the time to resend accessed floors after a card swipe
        /// </summary>
        [Category("Advanced Elevator HLI Settings", Order = 8)]
        [DefaultValue(0)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [TimeSpanRange(0, 255000)]
        public TimeSpan ResendAccessedFloorsAfterCardSwipe { get; set; }

        #endregion
    }
}
