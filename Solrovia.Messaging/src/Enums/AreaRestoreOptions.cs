namespace Solrovia.Messaging.Enums
{
    using System;

    /// <summary>
    /// Defines the options that apply to the restoral of outputs, inputs and alarms in areas.
    /// </summary>
    [Flags]
    public enum AreaRestoreOptions
    {
        /// <summary>
        /// Used to restore area outputs.
        /// </summary>
        RestoreOutputs = 0x0001,

        /// <summary>
        /// Used to restore area inputs.
        /// </summary>
        RestoreInputs = 0x0002,

        /// <summary>
        /// Used to restore area readers and doors.
        /// </summary>
        RestoreReadersAndDoors = 0x0004,

        // Names the Zendenex translators (077) use.
        None = 0,
        Area = 8,
        InputDevice = 16,
        ResetAreaLatchedAlarms = 32,

        // Names the operator commands (037) use.
        Soak = 33,
    }
}
