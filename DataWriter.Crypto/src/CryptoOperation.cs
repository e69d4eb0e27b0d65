using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Represent an abstract implementation of the cryptographic operation.
    /// </summary>
    [Serializable]
    public abstract class CryptoOperation : DataWriter.DbLayer.DWObject<CryptoOperation>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CryptoOperation() : base(null)
        {
            // New operations default to encrypting with SHA-256 as the hash.
            Action = CryptoAction.Crypt;
            Hash = HashType.sha256;
        }

        /// <summary>
        /// Gets or sets the name of the crypto.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the size of the key.
        /// </summary>
        [DataMember]
        public int KeySize { get; set; }
        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        [DataMember]
        public CryptoAction Action { get; set; }
        /// <summary>
        /// Gets or sets the hash algorithm.
        /// </summary>
        [DataMember]
        public HashType Hash { get; set; }

        /// <summary>
        /// Retrieves the category of this algorithm.
        /// </summary>
        public abstract CryptoCategory Category { get; }

        /// <summary>
        /// Compute according to the data and operation.
        /// </summary>
        /// <param name="data">The data</param>
        /// <param name="uniqueId">The UID to use for computation.</param>
        /// <returns>The computed buffer.</returns>
        public abstract byte[] Compute(byte[] data, byte[] uniqueId);

        /// <summary>
        /// Generate the keys or certificates if needed
        /// </summary>
        public abstract void Generate();

        /// <summary>
        /// Retrieves a new Hash algorithm.
        /// </summary>
        /// <returns>The new hash algorithm.</returns>
        protected virtual HashAlgorithm GetHashAlgo()
        {
            HashAlgorithm algo = null;
            // An unlisted hash type leaves the result null.
            switch (Hash)
            {
                case HashType.md5:
                    algo = new MD5CryptoServiceProvider();
                    break;
                case HashType.sha1:
                    algo = new SHA1Managed();
                    break;
                case HashType.sha256:
                    algo = new SHA256Managed();
                    break;
                case HashType.sha512:
                    algo = new SHA512Managed();
                    break;
                case HashType.ripemd160:
                    algo = new RIPEMD160Managed();
                    break;
                case HashType.crc32:
                    algo = new Crc32();
                    break;
                case HashType.crc32_reversed:
                    // Uses the reflected polynomial with an all-ones initial value.
                    algo = new Crc32(0xEDB88320, 0xFFFFFFFF);
                    break;
                case HashType.crc8v:
                    algo = new CRC8Visa();
                    break;
            }
            return algo;
        }

        /// <summary>
        /// Diversifies the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="divAlgo">The name of the divertification algorithm.</param>
        /// <param name="uniqueId">The unique ID.</param>
        /// <returns>The diversified key.</returns>
        protected byte[] GetDiversifiedKey(byte[] key, string divAlgo, byte[] uniqueId)
        {
            // With no algorithm name, or a name that matches none, the key is returned unchanged.
            byte[] diversifiedKey = key; // Default value with the key (no divertisification)

            // Retrieves the algorithm
            if (!string.IsNullOrEmpty(divAlgo))
            {
                // The lookup is by exact, case-sensitive name.
                CryptoKeyDiversification diversification = CryptoKeyDiversification.GetFromName(divAlgo);
                if (diversification != null)
                    diversifiedKey = diversification.Diversify(this, key, uniqueId);
            }
            return diversifiedKey;
        }

        /// <summary>
        /// Clone the current instance.
        /// </summary>
        /// <param name="o">The object to clone.</param>
        public override void Clone(object o)
        {
            (o as CryptoOperation).Name = Name;
            (o as CryptoOperation).KeySize = KeySize;
            (o as CryptoOperation).Action = Action;
            (o as CryptoOperation).Hash = Hash;
        }

        /// <summary>
        /// Convert the instance to the string.
        /// </summary>
        /// <returns>The name of the plugin.</returns>
        public override string ToString()
        {
            return Name;
        }
    }
}
