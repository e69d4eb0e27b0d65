/*
 * Bit flags for device tamper and offline events, with separate isolate bits.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum AlarmReportingFilterDevice
    {
        None = 0,
        Tamper = 1 << 0,
        TamperIsolate = 1 << 1,
        Offline = 1 << 2,
        OfflineIsolate = 1 << 3
    }
}
