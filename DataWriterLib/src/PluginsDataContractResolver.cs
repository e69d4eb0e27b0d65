using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace DataWriterLib
{
    /// <summary>
    /// Lets the data contract serializer write and read objects whose classes come from plugins (chip actions,
    /// services, crypto operations...): an unknown type is written under its full name and assembly, and read
    /// back from the assemblies loaded in the program.
    /// </summary>
    public class PluginsDataContractResolver : DataContractResolver
    {
        public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            if (knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace))
                return true;

            var dictionary = new XmlDictionary();
            typeName = dictionary.Add(type.FullName);
            typeNamespace = dictionary.Add(type.Assembly.GetName().Name);
            return true;
        }

        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            Type type = knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
            if (type != null)
                return type;

            // A class of the program named by its data contract (met under a base type before its own member).
            const string DataContractNamespace = "http://schemas.datacontract.org/2004/07/";
            if (typeNamespace.StartsWith(DataContractNamespace))
            {
                string fullName = typeNamespace.Substring(DataContractNamespace.Length) + "." + typeName;
                return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
            }

            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == typeNamespace);
            if (assembly == null)
            {
                try
                {
                    assembly = Assembly.Load(typeNamespace);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return assembly.GetType(typeName);
        }
    }
}
