using System;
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
    /// </summary>
    public static class SerializationUtil
    {
        public static byte[] SerializeToByteArrayUsingBinaryFormatter<T>(this T graph)
        {
            return serialize(graph, new BinaryFormatter());
        }

        public static T DeserializeFromByteArrayUsingBinaryFormatter<T>(this byte[] data)
        {
            return deserialize<T>(data, new BinaryFormatter());
        }

        /// <summary>
        /// For bytes made in another application domain: types are found among the assemblies loaded
        /// here by their simple assembly name, whatever version or location wrote them.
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
                            return type;
                    }
                }
                return Type.GetType(typeName + ", " + assemblyName);
            }
        }
    }
}
