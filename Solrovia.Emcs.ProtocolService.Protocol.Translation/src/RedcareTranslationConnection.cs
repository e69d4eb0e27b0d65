/*
 * Joins a lower layer protocol connection to Redcare translation. The constructor builds one
 * RedcareTranslator from the configuration, the command source and both template caches. The base
 * TranslationConnection reaches that translator through the Translator property.
 */
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.Translation.Redcare;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public class RedcareTranslationConnection : TranslationConnection
    {
        private readonly RedcareTranslator translator;

        [SuppressMessage("Microsoft.Design","CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public RedcareTranslationConnection(RedcareConfiguration configuration, LogicalAddress commandSource, RedcareOverrideTemplateCache redcareTemplateCache, OpenSolroviaOverrideTemplateCache openSolroviaTemplateCache, IProtocolConnection lowerLayerConnection, IPortPerformanceCounters counters)
            : base(lowerLayerConnection, counters)
        {
            // Each connection gets its own translator, but the template caches passed to it are
            // shared with every other connection made by the same factory.
            this.translator = new RedcareTranslator(configuration, commandSource, redcareTemplateCache, openSolroviaTemplateCache);
        }
		
        protected override IPackedMessageTranslator<Message> Translator
        {
            get { return translator; }
        }
    }
}
