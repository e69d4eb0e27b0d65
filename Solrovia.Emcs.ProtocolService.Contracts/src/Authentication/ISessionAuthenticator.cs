/*
 * Session-bound crypto contract: it is itself an ICryptoTransform and adds hashing of whole
 * arrays, ranges or streams, encryptors and decryptors with a chosen padding, generation and
 * decryption of session keys, MAC checks and the session's data.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts.Authentication
{
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Security.Cryptography;

    public interface ISessionAuthenticator : ICryptoTransform
    {
        byte[] ComputeHash(byte[] buffer);

        byte[] ComputeHash(Stream inputStream);

        byte[] ComputeHash(byte[] buffer, int offset, int count);

        ICryptoTransform CreateEncryptor(PaddingMode paddingMode);

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Decryptor")]
        ICryptoTransform CreateDecryptor(PaddingMode paddingMode);

        byte[] GenerateEncryptedSessionKey();

        void DecryptNewSessionKey(byte[] encryptedSessionKey);

        bool IsMacValid(byte[] data, byte[] mac);

        ISessionData SessionData { get; }
    }
}
