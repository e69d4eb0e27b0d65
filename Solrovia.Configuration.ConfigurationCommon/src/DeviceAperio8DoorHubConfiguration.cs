namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// The device Aperio 8 door hub configuration.
    /// </summary>
    [ChildCount(typeof(Door8001Configuration), 8)]
    [ChildCount(typeof(Door8003Configuration), 8)]
    [ChildCount(typeof(Reader8001Configuration), 8)]
    [ChildCount(typeof(Reader8003Configuration), 8)]
    public class DeviceAperio8DoorHubConfiguration : DeviceConfigurationBase
    {
        /// <summary>
        /// Gets or sets the Aperio address.
        /// </summary>
        /// <value>
        /// The Aperio address.
        /// </value>
        [DefaultValue(1)]
        [Range(1, 64)]
        [Category("Installation", Order = 1)]
        public int AperioAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use legacy addressing.
        /// </summary>
        /// <value>
        /// <c>true</c> if [use legacy addressing]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(false)]
        [Category("Installation", Order = 2)]
        public bool UseLegacyAddressing { get; set; }

        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.DeviceAperio8DoorHub; } }
	}
}
