/*
 * Supplies PortGroupIdConverterBase with only those port groups that belong to the edited port's
 * owning system, so the drop-down shows groups of this protocol service alone.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System.Data;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
    using Solrovia.Emcs.MessageBus;
    using Solrovia.Serialization;

    /// <summary>
    /// Converts PortGroupSerialLogicalId
    /// </summary>
    internal class PortGroupIdConverter : PortGroupIdConverterBase
    {
        /// <inheritdoc />
        protected override DataTable GetPortData(ITypeDescriptorContext context)
        {
            DataTable received = null;
            // Any instance other than an IPort yields null, and the base converter then leaves its
            // list empty.
            var port = context.Instance as IPort;
            if (port != null)
            {
                var ports = port.Controller.GetPortGroupNumbers();
                // The deserialized table is copied so rows can be removed from it below.
                received = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(ports).Copy();

                //filter port groups from other protocol services
                for (var i = received.Rows.Count - 1; i >= 0; i--)
                {
                    // Each row's compound Id carries a system part compared with the port's owner
                    // system; walking from the last row down keeps RemoveAt from shifting rows not
                    // yet visited.
                    var portgroupId = new CompoundId(received.Rows[i], null, null);
                    if (portgroupId.SystemId != port.AlveVikOwnerSystemId) received.Rows.RemoveAt(i);
                }
            }

            return received;
        }
    }
}
