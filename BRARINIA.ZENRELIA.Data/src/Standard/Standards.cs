namespace BRARINIA.ZENRELIA.Data.Standard
{
    using System;

    /// <summary>
    /// Describes the active standard set for different devices
    /// </summary>
    [Flags]
    public enum Standards
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0x00000000,
        /// <summary>
        /// European Standard 54
        /// </summary>
        EN54 = 0x00000001,
        /// <summary>
        /// European Standard 54 - 2
        /// </summary>
        EN54_2 = 0x00000002,
        /// <summary>
        /// SBF standard
        /// </summary>
        SBF = 0x00000004,
        /// <summary>
        /// DBI standard
        /// </summary>
        DBI = 0x00000008
    }
}
