/*
 * Holds staff permissions as bit flags that can be combined, each member taking its own power of
 * two.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// With Flags, ToString lists combined members, so AllowAtmMode | AllowTestMode, value 5,
    /// prints both names.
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
        AllowModeChanges =128,
        // Names the translation configuration (066) uses.
        AlarmCancel = 256,
        AtmAccess = 512,
        ChangeMode = 1024,
        LateWork = 2048,
        PinManagement = 4096,
        SingleAreaLogOn = 8192,
        StaffIsolate = 16384,
        TestMode = 32768,
        AllowAlarmCancel = 65536,
        AllowAtmAccess = 131072,
        AllowSingleAreaLogOn = 262144,
        AllowChangeMode = 524288,
    }
}
