/*
 * Modem string choices numbered 0 to 11. None (0) is the default, and Default is the separate
 * value 3.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum ModemStringType
    {
        None = 0,
        String1 = 1,
        String2 = 2,
        Default = 3,
        // Names the translation configuration (066) uses.
        Custom1 = 4,
        Modem1 = 5,
        Modem2 = 6,
        Custom2 = 7,
        Type_1 = 8,
        Type_2 = 9,
        Type_3 = 10,
        Type_4 = 11,
    }
}
