/*
 * Categories as combinable bits from 0x0001 to 0x0400, so Alarm with Fire gives 0x0041. Because
 * None is 0, HasFlag(None) is true for any value.
 */
using System;
namespace Solrovia.Configuration.ConfigurationCommon
{
    [Flags]
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum OutputActivationProfiles
    {
        None      = 0x0000,
        Alarm     = 0x0001,
        Tamper    = 0x0002,
        Fault     = 0x0004,
        Normal    = 0x0008,
        Burglary  = 0x0010,
        Raid      = 0x0020,
        Fire      = 0x0040,
        PreFire   = 0x0080,
        FireFault = 0x0100,
        Environment = 0x0200,
        Suspicion   = 0x0400
    }
}
