/*
 * Network status codes as one enum. The members written in hex run from 0x00 to 0x2B (0 to 43),
 * and the members written in decimal continue from 44 to 52. The whole set covers 0 to 52 with no
 * gaps and no duplicate values. Every member has an explicit value, so moving a line changes
 * nothing, but editing a number changes which raw code maps to that name.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// The underlying type is int, so a raw code outside 0 to 52 still casts to this enum without
    /// error. Only a check such as Enum.IsDefined tells such a code apart from a named one.
    /// </summary>
    public enum NetworkStatusType
    {
        NetworkElementRestart = 0x00,
        DialupTestFailed = 0x01,
        DialupTestPassed = 0x02,
        DeviceCheckCodeFail = 0x03,
        DeviceTypeInvalid = 0x04,
        CommunicationsResetOrError = 0x05,
        DatabaseError = 0x06,
        InvalidIdOrPassword = 0x07,
        DatabaseUpdated = 0x08,
        BadSoftwareVersionNumber = 0x09,
        PrimaryCpuStartingAsMaster = 0x0A,
        SecondaryCpuStartingAsMaster = 0x0B,
        X25PacketLevelRestart = 0x0C,
        X25PacketLevelDiagnostic = 0x0D,
        DatabaseErrorNotCorrectableDatabaseInvalid = 0x0E,
        ParametersResetToDefaultValues = 0x0F,
        NoHeartbeatResponse = 0x10,
        InvalidHeartbeatResponse = 0x11,
        HeartbeatKeyUpdated = 0x12,
        StartingPrimaryCpuOperationInBackupCpuSystem = 0x13,
        RevertingToBackupCpuOperationInBackupCpuSystem = 0x14,
        PortIsLoopedBackOrBeingEchoed = 0x15,
        SystemBeacon = 0x16,
        SoftwareDownloadedOkay = 0x17,
        SoftwareDownloadFailed = 0x18,
        RtuSummaryInformationAvailable = 0x19,
        EepromUpdated = 0x1A,
        SoftwareRestartsToRtuCompleted = 0x1B,
        SoftwareDownloadsToRtuCompleted = 0x1C,
        SoftwareDownloadsToRtuFailedOrAborted = 0x1D,
        ExcessiveMessageErrorsFromACard = 0x1E,
        MessageQueueNearLimitForExcessiveTime = 0x1F,
        MessageForCardDeletedDueToNotBeingAcknowledgedForExcessiveTime = 0x20,
        SoftwareCopiedOkay = 0x21,
        SoftwareCopyFailed = 0x22,
        SoftwareInvalidatedOkay = 0x23,
        SoftwareInvalidationFailed = 0x24,
        TimeChanged = 0x25,
        ConfigurationChanged = 0x26,
        GeneralStatusReport = 0x27,
        X25PacketLevelRestartConfirm = 0x28,
        SupervisorMessage = 0x29,
        TimeAndDateInformationCorrupted = 0x2A,
        /// <summary>
        /// UserLogOn is 0x2B, which is decimal 43. The decimal block below starts at 44, so the two
        /// blocks meet without overlapping.
        /// </summary>
        UserLogOn = 0x2B,

        // Names the Zendenex translators (077) use.
        AuxContactOpen = 44,
        /// <summary>
        /// A new member added after OverCurrent needs 53 or higher to avoid sharing a value with an
        /// existing name.
        /// </summary>
        BaseStationAuxBatteryChargerMalfunction = 45,
        BaseStationAuxBatteryChargerOff = 46,
        BaseStationCommunicationsFailure = 47,
        ChassisIntrusion = 48,
        CommunicationsActivity = 49,
        LowBaseStationAuxBatteryVoltage = 50,
        MidLevelCommunicationsFailure = 51,
        OverCurrent = 52,
    }
}
