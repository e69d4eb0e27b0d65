using System;
using System.Globalization;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// The address of a server component: system, component (node) type and component number. Its
    /// text form is the three fields joined by commas, the type by name, e.g. "3,MessageBus,7", as
    /// a logical address of the component starts. The default value is the empty address, which
    /// writes as an empty text.
    /// </summary>
    [Serializable]
    [CLSCompliant(false)]
    public struct BaseLogicalAddress : IEquatable<BaseLogicalAddress>
    {
        private const char Separator = ',';

        private readonly ushort systemId;
        private readonly NodeType componentType;
        private readonly uint componentId;
        private readonly bool isSet;

        public BaseLogicalAddress(ushort systemId, NodeType componentType, uint componentId)
        {
            this.systemId = systemId;
            this.componentType = componentType;
            this.componentId = componentId;
            isSet = true;
        }

        public ushort SystemId
        {
            get { return systemId; }
        }

        public NodeType ComponentType
        {
            get { return componentType; }
        }

        public uint ComponentId
        {
            get { return componentId; }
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
            NodeType componentType;
            uint componentId;
            if ((fields.Length != 3 && fields.Length != 5)
                || !ushort.TryParse(fields[0].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out systemId)
                || !TryParseEnum(fields[1], out componentType)
                || !uint.TryParse(fields[2].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out componentId))
                return default(BaseLogicalAddress);

            success = true;
            return new BaseLogicalAddress(systemId, componentType, componentId);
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
                componentType.ToString(),
                componentId.ToString(CultureInfo.InvariantCulture));
        }

        public bool Equals(BaseLogicalAddress other)
        {
            return isSet == other.isSet && systemId == other.systemId && componentType == other.componentType && componentId == other.componentId;
        }

        public override bool Equals(object obj)
        {
            return obj is BaseLogicalAddress && Equals((BaseLogicalAddress)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (systemId * 31 + (int)componentType) * 31 + (int)componentId;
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
