/*
 * Runs the protocol service without peer prioritisation: it passes no event service or component
 * state manager to the base and, on start, posts HandleMessageBusActive right after the message
 * bus client start instead of waiting for a bus to become top priority.
 */
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Configuration;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    /// Standalone protocol service director server-end object.
    /// </summary>
    public class ProtocolServiceDirectorStandalone : ProtocolServiceDirectorBase
    {
        /// <summary>
        /// The two null arguments fill the base's event service and component state manager slots.
        /// </summary>
        public ProtocolServiceDirectorStandalone(LogicalAddress protocolServiceAddress,
            IPortConfigurationList portConfigurationData,
            ISiteTimeZones timeZoneConfiguration,
            IAuthenticatorFactory authenticatorFactory,
            IDatabaseStorer databaseStorer,
            IDataTransferHandler dataTransferHandler,
            IMessageBusProxy messageBusProxy)
            : base(protocolServiceAddress, null, portConfigurationData, timeZoneConfiguration, authenticatorFactory, databaseStorer, dataTransferHandler, messageBusProxy, null)
        {
            GenerateServiceEvent(protocolServiceAddress, ServerEventType.ServiceInitialized);
        }

        /// <summary>
        /// Start the protocol service object.
        /// </summary>
        public override void StartProcessing()
        {
            // Setup connection to the message bus server.
            base.StartProcessing();
            Processor.Post(StartMessageBusClient);
            // Posted unconditionally, because no prioritiser exists here to report an active bus.
            Processor.Post(HandleMessageBusActive);
        }
    }
}
