/*
 * Declares a device-loop device purely through ChildCount attributes: 3 inputs and 5 outputs for
 * both the 8001 and 8003 families, one door of each family, one 8001 reader and one 8001 keypad.
 * The keypad entry is the only one whose third argument is 1; every other entry passes 0.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Attributes;

    [ChildCount(typeof(Input8001Configuration), 3, 0)]
    [ChildCount(typeof(Input8003Configuration), 3, 0)]
    [ChildCount(typeof(Output8001Configuration), 5, 0)]
    [ChildCount(typeof(Output8003Configuration), 5, 0)]
    [ChildCount(typeof(Door8001Configuration), 1, 0)]
    [ChildCount(typeof(Door8003Configuration), 1, 0)]
    [ChildCount(typeof(Reader8001Configuration), 1, 0)]
    [ChildCount(typeof(Keypad8001Configuration), 1, 1)]
    /// <summary>
    /// Represents an Unison Device 1061kc device loop controller and can be childen by a Solrovia8000CbusController
    /// </summary>
    public class Device1061KCConfiguration:DeviceLoopDeviceConfigurationBase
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
