/*
 * Provides the 3DES variant of the symmetric operation. GetCrypto creates a TripleDES instance and
 * hands it to the base overload to apply the settings for the given unique ID, while Sign computes
 * a MAC over the data using the key diversified for that ID. Clone copies the settings into a
 * fresh instance through the base Clone overload.
 */
using System.Security.Cryptography;
using LibLogicalAccess;

namespace DataWriter.Crypto
{
    public class TripleDESCryptoOperation : SymmetricEncryptionCryptoOperation
    {
        public TripleDESCryptoOperation()
        {
            Name = "3DES";
        }

        /// <summary>
        /// Block size in bits; 64 is the TripleDES block length.
        /// </summary>
        public override int BlockSize { get { return 64; } }

        protected override SymmetricAlgorithm GetCrypto(byte[] uniqueId)
        {
            TripleDES crypto = TripleDES.Create();
            GetCrypto(crypto, uniqueId);
            return crypto;
        }

        protected override byte[] Sign(byte[] data, byte[] uniqueId)
        {
            byte[] signedData = null;
            byte[] diversifiedKey = GetDiversifiedKey(uniqueId);

            // Only CBC_MAC and CMAC yield a MAC; any other MAC type, or a null CMAC result, makes
            // Sign return null.
            switch (MACType)
            {
                case MACType.CBC_MAC:
                    MACTripleDES desMac = new MACTripleDES(diversifiedKey);
                    signedData = desMac.ComputeHash(data);
                    break;
                case MACType.CMAC: //cipher MAC
                    // The LibLogicalAccess CMAC interface takes the key as an object.
                    ICMAC lCmac = new CMACClass();
                    object res = lCmac.Compute(diversifiedKey, "3des", data, null, 0);
                    if (null != res)
                    {
                        signedData = (byte[])res;
                    }
                    break;
                default:
                    break;
            }

            return signedData;
        }

        public override object Clone()
        {
            TripleDESCryptoOperation cryptoOp = new TripleDESCryptoOperation();
            Clone(cryptoOp);
            return cryptoOp;
        }
    }
}
