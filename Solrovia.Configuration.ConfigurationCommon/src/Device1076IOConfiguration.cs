/*
 * Configuration for one device-loop device type, built from attributes and overrides: class
 * attributes declare per-type child counts for the input and output configurations and per-type
 * node maximums, one setting is shown as a switch, and the hardware type is fixed.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    [ChildCount(typeof(Input8001Configuration), 8)]
    [ChildCount(typeof(Input8003Configuration), 8)]
    [ChildCount(typeof(Output8001Configuration), 4)]
    [ChildCount(typeof(Output8003Configuration), 4)]
    [MaximumNodes(typeof(AnalogueInput8003Configuration), 8)]
    [MaximumNodes(typeof(Input8003Configuration), 8)]
    [MaximumNodes(typeof(Output8003Configuration), 4)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device1076IOConfiguration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>
        /// Overridden only to attach display metadata, so the setting appears under config options
        /// and logic.
        /// </summary>
        [UnisonDisplay(UnisonDisplayCategory.ConfigOptions, UnisonDisplaySubCategory.Logic)]
        [UnisonControlType(UnisonControlType.Switch)]
        public override bool AutoCreateChildren { get; set; }

        /// <summary>
        /// Has no setter and returns a constant, so every instance reports the same hardware type.
        /// </summary>
        public override HardwareType HardwareType
        {
            get { return HardwareType.Device1076IO; }
        }
    }
}
