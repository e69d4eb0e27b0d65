using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Common configuration used by all port configurations.
    /// </summary>
    public abstract class Port8003ConfigurationBase : NodeConfiguration
    {
        /// <summary>
        /// Gets the port type that is associated with the port (derived class)
        /// </summary>
        [Asn1Ignore]
        public abstract PortType PortType { get; }

        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        public override string Name { get; set; }

        /// <summary>
        /// Gets the category for the node type.
        /// </summary>
        public override NodeCategory Category { get { return NodeCategory.Port; } }

        /// <summary>
        ///     Gets or sets the port number. This will used to determine the 
        ///     physical connection for the port and be used to reference the port from
        ///     a reader configuration.
        /// </summary>
        [Category("Connection", Order = 2)]
        public virtual Solrovia8003PhysicalPort PortNumberOnParent { get; set; }

        /// <summary>
        /// Returns information about the configuration.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // With no name, the text is "[Category Id] : ParentDeviceId", without a trailing
            // colon, so that no empty name field is printed.
            if (string.IsNullOrEmpty(Name))
                return string.Format("[{0} {1}] : {2}",
                    Category,
                    Id,
                    ParentDeviceId);
                
            // For example a port named "Door" with Id 5 on parent 2 gives "[Port 5] : 2:Door".
            return string.Format("[{0} {1}] : {2}:{3}",
                Category,
                Id,
                ParentDeviceId,
                Name);
        }
    }
}
