/*
 * Defines integer reason codes with no attributes. None through CommandExpired count implicitly
 * from 0 to 19, and the explicit blocks continue from 20 to 42.
 */
namespace Solrovia.Messaging.Enums
{
    public enum ReasonType : int
    {
        None = 0,
        DataLost,
        Inactive,
        Invalid,
        NotSupported,
        CommandRejected,
        DeviceBusy,
        MessageTooBig,
        DataLostMessageTooBig,
        CpuInBackupMode,
        NoDataAvailable,
        ConfigurationConflict,
        LicensedFeatureNotEnabled,
        Timeout,
        CommandFailed,
        CommandHasNoRoutes,
        CommandRunOutOfRoutes,
        CommandSourceNotAllowedToSendToThisAddress,
        CommandNoTargetAddress,
        CommandExpired,

        // Names the Zendenex translators (077) use.
        CommandConflict = 20,
        CommunicationsError = 21,
        DeviceMessageBufferFull = 22,
        EmcsBusy = 23,
        InvalidData = 24,
        InvalidDataContent = 25,
        InvalidMessage = 26,
        NotEnoughRam = 27,
        NotFound = 28,
        OptimisticLockFailed = 29,
        OutputBankAuthenticationFailed = 30,
        OutputBankDriveStatus = 31,
        OutputBankNotAvailable = 32,
        OutputBankServiceCheckRequired = 33,
        OutputBankTooNearLimit = 34,
        OutputBankUnknown = 35,
        TimeNotSet = 36,

        // Names the IxneDex and Redcare translators (069, 078) use.
        Acknowledged = 37,
        ErrorServerInternalError = 38,
        Rejected = 39,

        // Names the rules engine (065) uses.
        Unknown = 40,
        HardwareFailure = 41,
        // Names the protocol service (054) uses.
        Ok = None,
        DestinationNotAvailable = 42,
    }
}
