namespace Solrovia.Emcs.Translation.Encoding
{
    /// <summary>
    /// Implementation of the <see cref="ISequenceGenerator"/> interface that
    /// generates values from a fixed sequence.
    /// </summary>
    public class ModuloSequenceGenerator : ISequenceGenerator
    {
        private readonly int prime;

        /// <summary>
        /// The range of values of the generated output.
        /// </summary>
        private readonly int mod;

        /// <summary>
        /// The offset to the first value in the sequence.
        /// </summary>
        private readonly int offset;

        /// <summary>
        /// Creates a new instance of the <see cref="ModuloSequenceGenerator"/> class.
        /// </summary>
        public ModuloSequenceGenerator()
            : this(5107, 1000, 10000)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ModuloSequenceGenerator"/> class.
        /// </summary>
        /// <param name="prime">A prime number. Will cause the value range to cycle.</param>
        /// <param name="min">The minimum value to produce.</param>
        /// <param name="max">The maximum value to produce - 1.</param>
        public ModuloSequenceGenerator(int prime, int min, int max)
        {
            this.prime = prime;
            offset = min;
            // mod must be positive: max equal to min throws DivideByZeroException in
            // GenerateNextValue.
            mod = max - min;
        }

        /// <summary>
        /// Generate the next value in the sequence.
        /// </summary>
        /// <param name="currentValue">The current value in the sequence.</param>
        /// <returns>The next value in the sequence.</returns>
        public long GenerateNextValue(long currentValue)
        {
            // With the defaults, 0 gives (0 + 5107) % 9000 + 1000 = 6107. A result fed back in is
            // not reduced by offset first, so the second value is (6107 + 5107) % 9000 + 1000 =
            // 3214. A negative currentValue can give a result below min.
            return ((currentValue + prime) % mod) + offset;
        }
    }
}
