using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace Solrovia.Serialization
{
    /// <summary>
    /// Binary (BinaryFormatter) serialisation of the objects that travel between the services and
    /// their clients. A null object gives null bytes, and null or empty bytes give the default value.
    /// Byte arrays are read back only into the program's own types (assemblies named Solrovia...) and
    /// plain data: enums, primitives, strings, dates, tables, and arrays, common collections and
    /// interfaces of these. Any other type throws a SerializationException.
    /// </summary>
    public static class SerializationUtil
    {
        private static readonly Type[] plainTypes =
        {
            typeof(object), typeof(string), typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(DateTimeOffset),
            typeof(Guid), typeof(Version), typeof(DataTable), typeof(DataSet)
        };

        private static readonly Type[] plainGenericTypes =
        {
            typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>), typeof(HashSet<>), typeof(Nullable<>),
            typeof(Tuple<>), typeof(Tuple<,>), typeof(Tuple<,,>), typeof(Tuple<,,,>)
        };

        // The comparers a Dictionary or HashSet writes with its items.
        private static readonly string[] plainComparerTypes =
        {
            "System.Collections.Generic.GenericEqualityComparer`1", "System.Collections.Generic.ObjectEqualityComparer`1",
            "System.Collections.Generic.EnumEqualityComparer`1", "System.Collections.Generic.NullableEqualityComparer`1",
            "System.Collections.Generic.SByteEnumEqualityComparer`1", "System.Collections.Generic.ShortEnumEqualityComparer`1",
            "System.Collections.Generic.LongEnumEqualityComparer`1"
        };

        public static byte[] SerializeToByteArrayUsingBinaryFormatter<T>(this T graph)
        {
            return serialize(graph, new BinaryFormatter());
        }

        public static T DeserializeFromByteArrayUsingBinaryFormatter<T>(this byte[] data)
        {
            return deserialize<T>(data, new BinaryFormatter { Binder = new OwnTypesBinder() });
        }

        /// <summary>
        /// For bytes made in another application domain: types are found among the assemblies loaded
        /// here by their simple assembly name, whatever version or location wrote them, and are
        /// restricted as above.
        /// </summary>
        public static byte[] SerializeToByteArrayAcrossAppDomains<T>(this T graph)
        {
            return serialize(graph, acrossAppDomainsFormatter());
        }

        public static T DeserializeFromByteArrayAcrossAppDomains<T>(this byte[] data)
        {
            return deserialize<T>(data, acrossAppDomainsFormatter());
        }

        public static T DeserializeFromFileUsingBinaryFormatter<T>(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }

        private static BinaryFormatter acrossAppDomainsFormatter()
        {
            return new BinaryFormatter
            {
                AssemblyFormat = FormatterAssemblyStyle.Simple,
                Binder = new LoadedAssembliesBinder()
            };
        }

        private static byte[] serialize<T>(T graph, IFormatter formatter)
        {
            if (graph == null)
                return null;
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, graph);
                return stream.ToArray();
            }
        }

        private static T deserialize<T>(byte[] data, IFormatter formatter)
        {
            if (data == null || data.Length == 0)
                return default(T);
            using (var stream = new MemoryStream(data))
            {
                return (T)formatter.Deserialize(stream);
            }
        }

        private static Type ownOrPlainType(Type type, string typeName)
        {
            if (type == null || !isOwnOrPlain(type))
                throw new SerializationException("Unexpected type: " + typeName);
            return type;
        }

        private static bool isOwnOrPlain(Type type)
        {
            if (type.IsArray)
                return isOwnOrPlain(type.GetElementType());
            if (type.IsGenericType)
            {
                var definition = type.GetGenericTypeDefinition();
                bool known = definition.IsInterface || isOwn(definition) || Array.IndexOf(plainGenericTypes, definition) >= 0
                    || (definition.Assembly == typeof(object).Assembly && Array.IndexOf(plainComparerTypes, definition.FullName) >= 0);
                return known && Array.TrueForAll(type.GetGenericArguments(), isOwnOrPlain);
            }
            return type.IsEnum || type.IsPrimitive || type.IsInterface || Array.IndexOf(plainTypes, type) >= 0 || isOwn(type);
        }

        private static bool isOwn(Type type)
        {
            return type.Assembly.GetName().Name.StartsWith("Solrovia", StringComparison.Ordinal);
        }

        private sealed class OwnTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                return ownOrPlainType(Type.GetType(typeName + ", " + assemblyName), typeName);
            }
        }

        private sealed class LoadedAssembliesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                string simpleName = new AssemblyName(assemblyName).Name;
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly.GetName().Name == simpleName)
                    {
                        var type = assembly.GetType(typeName);
                        if (type != null)
                            return ownOrPlainType(type, typeName);
                    }
                }
                return ownOrPlainType(Type.GetType(typeName + ", " + assemblyName), typeName);
            }
        }
    }
}
