/*
 * Maps physical-line and protocol names to integer codes. Aliases such as RS_232 and Rs232 reuse
 * code 1, so converting a value back to a name may yield any of them.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Ordinals run 0 to 9 in sequence; PhysicalProtocol2 numbers the same names differently.
    /// </summary>
    public enum PhysicalProtocol1
    {
        None = 0,
        RS232 = 1,
        RS422 = 2,
        RS485 = 3,
        V36 = 4,
        RS449 = 5,
        RS530 = 6,
        RS530A = 7,
        V2Answer = 8,
        V2Originate = 9,
        // Names the translation configuration (066) uses.
        RS_232_SLOW_MODE = 10,
        /// <summary>
        /// Codes 11, 13 and 21 are never assigned, because RS_232, RS_485 and Rs232 alias existing
        /// codes instead.
        /// </summary>
        RS_232 = RS232,
        RS422_4W = 12,
        RS_485 = RS485,
        RS422_FULL_DUPLEX = 14,
        TELCO1 = 15,
        OPTO_M5 = 16,
        EIA422 = 17,
        V24_LIMITED = 18,
        RS485_HD = 19,
        Unused = 20,
        Rs232 = RS232,
        Rs485FourWire = 22,
        Rs485TwoWire = 23,
        Rs485FourWirePc500 = 24,
        Rs485TwoWirePc500 = 25,
        ModemUse = 26,
        ModemUseGenie = 27,
        ModemUseCelsius = 28,
        ModemUseGeminiPlus = 29,
    }
}
