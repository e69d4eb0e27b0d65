namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// None is 0 and every other reason is positional, so new reasons must be appended.
    /// </summary>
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
    }
}
