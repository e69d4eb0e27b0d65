/*
 * Interface kinds as single bits 0x01 to 0x10, with Undefined at 0. There is no Flags attribute,
 * so a combined value prints as a number.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum ReaderInterfaceType
    {
        Undefined = 0,
        Wiegand = 0x00000001,         // wiegand
        Magstripe = 0x00000002,       // magstripe
        Pac = 0x00000004,             // pac
        RS485Osdp = 0x00000008,       // rs485-osdp
        RS485OsdpExt = 0x00000010     // rs485-osdp-extended - AlarmPro2.06
    }
}
