namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// The device inovonics receiver configuration.
    /// </summary>
    [ChildCount(typeof(Input8001Configuration), 16, 0)]
    public class DeviceInovonicsReceiverConfiguration : DeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.DeviceInovonicsReceiver; } }

        /// <summary>
        /// Gets or sets the inovonics ide m.
        /// </summary>
        /// <value>
        /// The inovonics ide m.
        /// </value>
        [Category("Inovonics Settings", Order = 4, IsAdvancedProperty = true)]
        [DefaultValue(0)]
        [Range(0,255)]
        public int InovonicsIDM { get; set; }

        /// <summary>
        /// Gets or sets the inovonics ide l.
        /// </summary>
        /// <value>
        /// The inovonics ide l.
        /// </value>
        [Category("Inovonics Settings", Order = 4, IsAdvancedProperty = true)]
        [DefaultValue(0)]
        [Range(0, 255)]
        public int InovonicsIDL { get; set; }
    }
}
