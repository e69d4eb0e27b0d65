namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// The device time con d c configuration.
    /// </summary>
    [ChildCount(typeof(Door8001Configuration), 64, 0)]
    [ChildCount(typeof(Door8003Configuration), 64, 0)]
    [ChildCount(typeof(Reader8001Configuration), 64, 0)]
    [ChildCount(typeof(Reader8003Configuration), 64, 0)]
    public class DeviceTimeConDCConfiguration : DeviceConfigurationBase
    {
        /// <summary>
        /// Gets or sets the time con first level address.
        /// </summary>
        /// <value>
        /// The time con first level address.
        /// </value>
        [DefaultValue(1)]
        [Range(1, 64)]
        public int FirstLevelAddress { get; set; }

        /// <summary>
        /// Gets or sets the time con second level address.
        /// </summary>
        /// <value>
        /// The time con second level address.
        /// </value>
        [DefaultValue(0)]
        [Range(0, 63)]
        public int SecondLevelAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to enable strike input.
        /// </summary>
        /// <value><c>true</c> if [enable strike input]; otherwise, <c>false</c>.</value>
        [DefaultValue(false)]
        [Category("Installation")]
        public bool EnableStrikeInput { get; set; }

        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.DeviceTimeConDC; } }
    }
}
