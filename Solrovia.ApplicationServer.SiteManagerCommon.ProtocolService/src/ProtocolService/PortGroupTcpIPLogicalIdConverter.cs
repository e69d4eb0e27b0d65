/*
 * Supplies PortGroupIdConverterBase with every port group known to the controller of an
 * ExternalConnectionProtocolServiceLink's parent connection, without filtering by owning system.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System.Data;
    using System.ComponentModel;
    using Solrovia.Serialization;

    /// <summary>
    /// Converts PortGroupTcpIPLogicalId
    /// </summary>
    public class PortGroupTcpIPLogicalIdConverter : PortGroupIdConverterBase
    {
        /// <inheritdoc />
        protected override DataTable GetPortData(ITypeDescriptorContext context)
        {
            DataTable received = null;
            // For any other instance null is returned and the base converter lists nothing.
            var externalConnectionProtocolServiceLink = context.Instance as ExternalConnectionProtocolServiceLink;
            if (externalConnectionProtocolServiceLink != null)
            {
                var ports = externalConnectionProtocolServiceLink.Parent.Controller.GetPortGroupNumbers();
                received = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(ports).Copy();
            }

            return received;
        }
    }
}
