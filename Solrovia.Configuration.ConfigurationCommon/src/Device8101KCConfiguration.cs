namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device 8101 K C configuration.
    /// </summary>
    [ChildCount(typeof(Input8001Configuration), 2, 0)]
    [ChildCount(typeof(Input8003Configuration), 2, 0)]
    [ChildCount(typeof(Output8001Configuration), 6, 0)]
    [ChildCount(typeof(Output8003Configuration), 6, 0)]
    [ChildCount(typeof(Door8001Configuration), 1, 0)]
    [ChildCount(typeof(Door8003Configuration), 1, 0)]
    [ChildCount(typeof(Reader8001Configuration), 1, 0)]
    [ChildCount(typeof(Keypad8001Configuration), 1, 1)]
    public class Device8101KCConfiguration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device8101KC; } }
	}
}
