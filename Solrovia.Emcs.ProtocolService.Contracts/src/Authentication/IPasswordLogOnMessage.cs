/*
 * Log-on message that adds a password session key and an integer log-on id to every ILogOnMessage
 * field.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts.Authentication
{
    using System.Diagnostics.CodeAnalysis;

    public interface IPasswordLogOnMessage : ILogOnMessage
    {
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "A byte array is the most sensible way to store session keys.")]
        byte[] PasswordSessionKey { get; }

        int LogOnId { get; }
    }
}
