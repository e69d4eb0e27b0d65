namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// The device Aperio 1 door hub configuration.
    /// </summary>
    [ChildCount(typeof(Door8001Configuration), 1)]
    [ChildCount(typeof(Door8003Configuration), 1)]
    [ChildCount(typeof(Reader8001Configuration), 1)]
    [ChildCount(typeof(Reader8003Configuration), 1)]
    public class DeviceAperio1DoorHubConfiguration : DeviceConfigurationBase
    {
        /// <summary>
        /// Gets or sets the Aperio address.
        /// </summary>
        /// <value>
        /// The Aperio address.
        /// </value>
        [DefaultValue(1)]
        [Range(1, 128)]
        [Category("Installation", Order = 1)]
        public int AperioAddress { get; set; }

        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.DeviceAperio1DoorHub; } }
	}
}
