namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// Alarm panel operation mode
    /// </summary>
    public enum AlarmPanelOperatingMode
    {
        /// <summary>
        /// Standard mode
        /// </summary>
        StandardMode = 0, // do not change this enum value

        /// <summary>
        /// Enhanced mode
        /// </summary>
        EnhancedMode = 1
    }
}
