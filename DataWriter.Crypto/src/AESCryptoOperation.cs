using System;
using System.Security.Cryptography;
using DataWriter.Crypto;
using LibLogicalAccess;
namespace DataWriter.Crypto
{
    /// <summary>
    /// Represent an AES algorithm for cryptographic operations.
    /// </summary>
    public class AESCryptoOperation : SymmetricEncryptionCryptoOperation
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AESCryptoOperation()
        {
            Name = "AES";
        }

        /// <summary>
        /// Gets the block size.
        /// </summary>
        public override int BlockSize
        {
            // Block size in bits; the CMAC IV buffer is sized from it as 128 / 8 = 16 bytes.
            get { return 128; }
        }

        /// <summary>
        /// Retrieves a new cryptographic algorithm
        /// </summary>
        /// <param name="uniqueId">The unique ID.</param>
        /// <returns>The new cryptographic algorithm.</returns>
        protected override SymmetricAlgorithm GetCrypto(byte[] uniqueId)
        {
            Aes algorithm = Aes.Create();
            // The base class applies key and UID-derived IV settings onto the fresh AES instance.
            base.GetCrypto(algorithm, uniqueId);

            return algorithm;
        }

        /// <summary>
        /// Calculate the MAC value according to the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="uniqueId">The unique ID.</param>
        /// <returns>The MAC value for the input buffer.</returns>
        protected override byte[] Sign(byte[] data, byte[] uniqueId)
        {
            /* Computation :
                To introduce an IV to CMAC one needs to XOR it with data block before encryption. 
                To use CBCMAC with iv/uid, first encrypt the iv/uid to create the new full-size IV
                then use this one for encryption and extract your MAC with offset  
                
            */
            byte[] mac = null;
            // The key is diversified once per call with the card UID, so each card gets its own
            // MAC key.
            byte[] diversifiedKey = GetDiversifiedKey(uniqueId);
            // Any MAC type other than CMAC and CBC_MAC falls through and returns null.
            switch (MACType)
            {
                case MACType.CMAC:
                    {
                        /* Prepare IV for CMAC */
                        CMACClass cmac = new CMACClass();
                        byte[] fulliv = null;
                        // A null or empty UID leaves the IV null, which is passed on to the CMAC
                        // computation as is.
                        if (uniqueId != null && uniqueId.Length > 0)
                        {
                            /*Create a valid block filled with iv/uid and padded if needed */
                            fulliv = new byte[BlockSize / 8];
                            Array.Copy(uniqueId, fulliv, uniqueId.Length);
                            // A UID shorter than the 16-byte block gets a single 0x80 marker after
                            // it and zeros beyond; a UID longer than 16 bytes makes Array.Copy
                            // throw.
                            if (uniqueId.Length < fulliv.Length)
                                fulliv[uniqueId.Length] = 0x80;

                        }
                        /*Calculate MAC */
                        object result = cmac.Compute(diversifiedKey, "aes", data, fulliv, 0);
                        if (result != null)
                        {
                            byte[] macBuffer = (byte[])result;
                            if (macBuffer != null)
                            {
                                // Only the first 8 bytes of the CMAC are kept; a shorter or null
                                // result leaves the MAC null.
                                if (macBuffer.Length >= 8)
                                {
                                    mac = new byte[8];
                                    Array.Copy(macBuffer, mac, 8);
                                }
                            }
                        }
                        break;
                    }
                case MACType.CBC_MAC:
                    {
                        // CBC-MAC is the last 8 bytes of the full CBC encryption under the
                        // UID-based IV, so the padding mode set on the encryptor changes the
                        // result.
                        byte[] cdata = TransformCrypto(GetEncryptor(uniqueId), data);
                        // Output under 8 bytes gives a null MAC rather than a short one.
                        if (cdata.Length >= 8)
                        {
                            mac = new byte[8];
                            Array.Copy(cdata, cdata.Length - 8, mac, 0, 8);
                        }
                        break;
                    }
            }
            return mac;
        }

        /// <summary>
        /// Clone the current instance.
        /// </summary>
        /// <returns>A copy of the current instance.</returns>
        public override object Clone()
        {
            AESCryptoOperation o = new AESCryptoOperation();
            // Copies the shared settings into the new instance before it is returned.
            Clone(o);
            return o;
        }
    }
}
