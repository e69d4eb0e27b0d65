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
        AutoIsolateTimeScheduleOrModeChange
    }
}
