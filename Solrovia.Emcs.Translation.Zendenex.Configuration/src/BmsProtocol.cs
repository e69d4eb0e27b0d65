/*
 * Selects the BMS protocol; the value 4 has no name.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum BmsProtocol
    {
        Undefined = 0x00,
        BacNet = 0x01,
        Modbus = 0x02,
        BacNetAndModbus = 0x03,
        // Names the translation configuration (066) uses.
        BACnet = BacNet,
        None = 5,
        Both = 6,
    }
}
