/*
 * Contract for a disposable, configuration-backed factory that builds session authenticators and
 * exposes the device blacklist, the device configuration list and the incoming message processor.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts.Authentication
{
    using System;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Messaging;

    public interface IAuthenticatorFactory : IConfigurationData, IDisposable
    {
        /// <summary>
        /// Builds from a received log-on; the out reason reports why building failed, with
        /// FailReason.None as the no-error value.
        /// </summary>
        ISessionAuthenticator BuildSessionAuthenticator(ILogOnMessage logOnMessage, byte[] passwordSessionKey, out FailReason reason);

        /// <summary>
        /// The out parameter returns the encrypted session key.
        /// </summary>
        ISessionAuthenticator BuildSessionAuthenticator(LogicalAddress controllerAddress, long sessionId, out byte[] encryptedSessionKey);

        IDeviceBlacklist DeviceBlacklist { get; }

        IDeviceConfigurationList DeviceConfigurationList { get; }

        IIncomingMessageProcessor MessageReceiver { get; }
    }
}
