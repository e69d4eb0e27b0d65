namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// All values are implicit and dense from Undefined at 0 to SolroviaEnhancedPanel at 65.
    /// Inserting or moving a member renumbers everything after it.
    /// </summary>
    public enum PanelType
    {
        Undefined,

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

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        EuroplexBoi,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        EuroplexAib,

        EuroplexNib,
        DaltazaUK100,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        Btc,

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

        Ademco,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        Scantronic,

        Concept3000,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dictionary.")]
        Aritech,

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
    }
}
