namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device 8101 DC configuration.
    /// </summary>
    [ChildCount(typeof(Door8001Configuration), 1)]
    [ChildCount(typeof(Door8003Configuration), 1)]
    [ChildCount(typeof(Reader8001Configuration), 1)]
    public class Device8101DCConfiguration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device8101DC; } }
	}
}
