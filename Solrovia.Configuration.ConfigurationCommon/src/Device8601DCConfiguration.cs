namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// The device 8601 DC configuration.
    /// </summary>
    [ChildCount(typeof(Door8001Configuration), 2, 1)]
    [ChildCount(typeof(Door8003Configuration), 2, 1)]
    [ChildCount(typeof(Reader8001Configuration), 2, 1)]
    [ChildCount(typeof(Reader8003Configuration), 2, 1)]
    [ChildCount(typeof(Input8001Configuration), 4)]
    [ChildCount(typeof(Input8003Configuration), 4)]
    [ChildCount(typeof(Output8001Configuration), 4)]
    [ChildCount(typeof(Output8003Configuration), 4)]
    public class Device8601DCConfiguration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device8601DC; } }

        /// <summary>
        /// Gets or sets the device loop address.
        /// </summary>
        /// <value>
        /// The device loop address.
        /// </value>
        [DefaultValue(1)]
        [Category("Installation")]
        [Range(1, 256)]
        public override int DeviceLoopAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether enable strike input a.
        /// </summary>
        [DefaultValue(false)]
        [Category("Installation")]
        public bool EnableStrikeInputA { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether enable strike input b.
        /// </summary>
        [DefaultValue(false)]
        [Category("Installation")]
        public bool EnableStrikeInputB { get; set; }
	}
}
