namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// Defines a controller type for the solrovia door controller
    /// </summary>
    /// 
    public enum DoorControllerType
    {
        /// <summary>
        /// None
        /// </summary>
        Unknown = 0, // Do not change this value

        /// <summary>
        /// Solrovia 1061
        /// </summary>
        Solrovia1061 = 1, // Do not change this value

        /// <summary>
        /// Solrovia 1062 Cri Model
        /// </summary>
        Solrovia1062Cri = 2, // Do not change this value

        /// <summary>
        /// Solrovia 1062 Keypad Model
        /// </summary>
        Solrovia1062Keypad = 3, // Do not change this value

        /// <summary>
        /// Solrovia 1064 Cri
        /// </summary>
        Solrovia1064Cri = 4, // Do not change this value

        /// <summary>
        /// Solrovia 1067 Cri
        /// </summary>
        Solrovia1067Cri = 5, // Do not change this value

        /// <summary>
        /// Solrovia 1076 Cri
        /// </summary>
        Solrovia1076Cri = 6, // Do not change this value

        /// <summary>
        /// WyReless controller.
        /// </summary>
        Wyreless = 7,   // Do not change this value

        /// <summary>
        /// Timecon controller.
        /// </summary>
        Timecon = 8,   // Do not change this value

        /// <summary>
        /// Aperio controller.
        /// </summary>
        Aperio = 9,   // Do not change this value

        /// <summary>
        /// Virtual Door
        /// </summary>
        VirtualDoor = 10,   // Do not change this value

        /// <summary>
        /// Alarm Areas
        /// </summary>
        AlarmAreas = 11,   // Do not change this value

        /// <summary>
        /// EyeLock Access
        /// </summary>
        EyelockAccess = 12, // Do not change this value

        /// <summary>
        /// Solrovia 8601 Cri
        /// </summary>
        Solrovia8601Cri = 13, // Do not change this value

        /// <summary>
        /// Likon
        /// </summary>
        Likon = 14, // Do not change this value

        /// <summary>
        /// Solrovia 8501
        /// </summary>
        Solrovia8501 = 15, // Do not change this value
        RelockVariable = 16,

        // Reader interfaces the data access (038) keys by physical id on uploads.
        Reader = 17,
        ReaderFactoryMode = 18,
        Interface9600Baud = 19,
        Pac451Extender = 20,
        // Names the translation configuration (066) uses.
        Solrovia1067 = 21,
        CRI = 22,
        Solrovia1062 = 23,
        Solrovia8361 = 24,
        EyeLock = 25,
        NotDefined = 26,
        Wyrelss = 27,
        DigitalAperio = 28,
        SBV = 29,
        SolroviaLikon = 30,
    }
}
