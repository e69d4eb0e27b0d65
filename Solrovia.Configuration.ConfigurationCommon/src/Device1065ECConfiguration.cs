namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Configuration.ConfigurationCommon;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// The device 1065 EC configuration.
    /// </summary>
    [ChildCount(typeof(ElevatorFloor8001Configuration), 16, 0)]
    public class Device1065ECConfiguration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device1065EC; } }
	}
}
