namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Defines a sounder object
    /// </summary>
    internal interface ISounderLoopUnit
    {
        /// <summary>
        /// Internal, so only types in this assembly can implement or query it.
        /// </summary>
        bool HasUniqueSoundTypes();
    }
}
