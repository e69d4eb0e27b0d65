/*
 * Keypad action categories; None is 0, and the explicit block from Shutdown at 3 to Buzzer at 7
 * follows Sonalert.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum KeypadActionCategory
    {
        None,
        Lockout,
        Sonalert,
        // Names the translation configuration (066) uses.
        Shutdown = 3,
        ShowLastSwipedCardNumber = 4,
        Keypad = 5,
        LED = 6,
        Buzzer = 7,
    }
}
