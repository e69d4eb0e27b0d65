namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Specifies the panel language type.
    /// </summary>
    public enum PanelLanguageType
    {
        /// <summary>
        /// Values follow declaration order from zero, so English is 0; keep new languages last.
        /// </summary>
        English,
        Chinese,
        Swedish,
        German,
        Hebrew,
        French,
        Spanish,
        Finnish,
        Portuguese,

        // Names the Zendenex translators (077) use.
        Dutch = 9,
        Geman = 10,
        Italian = 11,
        Pharmacy = 12,
        South_African = 13,
        Stratavox = 14,
    }
}
