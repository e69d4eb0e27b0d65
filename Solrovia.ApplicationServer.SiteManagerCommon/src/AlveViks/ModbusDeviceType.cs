/*
 * Modbus device models; implicit values run 0 to 7, ending with HCci6000, and the explicit block
 * continues from RdcFone at 8 to Spectre at 12.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum ModbusDeviceType
    {
        HC6000,
        Adam4068,
        Adam4055,
        Plc,
        MC521,

        M2000,
        M6000,
        HCci6000,
        // Names the translation configuration (066) uses.
        RdcFone = 8,
        DaeTron = 9,
        CemTron = 10,
        Generic = 11,
        Spectre = 12,
    }
}
