using System.Collections.Generic;
using System.Linq;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Represent a key diversification algorithm.
    /// </summary>
    public abstract class CryptoKeyDiversification
    {
        /// <summary>
        /// Gets the name of the diversification algorithm.
        /// </summary>
        public abstract string Name { get; }
        /// <summary>
        /// Diversifies the specified crypto.
        /// </summary>
        /// <param name="crypto">The crypto operation.</param>
        /// <param name="key">The key.</param>
        /// <param name="inputDiv">The id to use for divesification.</param>
        /// <returns>The diversified key.</returns>
        public abstract byte[] Diversify(CryptoOperation crypto, byte[] key, byte[] inputDiv);

        /// <summary>
        /// Retrieves all implemented key diversification algorithms.
        /// </summary>
        public static CryptoKeyDiversification[] GetAll()
        {
            // Builds new instances on every call, so lookups never share state between callers.
            return new List<CryptoKeyDiversification>()
            {
                new NXPAV1CryptoKeyDiversification(),
                new NXPAV2CryptoKeyDiversification()
            }.ToArray();
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns>The name.</returns>
        public override string ToString()
        {
            // Name is shown wherever the object is listed as text.
            return Name;
        }

        /// <summary>
        /// Retrieves the key diversification algorithm with the specified name.
        /// </summary>
        /// <param name="name">The name of the algorithm.</param>
        /// <returns>The corresponding key diversification algorithm.</returns>
        public static CryptoKeyDiversification GetFromName(string name)
        {
            // Exit if the name is empty
            if (string.IsNullOrEmpty(name))
                return null;

            // Retrieves from the first with the correct name.
            return GetAll().FirstOrDefault(d => d.Name == name);
        }
    }
}
