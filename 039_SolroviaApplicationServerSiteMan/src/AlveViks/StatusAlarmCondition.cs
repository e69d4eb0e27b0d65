namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// All is 0, so a default value matches every condition.
    /// </summary>
    public enum StatusAlarmCondition
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="all")
        /// </summary>
        All,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="offNormal")
        /// </summary>        
        OffNormal,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="troubleOpen")
        /// </summary>        
        TroubleOpen,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="troubleShort")
        /// </summary>        
        TroubleShort,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="tamper")
        /// </summary>        
        Tamper,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="trouble")
        /// </summary>        
        Trouble,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="batteryLow")
        /// </summary>        
        BatteryLow
    }
}
