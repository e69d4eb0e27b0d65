namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>Expansion board kinds as the SSD names them.</summary>
    public enum eExpansionBoardType
    {
        DPIO,
        GFBP,
        IOM_F,
        IOM_G,
        IOM_Z,
        EXPANSIONBOARD4580,
        EXPANSIONBOARD4581,
        EXPANSIONBOARD4583,
        IOMATRIXBOARD_FANCONTROL,
        IOMATRIXBOARD_GENERIC,
        IOMATRIXBOARD_ZONECONTROL
    }
}
