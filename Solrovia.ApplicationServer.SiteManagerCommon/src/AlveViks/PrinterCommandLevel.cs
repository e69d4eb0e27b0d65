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
        Level3,
        // Names the translation configuration (066) uses.
        Level1Encoded = 4,
        Level2Protect = 5,
        Level1PlusCardNo = 6,
        Level3Full = 7,
        PLAIN_TEXT = Level1Encoded,
        ESC_PL_PP = Level2Protect,
        ESC_PL_PP_with_Completion_test = Level1PlusCardNo,
        ESC_BCC_ETX = Level3Full,
    }
}
