namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// The isolate cause type.
    /// </summary>
    public enum IsolateCauseType
    {
        /// <summary>
        /// The point remotely isolated.
        /// </summary>
        PointRemotelyIsolated,
        
        /// <summary>
        /// The point locally isolated.
        /// </summary>
        PointLocallyIsolated,
        
        /// <summary>
        /// The auto isolate suspect device.
        /// </summary>
        AutoIsolateSuspectDevice,
        
        /// <summary>
        /// The auto isolate override alarm seal.
        /// </summary>
        AutoIsolateOverrideAlarmSeal,
        
        /// <summary>
        /// The auto isolate failed test mode.
        /// </summary>
        AutoIsolateFailedTestMode,
        
        /// <summary>
        /// The auto isolate failed self test.
        /// </summary>
        AutoIsolateFailedSelfTest,
        
        /// <summary>
        /// The no reason specified.
        /// </summary>
        NoReasonSpecified,
        
        /// <summary>
        /// The auto isolate anti false time expiry.
        /// </summary>
        AutoIsolateAntiFalseTimeExpiry,

        /// <summary>
        /// The auto isolate time schedule or mode change.
        /// </summary>
        AutoIsolateTimeScheduleOrModeChange,

        // Names the Zendenex translators (077) use.
        AlarmValueExceeded = 9,
        ControllerPollingFault = 10,
        DefaultAlarmValueExceeded = 11,
        EnteringCancelAuthorised = 12,
        EnteringFieldEngineer = 13,
        EnteringManager = 14,
        EnteringOperator = 15,
        EnteringResident = 16,
        EnteringSecurityOfficer = 17,
        EnteringWorkman = 18,
        EvalGeneratedAlarm = 19,
        ExceededMaximumThreshold = 20,
        ModuleFailure = 21,
        NotAcceptedByController = 22,
        NotPresent = 23,
        Unknown = 24,
        UserActivated = 25,
    }
}
