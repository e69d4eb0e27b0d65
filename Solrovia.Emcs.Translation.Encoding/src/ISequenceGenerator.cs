namespace Solrovia.Emcs.Translation.Encoding
{
    /// <summary>
    /// Interface used to generate sequences with a specific algorithm.
    /// </summary>
    public interface ISequenceGenerator
    {
        /// <summary>
        /// Generate the next value in the sequence.
        /// </summary>
        /// <param name="currentValue">The current value in the sequence.</param>
        /// <returns>The next value in the sequence.</returns>
        long GenerateNextValue(long currentValue);
    }
}
