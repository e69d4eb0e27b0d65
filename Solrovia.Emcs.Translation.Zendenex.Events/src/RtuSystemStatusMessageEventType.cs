/*
 * System status message event codes run from 0 to 9 without gaps. The first five are written in
 * hex and the last five in decimal, all with explicit values.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    public enum RtuSystemStatusMessageEventType 
    {
        AllPointsSealed = 0x00,
        AllPointsDeisolated = 0x01,
        AllOutputsOff = 0x02,
        AllPowerNormal = 0x03,
        FullSeal = 0x04,

        // Names the Zendenex translators (077) use.
        AnyActive = 5,
        FaultsActive = 6,
        PointsInAlarm = 7,
        PointsIsolated = 8,
        TestingActive = 9,
    }
}
