using System;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Represent the global implementation for hash (only hash are allowed)
    /// </summary>
    public class HashOnlyCryptoOperation : CryptoOperation
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public HashOnlyCryptoOperation()
        {
            Name = "Hash";
            Action = CryptoAction.Sign;
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        public override CryptoCategory Category
        {
            // Reported as symmetric so it appears with the symmetric operations, although no key
            // is used.
            get { return CryptoCategory.Symmetric;  }
        }

        /// <summary>
        /// Compute according to the data and operation.
        /// </summary>
        /// <param name="data">The data</param>
        /// <param name="uniqueId">The UID to use for computation.</param>
        /// <returns>The computed buffer.</returns>
        public override byte[] Compute(byte[] data, byte[] uniqueId)
        {
            // A null input is hashed as an empty buffer instead of failing.
            if (data == null)
                data = new byte[0];

            // A Hash value with no matching algorithm makes GetHashAlgo return null, and this call
            // then throws.
            return GetHashAlgo().ComputeHash(data);
        }

        /// <summary>
        /// Generate the keys or certificates if needed
        /// </summary>
        public override void Generate()
        {
            // Hashing needs no keys or certificates, so there is nothing to generate.
            return;
        }


        /// <summary>
        /// Clone the current instance.
        /// </summary>
        /// <returns>A copy of the current instance.</returns>
        public override object Clone()
        {
            HashOnlyCryptoOperation dso = new HashOnlyCryptoOperation();
            Clone(dso);
            return dso;
        }
    }
}
