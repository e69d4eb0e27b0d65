/*
 * Abstract port node whose Id is narrowed to 1–12, with a default of 1. Its ToString shows the
 * category, Id and parent device Id, plus the name when one is set.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Core.Contracts
{
    public abstract class Port8001ConfigurationBase : NodeConfiguration
    {
        [DefaultValue(1)]
        [Range(1, 12)]
        public override int Id { get; set; }

        public override NodeCategory Category => NodeCategory.Port;

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name)) return $"[{Category} {Id}] : {ParentDeviceId}";
            else return $"[{Category} {Id}] : {ParentDeviceId}:{Name}";
        }
    }
}
