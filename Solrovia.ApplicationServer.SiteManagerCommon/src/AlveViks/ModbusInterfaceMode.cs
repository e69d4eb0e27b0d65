namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// BusMaster is 0 and is the default.
    /// </summary>
    public enum ModbusInterfaceMode
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="busMaster")
        /// </summary>
        BusMaster,
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="listenMode")
        /// </summary>        
        ListenMode,
        // Names the translation configuration (066) uses.
        SolroviaClient = 2,
        SolroviaServer = 3,
        SecondaryMode = 4,
        TertiaryMode = 5,
    }
}
