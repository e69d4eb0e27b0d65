/*
 * Message category bit flags on bits 0 to 6; StatusMessages | OutputMessages = 4 | 32 = 36 selects
 * both categories.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum Limited8001MessageFilter
    {
        None = 0,
        ExternalAlarmMessages = 1 << 0,
        InternalAlarmMessages = 1 << 1,
        StatusMessages = 1 << 2,
        ModeChangeMessages = 1 << 3,
        AccessControlMessages = 1 << 4,
        OutputMessages = 1 << 5,
        OtherMessages = 1 << 6
    }
}
