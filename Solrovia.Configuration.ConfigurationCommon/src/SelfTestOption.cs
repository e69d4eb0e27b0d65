/*
 * Self-test triggers as combinable bits; WhenAreaArms with WhenEnteringTestMode gives 0x05, and
 * None at 0 means no trigger.
 */
using System;
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    [Flags]
    public enum SelfTestOption
    {
        None = 0x00,
        WhenAreaArms = 0x01,                //self-test-when-armed
        WhenAreaDisarms = 0x02,             //self-test-when-disarmed
        WhenEnteringTestMode = 0x04         //self-test-when-test-mode
    }
}
