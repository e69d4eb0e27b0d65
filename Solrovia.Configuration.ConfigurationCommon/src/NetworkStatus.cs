/*
 * Network failure and fallback states as single bits that combine, so PhysicalLevelFail with
 * LinkLevelFail gives 0x05. Bit 0x10 has no member, and with no zero member an empty set prints as
 * 0.
 */
using System;

namespace Solrovia.Configuration.ConfigurationCommon
{
    [Flags]
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum NetworkStatus
    {
        PhysicalLevelFail = 0x00000001,         // physicallevel-fail
        NetworkDriverFail = 0x00000002,         // networkdriver-fail
        LinkLevelFail = 0x00000004,             // linklevel-fail
        SessionLevelFail = 0x00000008,          // sessionlevel-fail
        SystemOnDialup = 0x00000020,            // system-on-dialup
        DialupFailed = 0x00000040,              // dialup-failed
        SecondaryActive = 0x00000080            // secondary-active
    }
}
