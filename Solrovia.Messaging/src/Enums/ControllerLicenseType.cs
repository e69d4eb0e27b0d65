namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enum that represents can be used to represent types of Controller licenses.
    /// </summary>
    public enum ControllerLicenseType
    {
        /// <summary>
        /// No license.
        /// </summary>
        None = 0,

        /// <summary>
        /// Licensed for Ethernet.
        /// </summary>
        Ethernet = 1,

        /// <summary>
        /// Licensed for Access Control.
        /// </summary>
        AccessControl = 2,

        /// <summary>
        /// Licensed for Alarm Panels.
        /// </summary>
        AlarmPanel = 3,

        /// <summary>
        /// Licensed for Elevator HLI.
        /// </summary>
        ElevatorHli = 4,

        /// <summary>
        /// Licensed for Irisys Protocol.
        /// </summary>
        IrisysProtocol = 5,

        /// <summary>
        /// Licensed for Dual reporting.
        /// </summary>
        DualReporting = 6,

        /// <summary>
        /// Licensed for Multicard format.
        /// </summary>
        MulticardFormat = 7,

        /// <summary>
        /// Licensed for PTZ.
        /// </summary>
        Ptz = 8,

        /// <summary>
        /// Licensed for Inovonics.
        /// </summary>
        Inovonics = 9,

        /// <summary>
        /// Licensed for Host HLI.
        /// </summary>
        HostHli = 10,

        /// <summary>
        /// Licensed for remote maintenance.
        /// </summary>
        RemoteMaintenance = 11,

        /// <summary>
        /// Licensed for generic DVR interface.
        /// </summary>
        GenericDvrInterface = 12,

        /// <summary>
        /// Licensed for enhanced PAP.
        /// </summary>
        EnhancedPapInterface = 13,

        /// <summary>
        /// Licensed for peer to peer communications.
        /// </summary>
        PeerToPeer = 14,

        /// <summary>
        /// Licensed for medium memory model.
        /// </summary>
        MemoryModelMedium = 15,

        /// <summary>
        /// Licensed for large memory model.
        /// </summary>
        MemoryModelLarge = 16,

        /// <summary>
        /// Licensed for IP camera expansion.
        /// </summary>
        IPCameraCount = 100,

        /// <summary>
        /// Licensed for card reader interface expansion.
        /// </summary>
        CardReaderInterfaceCount = 101,

        /// <summary>
        /// Used when all licenses need to be explicitly disabled.
        /// </summary>
        DisableAll = 255,

        // Names the Zendenex translators (077) use.
        AdvancedFunctions = 102,
        AlarmPointLicense = 103,
        BackupController = 104,
        BackupController10To15 = 105,
        Capabilities = 106,
        ControllerHardwareAlarmDetection = 107,
        DepartmentOption = 108,
        DialupLicense = 109,
        DisasterModeSupport = 110,
        DownloadAllMemory = 111,
        DownloadReadersMemoryLicense = 112,
        EMCS = 113,
        ElevatorMode = 114,
        ElevatorOptionDestination = 115,
        EmcsSecurity = 116,
        GlobalMimic = 117,
        GlobalMimic2 = 118,
        LicenseTypeUndefined = 119,
        MacroOption = 120,
        NoOfDevices = 121,
        NoOfTimedActions = 122,
        NonVolatileAlarmLogging = 123,
        TelephoneConfiguration = 124,
        TimeBasedOption = 125,
        TimeZones = 126,
        TimedExpiryOption = 127,
        YearOption = 128,

        // Names the site configuration objects (039) use.
        LargeMemory = MemoryModelLarge,
        Irisys = IrisysProtocol,
        Multicard = MulticardFormat,
        EnhancedPap = EnhancedPapInterface,
        LicenseElevator = ElevatorHli,
        LicenseDualReporting = DualReporting,
        LicenseInovonics = Inovonics,
        LicenseHostOfflineProcessing = HostHli,
        LicenceRemoteMaintainance = RemoteMaintenance,
        LicenseGenericDvr = GenericDvrInterface,
        LicenseCardReaderInterfaceCount = CardReaderInterfaceCount,

        // Names the protocol-service settings (040) use.
        MemoryLimitError = MemoryModelLarge,
        MemoryLimitWarning = MemoryModelMedium,
    }
}
