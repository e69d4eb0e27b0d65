using System;

namespace DataWriterLib
{
    /// <summary>
    /// flags for the Power Setter
    /// </summary>
    [Flags]
    public enum ExecutionStateFlag : uint
    {
        /// <summary>
        /// Zero value, which is also what SetThreadExecutionState returns when it fails.
        /// </summary>
        Error = 0,

        /// <summary>
        /// Combined with the other flags so the requested state stays in force until it is cleared.
        /// </summary>
        Continuous = 0x80000000,

        SystemRequired = 0x00000001,

        DisplayRequired = 0x00000002,
    }
}
