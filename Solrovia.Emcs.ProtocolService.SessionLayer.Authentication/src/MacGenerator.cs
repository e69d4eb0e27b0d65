/*
 * Computes and checks message authentication codes for a session and manages its symmetric session
 * key. The constructor reads the key algorithm, MAC type and hash from ISessionData. It builds an
 * AES cipher and an inner keyed hash, either HMAC over MD5, SHA1 or SHA256 or a Fips113 MAC over
 * the cipher. It then installs the session's key or a fresh one through setSessionKey, which keeps
 * the base key, cipher, cached encryptor, inner hash and session data in step. MAC computation
 * runs through the base KeyedHashAlgorithm pipeline into HashCore and HashFinal, which forward to
 * the inner keyed hash under a shared mutex. Key rollover encrypts or decrypts a new session key
 * under the current one, and the class also serves as an ICryptoTransform over the cached
 * encryptor.
 */
using System;
using System.Security.Cryptography;
using System.Reflection;
using System.IO;
using System.Threading;

using Solrovia.Cryptography;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Utilities;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.Authentication
{
	public class MacGenerator : KeyedHashAlgorithm, ISessionAuthenticator
    {
        /// <summary>
        /// Inner MAC that does the real hashing; it stays null for an unmatched MAC or hash type,
        /// or for Fips113 without a cipher, and then HashCore and HashFinal do nothing.
        /// </summary>
        private readonly KeyedHashAlgorithm keyedHashAlgorithm;
		/// <summary>
		/// AES cipher used for key exchange and by Fips113; null unless the key algorithm is AES.
		/// </summary>
		private readonly SymmetricAlgorithm encyptionAlgorithm;
		/// <summary>
		/// Encryptor built from the current key with no padding; setSessionKey rebuilds it on every
		/// key change.
		/// </summary>
		private ICryptoTransform encryptor;
		/// <summary>
		/// Holds the most recent MAC produced by HashFinal.
		/// </summary>
		private byte[] outputBuffer;
        private readonly ISessionData sessionData;
        /// <summary>
        /// Guards the inner keyed hash, which keeps state between TransformBlock and
        /// TransformFinalBlock. A Mutex can be entered again by the thread that owns it, and
        /// computeHashLocked relies on this because HashCore and HashFinal take the same lock
        /// inside it.
        /// </summary>
        private readonly Mutex keyedHashLock = new Mutex(false);

		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static MacGenerator Create(ISessionData sessionData)
        {
            return new MacGenerator(sessionData);
        }

        private MacGenerator(ISessionData sessionData)
        {
            if (sessionData == null) return;
            this.sessionData = sessionData;
            switch (sessionData.KeyAlgorithm)
            {
                case Messaging.Enums.KeyAlgorithmType.AES:
                    encyptionAlgorithm = CryptoConfiguration.CreateSymmetricAlgorithm("AES");
                    // A 256-bit key is used only when the session asks for it; otherwise the key
                    // is 128 bits.
                    if (sessionData.Use256BitSessionKey)
                        encyptionAlgorithm.KeySize = 256;
                    else
                        encyptionAlgorithm.KeySize = 128;
                    break;
                case Messaging.Enums.KeyAlgorithmType.Dummy:
                    break;
            }
            if (encyptionAlgorithm != null)
            {
                // Session keys are 16 or 32 bytes, whole multiples of the 16-byte AES block, so
                // they are transformed without padding. The IV length is BlockSize/8 bytes, for
                // AES 128/8 = 16.
                encyptionAlgorithm.Padding = PaddingMode.None;
                encyptionAlgorithm.IV = new byte[encyptionAlgorithm.BlockSize / 8];
            }

            switch (sessionData.Mac)
            {
                case Messaging.Enums.MacType.HMAC:
                    switch (sessionData.Hash)
                    {
                        case Messaging.Enums.HashType.MD5:
                            keyedHashAlgorithm = CryptoConfiguration.CreateKeyedHashAlgorithm("HMACMD5");
                            break;
                        case Messaging.Enums.HashType.SHA1:
                            keyedHashAlgorithm = CryptoConfiguration.CreateKeyedHashAlgorithm("HMACSHA1");
                            break;
                        case Messaging.Enums.HashType.SHA256:
                            keyedHashAlgorithm = CryptoConfiguration.CreateKeyedHashAlgorithm("HMACSHA256");
                            break;
                    }
                    break;
                case Messaging.Enums.MacType.Fips113:
                    // Fips113 builds its MAC from the block cipher, so it is created only when AES
                    // was configured.
                    if (encyptionAlgorithm != null)
                    {
                        keyedHashAlgorithm = Fips113.Create(encyptionAlgorithm);
                    };
                    break;
            }
            // A key already in the session data is reused; otherwise a new random AES key is
            // generated and installed. With neither, the keyed hashes keep the key they were
            // created with.
            if (sessionData.SessionKey != null)
                setSessionKey(sessionData.SessionKey);
            else if (encyptionAlgorithm != null)
            {
                encyptionAlgorithm.GenerateKey();
                setSessionKey(encyptionAlgorithm.Key);
            }
        }

        public override byte[] Key
        {
            get
            {
                // Reports no key when there is no inner MAC, even though the base key may have
                // been set.
                if (keyedHashAlgorithm == null)
                    return null;
                return base.Key;
            }
            set
            {
                base.Key = value;
            }
        }
        #region ISessionAuthenticator Members

		/// <summary>
		/// Installs a key everywhere it is held: the base Key, the cipher, a new no-padding
		/// encryptor built from it, and the inner MAC. The session data's key is overwritten only
		/// when it already held one.
		/// </summary>
		private void setSessionKey(byte[] newKey)
        {
            base.Key = newKey;
			if (encyptionAlgorithm != null)
			{
				encyptionAlgorithm.Key = newKey;
				encryptor = CreateEncryptor(PaddingMode.None);
			}
            if (keyedHashAlgorithm != null)
                keyedHashAlgorithm.Key = newKey;
            if (SessionData.SessionKey != null)
                SessionData.SessionKey = newKey;
        }

		byte[] ISessionAuthenticator.ComputeHash(byte[] buffer)
		{
			// The whole base ComputeHash run happens inside the lock, so blocks from other threads
			// cannot land between this call's blocks and its final step.
			return computeHashLocked(() => this.ComputeHash(buffer));
		}

		byte[] ISessionAuthenticator.ComputeHash(Stream inputStream)
		{
			return computeHashLocked(() => this.ComputeHash(inputStream));
		}

		byte[] ISessionAuthenticator.ComputeHash(byte[] buffer, int offset, int count)
		{
			return computeHashLocked(() => this.ComputeHash(buffer, offset, count));
		}

		/// <summary>
		/// Holds the lock from the first block to the final one, so that MACs computed at the same
		/// time on other threads do not mix their data in the keyed hash.
		/// </summary>
		private byte[] computeHashLocked(Func<byte[]> compute)
		{
			bool hasLock = false;
			try
			{
				hasLock = keyedHashLock.WaitOne();
				return compute();
			}
			finally
			{
				if(hasLock)
					keyedHashLock.ReleaseMutex();
			}
		}

		public ICryptoTransform CreateEncryptor(PaddingMode paddingMode)
		{
			if (encyptionAlgorithm == null) return null;
			ICryptoTransform transform;
			// When the requested padding matches, no change is needed. Otherwise the padding is
			// switched just long enough to create the transform and then restored, so later
			// transforms still default to the original setting.
			if (paddingMode == encyptionAlgorithm.Padding)
			{
				transform = encyptionAlgorithm.CreateEncryptor();
			}
			else
			{
				var originalPaddingMode = encyptionAlgorithm.Padding;
				encyptionAlgorithm.Padding = paddingMode;
				transform = encyptionAlgorithm.CreateEncryptor();
				encyptionAlgorithm.Padding = originalPaddingMode;
			}
			return transform;
		}

		/// <summary>
		/// Uses the same temporary padding switch as CreateEncryptor, but produces a decryptor.
		/// </summary>
		public ICryptoTransform CreateDecryptor(PaddingMode paddingMode)
		{
			if (encyptionAlgorithm == null) return null;
			ICryptoTransform transform;
			if (paddingMode == encyptionAlgorithm.Padding)
			{
				transform = encyptionAlgorithm.CreateDecryptor();
			}
			else
			{
				var originalPaddingMode = encyptionAlgorithm.Padding;
				encyptionAlgorithm.Padding = paddingMode;
				transform = encyptionAlgorithm.CreateDecryptor();
				encyptionAlgorithm.Padding = originalPaddingMode;
			}
			return transform;
		}

		public byte[] GenerateEncryptedSessionKey()
		{
			// Key rollover needs both the cipher and an inner MAC; Key here is the current session
			// key.
			if (encyptionAlgorithm == null || keyedHashAlgorithm == null) return null;
			return GenerateEncryptedSessionKey(Key);
		}

		private byte[] GenerateEncryptedSessionKey(byte[] encryptionKey)
		{
			if (encyptionAlgorithm != null)
			{
				byte[] encrypted = null;
				try
				{
					// Generates the new random key, then puts the current key back on the cipher,
					// so the new key is encrypted under the current key by the cached encryptor.
					encyptionAlgorithm.GenerateKey();
					var clearData = encyptionAlgorithm.Key;
					encyptionAlgorithm.Key = encryptionKey;
					if (encryptor != null)
						encrypted = encryptor.TransformFinalBlock(clearData, 0, clearData.Length);
					// The new key becomes the session key only after it has been encrypted, and
					// the encryptor is rebuilt from it.
					setSessionKey(clearData);
				}
				catch (CryptographicException cex)
				{
					// On a cryptographic failure the error is logged and whatever was encrypted so
					// far, possibly null, is returned.
					log.Error("GenerateEncryptedSessionKey Cryptographic Exception : ", cex);
				}
				return encrypted;
			}
			return null;
		}

		public void DecryptNewSessionKey(byte[] encryptedSessionKey)
		{
			if (encryptedSessionKey == null || encyptionAlgorithm == null) return;
            // Decrypts with the cipher's current key, which is the current session key, then
            // installs the result. This undoes GenerateEncryptedSessionKey when both sides hold
            // the same current key.
            using (ICryptoTransform decryptor = encyptionAlgorithm.CreateDecryptor())
            {
                byte[] decrypted = decryptor.TransformFinalBlock(encryptedSessionKey, 0, encryptedSessionKey.Length);
    			setSessionKey(decrypted);
            }
		}

		public bool IsMacValid(byte[] data, byte[] mac)
		{
			if (keyedHashAlgorithm == null)
			{
				return true;
			}
			if (mac == null) return false;
			data[0] = 0x94;
			int length = data.Length;
			// Recomputes the MAC over the whole array under the lock, the same way the
			// ISessionAuthenticator ComputeHash overloads do.
			var calculatedMac = computeHashLocked(() => ComputeHash(data, 0, length));
			var isMacValid = calculatedMac.AreContentsEqual(mac);
			log.Debug(() => string.Format("IsMacValid mac={0} calculatedMac={1} isMacValid={2}", 
				BitConverter.ToString(mac), BitConverter.ToString(calculatedMac), isMacValid));
			// A mismatch is also logged as a warning with both MACs, in addition to the debug
			// line.
			if (!isMacValid)
			{
				log.Warn(EventId.MacError, string.Format("MAC ERROR - Incoming MAC : {0}, Calculated MAC : {1}", BitConverter.ToString(mac), BitConverter.ToString(calculatedMac)));
			}
			return isMacValid;
		}

        #endregion

		/// <summary>
		/// Left empty because the base ComputeHash calls Initialize after every hash, while the
		/// inner MAC is reset in HashFinal instead.
		/// </summary>
		public override void Initialize()
		{
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            if (keyedHashAlgorithm != null)
			{
				bool hasLock = false;
				try
				{
					hasLock = keyedHashLock.WaitOne();
					// Feeds each block to the inner MAC with no output; the result only appears in
					// HashFinal.
					keyedHashAlgorithm.TransformBlock(array, ibStart, cbSize, null, 0);
				}
				finally
				{
					if(hasLock)
						keyedHashLock.ReleaseMutex();
				}
            }
        }

        protected override byte[] HashFinal()
        {
            if (keyedHashAlgorithm != null)
			{
				bool hasLock = false;
				try
				{
					hasLock = keyedHashLock.WaitOne();
					// An empty final block closes the inner MAC so that its Hash holds the result.
					keyedHashAlgorithm.TransformFinalBlock(new byte[0], 0, 0);
					outputBuffer = keyedHashAlgorithm.Hash;
					// Reset for the next MAC, as the keyed hash's own ComputeHash does.
					keyedHashAlgorithm.Initialize();
				}
				finally
				{
					if(hasLock)
						keyedHashLock.ReleaseMutex();
				}
            }
            // With no inner MAC, the result is an empty array.
            if(outputBuffer == null)
                return new byte[0];
            return outputBuffer;
        }

        #region ICryptoTransform Members
        /// <summary>
        /// These ICryptoTransform members delegate to the cached encryptor; with none, they
        /// describe a byte-by-byte pass-through.
        /// </summary>
        bool ICryptoTransform.CanReuseTransform
        {
            get { if (encryptor == null) return true;
            return encryptor.CanReuseTransform; }
        }

        bool ICryptoTransform.CanTransformMultipleBlocks
        {
            get { if (encryptor == null) return true;
            return encryptor.CanTransformMultipleBlocks; }
        }

        int ICryptoTransform.InputBlockSize
        {
            get { if (encryptor == null) return 1;
            return encryptor.InputBlockSize; }
        }

        int ICryptoTransform.OutputBlockSize
        {
            get { if (encryptor == null) return 1;
            return encryptor.OutputBlockSize; }
        }

        int ICryptoTransform.TransformBlock(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset)
        {
            // Without an encryptor, the input is copied unchanged and the full count is reported.
            if (encryptor == null) {
                Buffer.BlockCopy(input, inputOffset, output, outputOffset, inputCount);
                return inputCount;
            }
            return encryptor.TransformBlock(input, inputOffset, inputCount, output, outputOffset);
        }

		byte[] ICryptoTransform.TransformFinalBlock(byte[] input, int inputOffset, int inputCount)
        {
            // Without an encryptor, the final block is returned as an unchanged copy of the input
            // range.
            if (encryptor == null) {
				var output = new byte[inputCount];
				Buffer.BlockCopy(input, inputOffset, output, 0, inputCount);
				return output;
			};
            return encryptor.TransformFinalBlock(input, inputOffset, inputCount);
        }

        #endregion
        public ISessionData SessionData
        {
            get { return sessionData;}
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
					if (encryptor != null)
					{
						encryptor.Dispose();
						encryptor = null;
					}
                    // Waiting for the mutex lets a MAC in progress on another thread finish before
                    // the mutex is closed. Any exception here is swallowed so base.Dispose still
                    // runs.
                    keyedHashLock.WaitOne(-1);
                    keyedHashLock.ReleaseMutex();
                    keyedHashLock.Close();
                }
            }
			catch { }
			finally
			{
				base.Dispose(disposing);
			}
        }

        /// <summary>
        /// Runs Dispose(true) and stops the finalizer from running afterwards.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~MacGenerator()
        {
            // The finalizer path passes false, so only the base class cleans up; the encryptor and
            // mutex are left alone.
            Dispose(false);
            DebuggingAsserter<MacGenerator>.DisplayAlertIfDebuggee(this);
        }
        #endregion
    }
}
