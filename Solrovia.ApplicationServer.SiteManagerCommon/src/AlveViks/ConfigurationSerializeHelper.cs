using System.IO;
using System.Reflection;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Contracts;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Writes a controller configuration record as ASN.1 DER bytes (with its type and default
    /// values, as the protocol service writes it) and reads it back through a type lookup over the
    /// configuration assemblies.
    /// </summary>
    public static class ConfigurationSerializeHelper
    {
        private static readonly HashTypeLookup typeLookup = new HashTypeLookup(new[]
        {
            typeof(Area8003Configuration).Assembly,
            typeof(ConfigurationBase).Assembly,
            Assembly.Load("Solrovia.Core.Access"),
        });

        public static byte[] Serialize(ConfigurationBase configuration)
        {
            if (configuration == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                new Asn1DerFormatter(true) { SerializeDefaultValues = true }.Serialize(stream, configuration);
                return stream.ToArray();
            }
        }

        public static ConfigurationBase Deserialize(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                return (ConfigurationBase)new Asn1DerFormatter(typeLookup, true).Deserialize(stream);
            }
        }
    }
}
