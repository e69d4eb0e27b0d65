namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0. LevelN has the value N.
    /// </summary>
    public enum PrinterCommandLevel
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="none")
        /// </summary>
        None,
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="level1")
        /// </summary>
        Level1,
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="level2")
        /// </summary>
        Level2,
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="level3")
        /// </summary>
        Level3
    }
}
