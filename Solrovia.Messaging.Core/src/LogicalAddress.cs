using System;
using System.Globalization;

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
    public class LogicalAddress : IEquatable<LogicalAddress>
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

        public LogicalAddress(ushort systemId, NodeType nodeType, uint nodeId, OpenAlveVikType objectType, ushort objectId)
        {
            SystemId = systemId;
            NodeType = nodeType;
            NodeId = nodeId;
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
            : this(address.SystemId, address.NodeType, address.NodeId)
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

        public ushort SystemId { get; private set; }

        public NodeType NodeType { get; private set; }

        /// <summary>The node type under its other name.</summary>
        public NodeType Type
        {
            get { return NodeType; }
        }

        public uint NodeId { get; private set; }

        public OpenAlveVikType ObjectType { get; private set; }

        public ushort ObjectId { get; private set; }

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
