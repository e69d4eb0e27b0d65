using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.IxneDex
{
    /// <summary>
    /// The IxneDex link settings of a port, read from the keys the site manager writes for it
    /// ("IxneDexProtocolSystemName", "IxneDexProtocolId1", "IxneDexProtocolId2"); a missing key
    /// leaves its default.
    /// </summary>
    [Serializable]
    public class IxneDexProtocolConfiguration : IConfiguration, ISerializable
    {
        private const string systemNameTag = "SystemName";
        private const string id1Tag = "Id1";
        private const string id2Tag = "Id2";

        public IxneDexProtocolConfiguration(Dictionary<string, object> data)
        {
            if (data == null) throw new ArgumentNullException("data");
            object value;
            if (data.TryGetValue(Name + systemNameTag, out value) && value != null)
                SystemName = value.ToString();
            if (data.TryGetValue(Name + id1Tag, out value) && value != null)
                Id1 = value.ToString();
            if (data.TryGetValue(Name + id2Tag, out value) && value != null)
                Id2 = value.ToString();
        }

        protected IxneDexProtocolConfiguration(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            SystemName = info.GetString(systemNameTag);
            Id1 = info.GetString(id1Tag);
            Id2 = info.GetString(id2Tag);
        }

        public string SystemName { get; private set; }

        public string Id1 { get; private set; }

        public string Id2 { get; private set; }

        public string Name
        {
            get { return "IxneDexProtocol"; }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            info.AddValue(systemNameTag, SystemName);
            info.AddValue(id1Tag, Id1);
            info.AddValue(id2Tag, Id2);
        }
    }
}
