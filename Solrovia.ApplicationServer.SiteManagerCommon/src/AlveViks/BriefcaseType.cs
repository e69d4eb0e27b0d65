namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Unlimited is 0. Duration implies a time limit held elsewhere.
    /// </summary>
    public enum BriefcaseType
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="unlimited")
        /// </summary>
        Unlimited,
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="duration")
        /// </summary>
        Duration,
        // Names the translation configuration (066) uses.
        Time = 2,
        Permanent = 3,
    }
}
