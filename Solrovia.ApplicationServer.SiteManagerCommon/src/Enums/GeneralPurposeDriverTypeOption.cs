namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
    /// <summary>
    /// Defines the DriverType enum
    /// </summary>
    public enum GeneralPurposeDriverTypeOption
    {
        /// <summary>
        /// No Driver
        /// </summary>
        NoDriver = 0,

        /// <summary>
        /// Europlex driver
        /// </summary>
        Europlex = 1,

        /// <summary>
        /// Challenger driver
        /// </summary>
        Challenger = 2,

        /// <summary>
        /// SIA driver
        /// </summary>
        Sia = 3,

        /// <summary>
        /// STU driver
        /// </summary>
        Stu = 4,

        /// <summary>
        /// Dialer Interface driver
        /// </summary>
        DialerInterface = 5,

        /// <summary>
        /// Tftp Logging Port driver
        /// </summary>
        TftpLoggingPort = 6,

        /// <summary>
        /// Galaxy Serial Interface Driver Type
        /// </summary>
        GalaxySerialInterface = 7,

        /// <summary>
        /// Driver Dsc Serial Interface driver
        /// </summary>
        DscSerialInterface = 8,

        /// <summary>
        /// Driver Instrotech Clock Display driver
        /// </summary>
        InstrotechClockDisplay = 9,

        /// <summary>
        /// Hisec Thorguard driver type
        /// </summary>
        HisecThorGuard = 10,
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
        ExelAlarmReceiver = 23,
        IDAL = 24,
        StraightForwardTransparent = 25,
        WestroniceWestar = 26,
        Solution5 = 27,
        SyscorBioTransparent = 28,
        GE4880XM_IDS = 29,
        GDP_Rinker = 30,
        IPC_AD22_AD22N_UNADDRESSED = 31,
        KoniagAD22N = 32,
    }
}
