using System;
using System.Globalization;
using Solrovia.Emcs.MessageBus;

namespace Solrovia.Messaging
{
    /// <summary>
    /// The address of a node or of an object in it: system, node type, node number, object type and
    /// object number. Its text form is the five fields joined by commas, the two types by name,
    /// e.g. "3,Site,12,Door,2". Two addresses are equal when all five fields are.
    /// </summary>
    /// <remarks>
    /// An address without an object (system, node type and node only) names the node itself: its
    /// object type is <see cref="OpenAlveVikType.System"/> and its object number 0. An address
    /// given without a node type is a site address (<see cref="Messaging.NodeType.Site"/>).
    /// </remarks>
    [Serializable]
    [CLSCompliant(false)]
    public class LogicalAddress : IEquatable<LogicalAddress>, IComparable<LogicalAddress>, IComparable
    {
        private const char Separator = ',';

        public LogicalAddress()
            : this(0, NodeType.Unspecified, 0, OpenAlveVikType.System, 0)
        {
        }

        public LogicalAddress(ushort systemId, NodeType nodeType)
            : this(systemId, nodeType, 0)
        {
        }

        public LogicalAddress(ushort systemId, NodeType nodeType, uint nodeId)
            : this(systemId, nodeType, nodeId, OpenAlveVikType.System, 0)
        {
        }

        public LogicalAddress(ushort systemId, uint nodeId)
            : this(systemId, NodeType.Site, nodeId)
        {
        }

        public LogicalAddress(ushort systemId, uint nodeId, OpenAlveVikType objectType, ushort objectId)
            : this(systemId, NodeType.Site, nodeId, objectType, objectId)
        {
        }

        /// <param name="realmId">The node number (site, controller or component number).</param>
        public LogicalAddress(ushort systemId, NodeType nodeType, uint realmId, OpenAlveVikType objectType, ushort objectId)
        {
            SystemId = systemId;
            NodeType = nodeType;
            NodeId = realmId;
            ObjectType = objectType;
            ObjectId = objectId;
        }

        /// <summary>A copy of the given address.</summary>
        public LogicalAddress(LogicalAddress address)
            : this(address.SystemId, address.NodeType, address.NodeId, address.ObjectType, address.ObjectId)
        {
        }

        /// <summary>The address of the component itself.</summary>
        public LogicalAddress(BaseLogicalAddress address)
            : this(address.SystemId, address.ComponentType, address.ComponentId)
        {
        }

        /// <summary>Reads the text form; a text that is no address throws a FormatException.</summary>
        public LogicalAddress(string address)
        {
            if (address == null)
                throw new ArgumentNullException(nameof(address));
            if (!TryRead(address, this))
                throw new FormatException("Not a logical address: " + address);
        }

        public ushort SystemId { get; set; }

        public NodeType NodeType { get; set; }

        /// <summary>The node type under its other name.</summary>
        public NodeType Type
        {
            get { return NodeType; }
        }

        public uint NodeId { get; set; }

        public OpenAlveVikType ObjectType { get; set; }

        public ushort ObjectId { get; set; }

        /// <summary>
        /// True for a component of the server itself (message bus, event and command services,
        /// logger, rules engine ...). The protocol service is not one: callers test it apart.
        /// </summary>
        public bool IsInternalEmcsComponent
        {
            get
            {
                switch (NodeType)
                {
                    case NodeType.ApplicationServer:
                    case NodeType.CommandService:
                    case NodeType.EmcsComponent:
                    case NodeType.EmcsServer:
                    case NodeType.EventProcessor:
                    case NodeType.EventService:
                    case NodeType.InfraMessageBus:
                    case NodeType.Internal:
                    case NodeType.Logger:
                    case NodeType.Logging3000Server:
                    case NodeType.MessageBus:
                    case NodeType.Messagebus:
                    case NodeType.MessageBusMasterController:
                    case NodeType.MessageBusServer:
                    case NodeType.PublicationService:
                    case NodeType.RulesEngine:
                    case NodeType.Security:
                    case NodeType.ServerPulse:
                    case NodeType.Session:
                    case NodeType.Solrovia:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// True for an application outside the server that connects to a protocol service port to
        /// take events (the node types of the external connections, mirrors, publishers and
        /// aggregators).
        /// </summary>
        public bool IsExternalApplication
        {
            get
            {
                switch (NodeType)
                {
                    case NodeType.CrossMatrix:
                    case NodeType.DrGateway:
                    case NodeType.emcsDataAggregator:
                    case NodeType.emcsDataPublisher:
                    case NodeType.emcsMirrorDevice:
                    case NodeType.Enterprise:
                    case NodeType.EpGateway:
                    case NodeType.GprsTransactionServer:
                    case NodeType.GsmModem:
                    case NodeType.IxneDex:
                    case NodeType.ThirdParty:
                    case NodeType.ThirdPartyApplication:
                    case NodeType.TransactionServerIP:
                    case NodeType.TransactionServerSerial:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// True for a receiver whose events the protocol service publishes (base stations and
        /// their gateways, digital, GMS, IxneDex and RIA receivers).
        /// </summary>
        public bool IsEventReceiverDevice
        {
            get
            {
                switch (NodeType)
                {
                    case NodeType.DigitalReceiver:
                    case NodeType.emcsEventReceiver:
                    case NodeType.GmsReceiver:
                    case NodeType.IxneDexReceiver:
                    case NodeType.RiaReceiver:
                        return true;
                    default:
                        return IsBaseStationDevice;
                }
            }
        }

        /// <summary>
        /// True for a base station (a Zendenex network node or its gateway), through which the
        /// controllers of a ring are reached.
        /// </summary>
        public bool IsBaseStationDevice
        {
            get { return NodeType == NodeType.BaseStation || NodeType == NodeType.ZendenexN || NodeType == NodeType.Gateway; }
        }

        /// <summary>
        /// Reads the text form that <see cref="ToString"/> writes (types by name or number; three
        /// fields give the node's own address). Returns null when the text is not an address; a
        /// null text throws.
        /// </summary>
        public static LogicalAddress Parse(string address)
        {
            if (address == null)
                throw new ArgumentNullException(nameof(address));

            LogicalAddress result = new LogicalAddress();
            return TryRead(address, result) ? result : null;
        }

        private static bool TryRead(string text, LogicalAddress into)
        {
            string[] fields = text.Split(Separator);
            if (fields.Length != 5 && fields.Length != 3)
                return false;

            ushort systemId;
            NodeType nodeType;
            uint nodeId;
            OpenAlveVikType objectType = OpenAlveVikType.System;
            ushort objectId = 0;
            if (!ushort.TryParse(fields[0].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out systemId)
                || !BaseLogicalAddress.TryParseEnum(fields[1], out nodeType)
                || !uint.TryParse(fields[2].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out nodeId))
                return false;
            if (fields.Length == 5
                && (!BaseLogicalAddress.TryParseEnum(fields[3], out objectType)
                    || !ushort.TryParse(fields[4].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out objectId)))
                return false;

            into.SystemId = systemId;
            into.NodeType = nodeType;
            into.NodeId = nodeId;
            into.ObjectType = objectType;
            into.ObjectId = objectId;
            return true;
        }

        public override string ToString()
        {
            return string.Join(Separator.ToString(),
                SystemId.ToString(CultureInfo.InvariantCulture),
                NodeType.ToString(),
                NodeId.ToString(CultureInfo.InvariantCulture),
                ObjectType.ToString(),
                ObjectId.ToString(CultureInfo.InvariantCulture));
        }

        public bool Equals(LogicalAddress other)
        {
            return !ReferenceEquals(other, null)
                && SystemId == other.SystemId
                && NodeType == other.NodeType
                && NodeId == other.NodeId
                && ObjectType == other.ObjectType
                && ObjectId == other.ObjectId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LogicalAddress);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = SystemId;
                hash = hash * 31 + (int)NodeType;
                hash = hash * 31 + (int)NodeId;
                hash = hash * 31 + (int)ObjectType;
                return hash * 31 + ObjectId;
            }
        }

        /// <summary>Orders by system, node type, node, object type and object.</summary>
        public int CompareTo(LogicalAddress other)
        {
            if (ReferenceEquals(other, null))
                return 1;

            int result = SystemId.CompareTo(other.SystemId);
            if (result == 0)
                result = ((int)NodeType).CompareTo((int)other.NodeType);
            if (result == 0)
                result = NodeId.CompareTo(other.NodeId);
            if (result == 0)
                result = ((int)ObjectType).CompareTo((int)other.ObjectType);
            return result != 0 ? result : ObjectId.CompareTo(other.ObjectId);
        }

        int IComparable.CompareTo(object obj)
        {
            return CompareTo(obj as LogicalAddress);
        }

        public static bool operator ==(LogicalAddress left, LogicalAddress right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(LogicalAddress left, LogicalAddress right)
        {
            return !(left == right);
        }
    }
}
