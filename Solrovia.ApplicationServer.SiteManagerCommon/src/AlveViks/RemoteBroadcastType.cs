namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Local is 0 and is the default.
    /// </summary>
    public enum RemoteBroadcastType
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="local")
        /// </summary>
        Local,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="global")
        /// </summary>        
        Global,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="specific")
        /// </summary>        
        Specific,
        // Names the translation configuration (066) uses.
        System = 3,
        ThisController = 4,
        Single = 5,
        Group = 6,
        All = 7,
    }
}
