using System.Collections.Generic;

namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// Resolves the tag of an incoming object to the type to create, for formatters that are not
    /// given one type.
    /// </summary>
    public interface ITypeLookup
    {
        /// <summary>Keyed by tag id; each entry's FieldType is the type and its Asn1Type the decoding rules.</summary>
        IDictionary<long, Asn1MemberInfo> Asn1MemberLookup { get; }
    }
}
