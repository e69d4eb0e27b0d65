namespace BRARINIA.ZENRELIA.ControlUnitTexts.Latest
{
    /// <summary>
    /// Error texts of the SCI unit; named by a using alias in ClassiFire.cs, no member is read yet.
    /// </summary>
    public static class SCIError
    {
    }
}
