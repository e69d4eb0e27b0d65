/*
 * Physical ports with fixed, non-contiguous numbers: 2 and 5 to 8 have no name, and Ethernet is
 * 11.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopAndPcl)]
    public enum Solrovia8001PhysicalPort
    {
        Undefined = 0,
        ExpansionSlot1 = 1,
        ExpansionSlot2 = 3,
        ExpansionSlot3 = 4,
        ExpansionSlot4OrRS232 = 9,
        ExpansionSlot5OrRS485 = 10,
        Ethernet = 11
    }
}
