/*
 * Permission bit flags for alarm users; bit 0 is unassigned, so PinManagement is 2 and ModeChange
 * is 128.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum AlarmUser8001Permission
    {
        None = 0,
        PinManagement = 1 << 1,
        TestMode = 1 << 2,
        SingleArea = 1 << 3,
        AlarmRestore = 1 << 4,
        Isolate = 1 << 5,
        LateWork = 1 << 6,
        ModeChange = 1 << 7,
    }
}
