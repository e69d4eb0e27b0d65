/*
 * High-priority alarm kinds as bit flags written as decimal powers of two from 1 to 4096; Warnings
 * | KeypadDuress, for example, is 1 + 8 = 9.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum HighPriorityAlarmType
    {
        None = 0,
        Warnings = 1,
        DeviceTamper = 2,
        DeviceOffline = 4,
        KeypadDuress = 8,
        ModeChange = 16,
        SubmodeChange = 32,
        LateToClose = 64,
        FinalSet = 128,
        CardAccess = 256,
        PinError = 512,
        ValidCard = 1024,
        InvalidCard = 2048,
        CardAccessDuress = 4096
    }
}
