/*
 * Bit flags for card-access events to report; None clears all, and CardValid | CardExpired = 3.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum AlarmReportingFilterCardAccess
    {
        None = 0,
        CardValid = 1 << 0,
        CardExpired = 1 << 1,
        CardBlocked = 1 << 2,
        CardNotProgrammed = 1 << 3,
        CardInvalidDateTime = 1 << 4,
        CardPassedBack = 1 << 5,
        OtherCardMessage = 1 << 6
    }
}
