/*
 * Port node that also records its position on the parent device. DeviceConfigurationBase finds
 * PointNumberOnParent by name and fills it from 1 upwards when it creates child points. ToString
 * shows the category, Id and parent device Id, plus the name when one is set.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class PortConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Port;

        [Solrovia.Core.Attributes.Category("Connection", Order = 2)]
        [DisplayList(true)]
        public virtual int PointNumberOnParent { get; set; }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name)) return $"[{Category} {Id}] : {ParentDeviceId}";
            else return $"[{Category} {Id}] : {ParentDeviceId}:{Name}";
        }
    }
}
