/*
 * Configures the 8501 device on the device loop: the class attributes give figures for doors,
 * readers, inputs, outputs, expansion cards and RS485 port kinds, several with a third argument,
 * and the class adds one option, an AutoCreateChildren override and a fixed HardwareType.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// For 8003 types the maximums exceed the ChildCount figures by what the cards carry: 48 inputs
    /// equal 16 plus 4 cards × 8 from the 8204 figures, and 21 outputs equal 5 plus 4 cards × 4
    /// from the 8203 figures.
    /// </summary>
    [ChildCount(typeof(Door8003Configuration), 1, 1)]
    [ChildCount(typeof(Reader8003Configuration), 2, 1)]
    [ChildCount(typeof(Door8001Configuration), 1)]
    [ChildCount(typeof(Reader8001Configuration), 2, 1)]
    [ChildCount(typeof(Input8001Configuration), 32,16)]
    [ChildCount(typeof(Input8003Configuration), 16)]
    [ChildCount(typeof(Output8001Configuration), 13,5)]
    [ChildCount(typeof(Output8003Configuration), 5)]
    [ChildCount(typeof(Device8203ExpansionConfiguration), 4,0)]
    [ChildCount(typeof(Device8204ExpansionConfiguration), 4,0)]
    [ChildCount(typeof(Device8208ExpansionConfiguration), 1, 0)]
    [ChildCount(typeof(Device8205ExpansionConfiguration), 1, 0)]
    [ChildCount(typeof(Device8207ExpansionConfiguration), 1, 0)]
    [ChildCount(typeof(Port8003RS485DeviceLoopPortConfiguration), 1)]
    [ChildCount(typeof(Port8003RS485AsisProprietaryReaderPortConfiguration), 1, 0)]
    [ChildCount(typeof(Port8003RS485OsdpDeviceLoopPortConfiguration), 1, 0)]
    [MaximumNodes(typeof(Port8003RS485PortConfiguration), 1)]
    [MaximumNodes(typeof(Input8003Configuration), 48)]
    [MaximumNodes(typeof(Output8003Configuration), 21)]
    [MaximumNodes(typeof(Door8003Configuration), 1)]
    [MaximumNodes(typeof(Reader8003Configuration), 2)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device8501DCConfiguration : DeviceLoopDeviceConfigurationBase
    {        

        /// <summary>
        /// DefaultValue(false) matches the bool default, so an untouched instance already holds the
        /// declared value.
        /// </summary>
        [Category("Installation")]
        [DefaultValue(false)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Option)]
        [UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.ControlOutput, Order = 2)]
        public bool EnableStrikeInput { get; set; }

        /// <summary>
        /// Overriding auto-property with its own backing field, carrying the same display
        /// attributes as on the 8203 and 8204 cards.
        /// </summary>
        [UnisonDisplay(UnisonDisplayCategory.Configuration, UnisonDisplaySubCategory.TreeItems)]
        [UnisonControlType(UnisonControlType.Override)]
        public override bool AutoCreateChildren { get; set; }

        public override HardwareType HardwareType
        {
            get { return HardwareType.Solrovia8501; }
        }
    }
}
