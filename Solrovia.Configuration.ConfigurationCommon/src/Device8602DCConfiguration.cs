namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// The device 8602 DC configuration.
    /// </summary>
    [ChildCount(typeof(Door8001Configuration), 4, 2)]
    [ChildCount(typeof(Door8003Configuration), 4, 2)]
    [ChildCount(typeof(Reader8001Configuration), 4, 2)]
    [ChildCount(typeof(Reader8003Configuration), 4, 2)]
    [ChildCount(typeof(Input8001Configuration), 16, 8)]
    [ChildCount(typeof(Input8003Configuration), 16, 8)]
    [ChildCount(typeof(Output8001Configuration), 8, 4)]
    [ChildCount(typeof(Output8003Configuration), 8, 4)]
    public class Device8602DCConfiguration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device8602DC; } }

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
