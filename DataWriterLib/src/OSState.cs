using System;
using System.Runtime.InteropServices;

namespace DataWriterLib
{
    /// <summary>
    /// Tells Windows that the system (and display) must stay awake while encoding runs. Elsewhere the call is
    /// not available and nothing happens.
    /// </summary>
    public static class OSState
    {
        [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState")]
        private static extern ExecutionStateFlag SetThreadExecutionStateNative(ExecutionStateFlag esFlags);

        /// <summary>The previous state, or Error when the call failed or is not available.</summary>
        public static ExecutionStateFlag SetThreadExecutionState(ExecutionStateFlag flags)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return ExecutionStateFlag.Error;
            return SetThreadExecutionStateNative(flags);
        }
    }
}
