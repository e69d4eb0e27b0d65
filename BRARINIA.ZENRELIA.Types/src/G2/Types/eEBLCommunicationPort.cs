namespace BRARINIA.ZENRELIA.G2.Types
{
    /// <summary>
    /// Ports from EBL
    /// </summary>
    public enum eEBLCommunicationPort
    {
        /// <summary>
        /// Implicit values start at zero; inserting or reordering members shifts every later port's
        /// number.
        /// </summary>
        TLON1,
        Serial,
        TLON2,
        MMI,
        WEB
    }
}
