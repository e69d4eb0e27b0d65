namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device Eyelock DC configuration.
    /// </summary>
    [ChildCount(typeof(Door8001Configuration), 1)]
    [ChildCount(typeof(Door8003Configuration), 1)]
    [ChildCount(typeof(Reader8001Configuration), 6)]
    [ChildCount(typeof(Reader8003Configuration), 6)]
    public class DeviceEyelockDCConfiguration : DeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.DeviceEyeLock8502; } }

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        [DefaultValue("10.1.1.1")]
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets or sets the IP port.
        /// </summary>
        /// <value>The IP port.</value>
        [DefaultValue(8081)]
        public int IPPort { get; set; }
    }
}
