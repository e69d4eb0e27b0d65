using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// Builds and caches the ordered member list of each type: first the members keyed by sequence
    /// order, in that order, then the others by name.
    /// </summary>
    public abstract class Asn1MemberLookup : IAsn1TypeLookup
    {
        private readonly ConcurrentDictionary<Type, Asn1MemberInfo[]> memberLists = new ConcurrentDictionary<Type, Asn1MemberInfo[]>();

        protected abstract void BuildLookups(Type type, StreamingContext contextData,
            out Dictionary<int, Asn1MemberInfo> orderedMemberLookup,
            out Dictionary<string, Asn1MemberInfo> alphabeticalMemberLookup);

        public abstract ICollection<object> GetObjectData(object obj, MemberInfo[] members);

        public Asn1MemberInfo[] GetOrderedMemberList(Type type, StreamingContext context)
        {
            return memberLists.GetOrAdd(type, t =>
            {
                Dictionary<int, Asn1MemberInfo> ordered;
                Dictionary<string, Asn1MemberInfo> alphabetical;
                BuildLookups(t, context, out ordered, out alphabetical);
                return ordered.OrderBy(p => p.Key).Select(p => p.Value)
                    .Concat(alphabetical.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Value))
                    .ToArray();
            });
        }

        /// <summary>
        /// The ASN.1 rules declared on the member of <paramref name="type"/>, or null.
        /// </summary>
        protected static Asn1TypeAttribute GetMemberAsn1Attribute(MemberInfo member, Type type)
        {
            return (Asn1TypeAttribute)Attribute.GetCustomAttribute(member, typeof(Asn1TypeAttribute), true);
        }
    }
}
