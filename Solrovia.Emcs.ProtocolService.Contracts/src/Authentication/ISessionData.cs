/*
 * State of one session with a remote controller: its address and id, negotiated MAC, hash and key
 * algorithms, commissioned state and authentication mode. Only the session key and its 256-bit
 * flag have setters here, so only they can change through this interface.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts.Authentication
{
    using System.Diagnostics.CodeAnalysis;

    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    public interface ISessionData
    {
        LogicalAddress RemoteAddress { get; }

        long SessionId { get; }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "A byte array is the most sensible way to store session keys.")]
        byte[] SessionKey { get; set; }

        bool Use256BitSessionKey { get; set; }

        MacType Mac { get; }

        HashType Hash { get; }

        ControllerAuthenticationMode CommissionedState { get; }

        KeyAlgorithmType KeyAlgorithm { get; }

        ControllerAuthenticationMode AuthenticationMode { get; }
    }
}
