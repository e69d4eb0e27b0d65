using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Protocol;
using Solrovia.Emcs.Translation.DigitalReceiver;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// The hmi interface version digital receiver protocol connection instance
    /// </summary>
    public class DigitalReceiverTranslationConnection : TranslationConnection
    {
        #region Attributes

        /// <summary>
        /// A reference to the digital receiver translator for this connection
        /// </summary>
        private readonly DigitalReceiverTranslator translator;

        #endregion

        #region Ctors

        /// <summary>
        /// Constructs an new instance of the <see cref="DigitalReceiverTranslationConnection"/>
        /// </summary>
        /// <param name="configuration">Required information to configure the underlying translation drivers</param>
        /// <param name="commandSource">The resource to get commands from</param>
        /// <param name="digitalReceiverTemplateCache">Reference to a template cache used to manipulate digital receiver command chains</param>
        /// <param name="openSolroviaTemplateCache">Reference to a template cache used to manipulate open Solrovia command chains</param> 
        /// <param name="lowerLayerConnection">The connection representing the lower layer</param>
        /// <param name="counters">Performance counters for this connection</param>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public DigitalReceiverTranslationConnection(
            DigitalReceiverConfiguration configuration,
            LogicalAddress commandSource,
            IOverrideTemplateCache<IDictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>>> digitalReceiverTemplateCache,
            IOverrideTemplateCache<IOpenSolroviaTemplateDictionary> openSolroviaTemplateCache,
            IProtocolConnection lowerLayerConnection,
            IPortPerformanceCounters counters) :
            base(lowerLayerConnection, counters)
        {
            // The translator is built once per connection, from the shared configuration and
            // caches handed over by the factory.
            this.translator = new DigitalReceiverTranslator(configuration, commandSource, digitalReceiverTemplateCache, openSolroviaTemplateCache);
        }
        #endregion

        #region Implementation of abstract methods

        /// <summary>
        /// Gets the translator for this connection
        /// </summary>
        /// <value>The digital receiver translator for this connection</value>
        protected override Solrovia.Emcs.ProtocolService.Contracts.IPackedMessageTranslator<Message> Translator
        {
            // The base TranslationConnection converts all traffic for this connection through this
            // translator.
            get { return this.translator; }
        }

        #endregion
    }
}
