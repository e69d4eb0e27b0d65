/*
 * Read-only view of a controller log-on: sender address, session id and commissioned status, the
 * key, MAC and hash algorithms offered, and the session key and Diffie-Hellman values as raw
 * bytes.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts.Authentication
{
    using System.Diagnostics.CodeAnalysis;

    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    public interface ILogOnMessage
    {
        LogicalAddress ControllerAddress { get; }

        long SessionId { get; }

        ControllerAuthenticationMode CommissionedStatus { get; }

        KeyAlgorithmType KeyAlgorithm { get; }

        MacType MacAlgorithm { get; }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "A byte array is the most sensible way to store session keys.")]
        byte[] SessionKey { get; }

        /// <summary>
        /// Raw bytes of the Diffie-Hellman value carried by the log-on, alongside the session key.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "A byte array is the most sensible way to store session keys.")]
        byte[] DiffieHellmanModValue { get; }

        HashType HashAlgorithm { get; }
    }
}
