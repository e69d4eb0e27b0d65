/*
 * Bit flags for network status in alarm macros, combined with bitwise OR; for example,
 * LinkLevelAlarm | OnDialup gives 0x24.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    [Flags]
    public enum AlarmMacroNetworkStatus
    {
        None = 0x00,
        PhysicalLevelAlarm = 0x01,
        DriverLevelAlarm = 0x02,
        LinkLevelAlarm = 0x04,
        SessionLevelAlarm = 0x08,
        /// <summary>
        /// Bit 0x10 has no name, so OnDialup follows SessionLevelAlarm with a gap.
        /// </summary>
        OnDialup = 0x20,
        DialAlarm = 0x40,
        SecondaryActive = 0x80,
        // Names the translation configuration (066) uses.
        Offline = 256,
        /// <summary>
        /// Offline, just above, starts at 0x100, and each later flag doubles up to 0x200000, so a
        /// value holding any of them is 256 or more.
        /// </summary>
        CardFault = 512,
        LinkBroken = 1024,
        RemoteFault = 2048,
        Reset = 4096,
        DialFault = 8192,
        NoAnswer = 16384,
        CardholdersDatabaseDisconnected = 32768,
        GlobalAntiPassbackDisconnected = 65536,
        GlobalLockdownDisconnected = 131072,
        ControllerToSMPDisconnectedMajorAlarm = 262144,
        LocalAntiPassbackDisconnected = 524288,
        NormalNetworkConnected = 1048576,
        ControllerToControllerDisconnected = 2097152,
    }
}
