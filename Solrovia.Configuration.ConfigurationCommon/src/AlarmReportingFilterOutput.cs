/*
 * Bit flags for output events to report: activation changes and isolation changes.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum AlarmReportingFilterOutput
    {
        None = 0,
        OutputActivateDeactivate = 1 << 0,
        OutputIsolateDeisolate = 1 << 1
    }
}
