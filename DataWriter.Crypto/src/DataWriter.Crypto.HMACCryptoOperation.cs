using System;
using System.Security.Cryptography;
using DataWriter.Crypto;

using System.Runtime.Serialization;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Class for HMAC operations.
    /// </summary>
    public class HMACCryptoOperation : CryptoOperation
    {
        /// <summary>
        /// Default ctor.
        /// </summary>
        public HMACCryptoOperation()
        {
            Name = "HMAC";
            // The default size of 256 bits makes Generate produce a 32-byte key.
            KeySize = 256;
            Action = CryptoAction.Sign;
        }

        /// <summary>
        /// returns the category of the crypto operation
        /// </summary>
        public override CryptoCategory Category
        {
            get
            {
                return CryptoCategory.Symmetric;
            }
        }

        /// <summary>
        /// gets or sets the used key for HMAC
        /// </summary>
        [DataMember]
        public byte[] Key { get; set; }

        /// <summary>
        /// Computes crypto operation on data.
        /// </summary>
        /// <param name="data">array of bytes containing the data to operate on</param>
        /// <param name="uniqueId">buffer containing the id of the datatag</param>
        /// <returns>array of bytes containing result of operation</returns>
        public override byte[] Compute(byte[] data, byte[] uniqueId)
        {
            byte[] result = null;
            // Only Sign produces a result. Any other action returns null.
            switch (this.Action)
            {
                // we only need to consider sign here
                case CryptoAction.Sign:
                    System.Security.Cryptography.KeyedHashAlgorithm hmac = null;
                    // A hash of none, or any type not listed below, leaves hmac null, so Compute
                    // returns null.
                    switch (this.Hash)
                    {
                        case HashType.md5:
                            hmac = new System.Security.Cryptography.HMACMD5(this.Key);
                            break;
                        case HashType.sha1:
                            hmac = new System.Security.Cryptography.HMACSHA1(this.Key);
                            break;
                        case HashType.sha256:
                            hmac = new System.Security.Cryptography.HMACSHA256(this.Key);
                            break;
                        case HashType.sha512:
                            hmac = new System.Security.Cryptography.HMACSHA512(this.Key);
                            break;
                        case HashType.ripemd160:
                            hmac = new System.Security.Cryptography.HMACRIPEMD160(this.Key);
                            break;
                    }
                    // The key comes from this.Key as set at construction. KeySize only affects
                    // Generate.
                    if (hmac != null)
                        result = hmac.ComputeHash(data);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Intiates key generation within the crypto provider.
        /// </summary>
        public override void Generate()
        {
            RandomNumberGenerator rand = RandomNumberGenerator.Create();
            // The size is in bits. For example, 384 gives 48 bytes, and a size that is not a
            // multiple of 8 is truncated, so 100 gives 12 bytes.
            var key = new byte[this.KeySize / 8];
            rand.GetBytes(key);
            this.Key = key;
        }

        /// <summary>
        /// Clone a crpyto operation.
        /// </summary>
        /// <returns>a deep copy of the crypto operation</returns>
        public override object Clone()
        {
            HMACCryptoOperation operation = new HMACCryptoOperation();
            // The new instance is filled by the base Clone overload, which copies the settings
            // into it.
            this.Clone(operation);
            return operation;
        }

        /// <summary>
        /// Clone the current instance, its key included.
        /// </summary>
        /// <param name="o">The object to clone.</param>
        public override void Clone(object o)
        {
            base.Clone(o);
            (o as HMACCryptoOperation).Key = this.Key;
        }
    }
}
