/*
 * Output report event codes run from 0 to 8 without gaps. Codes 0 to 3 are written in hex and
 * codes 4 to 8 in decimal.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    public enum OutputReportEventType 
    {
        Activated = 0x00,
        Deactivated = 0x01,
        Isolated = 0x02,
        Deisolated = 0x03,

        // Names the Zendenex translators (077) use.
        Off = 4,
        OffFull = 5,
        On = 6,
        OnFull = 7,
        Restored = 8,
    }
}
