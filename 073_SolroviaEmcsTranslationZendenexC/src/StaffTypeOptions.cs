using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Each permission is its own bit, so several can be combined; for example, 3 means
    /// AllowAtmMode plus AllowPinManagement.
    /// </summary>
    [Flags]
    public enum StaffTypeOptions
    {
        None = 0,
        AllowAtmMode = 1,
        AllowPinManagement = 2,
        AllowTestMode =4,   
        AllowLogOnArea = 8,
        AllowAlarmRestore = 16,
        AllowIsolate =32, 
        AllowLateWork = 64,
        AllowModeChanges =128
    }
}
