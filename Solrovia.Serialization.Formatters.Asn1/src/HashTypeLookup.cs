using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// Type tags for a formatter with explicit type tags: each concrete type of the given assemblies
    /// is found by its <see cref="Asn1ClassAttribute"/> id, or else by the hash of its name, the same
    /// tag the formatter writes for it.
    /// </summary>
    public class HashTypeLookup : ITypeLookup
    {
        private readonly ConcurrentDictionary<long, Asn1MemberInfo> lookup = new ConcurrentDictionary<long, Asn1MemberInfo>();

        public HashTypeLookup(IEnumerable<Assembly> assemblies)
        {
            foreach (var assembly in assemblies)
            {
                foreach (var type in getTypes(assembly))
                    AddType(type);
            }
        }

        public IDictionary<long, Asn1MemberInfo> Asn1MemberLookup
        {
            get { return lookup; }
        }

        /// <summary>
        /// Adds a type; a type whose tag is taken already is left out.
        /// </summary>
        public void AddType(Type type)
        {
            if (type == null || type.IsAbstract || type.IsInterface || type.IsEnum || type.ContainsGenericParameters
                || !(type.IsClass || type.IsValueType) || type.IsPrimitive)
                return;
            long id = TagOf(type);
            lookup.TryAdd(id, new Asn1TypeEntry(type,
                new Asn1TypeAttribute(PropertyClass.ContextSpecific, TagType.Implicit, UniversalType.Set, id, -1)));
        }

        /// <summary>
        /// The tag written for an object of the type under explicit type tags.
        /// </summary>
        internal static long TagOf(Type type)
        {
            var classAttribute = Asn1DerFormatter.GetClassAsn1Attribute(type);
            if (classAttribute != null && classAttribute.Id != 0)
                return classAttribute.Id;
            return (UInt32)HashCode.GetHashCode(type.Name);
        }

        private static IEnumerable<Type> getTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                // Types whose dependencies cannot be loaded are skipped.
                return exception.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// A lookup entry: the type itself stands as the member.
        /// </summary>
        private sealed class Asn1TypeEntry : Asn1MemberInfo
        {
            private readonly Type type;

            public Asn1TypeEntry(Type type, Asn1TypeAttribute asn1Type)
                : base(type, asn1Type)
            {
                this.type = type;
            }

            public override Type FieldType
            {
                get { return type; }
            }

            public override object GetValue(object obj)
            {
                throw new NotSupportedException();
            }

            public override void SetValue(object obj, object value)
            {
                throw new NotSupportedException();
            }
        }
    }
}
