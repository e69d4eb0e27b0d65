using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Protocol;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// The ASN1 connection manager allows an ASN1 translating connection between
    /// an ASN1 consumer app and the core HMI service for comms with the field units.
    /// </summary>
    public sealed class Asn1ConnectionFactory : TranslationConnectionManager
    {
        /// <summary>
        /// Initialises an instance of <see cref="Asn1ConnectionFactory"/>.
        /// </summary>
        /// <param name="counters">
        /// Reference to an <see cref="IPortPerformanceCounters"/>.
        /// </param>
        public Asn1ConnectionFactory(IPortPerformanceCounters counters)
            : base(counters)
        { }

        /// <summary>
        /// Creates a new ASN1 to core translation connection.
        /// </summary>
        /// <param name="destinationAddress">The resource to get commands from.</param>
        /// <param name="lowerLayerConnection">The protocol connection below this connection.</param>
        /// <returns>A connection object capable of translating ASN1 messages.</returns>
        public override ITranslationConnection CreateConnection(LogicalAddress destinationAddress, IProtocolConnection lowerLayerConnection)
        {
            // destinationAddress is not used. Every connection shares the factory's counters.
            return new Asn1Connection(lowerLayerConnection, this.Counters);
        }
    }
}
