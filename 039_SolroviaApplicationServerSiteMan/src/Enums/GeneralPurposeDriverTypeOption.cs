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
        HisecThorGuard = 10
    }
}
