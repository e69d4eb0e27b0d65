namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0. Each later member allows more commands, and All is 3.
    /// </summary>
    public enum HliCommandType
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="none")
        /// </summary>        
        None,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="allButCardAccessAndUserPinChanges")
        /// </summary>
        AllButCardAccessAndUserPinChanges,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="allButUserPinChanges")
        /// </summary>        
        AllButUserPinChanges,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="all")
        /// </summary>        
        All,
        // Names the translation configuration (066) uses.
        ReadOnly = 4,
        ReadReset = 5,
        ReadResetOutput = 6,
        Full = 7,
    }
}
