using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enum that represents can be used to represent types of Controller panels.
    /// </summary>
    public enum ControllerPanelType
    {
        /// <summary>Can not be determined.</summary>
        Undefined = 0,

        /// <summary>Bank Guard 1000 V11.</summary>
        BankGuard1000V11 = 1,

        /// <summary>Executive Surveyor.</summary>
        Surveyor = 2,

        /// <summary>Executive Challenger.</summary>
        Challenger = 3,

        /// <summary>Executive SI.</summary>
        ExecutiveSI = 4,

        /// <summary>Challenger Custodian.</summary>
        Custodian = 5,

        /// <summary>Chubb 500 Guard.</summary>
        ChubbGuard500 = 6,

        /// <summary>Omega.</summary>
        Omega = 7,

        /// <summary>Acd-BC-1-A.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        AcdBC1OrBC1A = 8,

        /// <summary>E62.</summary>
        E62 = 9,

        /// <summary>Integrity 223 or 227.</summary>
        Integrity223Or227 = 10,

        /// <summary>Clamp 221 or 222.</summary>
        Clamp221Or222 = 11,

        /// <summary>Edl-AC.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        EdlAC = 12,

        /// <summary>Centascan.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        Centascan = 13,

        /// <summary>Tecom S2X/TDL5XX.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        TecomS2XTdl5XX = 14,

        /// <summary>Solrovia 1024.</summary>
        Solrovia1024 = 15,

        /// <summary>IO16.</summary>
        IO16 = 16,

        /// <summary>Dialler interface.</summary>
        DiallerInterface = 17,

        /// <summary>Bank Guard 1000 V13.</summary>
        BankGuard1000V13 = 18,

        /// <summary>Executive PI.</summary>
        ExecutivePI = 19,

        /// <summary>Executive6800.</summary>
        Executive6800 = 20,

        /// <summary>Europlex controller.</summary>
        Europlex = 21,

        /// <summary>Country Omega.</summary>
        CountryOmega = 22,

        /// <summary>Ems.</summary>
        Ems = 23,

        /// <summary>Ems or Aim.</summary>
        EmsAim = 24,

        /// <summary>Ems2 or 2xAim.</summary>
        Ems2Aims = 25,

        /// <summary>Aim.</summary>
        Aim = 26,

        /// <summary>Europlex Boi.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        EuroplexBoi = 27,

        /// <summary>Europlex Aib.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        EuroplexAib = 28,

        /// <summary>Europlex Nib.</summary>
        EuroplexNib = 29,

        /// <summary>HsbcUK100.</summary>
        HsbcUK100 = 30,

        /// <summary>Btc.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        Btc = 31,

        /// <summary>Challenger with software version 8.</summary>
        ChallengerV8 = 32,

        /// <summary>Europlex Spanish AP/Le.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        EuroplexSpainAplex = 33,

        /// <summary>RTU-2000.</summary>
        Rtu2000 = 34,

        /// <summary>RTU-2000 CA.</summary>
        Rtu2000CA = 35,

        /// <summary>sRtu.</summary>
        SRtu = 36,

        /// <summary>sRtu CA.</summary>
        SRtuCA = 37,

        /// <summary>Rtu 16 point.</summary>
        Rtu16Point = 38,

        /// <summary>Solrovia 1060.</summary>
        Solrovia1060 = 39,

        /// <summary>Europlex AIB BLK.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        EuroplexAibBlk = 40,

        /// <summary>Crypto Guard.</summary>
        CryptoGuard = 41,

        /// <summary>Europlex Israel.</summary>
        EuroplexIsrael = 42,

        /// <summary>Diebold.</summary>
        Diebold = 43,

        /// <summary>Concept2000Stu.</summary>
        Concept2000Stu = 44,

        /// <summary>Challenger5.9Stu.</summary>
        ChallengerV5P9Stu = 45,

        /// <summary>Challenger6Stu.</summary>
        ChallengerV6Stu = 46,

        /// <summary>Challenger8Stu.</summary>
        ChallengerV8Stu = 47,

        /// <summary>Europlex Spain 3GS.</summary>
        EuroplexSpain3GS = 48,

        /// <summary>DRTU.</summary>
        DRtu = 49,

        /// <summary>HsbcUK2000.</summary>
        HsbcUK2000 = 50,

        /// <summary>Surguard.</summary>
        Surguard = 51,

        /// <summary>Radionics.</summary>
        Radionics = 52,

        /// <summary>HSBC UK 50.</summary>
        HsbcUK50 = 53,

        /// <summary>BT Redcare.</summary>
        BTRedcare = 54,

        /// <summary>Securetel.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        Securetel = 55,

        /// <summary>Ademco.</summary>
        Ademco = 56,

        /// <summary>Scantronic.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        Scantronic = 57,

        /// <summary>Concept 3000.</summary>
        Concept3000 = 58,

        /// <summary>Aritech.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Not worth adding to dict.")]
        Aritech = 59,

        /// <summary>Cid Dialler Mezzanine.</summary>
        CidDiallerMezzanine = 60,

        /// <summary>Galaxy panel.</summary>
        GalaxyPanel = 61,

        /// <summary>Dsc panel.</summary>
        DscPanel = 62,

        /// <summary>Px8 panel.</summary>
        PX8Panel = 63,

        /// <summary>Hisec panel.</summary>
        HisecPanel = 64,

        /// <summary>Solrovia enhanced panel.</summary>
        SolroviaEnhancedPanel = 65,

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
        Panel81Z = 113,

        // Names the operator commands (037) use.
        Pathway_SP_87 = 114,
        Pathway_SP_89 = 115,
    }
}
