using System;
using System.Collections;

namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// Maps a .NET type to the universal type its values are encoded as.
    /// </summary>
    internal class Asn1UniversalTypeLookup
    {
        public UniversalType GetUniversalType(Type type)
        {
            return GetUniversalType(ref type);
        }

        /// <summary>
        /// As <see cref="GetUniversalType(Type)"/>; a nullable type is replaced by its underlying
        /// type. Collections are SEQUENCEs; other classes and structures are SETs, decoded member by
        /// member through their tags.
        /// </summary>
        public UniversalType GetUniversalType(ref Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
                type = underlying;

            if (type.IsEnum)
                return UniversalType.Enumerated;
            if (type == typeof(bool))
                return UniversalType.Boolean;
            if (type == typeof(string))
                return UniversalType.Utf8String;
            if (type == typeof(DateTime))
                return UniversalType.GeneralizedTime;
            if (type == typeof(byte[]))
                return UniversalType.OctetString;
            if (type == typeof(TimeSpan))
                return UniversalType.Integer;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return UniversalType.Integer;
            }
            if (type.IsArray || typeof(IEnumerable).IsAssignableFrom(type))
                return UniversalType.Sequence;
            return UniversalType.Set;
        }
    }
}
