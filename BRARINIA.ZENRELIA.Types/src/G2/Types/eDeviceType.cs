/*
 * Lists device categories, with implicit values 0 (Control) to 7 (FTR) in declaration order.
 */
namespace BRARINIA.ZENRELIA.G2.Types
{
    /// <summary>
    /// device type
    /// </summary>
    public enum eDeviceType
    {
        Control,
        Ventilation,
        Extinguisher,
        AlarmDevices,
        ATR,
        Neutral,
        Interlocking,
        FTR
    }
}
