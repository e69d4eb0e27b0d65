/*
 * Bit flags for input events to report: isolate changes, alarm and restore.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum AlarmReportingFilterInput
    {
        None = 0,
        InputIsolateDeisolate = 1 << 0,
        InputAlarm = 1 << 1,
        InputRestore = 1 << 2
    }
}
