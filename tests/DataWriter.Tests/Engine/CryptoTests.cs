using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using CommonLib;
using DataWriter.Crypto;
using DevExpress.XtraEditors;
using Xunit;

namespace DataWriter.Tests
{
    public class CryptoTests
    {
        private static byte[] Hex(string hex)
        {
            return ByteArrayToString.HexStringToByteArray(hex);
        }

        private static string Hex(byte[] data)
        {
            return ByteArrayToString.ByteArrayToHexString(data);
        }

        [Fact]
        public void SymmetricOperationsMatchKnownVectors()
        {
            DataWriterDatabase.Start();
            // NIST SP 800-38A F.2.1 (AES-128 CBC).
            var aes = new AESCryptoOperation { Key = Hex("2B7E151628AED2A6ABF7158809CF4F3C"), InitializationVector = Hex("000102030405060708090A0B0C0D0E0F"), CipherMode = CipherMode.CBC, PaddingMode = PaddingMode.None };
            Assert.Equal("7649ABAC8119B246CEE98E9B12E9197D", Hex(aes.Compute(Hex("6BC1BEE22E409F96E93D7E117393172A"), null)));
            aes.Action = CryptoAction.Decrypt;
            Assert.Equal("6BC1BEE22E409F96E93D7E117393172A", Hex(aes.Compute(Hex("7649ABAC8119B246CEE98E9B12E9197D"), null)));

            // RFC 4493 example 2 (AES-CMAC), kept to its first 8 bytes.
            var cmac = new AESCryptoOperation { Key = Hex("2B7E151628AED2A6ABF7158809CF4F3C"), Action = CryptoAction.Sign, Hash = HashType.none, MACType = MACType.CMAC };
            Assert.Equal("070A16B46B4D4144", Hex(cmac.Compute(Hex("6BC1BEE22E409F96E93D7E117393172A"), null)));

            // NIST SP 800-67 example (three-key TDES, ECB).
            var tdes = new TripleDESCryptoOperation { Key = Hex("0123456789ABCDEF23456789ABCDEF01456789ABCDEF0123"), CipherMode = CipherMode.ECB, PaddingMode = PaddingMode.None };
            Assert.Equal("A826FD8CE53B855F", Hex(tdes.Compute(Hex("5468652071756663"), null)));
        }

        [Fact]
        public void SymmetricSettingsLockTheCipherModeOnlyForSigning()
        {
            DataWriterDatabase.Start();
            using (var control = new AESCryptoOperationControl())
            {
                var cipherMode = (ComboBoxEdit)typeof(SymmetricEncryptionCryptoOperationControl).GetField("cbCipherMode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                Assert.True(cipherMode.Enabled);

                control.SetPluginConfig(new AESCryptoOperation { Action = CryptoAction.Sign, MACType = MACType.CBC_MAC });
                Assert.False(cipherMode.Enabled);
            }
        }

        [Fact]
        public void HashAndMacOperationsMatchKnownVectors()
        {
            DataWriterDatabase.Start();
            // RFC 4231 test case 2.
            var hmac = new HMACCryptoOperation { Key = Encoding.ASCII.GetBytes("Jefe"), Hash = HashType.sha256 };
            Assert.Equal("5BDCC146BF60754E6A042426089575C75A003F089D2739839DEC58B964EC3843", Hex(hmac.Compute(Encoding.ASCII.GetBytes("what do ya want for nothing?"), null)));

            var hash = new HashOnlyCryptoOperation { Hash = HashType.sha256 };
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", Hex(hash.Compute(Encoding.ASCII.GetBytes("abc"), null)));
            // CRC-32 check values of "123456789": reflected (zip) and MSB-first (BZIP2).
            hash.Hash = HashType.crc32_reversed;
            Assert.Equal("CBF43926", Hex(hash.Compute(Encoding.ASCII.GetBytes("123456789"), null)));
            hash.Hash = HashType.crc32;
            Assert.Equal("FC891918", Hex(hash.Compute(Encoding.ASCII.GetBytes("123456789"), null)));
            // CRC8 (Visa): bytes from the fifth on, then the first three, each XORed into the seed 0x59 and rotated.
            hash.Hash = HashType.crc8v;
            Assert.Equal("85", Hex(hash.Compute(Hex("0000000001"), null)));
            // HMAC only signs.
            hmac.Action = CryptoAction.Crypt;
            Assert.Null(hmac.Compute(Encoding.ASCII.GetBytes("data"), null));
        }

        [Fact]
        public void ClonedOperationComputesAsItsOriginal()
        {
            DataWriterDatabase.Start();
            // RFC 2202 test case 2 (HMAC-SHA1): the clone keeps the hash and the key.
            var hmac = new HMACCryptoOperation { Key = Encoding.ASCII.GetBytes("Jefe"), Hash = HashType.sha1 };
            var clone = (HMACCryptoOperation)hmac.Clone();
            Assert.Equal("EFFCDF6AE5EB2FA2D27416D5F184DF9C259A7C79", Hex(clone.Compute(Encoding.ASCII.GetBytes("what do ya want for nothing?"), null)));
        }
    }
}
