namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the different types of causes.
    /// </summary>
    public enum CauseType
    {
        /// <summary>
        /// No cause.
        /// </summary>
        None = 0,

        /// <summary>
        /// Cause is activation.
        /// </summary>
        Activation = 1,

        /// <summary>
        /// Cause is anti false timer.
        /// </summary>
        AntiFalseTimer = 2,

        /// <summary>
        /// Cause is failed self test.
        /// </summary>
        FailedSelfTest = 3,

        /// <summary>
        /// Cause is failed test mode.
        /// </summary>
        FailedTestMode = 4,

        /// <summary>
        /// Cause is local command.
        /// </summary>
        LocalCommand = 5,

        /// <summary>
        /// Cause is mode task.
        /// </summary>
        ModeTask = 6,

        /// <summary>
        /// Cause is override.
        /// </summary>
        Override = 7,

        /// <summary>
        /// Cause is remote command.
        /// </summary>
        RemoteCommand = 8,

        /// <summary>
        /// Cause is suspect.
        /// </summary>
        Suspect = 9,

        /// <summary>
        /// Cause is timer expired.
        /// </summary>
        TimerExpired = 10,

        /// <summary>
        /// Cause is time schedule.
        /// </summary>
        TimeSchedule = 11,

        // Names the server parts use.
        Unspecified = None,
        External = 12,
    }
}
