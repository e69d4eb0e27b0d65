namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    using System.ComponentModel;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// Configure a Dialup port
    /// </summary>
    public class Port8001DialupConfiguration : Port8001ConfigurationBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the DialupBaudrate
        /// </summary>
        [Category("Modem", Order = 1)]
        [DefaultValue(DialupBaudRate.Baud1200)]
        public DialupBaudRate DialupBaudRate { get; set; }

        /// <summary>
        /// Gets or sets the number of DataBits
        /// </summary>
        [Category("Modem", Order = 2)]
        [DisplayList(true)]
        [DefaultValue(8)]
        [Range(5, 8)]
        public int DataBits { get; set; }

        /// <summary>
        /// Gets or sets the PortParity
        /// </summary>
        [Category("Modem", Order = 3)]
        [DefaultValue(SerialParity.None)]
        public SerialParity Parity { get; set; }

        /// <summary>
        /// Gets or sets the StopBits
        /// </summary>
        [Category("Modem", Order = 4)]
        [DefaultValue(StopBits.One)]
        public StopBits StopBits { get; set; }

        /// <summary>
        /// Gets or sets the Initialization string
        /// </summary>
        [Category("Modem", Order = 5)]
        public string InitializationString { get; set; }

        /// <summary>
        /// Gets or sets the PreDial string
        /// </summary>
        [Category("DialUp Protocol Options", Order = 1)]
        public string PreDialDigits { get; set; }

        /// <summary>
        /// Gets or sets the LocalPhoneNumber
        /// </summary>
        [Category("DialUp Protocol Options", Order = 2)]
        public string LocalPhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets Tone Dialing
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(true)]
        public bool ToneDialing { get; set; }

        /// <summary>
        /// Gets or sets the Duration Between Contact Attempts
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(900000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Range(0, 15300000)]
        public TimeSpan DurationBetweenContactAttempts { get; set; }

        /// <summary>
        /// Gets or sets the Duration Between Contacts Window
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(900000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Range(0, 15300000)]
        public TimeSpan DurationBetweenContactsWindow { get; set; }

        /// <summary>
        /// Gets or sets the time the modem will wait for a response from the panel
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(10000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Range(0, 255000)]
        public TimeSpan ContactResponseTime { get; set; }

        /// <summary>
        /// Gets or sets the retry count of the contact attempt for the modem 
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(3)]
        [Range(0, 255)]
        public int ContactRetryCount { get; set; }

        /// <summary>
        /// Gets or sets the Wait Time Between Contacts
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(30000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Range(0, 255000)]
        public TimeSpan WaitTimeBetweenContacts { get; set; }
        
        /// <summary>
        /// Gets or sets the time the modem will wait for a response from the panel
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(20000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Range(0, 255000)]
        public TimeSpan MessageResponseTime { get; set; }

        /// <summary>
        /// Gets or sets the retry count of the message attempt for the modem 
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(3)]
        [Range(0, 255)]
        public int MessageRetryCount { get; set; }

        /// <summary>
        /// Gets or sets the low priority Alarms Activation Count
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(30)]
        [Range(0, 255)]
        public int LowPriorityAlarmsActivationCount { get; set; }

        /// <summary>
        /// Gets or sets the DialbackOperation
        /// </summary>
        [Category("Installation")]
        [DefaultValue(DialbackOperation.DialupType)]
        public DialbackOperation DialbackOperation { get; set; }

        /// <summary>
        /// Gets or sets the Dialback time
        /// </summary>
        [Category("Advanced")]
        public DateTime DialbackTime { get; set; }

        /// <summary>
        /// Gets or sets the DialupType
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(DialupType.Type3)]
        public DialupType DialupType { get; set; }

        /// <summary>
        /// Gets or sets whether the Dialback time should be random
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(true)]
        public bool RandomDialbackTime { get; set; }

        /// <summary>
        /// Gets or sets whether there should be a dialtone test at midnight
        /// </summary>
        [Category("Advanced")]
        [DefaultValue(true)]
        public bool DialtoneTestAtMidnight { get; set; }

        #endregion
    }
}
