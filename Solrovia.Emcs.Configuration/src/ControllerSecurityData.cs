namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Security.Cryptography;

    using Solrovia.Cryptography;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>The secrets of one controller: its password, its master key and its commission state.</summary>
    [Serializable]
    public class ControllerSecurityInfo
    {
        public ControllerSecurityInfo(byte[] password, byte[] secretMasterKey, ControllerAuthenticationMode commissionState)
        {
            this.Password = password;
            this.SecretMasterKey = secretMasterKey;
            this.CommissionState = commissionState;
        }

        public byte[] Password { get; private set; }

        public byte[] SecretMasterKey { get; private set; }

        public ControllerAuthenticationMode CommissionState { get; private set; }
    }

    /// <summary>
    /// The secrets of the controllers, by controller address, and the session key encryption done
    /// with them. The key of a controller is the hash (of the requested type) of its password, or
    /// of its master key where the master key is asked for; with KeyAlgorithmType.AesHash the
    /// session key is encrypted with AES (ECB, no padding) under that key, with Xor it is XORed
    /// with it, and with None it is left as it is. An unknown controller gives null.
    /// </summary>
    [Serializable]
    public class ControllerSecurityData
    {
        private readonly Dictionary<LogicalAddress, ControllerSecurityInfo> securityData;

        public ControllerSecurityData(Dictionary<LogicalAddress, ControllerSecurityInfo> securityData)
        {
            this.securityData = securityData ?? new Dictionary<LogicalAddress, ControllerSecurityInfo>();
        }

        public byte[] EncryptSessionKey(LogicalAddress remoteAddress, byte[] sessionKey, HashType hashType, KeyAlgorithmType algorithmType)
        {
            var info = this.find(remoteAddress);
            return info == null ? null : transform(info.Password, sessionKey, hashType, algorithmType, true);
        }

        public byte[] DecryptSessionKey(LogicalAddress remoteAddress, byte[] encryptedSessionKey, HashType hashType, KeyAlgorithmType algorithmType, ControllerAuthenticationMode commissionState)
        {
            var info = this.find(remoteAddress);
            if (info == null)
                return null;
            var secret = commissionState == ControllerAuthenticationMode.MasterKey ? info.SecretMasterKey : info.Password;
            return transform(secret, encryptedSessionKey, hashType, algorithmType, false);
        }

        public ControllerAuthenticationMode GetDeviceCommissionedState(LogicalAddress remoteAddress)
        {
            var info = this.find(remoteAddress);
            return info == null ? ControllerAuthenticationMode.None : info.CommissionState;
        }

        public SymmetricAlgorithm GetPasswordEncryptor(LogicalAddress remoteAddress, PaddingMode padding, HashType hashType, KeyAlgorithmType algorithmType)
        {
            var info = this.find(remoteAddress);
            if (info == null || info.Password == null)
                return null;

            var aes = Aes.Create();
            aes.Key = deriveKey(info.Password, hashType);
            aes.Mode = CipherMode.ECB;
            aes.Padding = padding;
            return aes;
        }

        private ControllerSecurityInfo find(LogicalAddress remoteAddress)
        {
            ControllerSecurityInfo info;
            if (remoteAddress == null || !this.securityData.TryGetValue(remoteAddress, out info))
                return null;
            return info;
        }

        private static byte[] transform(byte[] secret, byte[] data, HashType hashType, KeyAlgorithmType algorithmType, bool encrypt)
        {
            if (data == null)
                return null;

            switch (algorithmType)
            {
                case KeyAlgorithmType.None:
                    return data;
                case KeyAlgorithmType.AesHash:
                    if (secret == null)
                        return null;
                    var aes = new AesEncrypt(deriveKey(secret, hashType), PaddingMode.None, CipherMode.ECB);
                    return encrypt ? aes.Encrypt(data) : aes.Decrypt(data);
                case KeyAlgorithmType.Xor:
                    if (secret == null)
                        return null;
                    var key = deriveKey(secret, hashType);
                    var result = new byte[data.Length];
                    for (int i = 0; i < data.Length; i++)
                        result[i] = (byte)(data[i] ^ key[i % key.Length]);
                    return result;
                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Session key algorithm {0} is not done with the stored secrets.", algorithmType));
            }
        }

        /// <summary>The AES key from a secret: its hash, 16 bytes long (32 for SHA-256).</summary>
        private static byte[] deriveKey(byte[] secret, HashType hashType)
        {
            HashAlgorithm hash;
            switch (hashType)
            {
                case HashType.MD5:
                    hash = MD5.Create();
                    break;
                case HashType.Sha256:
                    hash = SHA256.Create();
                    break;
                default:
                    hash = SHA1.Create();
                    break;
            }

            using (hash)
            {
                var digest = hash.ComputeHash(secret);
                var key = new byte[digest.Length >= 32 ? 32 : 16];
                Array.Copy(digest, key, key.Length);
                return key;
            }
        }
    }

    internal static class HexStringExtensions
    {
        /// <summary>The bytes a string of hexadecimal digit pairs stands for, e.g. "0aFF" gives 0x0A 0xFF.</summary>
        public static byte[] ToByteArray(this string hexCharacters)
        {
            var result = new byte[hexCharacters.Length / 2];
            for (int i = 0; i < result.Length; i++)
                result[i] = byte.Parse(hexCharacters.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return result;
        }
    }
}
