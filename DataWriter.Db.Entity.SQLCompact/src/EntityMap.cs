using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DataWriter.DbLayer;

namespace DataWriter.Db.Entity.SQLCompact
{
    internal enum MemberKind
    {
        /// <summary>A plain value (number, text, date, bytes...).</summary>
        Scalar,
        /// <summary>A value object stored inside its owner (certificate settings, SAM key...).</summary>
        Complex,
        /// <summary>Another stored object, kept as its identifier.</summary>
        Reference,
        /// <summary>A list of stored objects.</summary>
        Collection
    }

    internal class MappedProperty
    {
        public PropertyInfo Property;
        public MemberKind Kind;
        public Type ElementType;
        /// <summary>For a reference: its foreign key property (Name_Identifier), when the class has one.</summary>
        public PropertyInfo ForeignKey;
        private bool inverseFound;
        private MappedProperty inverse;

        /// <summary>
        /// For a collection: the only reference of the listed objects that can point back to the owner, if there is
        /// one. Such a list is not stored with its owner; it is read back as the objects that point to it.
        /// </summary>
        public MappedProperty Inverse
        {
            get
            {
                if (!inverseFound)
                {
                    Type owner = Property.DeclaringType;
                    var inverses = EntityMap.Get(ElementType).Of(MemberKind.Reference)
                        .Where(r => r.Property.PropertyType.IsAssignableFrom(owner)).ToList();
                    inverse = inverses.Count == 1 ? inverses[0] : null;
                    inverseFound = true;
                }
                return inverse;
            }
        }

        public string Name { get { return Property.Name; } }

        public object Get(object owner)
        {
            return Property.GetValue(owner, null);
        }

        public void Set(object owner, object value)
        {
            Property.GetSetMethod(true).Invoke(owner, new[] { value });
        }
    }

    /// <summary>
    /// How a class is stored: its kind (the object set its rows belong to) and its mapped properties. A stored
    /// class is one with a key (DWObject, or an Identifier marked [Key]). Properties follow the entity-mapping
    /// conventions the classes are written for: readable and writable, not [NotMapped].
    /// </summary>
    internal class EntityMap
    {
        private static readonly ConcurrentDictionary<Type, EntityMap> maps = new ConcurrentDictionary<Type, EntityMap>();
        private static readonly ConcurrentDictionary<Type, bool> entities = new ConcurrentDictionary<Type, bool>();

        private readonly Lazy<List<MappedProperty>> properties;

        private EntityMap(Type type)
        {
            Type = type;
            Kind = GetKind(type);
            properties = new Lazy<List<MappedProperty>>(() => BuildProperties(type));
        }

        public Type Type { get; private set; }
        public string Kind { get; private set; }
        public List<MappedProperty> Properties { get { return properties.Value; } }

        public static EntityMap Get(Type type)
        {
            return maps.GetOrAdd(type, t => new EntityMap(t));
        }

        public static bool IsEntity(Type type)
        {
            return entities.GetOrAdd(type, t =>
            {
                if (!t.IsClass || t == typeof(string))
                    return false;
                PropertyInfo key = t.GetProperty("Identifier", BindingFlags.Public | BindingFlags.Instance);
                return key != null && key.PropertyType == typeof(long) && key.IsDefined(typeof(KeyAttribute), true);
            });
        }

        /// <summary>The object set of a stored class: T of DWObject&lt;T&gt;, else the class that declares the key.</summary>
        public static string GetKind(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(DWObject<>))
                    return t.GetGenericArguments()[0].Name;
            }
            return type.GetProperty("Identifier", BindingFlags.Public | BindingFlags.Instance).DeclaringType.Name;
        }

        public static long GetId(object entity)
        {
            return (long)entity.GetType().GetProperty("Identifier").GetValue(entity, null);
        }

        public static void SetId(object entity, long id)
        {
            entity.GetType().GetProperty("Identifier").SetValue(entity, id, null);
        }

        public IEnumerable<MappedProperty> Of(MemberKind kind)
        {
            return Properties.Where(p => p.Kind == kind);
        }

        private static bool IsScalar(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan)
                || type == typeof(Guid) || type == typeof(byte[]);
        }

        private static Type GetCollectionElement(Type type)
        {
            if (type.IsGenericType && type.GetGenericArguments().Length == 1 && typeof(IList).IsAssignableFrom(type))
            {
                Type element = type.GetGenericArguments()[0];
                if (IsEntity(element))
                    return element;
            }
            return null;
        }

        private static bool IsComplex(Type type)
        {
            if (type == typeof(object) || type.IsInterface || typeof(Delegate).IsAssignableFrom(type)
                || typeof(Image).IsAssignableFrom(type) || typeof(Type).IsAssignableFrom(type) || typeof(IEnumerable).IsAssignableFrom(type))
                return false;
            return type.IsDefined(typeof(SerializableAttribute), false) || type.IsDefined(typeof(DataContractAttribute), false)
                || type.IsDefined(typeof(ComplexTypeAttribute), false);
        }

        private static List<MappedProperty> BuildProperties(Type type)
        {
            var result = new List<MappedProperty>();
            // A property hidden with "new" appears once per declaring class: the most derived one counts.
            var candidates = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .GroupBy(p => p.Name)
                .Select(g => g.OrderBy(p => Depth(type, p.DeclaringType)).First());
            foreach (PropertyInfo property in candidates)
            {
                if (property.GetIndexParameters().Length > 0 || property.GetGetMethod() == null || property.GetSetMethod(true) == null)
                    continue;
                if (property.Name == "Identifier" || property.Name == "DbLayer" || property.IsDefined(typeof(NotMappedAttribute), true))
                    continue;

                Type propertyType = property.PropertyType;
                var mapped = new MappedProperty { Property = property };
                if (IsScalar(propertyType))
                    mapped.Kind = MemberKind.Scalar;
                else if (IsEntity(propertyType))
                    mapped.Kind = MemberKind.Reference;
                else if ((mapped.ElementType = GetCollectionElement(propertyType)) != null)
                    mapped.Kind = MemberKind.Collection;
                else if (IsComplex(propertyType))
                    mapped.Kind = MemberKind.Complex;
                else
                    continue;
                result.Add(mapped);
            }

            foreach (MappedProperty reference in result.Where(p => p.Kind == MemberKind.Reference))
            {
                PropertyInfo fk = type.GetProperty(reference.Name + "_Identifier", BindingFlags.Public | BindingFlags.Instance);
                if (fk != null && (Nullable.GetUnderlyingType(fk.PropertyType) ?? fk.PropertyType) == typeof(long))
                    reference.ForeignKey = fk;
            }
            return result;
        }

        private static int Depth(Type type, Type declaring)
        {
            int depth = 0;
            for (Type t = type; t != null && t != declaring; t = t.BaseType)
                depth++;
            return depth;
        }
    }
}
