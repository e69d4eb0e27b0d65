namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no status change.
    /// </summary>
    public enum CardStatusType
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
        LongCheckOut = 3,
        CheckIn = 4,
        Add = 5,
        Delete = 6,
    }
}
