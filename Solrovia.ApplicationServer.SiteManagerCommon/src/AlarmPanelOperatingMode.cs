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
        EnhancedMode = 1,
        // Names the translation configuration (066) uses.
        Enhanced = 2,
        SolroviaEnhanced = 3,
        EnhancedAlarmPanel = 4,
        ThirtyTwoAreaMode = 5,
        Mode1024 = 6,
        Advanced = 7,
        EnhanceMode = 8,
    }
}
