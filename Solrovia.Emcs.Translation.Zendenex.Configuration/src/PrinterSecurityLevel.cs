namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Levels rise from 1 to 3, and None (0) is what an unset field holds.
    /// </summary>
    public enum PrinterSecurityLevel
    {
        None = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        // Names the translation configuration (066) uses; the block holds the level in two bits (0 to 3).
        Level1Encoded = 0,
        Level2Protect = 1,
        Level1PlusCardNo = 2,
        Level3Full = 3,
        LEVEL_1_eSOLROVIA_MODE = Level1Encoded,
        LEVEL_2_eSOLROVIA_MODE = Level2Protect,
        LEVEL_3_eSOLROVIA_MODE = Level1PlusCardNo,
        LEVEL_4_eSOLROVIA_MODE = Level3Full,
    }
}
