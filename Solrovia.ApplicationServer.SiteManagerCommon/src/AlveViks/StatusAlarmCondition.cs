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
        BatteryLow,
        // Names the translation configuration (066) uses.
        Alarmed = 7,
        Alarm = 8,
        PrivateAlarm = 9,
        TrblAlarm = 10,
        MaskAlarm = 11,
        NonAlarm = 12,
        NonPrivateAlarm = 13,
        ALARM = 14,
        CONDITION = 15,
        ANTI_MASKING = 16,
        TAMPER = Tamper,
        DISCONNECTED = 18,
        MASKED = 19,
        STICKY = 20,
    }
}
