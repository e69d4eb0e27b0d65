/*
 * Modbus device models numbered 0 to 9. HsiangCheng6000 (0) is the default, and NoDevice is 5
 * rather than 0.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum ModbusDevice
    {
        HsiangCheng6000 = 0x00,
        Advantech4068 = 0x01,
        Advantech4055 = 0x02,
        Liaison = 0x03,
        Stanley521 = 0x04,
        // Names the translation configuration (066) uses.
        NoDevice = 5,
        Dae = 6,
        Cem = 7,
        Generic = 8,
        Spectre = 9,
    }
}
