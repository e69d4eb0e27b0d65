using Solrovia.Core.Contracts;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// An implementation of an RS485 port configuration for the RS485 
    /// Asis proprietary reader protocol.
    /// </summary>
    public class Port8003RS485AsisProprietaryReaderPortConfiguration : Port8003RS485PortConfiguration
    {
        /// <summary>
        /// Fixed per type; together with PortType it tells the Asis reader port apart from the OSDP
        /// port on the same physical RS485 connector.
        /// </summary>
        public override PortProtocol PortProtocol
        {
            // Returns AsisProprietaryReaderProtocol with no setter, so the protocol cannot be
            // changed on this instance.
            get { return PortProtocol.AsisProprietaryReaderProtocol; }
        }

        /// <summary>
        /// Gets the port type that is associated with the port (derived class)
        /// </summary>
        [Asn1Ignore]
        public override Core.Contracts.PortType PortType
        {
            // Excluded from ASN.1 serialization by the attribute; it is derived from the concrete
            // type, so it does not need to be stored.
            get { return PortType.AsisReader; }
        }
    }
}
