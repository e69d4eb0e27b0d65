/*
 * Physical port numbers match Solrovia8001PhysicalPort, so a cast between the two keeps each slot.
 * Only 11 changes name, Ethernet there and Ethernet1 here, and 12 exists only here.
 */
using Solrovia.Configuration.ConfigurationCommon;
namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Same numbering as Solrovia8001PhysicalPort, plus Ethernet2 = 12.
    /// </summary>
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Solrovia8002PhysicalPort
    {
        Undefined        = 0,
        ExpansionSlot1   = 1,
        ExpansionSlot2   = 3,
        ExpansionSlot3   = 4,
        ExpansionSlot4OrRS232  = 9,
        ExpansionSlot5OrRS485  = 10,
        Ethernet1        = 11,
        Ethernet2        = 12
    }
}
