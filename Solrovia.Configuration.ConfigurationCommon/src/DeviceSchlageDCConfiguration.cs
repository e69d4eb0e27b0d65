namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// The device schlage d c configuration.
    /// </summary>
    [ChildCount(typeof(Door8001Configuration), 64, 0)]
    [ChildCount(typeof(Door8003Configuration), 64, 0)]
    [ChildCount(typeof(Reader8001Configuration), 64, 0)]
    [ChildCount(typeof(Reader8003Configuration), 64, 0)]
    public class DeviceSchlageDCConfiguration : DeviceConfigurationBase
    {
        /// <summary>
        /// Gets or sets the schlage address.
        /// </summary>
        /// <value>
        /// The schlage address.
        /// </value>
        [DefaultValue(1)]
        [Category("Hardware", Order = 3)]
        [Range(1, 255)]
        public int SchlageAddress { get; set; }

        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.DeviceSchlageDC; } }
	}
}
