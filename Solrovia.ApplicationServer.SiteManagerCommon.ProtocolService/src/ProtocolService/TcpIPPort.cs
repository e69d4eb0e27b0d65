using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Net;

using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Attributes;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// A protocol-service port that reaches sites over TCP/IP: the address and port number the
    /// protocol service connects to (or listens on).
    /// </summary>
    /// <remarks>
    /// Written for the build: the class was not in the repository. It follows DialupPort and
    /// SerialPort: the common port properties, the physical protocol TcpIP, and the two TCP/IP
    /// settings the data access (038) stores in the port's own columns (TcpIPAddress,
    /// TcpIPPortNumber). The display texts are the ProtocolServiceProperty_*_TcpIp* resources.
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    [CLSCompliant(false)]
    public class TcpIPPort : ProtocolServicePropertyObject, IPort
    {
        public TcpIPPort()
        {
            m_physicalProtocol = PhysicalLayerProtocol.TcpIP;
        }

        public TcpIPPort(IProtocolServiceController controller) : this()
        {
            Controller = controller;
        }

        [Browsable(false)]
        public int PortId
        {
            get { return m_portId; }
            set { m_portId = value; }
        }

        [Browsable(false)]
        public long AlveVikOwnerId
        {
            get { return m_alveVikOwnerId; }
            set { m_alveVikOwnerId = value; }
        }

        [Browsable(false)]
        public ushort AlveVikOwnerSystemId { get; set; }

        [LocDisplayName("ProtocolServiceProperty_Display_ProtocolService")]
        [LocCategory("ProtocolServiceProperty_Display_CommonConfig")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [ReadOnly(true)]
        [LocDescription("ProtocolServiceProperty_Display_ProtocolService")]
        public long ProtocolServiceNodeId
        {
            get { return m_protocolServiceNodeId; }
            set { m_protocolServiceNodeId = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_PortGroup")]
        [LocCategory("ProtocolServiceProperty_Display_CommonConfig")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(PortGroupIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_PhysicalProtocol")]
        public int PortGroupId
        {
            get { return m_portGroupId; }
            set { m_portGroupId = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_PortNumber")]
        [LocCategory("ProtocolServiceProperty_Display_CommonConfig")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [DefaultValue(0)]
        [LocDescription("ProtocolServiceProperty_Description_PortNumber")]
        public int LogicalId
        {
            get { return m_logicalId; }
            set { m_logicalId = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_PhysicalProtocol")]
        [LocCategory("ProtocolServiceProperty_Display_CommonConfig")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(PhysicalProtocolTypeConverter))]
        [LocDescription("ProtocolServiceProperty_Description_PhysicalProtocol")]
        public PhysicalLayerProtocol PhysicalProtocol
        {
            get { return m_physicalProtocol; }
            set { m_physicalProtocol = value; }
        }

        /// <summary>
        /// The IP address (dotted text) of the TCP/IP connection.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_TcpIpAddress")]
        [LocCategory("ProtocolServiceProperty_Display_TcpIp")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceProperty_Description_TcpIpAddress")]
        public string TcpIPAddress
        {
            get { return m_tcpIPAddress; }
            set { m_tcpIPAddress = value; }
        }

        /// <summary>
        /// The TCP port number, 0 to 65535.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_TcpIpPortNumber")]
        [LocCategory("ProtocolServiceProperty_Display_TcpIp")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(TcpIPPortNumberConverter))]
        [LocDescription("ProtocolServiceProperty_Description_TcpIpPortNumber")]
        public int TcpIPPortNumber
        {
            get { return m_tcpIPPortNumber; }
            set { m_tcpIPPortNumber = value; }
        }

        /// <summary>
        /// Saves through the controller; the returned id replaces PortId and a positive id
        /// advances the version.
        /// </summary>
        public override bool Save()
        {
            Debug.Assert(Controller != null, "Must have a non-null controller to save the Port() class.");

            m_portId = Controller.SavePort(this);
            if (m_portId > 0)
            {
                ++Version;
            }

            return m_portId > 0;
        }

        /// <summary>
        /// The properties kept as name/value rows; the address and port number travel in the
        /// port's own columns.
        /// </summary>
        public void GetPropertiesToSave(DataTable propertiesToFill)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            addPropertyValue(propertiesToFill, "AlveVikOwnerId", AlveVikOwnerId);
            addPropertyValue(propertiesToFill, "LogicalId", LogicalId);
            addPropertyValue(propertiesToFill, "PortGroupId", PortGroupId);
            addPropertyValue(propertiesToFill, "PhysicalProtocol", PhysicalProtocol.ToString());
        }

        /// <summary>
        /// Logical id and port group at least 1, a valid IP address, and a port number from 1 to
        /// 65535; the first failure's message is left in ErrorMessage.
        /// </summary>
        public override bool ValidateData()
        {
            this.ErrorMessage = string.Empty;

            if (m_logicalId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_PortError_LogicalId");
                return false;
            }

            if (m_portGroupId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_PortError_PortGroup");
                return false;
            }

            IPAddress address;
            if (string.IsNullOrEmpty(m_tcpIPAddress) || !IPAddress.TryParse(m_tcpIPAddress, out address))
            {
                this.ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_TcpIPAddress");
                return false;
            }

            if (m_tcpIPPortNumber <= 0 || m_tcpIPPortNumber > 65535)
            {
                this.ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_TcpIPPort");
                return false;
            }

            return true;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }

        private static void addPropertyValue(DataTable table, string propertyName, object propertyValue)
        {
            if (table == null)
            {
                Debug.Fail("Invalid table passed to addProperty().");
                return;
            }

            DataRow added = table.NewRow();
            added["PropertyName"] = propertyName;
            added["PropertyValue"] = propertyValue;
            table.Rows.Add(added);
            table.AcceptChanges();
        }

        int IPort.Version
        {
            get { return Version; }
            set { Version = value; }
        }

        private int m_portId;
        private int m_logicalId;
        private long m_alveVikOwnerId;
        private long m_protocolServiceNodeId;
        private int m_portGroupId;
        private PhysicalLayerProtocol m_physicalProtocol;
        private string m_tcpIPAddress;
        private int m_tcpIPPortNumber;
    }
}
