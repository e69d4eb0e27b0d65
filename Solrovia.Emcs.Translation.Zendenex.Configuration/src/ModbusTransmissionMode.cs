/*
 * Modbus transmission modes.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum ModbusTransmissionMode
    {
        Controller = 0x00,
        Ascii = 0x01,
        // Names the translation configuration (066) uses.
        Rtu = 2,
        /// <summary>
        /// ASCII aliases Ascii (1), so value 3 has no name, and RTU (4) is a different value from
        /// Rtu (2).
        /// </summary>
        ASCII = Ascii,
        RTU = 4,
    }
}
