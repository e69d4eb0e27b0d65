using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// Encodes the readable and writable instance properties of a type, base class properties first,
    /// each in declaration order, leaving out those marked <see cref="Asn1IgnoreAttribute"/>.
    /// A property without an <see cref="Asn1TypeAttribute"/> gets an implicit context specific tag:
    /// its position ([0], [1] ...), or with explicit tags the hash of its name, so that a SET can be
    /// decoded whatever members are missing.
    /// </summary>
    internal class Asn1PropertyLookup : Asn1MemberLookup
    {
        private readonly Asn1UniversalTypeLookup typeLookup;
        private readonly bool explicitTags;

        public Asn1PropertyLookup(Asn1UniversalTypeLookup typeLookup, bool explicitTags)
        {
            this.typeLookup = typeLookup;
            this.explicitTags = explicitTags;
        }

        protected override void BuildLookups(Type type, StreamingContext contextData,
            out Dictionary<int, Asn1MemberInfo> orderedMemberLookup,
            out Dictionary<string, Asn1MemberInfo> alphabeticalMemberLookup)
        {
            orderedMemberLookup = new Dictionary<int, Asn1MemberInfo>();
            alphabeticalMemberLookup = new Dictionary<string, Asn1MemberInfo>();

            int position = 0;
            foreach (PropertyInfo property in getProperties(type))
            {
                Asn1TypeAttribute attrib = GetMemberAsn1Attribute(property, type);
                if (attrib == null)
                {
                    long id = explicitTags ? (UInt32)HashCode.GetHashCode(property.Name) : position;
                    attrib = new Asn1TypeAttribute(PropertyClass.ContextSpecific, TagType.Implicit,
                        typeLookup.GetUniversalType(property.PropertyType), id, position);
                }
                int order = attrib.SequenceOrder != -1 ? attrib.SequenceOrder : position;
                if (orderedMemberLookup.ContainsKey(order))
                    throw new SerializationException("Class already contains a property at ASN.1 sequence position " + order + ".");
                orderedMemberLookup.Add(order, new Asn1PropertyInfo(property, attrib));
                position++;
            }
        }

        public override ICollection<object> GetObjectData(object obj, MemberInfo[] members)
        {
            return members.Select(m => ((PropertyInfo)m).GetValue(obj, null)).ToArray();
        }

        private static IEnumerable<PropertyInfo> getProperties(Type type)
        {
            var hierarchy = new Stack<Type>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                hierarchy.Push(t);

            var seen = new HashSet<string>();
            var result = new List<PropertyInfo>();
            foreach (var level in hierarchy)
            {
                foreach (var property in level.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (property.GetIndexParameters().Length > 0 || property.GetSetMethod(true) == null || property.GetGetMethod() == null)
                        continue;
                    // An override is encoded once, at the place of the property it overrides, with
                    // the most derived declaration.
                    int index = result.FindIndex(p => p.Name == property.Name);
                    if (index >= 0)
                        result[index] = property;
                    else if (seen.Add(property.Name))
                        result.Add(property);
                }
            }
            return result.Where(p => !Attribute.IsDefined(p, typeof(Asn1IgnoreAttribute), true));
        }
    }
}
