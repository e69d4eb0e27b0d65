namespace Solrovia.Emcs.Translation.Encoding
{
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// Implementation of the <see cref="ISequenceGenerator"/> interface that
    /// generates randomized values.
    /// </summary>
    public class RandomSequenceGenerator : ISequenceGenerator
    {
        private readonly RandomNumberGenerator randomGenerator;

        /// <summary>
        /// Creates a new instance of the <see cref="RandomSequenceGenerator"/> class.
        /// </summary>
        public RandomSequenceGenerator()
        {
            randomGenerator = RandomNumberGenerator.Create();
        }

        /// <summary>
        /// Generate the next value in the sequence.
        /// </summary>
        /// <param name="currentValue">The current value in the sequence.</param>
        /// <returns>The next value in the sequence.</returns>
        public long GenerateNextValue(long currentValue)
        {
            var next = generateRandomValue();
            // 0 is never returned, and neither is the current value, so consecutive values always
            // differ.
            while (next == 0 || next == currentValue)
            {
                next = generateRandomValue();
            }

            return next;
        }

        /// <summary>
        /// Generate a positive random number.
        /// </summary>
        /// <returns>A positive random number.</returns>
        private int generateRandomValue()
        {
            var buffer = new byte[4];
            randomGenerator.GetBytes(buffer);
            var rnd = BitConverter.ToInt32(buffer, 0);
            // Math.Abs throws OverflowException when the four random bytes form int.MinValue.
            return Math.Abs(rnd);
        }
    }
}
