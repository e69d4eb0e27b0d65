/*
 * Builds one data-transfer, one event and one command session manager from the same address,
 * configuration, authenticator factory, controller offset and counters, and hands those same three
 * instances to every connection it creates. A flow-control state set here is copied into all three
 * managers. Disposing the factory disposes all three managers, which also affects any connection
 * still holding them. The managers must exist before the flow-control state is first set, which
 * the constructor's order ensures.
 */
using System;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    public sealed class OpenSolroviaConnectionManager
        : IProtocolConnectionFactory, IDisposable
    {
        private readonly IPortPerformanceCounters counters;
        private readonly OpenSolroviaConfiguration openSolroviaConfiguration;
        private readonly int controllerOffset;

        /// <summary>
        /// One translator instance is created per factory and passed to every connection from
        /// CreateConnection.
        /// </summary>
        private readonly IProtocolTranslator<OpenSolroviaMessage> translator = new OpenSolroviaTranslator();

        private readonly DataTransferManager dataTransferSessionManager;
        private readonly CommandManager commandSessionManager;
        private readonly EventManager eventSessionManager;

        /// <summary>
        /// Holds the value the getter returns; the managers keep their own copies, updated only
        /// through the setter.
        /// </summary>
        private FlowControlState currentFlowControlState = FlowControlState.None;

        public OpenSolroviaConnectionManager(LogicalAddress protocolServiceAddress, IPortPerformanceCounters counters, IConfiguration configuration, int controllerOffset, IAuthenticatorFactory authenticatorFactory, IDataTransferHandler dataTransferHandler, ISiteTimeZones timeZoneConfiguration)
        {
            if (counters == null) throw new ArgumentNullException("counters");
            this.counters = counters;
            this.openSolroviaConfiguration = configuration as OpenSolroviaConfiguration;
            this.controllerOffset = controllerOffset;

            this.dataTransferSessionManager = new DataTransferManager(protocolServiceAddress, openSolroviaConfiguration, authenticatorFactory, this.controllerOffset, this.counters, dataTransferHandler);
            this.eventSessionManager = new EventManager(protocolServiceAddress, openSolroviaConfiguration, authenticatorFactory, timeZoneConfiguration, this.controllerOffset, counters);
            this.commandSessionManager = new CommandManager(protocolServiceAddress, openSolroviaConfiguration, authenticatorFactory, this.controllerOffset, counters);

            // This must follow the three constructions above, because the setter writes to each
            // manager and would throw on a null field if run earlier.
            this.FlowControlStatus = FlowControlState.None;
        }

        public FlowControlState FlowControlStatus
        {
            get
            {
                return currentFlowControlState;
            }
            set
            {
                // The local copy is stored first, then the same value is pushed to each manager,
                // so all four stay equal after every set.
                currentFlowControlState = value;
                dataTransferSessionManager.FlowControlStatus = value;
                eventSessionManager.FlowControlStatus = value;
                commandSessionManager.FlowControlStatus = value;
            }
        }

        #region IProtocolConnectionFactory Implementation

        public IProtocolConnection CreateConnection(IProtocolConnection lowerLayerConnection, IConfiguration configuration)
        {
            // The connection's address comes from the event manager, and the three managers are
            // shared, not copied, so every connection uses the same session state.
            return new OpenSolroviaConnection(this.eventSessionManager.ProtocolServiceAddress, lowerLayerConnection, counters, translator, dataTransferSessionManager, commandSessionManager, eventSessionManager);
        }

        #endregion

        private void Dispose(bool disposing)
        {
            // Managers are disposed only on the true path, which the public Dispose always takes.
            if (disposing)
            {
                dataTransferSessionManager.Dispose();
                eventSessionManager.Dispose();
                commandSessionManager.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
