/*
 * Builds IxneDex translation connections, one per call to CreateConnection, each wrapping the
 * given lower-layer connection. The configuration, time-zone settings, command source and counters
 * are captured once in the constructor. The two override template caches built from the template
 * manager are shared by every connection this factory creates.
 */
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.Translation.IxneDex;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public sealed class IxneDexConnectionFactory : TranslationConnectionManager
    {
        private readonly IxneDexConfiguration configuration;
        private readonly IxneDexOverrideTemplateCache IxneDexTemplateCache;
        private readonly OpenSolroviaOverrideTemplateCache openSolroviaTemplateCache;
        private readonly ISiteTimeZones timeZoneConfiguration;
        private readonly LogicalAddress commandSource;

        public IxneDexConnectionFactory(IConfiguration configuration, ISiteTimeZones timeZoneConfiguration,
            LogicalAddress commandSource, IPortPerformanceCounters counters, IOpenSolroviaTemplateManager templateManager)
            : base(counters)
        {
            // The `as` cast yields null when the supplied configuration is not an
            // IxneDexConfiguration, and that null is passed on to each connection unchanged.
            this.configuration = configuration as IxneDexConfiguration;
            this.timeZoneConfiguration = timeZoneConfiguration;
            this.commandSource = commandSource;
            if(IxneDexTemplateCache == null)
                IxneDexTemplateCache = new IxneDexOverrideTemplateCache(templateManager);
            if ( openSolroviaTemplateCache == null )
                openSolroviaTemplateCache = new OpenSolroviaOverrideTemplateCache(templateManager);
        }


        public override ITranslationConnection CreateConnection(LogicalAddress destinationAddress, IProtocolConnection lowerLayerConnection)
        {
            // The destination address is not used here; every connection gets the same caches and
            // configuration.
            var connection = new IxneDexTranslationConnection( configuration, timeZoneConfiguration, commandSource, IxneDexTemplateCache, openSolroviaTemplateCache, lowerLayerConnection, Counters);
            return connection;
        } 
    }
}
