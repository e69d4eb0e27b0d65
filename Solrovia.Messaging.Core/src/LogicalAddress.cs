using System;
using System.Globalization;

namespace Solrovia.Messaging
{
    /// <summary>
    /// The address of a node or of an object in it: system, node type, node number, object type and
    /// object number. Its text form is the five numbers joined by dots, e.g. "1.3.12.4.2".
    /// </summary>
    [Serializable]
    [CLSCompliant(false)]
    public sealed class LogicalAddress
    {
        private const char Separator = '.';

        public LogicalAddress(ushort systemId, NodeType nodeType, uint nodeId, OpenAlveVikType objectType, ushort objectId)
        {
            SystemId = systemId;
            NodeType = nodeType;
            NodeId = nodeId;
            ObjectType = objectType;
            ObjectId = objectId;
        }

        public ushort SystemId { get; private set; }

        public NodeType NodeType { get; private set; }

        public uint NodeId { get; private set; }

        public OpenAlveVikType ObjectType { get; private set; }

        public ushort ObjectId { get; private set; }

        /// <summary>
        /// Reads the text form that <see cref="ToString"/> writes. Returns null when the text is not
        /// an address; a null text throws.
        /// </summary>
        public static LogicalAddress Parse(string address)
        {
            if (address == null)
                throw new ArgumentNullException(nameof(address));

            string[] fields = address.Trim().Split(Separator);
            ushort systemId, objectId;
            int nodeType, objectType;
            uint nodeId;
            if (fields.Length != 5
                || !ushort.TryParse(fields[0], NumberStyles.None, CultureInfo.InvariantCulture, out systemId)
                || !int.TryParse(fields[1], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out nodeType)
                || !uint.TryParse(fields[2], NumberStyles.None, CultureInfo.InvariantCulture, out nodeId)
                || !int.TryParse(fields[3], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out objectType)
                || !ushort.TryParse(fields[4], NumberStyles.None, CultureInfo.InvariantCulture, out objectId))
                return null;

            return new LogicalAddress(systemId, (NodeType)nodeType, nodeId, (OpenAlveVikType)objectType, objectId);
        }

        public override string ToString()
        {
            return string.Join(Separator.ToString(),
                SystemId.ToString(CultureInfo.InvariantCulture),
                ((int)NodeType).ToString(CultureInfo.InvariantCulture),
                NodeId.ToString(CultureInfo.InvariantCulture),
                ((int)ObjectType).ToString(CultureInfo.InvariantCulture),
                ObjectId.ToString(CultureInfo.InvariantCulture));
        }
    }
}
