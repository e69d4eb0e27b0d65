namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary> Type of timeUpdate </summary>
    public enum UpdateTimeType
    {
        /// <summary> 
        /// system to gather station to poll system time from every controller when something changed
        /// </summary>
        OnChange,

        /// <summary> 
        /// system to gather station to poll system time from every controller when requested by operator
        /// </summary>
        OnRequest,

        /// <summary> 
        /// system to gather station to poll system time from every controller 
        /// </summary>
        AfterSpecifiedTime,

        /// <summary> 
        /// Logics to update at midnight
        /// </summary>
        AtMidnight,
        // Names the translation configuration (066) uses.
        Midnight = 4,
        ByAlarmCount = 5,
        Off = 6,
        ByTime = 7,
    }
}
