using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Base of the block-cipher operations (AES, 3DES): encrypts, decrypts or signs (MAC) with a key that may be
    /// diversified with the card's unique ID, and an IV that is either fixed or taken from the unique ID.
    /// </summary>
    public abstract class SymmetricEncryptionCryptoOperation : CryptoOperation
    {
        protected SymmetricEncryptionCryptoOperation()
        {
            CipherMode = CipherMode.CBC;
            PaddingMode = PaddingMode.Zeros;
            MACType = MACType.CMAC;
        }

        /// <summary>Block size of the cipher, in bits.</summary>
        public abstract int BlockSize { get; }

        [DataMember]
        public byte[] Key { get; set; }

        /// <summary>Fixed IV; null means a zero IV.</summary>
        [DataMember]
        public byte[] InitializationVector { get; set; }

        /// <summary>The IV is made from the card's unique ID instead of InitializationVector.</summary>
        [DataMember]
        public bool UseUniqueIDAsIV { get; set; }

        [DataMember]
        public CipherMode CipherMode { get; set; }

        [DataMember]
        public PaddingMode PaddingMode { get; set; }

        /// <summary>Name of the key diversification algorithm (CryptoKeyDiversification), null for none.</summary>
        [DataMember]
        public string DiversificationAlgorithm { get; set; }

        [DataMember]
        public MACType MACType { get; set; }

        public override CryptoCategory Category
        {
            get { return CryptoCategory.Symmetric; }
        }

        /// <summary>A new algorithm set up with the key and IV for this unique ID.</summary>
        protected abstract SymmetricAlgorithm GetCrypto(byte[] uniqueId);

        /// <summary>MAC of the data for this unique ID.</summary>
        protected abstract byte[] Sign(byte[] data, byte[] uniqueId);

        /// <summary>
        /// Sets mode, padding, the (diversified) key and the IV on the algorithm. With UseUniqueIDAsIV the unique ID,
        /// padded to a block (0x80 then zeros), is encrypted under the key to make the full-size IV.
        /// </summary>
        protected void GetCrypto(SymmetricAlgorithm algorithm, byte[] uniqueId)
        {
            int blockBytes = BlockSize / 8;
            algorithm.Key = GetDiversifiedKey(uniqueId);
            byte[] iv = new byte[blockBytes];
            if (UseUniqueIDAsIV)
            {
                if (uniqueId != null && uniqueId.Length > 0)
                {
                    byte[] block = new byte[blockBytes];
                    Array.Copy(uniqueId, block, Math.Min(uniqueId.Length, blockBytes));
                    if (uniqueId.Length < blockBytes)
                        block[uniqueId.Length] = 0x80;
                    algorithm.Mode = CipherMode.ECB;
                    algorithm.Padding = PaddingMode.None;
                    using (ICryptoTransform ecb = algorithm.CreateEncryptor())
                        iv = ecb.TransformFinalBlock(block, 0, block.Length);
                }
            }
            else if (InitializationVector != null)
            {
                Array.Copy(InitializationVector, iv, Math.Min(InitializationVector.Length, blockBytes));
            }
            algorithm.Mode = CipherMode;
            algorithm.Padding = PaddingMode;
            algorithm.IV = iv;
        }

        /// <summary>The key, diversified with the unique ID when an algorithm is chosen.</summary>
        protected byte[] GetDiversifiedKey(byte[] uniqueId)
        {
            return GetDiversifiedKey(Key, DiversificationAlgorithm, uniqueId);
        }

        protected ICryptoTransform GetEncryptor(byte[] uniqueId)
        {
            return GetCrypto(uniqueId).CreateEncryptor();
        }

        protected ICryptoTransform GetDecryptor(byte[] uniqueId)
        {
            return GetCrypto(uniqueId).CreateDecryptor();
        }

        /// <summary>Runs the whole buffer through the transform.</summary>
        protected static byte[] TransformCrypto(ICryptoTransform transform, byte[] data)
        {
            using (transform)
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Encrypts (Crypt), decrypts (Decrypt) or signs: a signature is the MAC of the data, hashed first when a
        /// hash is chosen.
        /// </summary>
        public override byte[] Compute(byte[] data, byte[] uniqueId)
        {
            if (data == null)
                data = new byte[0];

            switch (Action)
            {
                case CryptoAction.Crypt:
                    return TransformCrypto(GetEncryptor(uniqueId), data);
                case CryptoAction.Decrypt:
                    return TransformCrypto(GetDecryptor(uniqueId), data);
                default:
                    using (HashAlgorithm hash = GetHashAlgo())
                    {
                        return Sign(hash != null ? hash.ComputeHash(data) : data, uniqueId);
                    }
            }
        }

        /// <summary>Makes a random key of KeySize bits (one block when no size is set).</summary>
        public override void Generate()
        {
            var key = new byte[(KeySize > 0 ? KeySize : BlockSize) / 8];
            using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
                rand.GetBytes(key);
            Key = key;
        }

        public override void Clone(object o)
        {
            base.Clone(o);
            var op = (SymmetricEncryptionCryptoOperation)o;
            op.Action = Action;
            op.Hash = Hash;
            op.Key = Key;
            op.InitializationVector = InitializationVector;
            op.UseUniqueIDAsIV = UseUniqueIDAsIV;
            op.CipherMode = CipherMode;
            op.PaddingMode = PaddingMode;
            op.DiversificationAlgorithm = DiversificationAlgorithm;
            op.MACType = MACType;
        }
    }
}
