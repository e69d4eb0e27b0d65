namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Cryptography;

    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// The SessionKeyDecrypter interface.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Decrypter")]
    public interface ISessionKeyDecrypter : IConfigurationData, IDisposable
    {
        /// <summary>
        /// Encrypts the session key using the configured security password for the specified controller.
        /// </summary>
        /// <param name="remoteAddress">
        /// </param>
        /// <param name="sessionKey">
        /// The session key.
        /// </param>
        /// <param name="hashType">
        /// The hash type used for encryption.
        /// </param>
        /// <param name="algorithmType">
        /// The algorithm type used for the encryption.
        /// </param>
        /// <returns>
        /// </returns>
        byte[] EncryptSessionKey(LogicalAddress remoteAddress, byte[] sessionKey, HashType hashType, KeyAlgorithmType algorithmType);

        /// <summary>
        /// Decrypts the session key using the configured security password for the specified controller.
        /// </summary>
        /// <param name="remoteAddress">
        /// </param>
        /// <param name="encryptedSessionKey">
        /// The encrypted session key.
        /// </param>
        /// <param name="hashType">
        /// The hash type used for decryption.
        /// </param>
        /// <param name="algorithmType">
        /// The algorithm type used for the decryption.
        /// </param>
        /// <param name="commissionState">
        /// The commission state.
        /// </param>
        /// <returns>
        /// The decrypted session key.
        /// </returns>
        byte[] DecryptSessionKey(LogicalAddress remoteAddress, byte[] encryptedSessionKey, HashType hashType, KeyAlgorithmType algorithmType, ControllerAuthenticationMode commissionState = ControllerAuthenticationMode.Unknown);

        /// <summary>
        /// Gets the commissioned state of the controller, by address.
        /// </summary>
        /// <param name="remoteAddress">
        /// </param>
        /// <returns>
        /// The commissioned state of the controller.
        /// </returns>
        ControllerAuthenticationMode GetDeviceCommissionedState(LogicalAddress remoteAddress);

        /// <summary>
        /// Returns an initialized password encryptor from the password security manager.
        /// </summary>
        /// <param name="remoteAddress">
        /// </param>
        /// <param name="padding">
        /// The padding mode.
        /// </param>
        /// <param name="hashType">
        /// </param>
        /// <param name="algorithmType">
        /// </param>
        /// <returns>
        /// </returns>
        SymmetricAlgorithm GetPasswordEncryptor(LogicalAddress remoteAddress, PaddingMode padding, HashType hashType, KeyAlgorithmType algorithmType);
    }
}
