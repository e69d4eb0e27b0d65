namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Defines a short circuit isolator object
    /// </summary>
    public interface IShortCircuitIsolator
    {
        /// <summary>
        /// The number is settable, so keeping it unique within the loop is left to callers, for
        /// example through ILoop.SequenceNumberExist.
        /// </summary>
        uint SequenceNumber { get; set; }
        void UpdateDGVRecords();
    }
}
