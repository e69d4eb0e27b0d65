namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// The device third party configuration.
    /// </summary>
    [ChildCount(typeof(Input8001Configuration), 256, 0)]
    [ChildCount(typeof(Output8001Configuration), 64, 0)]
    public class DeviceThirdPartyConfiguration : DeviceConfigurationBase
    {
        /// <summary>
        /// Gets or sets the port id.
        /// </summary>
        /// <value>
        /// The port id.
        /// </value>
        [DefaultValue(0)]
        [NodeRelation(typeof(Port8001ConfigurationBase))]
        [Category("Installation")]
        public int PortId { get; set; }

        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.DeviceThirdParty; } }
    }
}
