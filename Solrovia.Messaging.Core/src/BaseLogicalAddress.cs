using System;
using System.Globalization;

namespace Solrovia.Messaging
{
    /// <summary>
    /// The address of a server component: system, node type and component (node) number. Its text
    /// form is the three fields joined by commas, the type by name, e.g. "3,MessageBus,7". The
    /// default value is the empty address, which writes as an empty text.
    /// </summary>
    [Serializable]
    [CLSCompliant(false)]
    public struct BaseLogicalAddress : IEquatable<BaseLogicalAddress>
    {
        private const char Separator = ',';

        private readonly ushort systemId;
        private readonly NodeType nodeType;
        private readonly uint nodeId;
        private readonly bool isSet;

        public BaseLogicalAddress(ushort systemId, NodeType nodeType, uint nodeId)
        {
            this.systemId = systemId;
            this.nodeType = nodeType;
            this.nodeId = nodeId;
            isSet = true;
        }

        public ushort SystemId
        {
            get { return systemId; }
        }

        public NodeType NodeType
        {
            get { return nodeType; }
        }

        public uint NodeId
        {
            get { return nodeId; }
        }

        /// <summary>True for the default value, which names no component.</summary>
        public bool IsEmpty
        {
            get { return !isSet; }
        }

        /// <summary>
        /// Reads the text form that <see cref="ToString"/> writes; the fields of an object address
        /// after the node number are ignored. On failure the empty address is returned and success
        /// is false.
        /// </summary>
        public static BaseLogicalAddress CreateFromString(string address, out bool success)
        {
            success = false;
            if (address == null)
                return default(BaseLogicalAddress);

            string[] fields = address.Split(Separator);
            ushort systemId;
            NodeType nodeType;
            uint nodeId;
            if ((fields.Length != 3 && fields.Length != 5)
                || !ushort.TryParse(fields[0].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out systemId)
                || !TryParseEnum(fields[1], out nodeType)
                || !uint.TryParse(fields[2].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out nodeId))
                return default(BaseLogicalAddress);

            success = true;
            return new BaseLogicalAddress(systemId, nodeType, nodeId);
        }

        /// <summary>Reads an enum member by its exact name or its number.</summary>
        internal static bool TryParseEnum<T>(string text, out T value) where T : struct
        {
            return Enum.TryParse(text.Trim(), false, out value);
        }

        public override string ToString()
        {
            if (IsEmpty)
                return string.Empty;

            return string.Join(Separator.ToString(),
                systemId.ToString(CultureInfo.InvariantCulture),
                nodeType.ToString(),
                nodeId.ToString(CultureInfo.InvariantCulture));
        }

        public bool Equals(BaseLogicalAddress other)
        {
            return isSet == other.isSet && systemId == other.systemId && nodeType == other.nodeType && nodeId == other.nodeId;
        }

        public override bool Equals(object obj)
        {
            return obj is BaseLogicalAddress && Equals((BaseLogicalAddress)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (systemId * 31 + (int)nodeType) * 31 + (int)nodeId;
            }
        }

        public static bool operator ==(BaseLogicalAddress left, BaseLogicalAddress right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(BaseLogicalAddress left, BaseLogicalAddress right)
        {
            return !left.Equals(right);
        }
    }
}
