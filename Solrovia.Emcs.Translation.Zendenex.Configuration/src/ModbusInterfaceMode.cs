/*
 * Modbus interface roles numbered 0 to 5; Master (0) is the default.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum ModbusInterfaceMode
    {
        Master = 0x00,
        Listen = 0x01,
        // Names the translation configuration (066) uses.
        SolroviaClient = 2,
        SolroviaServer = 3,
        SecondaryMode = 4,
        TertiaryMode = 5,
    }
}
