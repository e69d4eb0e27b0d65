/*
 * Diversifies a key through a LibLogicalAccess diversifier that each subclass picks. When
 * diversification input is given, the input is fitted into seven bytes and the key is wrapped as a
 * DESFire key, set to the AES type for AES operations. The diversifier is then initialised and
 * asked for the new key. If any step yields nothing, the original key is returned unchanged.
 */
using System;
using System.Linq;
using CommonLib;
using LibLogicalAccess;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Base key diversification from liblogicalaccess.
    /// </summary>
    public abstract class LibLogicalAccessCryptoKeyDiversification : CryptoKeyDiversification
    {
        /// <summary>
        /// Gets the lib logical access key diversification.
        /// </summary>
        /// <returns>LibLogicalAccess key diversification.</returns>
        protected abstract LibLogicalAccess.IKeyDiversification GetLibLogicalAccessKeyDiversification();

        /// <summary>
        /// Diversifies the specified key.
        /// </summary>
        /// <param name="crypto">The crypto operation.</param>
        /// <param name="key">The key.</param>
        /// <param name="inputDiv">The input.</param>
        /// <returns>New key.</returns>
        public override byte[] Diversify(CryptoOperation crypto, byte[] key, byte[] inputDiv)
        {
            byte[] result = key;
            if (inputDiv != null)
            {
                // Input longer than seven bytes is cut to its first seven. Shorter input is
                // zero-padded at the end, so three bytes become those three bytes followed by four
                // zeros.
                byte[] divInput = new byte[7];
                Array.Copy(inputDiv, 0, divInput, 0, inputDiv.Length < divInput.Length ? inputDiv.Length : divInput.Length);

                IDESFireKey libKey = new DESFireKeyClass();
                if (crypto is AESCryptoOperation)
                {
                    libKey.KeyType = DESFireKeyType.DF_KEY_AES;
                }

                libKey.Value = ByteArrayToString.ByteArrayToHexString(key, 0, ByteArrayToString.FormatAttributes.WithSpaces);
                var diversifier = this.GetLibLogicalAccessKeyDiversification();
                // The AV2 diversifier also receives the padded input through its divInput
                // property.
                if (diversifier is INXPAV2KeyDiversification)
                {
                    (diversifier as INXPAV2KeyDiversification).divInput = divInput;
                }
                object diversifierCtx;
                diversifier.initDiversification(divInput, 0, (IKey)libKey, 0, out diversifierCtx);

                if (diversifierCtx != null)
                {
                    object divAdditionalInput;
                    diversifier.getDiversifiedKey((IKey)libKey, diversifierCtx, out divAdditionalInput);
                    if (divAdditionalInput != null)
                        result = (byte[])divAdditionalInput;
                }
            }
            return result;
        }
    }
}
