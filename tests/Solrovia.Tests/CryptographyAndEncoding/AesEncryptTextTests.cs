using System.Security.Cryptography;
using Solrovia.Cryptography;
using Xunit;

namespace Solrovia.Tests
{
    public class AesEncryptTextTests
    {
        [Fact]
        public void AesEncryptGivesBackTheWholeText()
        {
            var aes = new AesEncrypt("000102030405060708090A0B0C0D0E0F", PaddingMode.PKCS7, CipherMode.CBC);

            Assert.Equal("odd length", aes.Decrypt(aes.Encrypt("odd length")));
        }
    }
}
