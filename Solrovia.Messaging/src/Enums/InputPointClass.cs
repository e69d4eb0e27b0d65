namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// An enumeration that defines point class type.
    /// </summary>
    public enum InputPointClass
    {
        /// <summary>
        /// Unknown input point class.
        /// </summary>
        None = 0,
        /// <summary>
        /// Input point is PIR type.
        /// </summary>
        Pir = 1,
        /// <summary>
        /// Input point is Perimeter PIR type.
        /// </summary>
        PerimeterPir = 2,
        /// <summary>
        /// Input point is Perimeter Point type.
        /// </summary>
        PerimeterPoint = 3,
        /// <summary>
        /// Input point is vibration type.
        /// </summary>
        VibrationPoint = 4,
        /// <summary>
        /// Input point is vault point is type.
        /// </summary>
        VaultPoint = 5,

        // Names the Zendenex translators (077) use.
        Fire = 6,
        IntrusionReporting = 7,
        LineMonitor = 8,
        MicroDoorContact = 9,
        NotSet = 10,
        Zone = 11,
    }
}
