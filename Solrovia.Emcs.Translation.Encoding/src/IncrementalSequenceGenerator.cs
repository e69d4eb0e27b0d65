namespace Solrovia.Emcs.Translation.Encoding
{
    /// <summary>
    /// Implementation of the <see cref="ISequenceGenerator"/> interface that
    /// generates incrementing values.
    /// </summary>
    public class IncrementalSequenceGenerator : ISequenceGenerator
    {
        /// <summary>
        /// This field holds the value returned for a current value of 0, and it is updated after
        /// every increment.
        /// </summary>
        private long lastValue;

        /// <summary>
        /// Creates a new instance of the <see cref="IncrementalSequenceGenerator"/> class.
        /// </summary>
        public IncrementalSequenceGenerator()
            : this(0xE719)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="IncrementalSequenceGenerator"/> class.
        /// </summary>
        /// <param name="lastValue">The final value in the list. This is returned first.</param>
        public IncrementalSequenceGenerator(long lastValue)
        {
            this.lastValue = lastValue;
        }

        /// <summary>
        /// Generate the next value in the sequence.
        /// </summary>
        /// <param name="currentValue">The current value in the sequence.</param>
        /// <returns>The next value in the sequence.</returns>
        public long GenerateNextValue(long currentValue)
        {
            // 0 means that no sequence has started yet, so the stored value is returned instead of
            // 1.
            if (currentValue == 0)
            {
                return lastValue;
            }

            // The cast to int drops the upper 32 bits of currentValue, and int.MaxValue + 1 wraps
            // around to int.MinValue.
            lastValue = (int)currentValue + 1;
            return lastValue;
        }
    }
}
