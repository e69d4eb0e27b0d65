/*
 * Lists eleven argument kinds, Zone through TechnicalWarning, with explicit contiguous values 0
 * through 10.
 */
namespace BRARINIA.ZENRELIA.Compiling
{
    public enum eArgumentType
    {
        Zone = 0,
        Address = 1,
        Timechannel = 2,
        ExternalFault = 3,
        ZoneGroup = 4,
        ControlUnit = 5,
        NumberOfConsecutive = 6,
        Area = 7,
        Point = 8,
        AAFZone = 9,
        TechnicalWarning = 10,
    }
}
