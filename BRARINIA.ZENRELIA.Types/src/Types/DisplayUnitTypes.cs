namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>The kinds of display unit on a control unit's display unit channels.</summary>
    public enum eControlUnitDisplayUnitType
    {
        DU5050_2,
        DU5050_3,
        DU5050_4,
        DU5054,
        FBP,
        AAU,
        EPU,
        AustrianFBP,
        FBA_Plus_ZT,
        GermanControlPanel,
        GermanIndicatingPanel,
        GermanControlAndIndicatingPanel,
        SwissIFAM
    }

    public enum eDisplayUnitType
    {
        Alpha,
        ExtendedFATDU
    }

    public enum eDisplayUnit
    {
        DU5054GeneralControlPanel
    }
}
