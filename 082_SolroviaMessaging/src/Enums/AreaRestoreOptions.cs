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
    }
}
