namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>The device 8603 d c configuration.</summary>
    [ChildCount(typeof(Door8001Configuration), 2)]
    [ChildCount(typeof(Door8003Configuration), 2)]
    [ChildCount(typeof(Reader8003Configuration), 4, 4)]
    [ChildCount(typeof(Reader8001Configuration), 4, 2)]
    [ChildCount(typeof(Input8001Configuration), 40, 0)]
    [ChildCount(typeof(Input8003Configuration), 8, 0)]
    [ChildCount(typeof(Output8001Configuration), 24, 0)]
    [ChildCount(typeof(Output8003Configuration), 8, 0)]
    [ChildCount(typeof(Device8203ExpansionConfiguration), 4, 0)]
    [ChildCount(typeof(Device8204ExpansionConfiguration), 4, 0)]
    [ChildCount(typeof(Device8205ExpansionConfiguration), 1, 0)]
    [ChildCount(typeof(Device8207ExpansionConfiguration), 1, 0)]
    [MaximumNodes(typeof(Input8003Configuration), 48)]
    [MaximumNodes(typeof(Output8003Configuration), 32)]
    [MaximumNodes(typeof(Door8003Configuration), 2)]
    [MaximumNodes(typeof(Reader8003Configuration), 4)]
    [UnisonDeviceInformationDisplay(HasSerialNumber = true)]
    public class Device8603DCConfiguration : DeviceLoopDeviceConfigurationBase
    {
        /// <summary>Gets /sets a value indicating whether auto create children.</summary>
        [UnisonDisplay(UnisonDisplayCategory.Base, UnisonDisplaySubCategory.User)]
        [UnisonControlType(UnisonControlType.Button)]
        public override bool AutoCreateChildren { get; set; }

        /// <summary>Gets the hardware type.</summary>
        public override HardwareType HardwareType { get { return HardwareType.Device8603DC; } }

        /// <summary>Gets /sets the device loop address.</summary>
        [DefaultValue(1)]
        [Range(1, 256)]
        public override int DeviceLoopAddress { get; set; }

        /// <summary>Gets /sets a value indicating whether enable strike input 1.</summary>
        [DefaultValue(false)]
        [Category("Input", Order = 4)]
        [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Alarms)]
        [UnisonDisplay(UnisonDisplayCategory.Base, UnisonDisplaySubCategory.InputSupervision, Order = 1)]
        public bool EnableStrikeInput1 { get; set; }

        /// <summary>Gets /sets a value indicating whether enable strike input 2.</summary>
        [DefaultValue(false)]
        [Category("Input")]
        [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Alarms)]
        [UnisonDisplay(UnisonDisplayCategory.Base, UnisonDisplaySubCategory.InputSupervision, Order = 2)]
        public bool EnableStrikeInput2 { get; set; }

        /// <summary>
        /// Gets or sets the OSDP baud rate.
        /// </summary>
        /// <value>The OSDP baud rate.</value>
        [Category("OSDP", Order = 5)]
        [DefaultValue(RS485BaudRate.Baud38400)]
        [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Alarms)]
        public RS485BaudRate OsdpBaudRate { get; set; }

        /// <summary>
        /// Gets or sets the secure channel base key.
        /// </summary>
        /// <value>The secure channel base key.</value>
        [Category("OSDP")]
        [DefaultValue(null)]
        public byte[] SecureChannelBaseKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to beep the reader when a card is presented.
        /// </summary>
        [Category("OSDP")]
        [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Alarms)]
        [DefaultValue(false)]
        public bool BeepReaderWhenCardPresent { get; set; }
	}
}
