/*
 * Binds the generic translation connection to an IxneDex translator. The base class holds the
 * lower-layer connection and counters and reads the Translator property when it converts messages.
 * The translator is built once in the constructor from the factory's configuration, time zones,
 * command source and shared template caches, and the same instance is returned for the life of the
 * connection.
 */
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.Translation.IxneDex;
using Solrovia.Messaging;


namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public class IxneDexTranslationConnection : TranslationConnection
    {
        private readonly IxneDexTranslator translator;
      
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public IxneDexTranslationConnection(IxneDexConfiguration configuration, ISiteTimeZones timeZoneConfiguration,
                                     LogicalAddress commandSource, IxneDexOverrideTemplateCache ixneDexTemplateCache, OpenSolroviaOverrideTemplateCache openSolroviaTemplateCache,
                                     IProtocolConnection lowerLayerConnection, IPortPerformanceCounters counters)
            : base(lowerLayerConnection, counters)
        {
             translator = new IxneDexTranslator( configuration, timeZoneConfiguration,commandSource, ixneDexTemplateCache, openSolroviaTemplateCache);
        }

        protected override IPackedMessageTranslator<Messaging.Message> Translator
        {
            get { return translator; }
        }
    }

}
