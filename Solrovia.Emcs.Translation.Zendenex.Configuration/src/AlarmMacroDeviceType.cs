/*
 * Device kinds an alarm macro can refer to, numbered 0 to 6.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum AlarmMacroDeviceType
    {
        Keypad = 0x00,
        IO = 0x01,
        CardReader = 0x02,
        // Names the translation configuration (066) uses.
        Input = 3,
        Door = 4,
        DOOR_CONTROLLER_PIO_PROX = 5,
        DEVICE = 6,
        /// <summary>
        /// KEYPAD is an alias of Keypad, so the two compare equal as value 0.
        /// </summary>
        KEYPAD = Keypad,
    }
}
