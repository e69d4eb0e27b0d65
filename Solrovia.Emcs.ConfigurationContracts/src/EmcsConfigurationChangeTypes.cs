namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;

    /// <summary>
    /// Contains all flags describing what type of values changed in the configuration data.
    /// </summary>
    [Flags]
    public enum EmcsConfigurationChangeTypes
    {
        /// <summary>
        /// No flags value.
        /// </summary>
        None = 0,

        /// <summary>
        /// Flag to indicate if the configured controller object changed.
        /// </summary>
        ControllerObjectChanged = 1,

        /// <summary>
        /// Flag to indicate that blacklisted devices changed.
        /// </summary>
        BlacklistChanged = 2,

        /// <summary>
        /// Flag to indicate that the topography changed.
        /// </summary>
        TopographyChanged = 4,

        /// <summary>
        /// Flag to indicate that all values have changed.
        /// </summary>
        All = ControllerObjectChanged | BlacklistChanged | TopographyChanged,

        /// <summary>
        /// Flag to indicate that the controllers' security data (keys, passwords) changed.
        /// </summary>
        ControllerSecurity = 8,

        /// <summary>
        /// Flag to indicate that the time zones of the sites changed.
        /// </summary>
        SiteTimeZonesUpdate = 16,

        /// <summary>
        /// Flag to indicate that the settings of the protocol service changed.
        /// </summary>
        ProtocolService = 32,

        /// <summary>
        /// Flag to indicate a change held in memory only.
        /// </summary>
        MemoryOnly = 64,

        // The names the monitors and the protocol service use for the same flags.
        Ignore = None,
        KnownDevices = ControllerObjectChanged,
        PortDevices = ControllerObjectChanged,
        BlackList = BlacklistChanged,
        BlacklistSite = BlacklistChanged,
        ControllerBlacklist = BlacklistChanged,
        ControllerBlacklistUpdate = BlacklistChanged,
        LineCardBlacklist = BlacklistChanged,
        Topology = TopographyChanged,
        Ports = TopographyChanged,
        PortConfigurations = TopographyChanged,
        PortConfigurationUpdate = TopographyChanged,
        Communication = TopographyChanged,
        ControllerSecurityData = ControllerSecurity,
        TwoWayEncryptionKeyUpdate = ControllerSecurity,
        TimeZones = SiteTimeZonesUpdate,

        /// <summary>
        /// Flag to indicate that a device changed: its object and its security data.
        /// </summary>
        Device = ControllerObjectChanged | ControllerSecurity
    }
}
