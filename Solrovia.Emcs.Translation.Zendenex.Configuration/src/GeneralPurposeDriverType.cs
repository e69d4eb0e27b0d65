/*
 * Driver codes run as plain integers from 0 to 32 with no gaps and no shared values.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Driver code; values are plain integers that end at 10.
    /// </summary>
    public enum GeneralPurposeDriverType
    {
        /// <summary>
        /// None is 0, the value a zeroed field starts with.
        /// </summary>
        None = 0,
        Europlex = 1,
        Tecom = 2,
        Sia = 3,
        Stu = 4,
        Dialler = 5,
        LogFile = 6,
        Galaxy = 7,
        Dsc = 8, // v8.2.1
        Instrotech = 9,
        Hisec = 10,
        // Names the translation configuration (066) uses.
        FilterDeltaDsm7812Interogate = 11,
        Imageware = 12,
        FilterTinelDLD103 = 13,
        ExpressIdPim = 14,
        FilterInterlockProKey = 15,
        FilterInterlockSelectorKey = 16,
        FilterInterlockTumbler = 17,
        FrequentTx = 18,
        Rdm = 19,
        Temperature = 20,
        VoiceAnnunciator = 21,
        AD22_Addressed = 22,
        IPC_EaStAcs_ALARM_RECEIVER = 23,
        IPC_IDAL = 24,
        StraightForwardTransparent = 25,
        WestroniceWestar = 26,
        Solution5 = 27,
        SyscorBio = 28,
        GE4880XM_IDS = 29,
        GDP_Rinker = 30,
        AD22N = 31,
        /// <summary>
        /// KoniagAD22N (32) is the highest code, so a stored value above 32 casts to an unnamed
        /// member.
        /// </summary>
        KoniagAD22N = 32,
    }
}
