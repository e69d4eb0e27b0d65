using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Solrovia.Cryptography;
using Solrovia.Security;
using Xunit;

namespace Solrovia.Tests
{
    public class CryptographyTests
    {
        [Fact]
        public void BasicEncryptRoundTripsWhatTheTranslatorsStore()
        {
            // The site manager stores a comma separated password list, the protocol service reads it back.
            var encryptor = CryptoConfiguration.CreateDefaultEncryptor();
            string stored = encryptor.Encrypt("first,second,Pässword 3");

            Assert.True(BasicEncrypt.IsEncryptedString(stored));
            Assert.DoesNotContain("second", stored);
            Assert.Equal(new[] { "first", "second", "Pässword 3" }, new BasicEncrypt().Decrypt(stored).Split(','));
            Assert.Equal(1234, int.Parse(new BasicEncrypt().Decrypt(new BasicEncrypt().Encrypt("1234"))));
        }

        [Fact]
        public void BasicEncryptKeepsEmptyAndRecognisesPlainText()
        {
            var encryptor = new BasicEncrypt();
            Assert.Equal(string.Empty, encryptor.Decrypt(string.Empty));
            Assert.Equal(string.Empty, encryptor.Decrypt(encryptor.Encrypt(string.Empty)));
            Assert.False(BasicEncrypt.IsEncryptedString("passphrase"));
            Assert.False(BasicEncrypt.IsEncryptedString("0123456789ABCDEF"));
            Assert.Throws<CryptographicException>(() => encryptor.Decrypt(new string('A', 32)));
        }

        [Fact]
        public void AesEncryptRoundTripsBlocksWithItsOwnKeyAndAGivenKey()
        {
            byte[] block = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();
            var fixedKey = new AesEncrypt();
            byte[] encrypted = fixedKey.Encrypt(block);
            Assert.Equal(32, encrypted.Length);
            Assert.NotEqual(block, encrypted);
            Assert.Equal(block, fixedKey.Decrypt(encrypted));

            var padded = new AesEncrypt("000102030405060708090A0B0C0D0E0F", PaddingMode.PKCS7, CipherMode.CBC);
            byte[] data = Encoding.UTF8.GetBytes("odd length");
            Assert.Equal(data, padded.Decrypt(padded.Encrypt(data)));
            Assert.NotEqual(encrypted, new AesEncrypt("0F0E0D0C0B0A09080706050403020100").Encrypt(block));
        }

        [Fact]
        public void AesEncryptGivesBackTheWholeText()
        {
            var aes = new AesEncrypt("000102030405060708090A0B0C0D0E0F", PaddingMode.PKCS7, CipherMode.CBC);

            Assert.Equal("odd length", aes.Decrypt(aes.Encrypt("odd length")));
        }

        [Fact]
        public void GmsPasswordIsTiedToItsUser()
        {
            byte[] stored = GmsSecurity.EncryptPassword(42, "secret");

            Assert.Equal(25, stored.Length);
            Assert.Equal("secret", GmsSecurity.DecryptPassword(42, stored));
            Assert.True(GmsSecurity.VerifyPassword(stored, 42, "secret"));
            Assert.False(GmsSecurity.VerifyPassword(stored, 42, "Secret"));
            Assert.False(GmsSecurity.VerifyPassword(stored, 43, "secret"));
            Assert.False(GmsSecurity.VerifyPassword(stored, 42, null));
            Assert.False(GmsSecurity.VerifyPassword(null, 42, "secret"));
        }

        [Fact]
        public void Fips113MacIsTheLastCbcBlockOfTheZeroPaddedMessage()
        {
            // The session layer builds its MAC this way from the session key.
            byte[] key = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            byte[] message = Encoding.ASCII.GetBytes("controller event 17");
            var aes = CryptoConfiguration.CreateSymmetricAlgorithm(CryptoConfiguration.SymmetricAES);
            aes.Padding = PaddingMode.None;
            var mac = Fips113.Create(aes);
            mac.Key = key;

            byte[] padded = new byte[32];
            Buffer.BlockCopy(message, 0, padded, 0, message.Length);
            byte[] cbc;
            using (var reference = Aes.Create())
            {
                reference.Mode = CipherMode.CBC;
                reference.Padding = PaddingMode.None;
                cbc = reference.CreateEncryptor(key, new byte[16]).TransformFinalBlock(padded, 0, padded.Length);
            }

            Assert.Equal(cbc.Skip(16).ToArray(), mac.ComputeHash(message));
        }

        [Fact]
        public void Fips113MacOfAStreamCoversEveryChunk()
        {
            // ComputeHash(Stream) hands the data over in chunks of 4096 bytes.
            byte[] key = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            byte[] message = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            var aes = CryptoConfiguration.CreateSymmetricAlgorithm(CryptoConfiguration.SymmetricAES);
            aes.Padding = PaddingMode.None;
            var mac = Fips113.Create(aes);
            mac.Key = key;

            byte[] padded = new byte[5008];
            Buffer.BlockCopy(message, 0, padded, 0, message.Length);
            byte[] cbc;
            using (var reference = Aes.Create())
            {
                reference.Mode = CipherMode.CBC;
                reference.Padding = PaddingMode.None;
                cbc = reference.CreateEncryptor(key, new byte[16]).TransformFinalBlock(padded, 0, padded.Length);
            }

            Assert.Equal(cbc.Skip(cbc.Length - 16).ToArray(), mac.ComputeHash(new System.IO.MemoryStream(message)));
        }
    }
}
