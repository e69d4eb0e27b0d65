using System;
using DataWriterReaderLib;
using System.Runtime.Serialization;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Represent an abstract implementation for asymmetric encryption operations (RSA, DSA).
    /// </summary>
    public abstract class AsymmetricEncryptionCryptoOperation : CryptoOperation
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AsymmetricEncryptionCryptoOperation()
        {
            // Starts with an empty certificate so Clone and the key getters never see a null
            // certificate on a new instance.
            Certificate = new CertificateConfig();
            PrivateEncrypt = false;
        }

        /// <summary>
        /// Gets or sets the certificate.
        /// </summary>
        [DataMember]
        public CertificateConfig Certificate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the encryption use the private key
        /// </summary>
        [DataMember]
        public bool PrivateEncrypt { get; set; }

        /// <summary>
        /// Encrypt the given data.
        /// </summary>
        /// <param name="data">The data to encrypt.</param>
        /// <returns>The encrypted data.</returns>
        protected abstract byte[] Encrypt(byte[] data);

        /// <summary>
        /// Decrypt the given data.
        /// </summary>
        /// <param name="cdata">The data to decrypt.</param>
        /// <returns>The decrypted data.</returns>
        protected abstract byte[] Decrypt(byte[] cdata);

        /// <summary>
        /// Sign the given data.
        /// </summary>
        /// <param name="data">The data to sign.</param>
        /// <returns>The signature for the input buffer.</returns>
        protected abstract byte[] Sign(byte[] data);

        /// <summary>
        /// Compute according to the data and operation.
        /// </summary>
        /// <param name="data">The data</param>
        /// <param name="uniqueId">The UID to use for computation.</param>
        /// <returns>The computed buffer.</returns>
        public override byte[] Compute(byte[] data, byte[] uniqueId)
        {
            // Any action that is neither Crypt nor Decrypt is treated as signing.
            if (Action == CryptoAction.Crypt)
            {
                // The UID is ignored for asymmetric operations; only the certificate keys are
                // used.
                return Encrypt(data);
            }
            else if (Action == CryptoAction.Decrypt)
            {
                return Decrypt(data);
            }
            else
            {
                return Sign(data);
            }
        }

        /// <summary>
        /// Clone the current instance.
        /// </summary>
        /// <param name="o">The object to clone.</param>
        public override void Clone(object o)
        {
            // The target must be an AsymmetricEncryptionCryptoOperation, otherwise dso is null and
            // the certificate copy throws.
            AsymmetricEncryptionCryptoOperation dso = o as AsymmetricEncryptionCryptoOperation;
            base.Clone(o);
            // The certificate is cloned rather than shared so editing the copy leaves the original
            // untouched. PrivateEncrypt is copied as well.
            dso.Certificate = Certificate.Clone() as CertificateConfig;
            dso.PrivateEncrypt = PrivateEncrypt;
        }

        /// <summary>
        /// Gets the public key.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <returns>The public key.</returns>
        public abstract byte[] GetPublicKey(KeyFormat format);
        /// <summary>
        /// Gets the private key.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <returns>The private key.</returns>
        internal abstract byte[] GetPrivateKey(KeyFormat format);


    }
}
