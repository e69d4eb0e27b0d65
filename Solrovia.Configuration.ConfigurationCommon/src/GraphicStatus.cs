/*
 * Graphic status bit flags on bits 0 to 7; there is no None member, so the zero value has no name.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum GraphicStatus
    {
        NightMode = 1 << 0,

        ZoneAlarm = 1 << 1,

        ZoneIsolated = 1 << 2,

        PartialSeal = 1 << 3,

        TestMode = 1 << 4,

        PowerAlarm = 1 << 5,

        DuressAlarm = 1 << 6,

        NetworkTypeAlarm = 1 << 7
    }
}
