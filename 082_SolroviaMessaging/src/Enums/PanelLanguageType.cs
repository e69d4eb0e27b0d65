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
        Portuguese
    }
}
