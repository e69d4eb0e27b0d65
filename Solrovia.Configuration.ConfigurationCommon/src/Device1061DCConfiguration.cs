namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Attributes;

    /// <summary>
    /// This declares one door (8001 or 8003) and one reader as children of this loop controller.
    /// </summary>
    [ChildCount(typeof(Door8001Configuration), 1)]
    [ChildCount(typeof(Door8003Configuration), 1)]
    [ChildCount(typeof(Reader8001Configuration), 1)]
    /// <summary>
    /// Represents an Unison Device 1061dc device loop controller and can be childen by a Solrovia8000CbusController
    /// </summary>
    public class Device1061DCConfiguration:DeviceLoopDeviceConfigurationBase
    {
        public override HardwareType HardwareType
        {
            get
            {
                return HardwareType.Device1061DC;
            }
        }
    }
}
