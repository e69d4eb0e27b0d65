namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// The set of available site status types.
    /// </summary>
    public enum SiteStatusType : int
    {
        /// <summary>
        /// The values are explicit, so each status type is fixed regardless of declaration order.
        /// </summary>
        Undefined = 0, // An undefined status type.
        /// <summary>
        /// Changing which categories are included changes what legacy consumers receive.
        /// </summary>
        LegacyStreamingStatus = 1, // Full status types for backwards compatibility, currently includeds: Patches, Tones, ZoneBypass, OutputBypass, ExternalPointBypass.
        ShortStatus = 2, // Site short status.
        ExtendedStatus = 3, // Site extended status.
        VersionStatus = 4, // Data version numbers status (i.e. cache synchronization).
        DeviceTreeStatus = 5, // Device tree status.

        // Names the Zendenex translators (077) use.
        Universal1000Device = 6,
        Universal1000Extended = 7,
        Universal1000Short = 8,

        // Names the status cache (048) uses.
        Short = 9,
    }
}
