namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Trigger is 0x02.
    /// </summary>
    public enum OutputTypeForCardType
    {
        GeneralPurposeOutput = 0x00,
        CctvCamera = 0x01,
        Trigger = 0x02, // CPC 2.3.3 and above
        // Names the translation configuration (066) uses.
        Camera = 3,
        Output = 4,
    }
}
