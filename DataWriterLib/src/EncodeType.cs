namespace DataWriterLib
{
    /// <summary>
    /// describe encode type
    /// </summary>
    public enum EncodeType
    {
        /// <summary>
        /// Encode both chip and support
        /// </summary>
        Encode,

        /// <summary>
        /// Encode chip only
        /// </summary>
        EncodeOnCard,

        /// <summary>
        /// Encode single mode
        /// </summary>
        EncodeSingleCard,

        // Names the SDK uses for the types above.
        EncodeMode = EncodeOnCard,

        CardAssignMode = EncodeSingleCard,
    }
}
