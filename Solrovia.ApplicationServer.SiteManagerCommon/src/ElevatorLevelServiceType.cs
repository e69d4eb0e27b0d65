namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// Elevator level service type
    /// </summary>
    public enum ElevatorLevelServiceType
    {
        /// <summary>
        /// Level 1 to 16
        /// </summary>
        Level1To16 = 0, // Do not change

        /// <summary>
        /// Level 17 to 32
        /// </summary>
        Level17To32 = 1, // Do not change

        /// <summary>
        /// Level 33 to 48
        /// </summary>
        Level33To48 = 2, // Do not change

        /// <summary>
        /// Level 49 to 64
        /// </summary>
        Level49To64 = 3, // Do not change

        /// <summary>
        /// Level 65 to 80
        /// </summary>
        Level65To80 = 4, // Do not change

        /// <summary>
        /// Level 81 to 96
        /// </summary>
        Level81To96 = 5, // Do not change

        /// <summary>
        /// Level 97 to 112
        /// </summary>
        Level97To112 = 6, // Do not change

        /// <summary>
        /// Level 113 to 128
        /// </summary>
        Level113To128 = 7, // Do not change
        // Names the translation configuration (066) uses.
        Floor1To16 = 8,
        Floor17To32 = 9,
        Floor33To48 = 10,
        Floor49To64 = 11,
        Floor65To80 = 12,
        Floor81To96 = 13,
        Floor97To112 = 14,
        Floor113To128 = 15,
    }
}
