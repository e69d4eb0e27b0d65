namespace BRARINIA.ZENRELIA.G3.Types
{
    /// <summary>Message ids of fault reports (the id of the active state; serviced and acknowledged follow it).</summary>
    public enum eFaultId : ushort
    {
        ExternalProgrammableUnicodeTextFault = 10912
    }

    /// <summary>Message ids of events.</summary>
    public enum eEventType : ushort
    {
        FreeTextEvent = 20000
    }
}
