namespace Solrovia.ApplicationServer.Common.CommandManagement.Enums
{
    /// <summary>
    /// Types of restart of firmware
    /// </summary>
    public enum FirmwareRestartType
    {
        /// <summary>
        /// Latest version (selects automatically between active and standby versions)
        /// </summary>
        LatestVersion = 0,

        /// <summary>
        /// Current active version
        /// </summary>
        ActiveVersion = 1,

        /// <summary>
        /// Current standby version
        /// </summary>
        StandbyVersion = 2
    }
}
