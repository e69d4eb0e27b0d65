/*
 * Gives each panel type a fixed integer code. Members from Undefined to SolroviaEnhancedPanel take
 * implicit values by position, 0 to 65. The Panel41 and Panel81 members set their values
 * explicitly from 66 to 113, so the whole enum is one dense range with no gaps. Because the
 * explicit block is pinned at 66, a member inserted before SolroviaEnhancedPanel would push it to
 * 66, the same value as Panel41A.
 */
namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// All values are implicit and dense from Undefined at 0 to SolroviaEnhancedPanel at 65.
    /// Inserting or moving a member renumbers everything after it.
    /// </summary>
    public enum PanelType
    {
        /// <summary>
        /// As the first member with no initialiser, Undefined is 0, so a default-initialised
        /// PanelType reads as Undefined.
        /// </summary>
        Undefined,

        /// <summary>
        /// BankGuard1000V11 is 1 and BankGuard1000V13 is 18, so the two versions are distinct
        /// codes.
        /// </summary>
        BankGuard1000V11,
        Surveyor,
        Challenger,
        ExecutiveSI,
        Custodian,
        ChubbGuard500,
        Omega,

        /// <summary>
        /// The suppression attributes in this enum do not change numbering. AcdBC1OrBC1A is 8 and
        /// EdlAC is 12.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        AcdBC1OrBC1A,

        E62,
        Integrity223Or227,
        Clamp221Or222,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        EdlAC,

        /// <summary>
        /// Centascan is 13, directly after EdlAC at 12.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        Centascan,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        TecomS2XTdl5XX,

        /// <summary>
        /// Solrovia1024 is 15, after TecomS2XTdl5XX at 14. This run ends with Aim at 26.
        /// </summary>
        Solrovia1024,
        IO16,
        DiallerInterface,
        BankGuard1000V13,
        ExecutivePI,
        Executive6800,
        Europlex,
        CountryOmega,
        Ems,
        EmsAim,
        Ems2Aims,
        Aim,

        /// <summary>
        /// EuroplexBoi is 27, directly after Aim at 26.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        EuroplexBoi,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        EuroplexAib,

        EuroplexNib,
        DaltazaUK100,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        Btc,

        /// <summary>
        /// ChallengerV8 is 32 and ChallengerV8Stu is 47, so the Stu variant is a separate code.
        /// </summary>
        ChallengerV8,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        EuroplexSpainAplex,

        /// <summary>
        /// Rtu2000 is 34. EuroplexAibBlk follows this run at 40.
        /// </summary>
        Rtu2000,
        Rtu2000CA,
        SRtu,
        SRtuCA,
        Rtu16Point,
        /// <summary>
        /// Solrovia1060 is 39, closing the run that starts at Rtu2000 at 34.
        /// </summary>
        Solrovia1060,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        EuroplexAibBlk,

        /// <summary>
        /// CryptoGuard is 41 and BTRedcare is 54.
        /// </summary>
        CryptoGuard,
        EuroplexIsrael,
        Diebold,
        Concept2000Stu,
        ChallengerV5P9Stu,
        ChallengerV6Stu,
        ChallengerV8Stu,
        EuroplexSpain3GS,
        DRtu,
        DaltazaUK2000,
        Surguard,
        Radionics,
        DaltazaUK50,
        BTRedcare,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        Securetel,

        /// <summary>
        /// Ademco is 56, counting on from Securetel at 55.
        /// </summary>
        Ademco,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        Scantronic,

        Concept3000,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        Aritech,

        /// <summary>
        /// CidDiallerMezzanine is 60, so GalaxyPanel to HisecPanel take 61 to 64.
        /// </summary>
        CidDiallerMezzanine,
        GalaxyPanel,
        DscPanel,
        PX8Panel,
        HisecPanel,

        /// <summary>
        /// SolroviaEnhancedPanel is 65. New members added after it keep the earlier values
        /// unchanged.
        /// </summary>
        SolroviaEnhancedPanel,

        // Names the Zendenex translators (077) use.
        Panel41A = 66,
        Panel41B = 67,
        Panel41C = 68,
        Panel41D = 69,
        Panel41E = 70,
        Panel41F = 71,
        Panel41G = 72,
        Panel41H = 73,
        Panel41J = 74,
        Panel41K = 75,
        Panel41L = 76,
        Panel41M = 77,
        Panel41N = 78,
        Panel41P = 79,
        Panel41Q = 80,
        Panel41R = 81,
        Panel41S = 82,
        Panel41T = 83,
        Panel41U = 84,
        Panel41V = 85,
        Panel41W = 86,
        Panel41X = 87,
        Panel41Y = 88,
        Panel41Z = 89,
        /// <summary>
        /// Panel81A at 90 follows Panel41Z at 89 directly, and the same 24 letters carry this block
        /// to Panel81Z at 113.
        /// </summary>
        Panel81A = 90,
        Panel81B = 91,
        Panel81C = 92,
        Panel81D = 93,
        Panel81E = 94,
        Panel81F = 95,
        Panel81G = 96,
        Panel81H = 97,
        Panel81J = 98,
        Panel81K = 99,
        Panel81L = 100,
        Panel81M = 101,
        Panel81N = 102,
        Panel81P = 103,
        Panel81Q = 104,
        Panel81R = 105,
        Panel81S = 106,
        Panel81T = 107,
        Panel81U = 108,
        Panel81V = 109,
        Panel81W = 110,
        Panel81X = 111,
        Panel81Y = 112,
        /// <summary>
        /// Panel81Z at 113 is the highest value, so the next free code is 114.
        /// </summary>
        Panel81Z = 113,
    }
}
