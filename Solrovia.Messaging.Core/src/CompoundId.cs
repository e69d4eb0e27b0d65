using System;
using System.Data;
using System.Globalization;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// The identity of a configured object across systems: the system it belongs to and its logical
    /// id there. Its text form is "systemId.objectId", e.g. "3.12". Ids compare by system, then
    /// object.
    /// </summary>
    [Serializable]
    public class CompoundId : IEquatable<CompoundId>, IComparable<CompoundId>, IComparable
    {
        private const char Separator = '.';
        private const string SystemIdColumn = "SystemId";
        private const string ObjectIdColumn = "LogicalId";

        public CompoundId()
        {
        }

        public CompoundId(int systemId)
            : this(systemId, 0)
        {
        }

        public CompoundId(int systemId, int objectId)
        {
            SystemId = systemId;
            ObjectId = objectId;
        }

        /// <summary>Reads the text form; a text that is no id throws a FormatException.</summary>
        public CompoundId(string compoundId)
        {
            if (compoundId == null)
                throw new ArgumentNullException(nameof(compoundId));

            string[] fields = compoundId.Split(Separator);
            if (fields.Length != 2)
                throw new FormatException("Not a compound id: " + compoundId);
            SystemId = int.Parse(fields[0], NumberStyles.Integer, CultureInfo.InvariantCulture);
            ObjectId = int.Parse(fields[1], NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>Reads the id from the "SystemId" and "LogicalId" columns of a row.</summary>
        public CompoundId(DataRow row)
            : this(row, null, null)
        {
        }

        /// <summary>
        /// Reads the id from the named columns of a row; a null column name means the
        /// "SystemId" or "LogicalId" column.
        /// </summary>
        public CompoundId(DataRow row, string systemIdColumn, string objectIdColumn)
        {
            if (row == null)
                throw new ArgumentNullException(nameof(row));

            SystemId = Convert.ToInt32(row[systemIdColumn ?? SystemIdColumn], CultureInfo.InvariantCulture);
            ObjectId = Convert.ToInt32(row[objectIdColumn ?? ObjectIdColumn], CultureInfo.InvariantCulture);
        }

        public int SystemId { get; set; }

        public int ObjectId { get; set; }

        /// <summary>True for the id of nothing (system and object 0), which a new id holds.</summary>
        public bool IsEmpty
        {
            get { return SystemId == 0 && ObjectId == 0; }
        }

        public override string ToString()
        {
            return SystemId.ToString(CultureInfo.InvariantCulture) + Separator + ObjectId.ToString(CultureInfo.InvariantCulture);
        }

        public bool Equals(CompoundId other)
        {
            return !ReferenceEquals(other, null) && SystemId == other.SystemId && ObjectId == other.ObjectId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CompoundId);
        }

        public override int GetHashCode()
        {
            return unchecked(SystemId * 397 ^ ObjectId);
        }

        public int CompareTo(CompoundId other)
        {
            if (ReferenceEquals(other, null))
                return 1;

            int result = SystemId.CompareTo(other.SystemId);
            return result != 0 ? result : ObjectId.CompareTo(other.ObjectId);
        }

        int IComparable.CompareTo(object obj)
        {
            return CompareTo(obj as CompoundId);
        }

        public static bool operator ==(CompoundId left, CompoundId right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(CompoundId left, CompoundId right)
        {
            return !(left == right);
        }
    }
}
