/*
 * BACnet service request kinds. Undefined (0) is the default of a new field, and values 5 to 9
 * extend the list with read and write variants.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum BacNetServiceRequestType
    {
        Undefined = 0x00,
        WriteProperty = 0x01,
        WritePropertyMultiple = 0x02,
        ConfirmedEventNotify = 0x03,
        UnconfirmedEventNotify = 0x04,
        // Names the translation configuration (066) uses.
        ReadPresentValue = 5,
        WriteOn = 6,
        WriteOff = 7,
        WriteDouble = 8,
        WriteFloat = 9,
    }
}
