using System.Collections.Generic;
using Solrovia.Emcs.Translation.DigitalReceiver;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Protocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// The digital receiver connection manager allows a digital receiver translating connection between
    /// a digital receiver app and the core HMI service for comms with the field units.
    /// </summary>
    public sealed class DigitalReceiverConnectionFactory : TranslationConnectionManager
    {
        private readonly LogicalAddress commandSource;
        private readonly DigitalReceiverConfiguration configuration;
        private readonly IOverrideTemplateCache<IDictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>>> digitalReceiverTemplateCache;
        private readonly IOverrideTemplateCache<IOpenSolroviaTemplateDictionary> openSolroviaTemplateCache;

        /// <summary>
        /// Initialises an instance of <see cref="DigitalReceiverConnectionFactory"/>.
        /// </summary>
        /// <param name="configuration">
        /// Required information to configure the underlying translation drivers.
        /// </param>
        /// <param name="commandSource">
        /// The resource to get commands from.
        /// </param>
        /// <param name="counters">
        /// Reference to an <see cref="IPortPerformanceCounters"/>.
        /// </param>
        /// <param name="templateManager">
        /// Reference to an <see cref="IOpenSolroviaTemplateManager"/>.
        /// </param>
        public DigitalReceiverConnectionFactory(
            IConfiguration configuration, 
            LogicalAddress commandSource, 
            IPortPerformanceCounters counters,
            IOpenSolroviaTemplateManager templateManager)
            : base(counters)
        {
            // If the configuration is not a DigitalReceiverConfiguration, the as-cast gives null.
            // That null is passed on to every translator this factory creates.
            this.configuration = configuration as DigitalReceiverConfiguration;
            this.commandSource = commandSource;

            // Create a translation layer that can faciliate the separation of logic for downconversion overriding
            this.digitalReceiverTemplateCache = new DigitalReceiverOverrideTemplateCache(templateManager);
            // Both caches are built once per factory and shared by every connection it creates.
            this.openSolroviaTemplateCache = new OpenSolroviaOverrideTemplateCache(templateManager);
        }

        /// <summary>
        /// Creates a new digital receiver to core translation connection.
        /// </summary>
        /// <param name="destinationAddress">The resource to get commands from.</param>
        /// <param name="lowerLayerConnection">The protocol connection below this connection.</param>
        public override ITranslationConnection CreateConnection(LogicalAddress destinationAddress, IProtocolConnection lowerLayerConnection)
        {
            // destinationAddress is not used. Every connection gets the command source that was
            // fixed when the factory was built.
            DigitalReceiverTranslationConnection connection =
                new DigitalReceiverTranslationConnection(
                    this.configuration,
                    this.commandSource,
                    this.digitalReceiverTemplateCache,
                    this.openSolroviaTemplateCache,
                    lowerLayerConnection,
                    this.Counters);
            return connection;
        }
    }
}
