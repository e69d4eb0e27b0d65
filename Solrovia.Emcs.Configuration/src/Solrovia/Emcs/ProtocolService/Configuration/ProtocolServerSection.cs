namespace Solrovia.Emcs.ProtocolService.Configuration
{
    using System;
    using System.Configuration;
    using System.Globalization;

    using Solrovia.Diagnostics;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Messaging;
    using Solrovia.Server;

    /// <summary>
    ///     Defines protocol server configuration.
    /// </summary>
    [Serializable]
    public class ProtocolServerSection : ServerConfigurationSection, IProtocolServiceConfiguration
    {
        /// <summary>
        ///     Defines name for protocol server configuration section
        /// </summary>
        public const string SectionName = "ProtocolServer";

        /// <summary>
        /// Resets every setting the section exposes to its built-in value, so a fresh section has a
        /// value for each key that the getters below read without a fallback.
        /// StatusUpdateFrequency, CriticalLevel and the message queue settings are not set here.
        /// </summary>
        public void Default()
        {
            AllowUnknownDeviceConnection = true;
            // Twenty seconds of silence before a device is counted as disconnected and its
            // connection closed.
            DisconnectTime = new TimeSpan(0, 0, 20);
            LogBroadcastResponses = false;
            MaxDeviceConnections = 200;
            PerformanceCounterEnabled = false;
            SystemId = 0;
            // Twenty-four hours, so the base station time is set once a day.
            BaseStationTimeSetFrequency = new TimeSpan(24, 0, 0);
            LineCardsInformation = string.Empty;
        }

        /// <summary>
        ///     Gets or sets a value indicating whether we should allow connections from unknown devices.
        /// </summary>
        public bool AllowUnknownDeviceConnection
        {
            // bool.Parse throws when the key is missing or the text is not "True" or "False" (case
            // is ignored). Default() must run, or the file must hold the key, before this is read.
            get { return bool.Parse(Settings["AllowUnknownDeviceConnection"]); }

            set { Settings["AllowUnknownDeviceConnection"] = value.ToString(); }
        }

        /// <summary>
        ///     Gets the current configuration instance.
        /// </summary>
        public new static ProtocolServerSection Current
        {
            // The cast relies on GetSection being given this type, so the returned object is a
            // ProtocolServerSection.
            get { return (ProtocolServerSection)ServerConfigurationManager.GetSection(SectionName, typeof(ProtocolServerSection)); }
        }

        /// <summary>
        ///     Gets or sets time before device is considered disconnected and connection is closed.
        /// </summary>       
        public TimeSpan DisconnectTime
        {
            // TimeSpan.Parse reads the current culture, while the setter writes the invariant "c"
            // form ("00:00:20" for twenty seconds). Both forms agree for whole days, hours,
            // minutes and seconds.
            get { return TimeSpan.Parse(Settings["DisconnectTime"]); }

            set { Settings["DisconnectTime"] = value.ToString(); }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether we should log all responses that come in as a result of
        ///     broadcasts.
        /// </summary>
        /// <remarks>
        ///     Typically disabled except for testing or debugging purposes as it tends to create a lot of log 
        ///     noise when enabled.
        /// </remarks>
        public bool LogBroadcastResponses
        {
            get { return bool.Parse(Settings["LogBroadcastResponses"]); }

            set { Settings["LogBroadcastResponses"] = value.ToString(); }
        }

        /// <summary>
        ///     Gets or sets maximum number of pending connections to establish.
        /// </summary>
        public int MaxDeviceConnections
        {
            // Numbers are read and written with the invariant culture, so the stored text does not
            // change with the server's regional settings.
            get { return int.Parse(Settings["MaxDeviceConnections"], CultureInfo.InvariantCulture); }

            set { Settings["MaxDeviceConnections"] = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether performance counter is enabled or not
        /// </summary>
        public bool PerformanceCounterEnabled
        {
            // The stored key is "PerfCounterEnabled", not the property name. Any file that sets
            // this value has to use that key.
            get { return bool.Parse(Settings["PerfCounterEnabled"]); }

            set { Settings["PerfCounterEnabled"] = value.ToString(); }
        }

        /// <summary>
        ///     Gets or sets the system ID number used by the device interface for this device.
        /// </summary>
        /// <remarks>
        ///     The ProtocolServer, and all other configured 'system', are assigned a unique systemId.
        ///     The protocol service only makes connections to, and disconnects connected devices,
        ///     where the device threads'systemId's match.
        /// </remarks>
        public int SystemId
        {
            // Only devices whose systemId matches this value are connected or disconnected, so
            // each configured system needs its own number.
            get { return int.Parse(Settings["SystemId"], CultureInfo.InvariantCulture); }

            set { Settings["SystemId"] = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        ///     Gets or sets the base station control module time set frequency.
        /// </summary>
        public TimeSpan BaseStationTimeSetFrequency
        {
            get { return TimeSpan.Parse(Settings["BaseStationTimeSetFrequency"]); }

            set { Settings["BaseStationTimeSetFrequency"] = value.ToString(); }
        }

        /// <summary>
        ///     Gets or sets the frequency at which the status commands are issued to the site.
        /// </summary>
        public TimeSpan StatusUpdateFrequency
        {
            get
            {
                string value;

                // This is an optional key. When it is absent the getter falls back to five minutes
                // instead of throwing.
                if (Settings.TryGetValue("StatusUpdateFrequency", out value))
                    return TimeSpan.Parse(value);
                return new TimeSpan(0, 5, 0);
            }

            set { Settings["StatusUpdateFrequency"] = value.ToString(); }
        }

        /// <summary>
        ///     Gets or sets the line cards information.
        /// </summary>
        public string LineCardsInformation
        {
            get
            {
                // Absent means empty, so callers never receive null from this getter.
                if (!Settings.ContainsKey("LineCardsInformation"))
                    return string.Empty;

                return Settings["LineCardsInformation"];
            }

            // If value is null, the ToString call throws NullReferenceException. Pass string.Empty
            // to clear the setting.
            set { Settings["LineCardsInformation"] = value.ToString(); }
        }

        /// <summary>
        ///     Gets or sets the current critical level for the service. Only messages whose level
        ///     is higher than this will not be discarded.
        /// </summary>
        public CriticalLevel CriticalLevel
        {
            // Enum.Parse is case-sensitive here and throws when the key is missing or the name is
            // unknown. Default() does not set this key.
            get { return (CriticalLevel)Enum.Parse(typeof(CriticalLevel), Settings["CriticalLevel"]); }

            set { Settings["CriticalLevel"] = value.ToString(); }
        }

        /// <summary>
        ///     Gets or sets the message queue size.
        /// </summary>
        public int MessageQueueSize
        {
            // Default() sets none of the three queue settings, so each of them must be present in
            // the stored configuration.
            get { return int.Parse(Settings["MessageQueueSize"], CultureInfo.InvariantCulture); }

            set { Settings["MessageQueueSize"] = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        ///     Gets or sets the message queue upper threshold.
        /// </summary>
        public int MessageQueueUpperThreshold
        {
            get { return int.Parse(Settings["MessageQueueUpperThreshold"], CultureInfo.InvariantCulture); }

            set { Settings["MessageQueueUpperThreshold"] = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        ///     Gets or sets the message queue lower threshold.
        /// </summary>
        public int MessageQueueLowerThreshold
        {
            get { return int.Parse(Settings["MessageQueueLowerThreshold"], CultureInfo.InvariantCulture); }

            set { Settings["MessageQueueLowerThreshold"] = value.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
