using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Protocol;
using Solrovia.Emcs.Translation.Asn1;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// The hmi interface version Asn1 protocol connection instance
    /// </summary>
    public class Asn1Connection : TranslationConnection
    {
        #region Attributes

        /// <summary>
        /// A reference to the Asn1 translator for this connection
        /// </summary>
        private readonly Asn1Translator translator;

        #endregion

        #region Ctors

        /// <summary>
        /// Constructs an new instance of the <see cref="Asn1Connection"/>
        /// </summary>
        /// <param name="lowerLayerConnection">The connection representing the lower
        /// layer</param>
        /// <param name="counters">Performance counters for this connection</param>
        public Asn1Connection(IProtocolConnection lowerLayerConnection, IPortPerformanceCounters counters)
            : base(lowerLayerConnection, counters)
        {
            // Each connection gets its own translator, so translator state is never shared between
            // connections.
            this.translator = new Asn1Translator(0);
        }

        #endregion

        #region Implementation of abstract methods

        /// <summary>
        /// Gets the translator for this connection
        /// </summary>
        /// <value>The asn1 translator for this connection</value>
        protected override Solrovia.Emcs.ProtocolService.Contracts.IPackedMessageTranslator<Message> Translator
        {
            // The base TranslationConnection uses this translator to convert messages between
            // packed form and Message objects.
            get { return this.translator; }
        }

        #endregion
    }
}
