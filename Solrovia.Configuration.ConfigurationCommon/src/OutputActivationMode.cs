namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <remarks>
    /// Obsoleted in AlarmOps1.12 - see <code>OutputActivationProfiles</code> for implementation
    /// </remarks>
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum OutputActivationMode
    {
        /// <summary>
        /// Values are positional from None = 0, so members cannot be inserted or reordered without
        /// changing them.
        /// </summary>
        None,
        ActivateWhenArmed,  // 8001 - Active When Area is Armed
        Activate24H,        // 8001 - Active 24H
        PulseWhenArmed,     // 8001 - Pulse When Area Is Armed
        Pulse24H,           // 8001 - Pulse 24H
        EntryDelay,
        ExitDelay,
        EntryExitDelay,
        EntryWarning,
        ExitWarning,
        EntryExitWarning,
        AreaArmed,
        AreaDisarmed,
        ReadyToArm,
        UnableToArm,
        Isolated,
        Soaked,
        Tamper,
        Fault,
        AlarmConfirmed
    }
}
