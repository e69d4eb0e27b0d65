namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Same members and keys as CardStatusType, but a separate type. Do not cast between the two.
    /// </summary>
    public enum LockerStatusType
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="none")
        /// </summary>
        None,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="block")
        /// </summary>        
        Block,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="unblock")
        /// </summary>        
        Unblock,
        // Names the translation configuration (066) uses.
        Normal = 3,
        Alarm = 4,
        Lock = 5,
        Unlock = 6,
    }
}
