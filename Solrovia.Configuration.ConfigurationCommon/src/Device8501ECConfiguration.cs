/*
 * Declares an 8501 device-loop device that reports HardwareType.Device8501EC. It has a ChildCount
 * of 16 ElevatorFloor8003Configuration children and a serial number flagged for display.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Attributes;

    [ChildCount(typeof(ElevatorFloor8003Configuration), 16, 0)]
    [UnisonDeviceInformationDisplay(HasSerialNumber=true)]
    public class Device8501ECConfiguration : DeviceLoopDeviceConfigurationBase
    {
        public override HardwareType HardwareType
        {
            get
            {
                return HardwareType.Device8501EC;
            }
        }
    }
}
