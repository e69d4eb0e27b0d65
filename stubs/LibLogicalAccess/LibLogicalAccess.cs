// Stand-in for the LibLogicalAccess COM interop: DESFire keys, CMAC (NIST SP 800-38B, AES and 3DES, with an
// optional initial vector) and NXP SAM key diversification (AV2: CMAC of a constant and the diversification input,
// as in NXP AN10922; AV1: the key encrypts the padded input). Only the members DataWriter calls are here.
using System;
using System.Linq;
using System.Security.Cryptography;

namespace LibLogicalAccess
{
    public enum DESFireKeyType { DF_KEY_DES = 0, DF_KEY_3K3DES = 0x40, DF_KEY_AES = 0x80 }

    public interface IKey
    {
        string Value { get; set; }
    }

    public interface IDESFireKey : IKey
    {
        DESFireKeyType KeyType { get; set; }
    }

    /// <summary>A DESFire key; Value is the key bytes as hex with spaces.</summary>
    public class DESFireKeyClass : IDESFireKey
    {
        public DESFireKeyClass() { KeyType = DESFireKeyType.DF_KEY_DES; Value = "00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00"; }

        public DESFireKeyType KeyType { get; set; }
        public string Value { get; set; }

        internal byte[] GetBytes()
        {
            return Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(h => Convert.ToByte(h, 16)).ToArray();
        }
    }

    public interface ICMAC
    {
        /// <summary>CMAC of data under key ("aes" or "3des"); iv is the initial chaining value (null: zeros).</summary>
        object Compute(object key, string cipher, object data, object iv, int paddingSize);
    }

    public class CMACClass : ICMAC
    {
        public object Compute(object key, string cipher, object data, object iv, int paddingSize)
        {
            return Cmac.Compute((byte[])key, string.Equals(cipher, "aes", StringComparison.OrdinalIgnoreCase), (byte[])data, (byte[])iv);
        }
    }

    internal static class Cmac
    {
        public static byte[] EncryptForDiversification(byte[] key, bool aes, byte[] block) { return EncryptBlock(key, aes, block); }

        private static byte[] EncryptBlock(byte[] key, bool aes, byte[] block)
        {
            SymmetricAlgorithm alg = aes ? (SymmetricAlgorithm)Aes.Create() : new TripleDESCryptoServiceProvider();
            using (alg)
            {
                alg.Mode = CipherMode.ECB;
                alg.Padding = PaddingMode.None;
                // 2-key 3DES given as 8 bytes (single DES) is widened to K|K.
                alg.Key = !aes && key.Length == 8 ? key.Concat(key).ToArray() : key;
                using (ICryptoTransform t = alg.CreateEncryptor()) return t.TransformFinalBlock(block, 0, block.Length);
            }
        }

        private static byte[] Subkey(byte[] input, int blockSize)
        {
            byte rb = (byte)(blockSize == 16 ? 0x87 : 0x1B);
            var output = new byte[blockSize];
            for (int i = 0; i < blockSize; i++)
                output[i] = (byte)((input[i] << 1) | (i + 1 < blockSize ? input[i + 1] >> 7 : 0));
            if ((input[0] & 0x80) != 0) output[blockSize - 1] ^= rb;
            return output;
        }

        public static byte[] Compute(byte[] key, bool aes, byte[] data, byte[] iv)
        {
            int bs = aes ? 16 : 8;
            data = data ?? new byte[0];
            byte[] l = EncryptBlock(key, aes, new byte[bs]);
            byte[] k1 = Subkey(l, bs);
            byte[] k2 = Subkey(k1, bs);
            int n = Math.Max(1, (data.Length + bs - 1) / bs);
            bool complete = data.Length > 0 && data.Length % bs == 0;
            byte[] last = new byte[bs];
            int lastStart = (n - 1) * bs;
            for (int i = 0; i < bs; i++)
            {
                if (lastStart + i < data.Length) last[i] = data[lastStart + i];
                else if (lastStart + i == data.Length) last[i] = 0x80;
                last[i] ^= complete ? k1[i] : k2[i];
            }
            byte[] x = iv != null && iv.Length == bs ? (byte[])iv.Clone() : new byte[bs];
            for (int b = 0; b < n; b++)
            {
                byte[] block = new byte[bs];
                for (int i = 0; i < bs; i++) block[i] = (byte)(x[i] ^ (b == n - 1 ? last[i] : data[b * bs + i]));
                x = EncryptBlock(key, aes, block);
            }
            return x;
        }
    }

    public interface IKeyDiversification
    {
        void initDiversification(object identifier, int aid, IKey key, byte keyno, out object diversify);
        void getDiversifiedKey(IKey key, object diversify, out object keyDiversified);
    }

    public interface INXPAV2KeyDiversification : IKeyDiversification
    {
        byte[] divInput { get; set; }
    }

    public interface INXPAV1KeyDiversification : IKeyDiversification { }

    internal static class Diversification
    {
        public static bool IsAes(IKey key) { return (key as IDESFireKey)?.KeyType == DESFireKeyType.DF_KEY_AES; }

        public static byte[] Bytes(IKey key) { return ((DESFireKeyClass)key).GetBytes(); }

        public static byte[] Prefix(byte constant, byte[] input) { return new[] { constant }.Concat(input).ToArray(); }
    }

    /// <summary>AV2 diversification: AES-128 key = CMAC(K, 01|M); 2K3DES key = CMAC(K, 21|M) | CMAC(K, 22|M).</summary>
    public class NXPAV2KeyDiversificationClass : INXPAV2KeyDiversification
    {
        public byte[] divInput { get; set; }

        public void initDiversification(object identifier, int aid, IKey key, byte keyno, out object diversify)
        {
            diversify = divInput ?? (byte[])identifier;
        }

        public void getDiversifiedKey(IKey key, object diversify, out object keyDiversified)
        {
            byte[] k = Diversification.Bytes(key);
            byte[] m = (byte[])diversify;
            if (Diversification.IsAes(key))
                keyDiversified = Cmac.Compute(k, true, Diversification.Prefix(0x01, m), null);
            else
                keyDiversified = Cmac.Compute(k, false, Diversification.Prefix(0x21, m), null)
                    .Concat(Cmac.Compute(k, false, Diversification.Prefix(0x22, m), null)).ToArray();
        }
    }

    /// <summary>AV1 diversification: the key encrypts (ECB) the input zero-padded to one block, per key half for 3DES.</summary>
    public class NXPAV1KeyDiversificationClass : INXPAV1KeyDiversification
    {
        public void initDiversification(object identifier, int aid, IKey key, byte keyno, out object diversify)
        {
            diversify = identifier;
        }

        public void getDiversifiedKey(IKey key, object diversify, out object keyDiversified)
        {
            byte[] k = Diversification.Bytes(key);
            byte[] m = (byte[])diversify;
            bool aes = Diversification.IsAes(key);
            int bs = aes ? 16 : 8;
            byte[] block = new byte[bs];
            Array.Copy(m, block, Math.Min(m.Length, bs));
            if (aes)
            {
                keyDiversified = Cmac.EncryptForDiversification(k, true, block);
                return;
            }
            byte[] second = (byte[])block.Clone();
            second[bs - 1] ^= 0xFF;
            keyDiversified = Cmac.EncryptForDiversification(k, false, block).Concat(Cmac.EncryptForDiversification(k, false, second)).ToArray();
        }
    }
}
