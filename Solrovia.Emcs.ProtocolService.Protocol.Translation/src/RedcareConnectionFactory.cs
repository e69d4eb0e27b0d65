/*
 * Builds Redcare translation connections for the translation connection manager. The constructor
 * narrows the supplied configuration to RedcareConfiguration and creates one Redcare cache and one
 * OpenSolrovia override template cache from the template manager. Every connection made by
 * CreateConnection then receives those same two cache instances, the command source and the base
 * class counters.
 */
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.Translation.Redcare;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public sealed class RedcareConnectionFactory : TranslationConnectionManager
    {
        private readonly LogicalAddress commandSource;

        private readonly RedcareConfiguration
            configuration;

        private readonly RedcareOverrideTemplateCache redcareTemplateCache;
        private readonly OpenSolroviaOverrideTemplateCache openSolroviaTemplateCache;


        public RedcareConnectionFactory(IConfiguration configuration, LogicalAddress commandSource,
            IPortPerformanceCounters counters,
            IOpenSolroviaTemplateManager templateManager)
            : base(counters)
        {
            // Because the cast uses as, a configuration of another type gives null instead of an
            // exception, and that null is passed on to each connection.
            this.configuration = configuration as RedcareConfiguration;
            this.commandSource = commandSource;
            if (this.redcareTemplateCache == null)
                this.redcareTemplateCache = new RedcareOverrideTemplateCache(templateManager);

            if (this.openSolroviaTemplateCache == null)
                this.openSolroviaTemplateCache = new OpenSolroviaOverrideTemplateCache(templateManager);
        }


        public override ITranslationConnection CreateConnection(LogicalAddress destinationAddress,
            IProtocolConnection lowerLayerConnection)
        {
            // destinationAddress is not used, so a connection is tied only to the lower layer
            // connection it wraps.
            return new RedcareTranslationConnection(configuration, commandSource,
                redcareTemplateCache,
                openSolroviaTemplateCache,
                lowerLayerConnection,
                Counters);
        }
    }
}
