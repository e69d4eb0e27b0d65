namespace Solrovia.Configuration.ConfigurationCommon
{
	using System.ComponentModel;
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;
	using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

	/// <summary>
	/// 1076DC controller.
	/// </summary>
	[UnisonDeviceInformationDisplay(HasSerialNumber = true)]
	[ChildCount(typeof(Door8001Configuration), 2)]
	[ChildCount(typeof(Door8003Configuration), 2)]
	[ChildCount(typeof(Reader8001Configuration), 2)]
	[ChildCount(typeof(Reader8003Configuration), 2)]
	[ChildCount(typeof(Input8001Configuration), 8, 0)]
	[ChildCount(typeof(Input8003Configuration), 8, 0)]
	[ChildCount(typeof(Output8001Configuration), 4, 0)]
	[ChildCount(typeof(Output8003Configuration), 4, 0)]
	[MaximumNodes(typeof(Door8003Configuration), 2)]
	[MaximumNodes(typeof(Reader8003Configuration), 2)]
	[MaximumNodes(typeof(Input8003Configuration), 8)]
	[MaximumNodes(typeof(Output8003Configuration), 4)]
	public class Device1076DCConfiguration : DeviceLoopDeviceConfigurationBase
	{
		/// <summary>
		/// Gets the hardware type.
		/// </summary>
		public override HardwareType HardwareType
		{
			// The 1076DC is the two-channel counterpart of the 1064DC, with two doors and two
			// readers, up to eight inputs and four outputs.
			get
			{
				// If this constant changes, the channel A and B strike settings below would be
				// attached to another device type.
				return HardwareType.Device1076DC;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the software should automatically create child objects for the node when a node is created (if appropriate)
		/// </summary>
		[UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.AutomationControl)]
		[UnisonControlType(UnisonControlType.ObjectAction)]
		public override bool AutoCreateChildren
		{
			// Overridden only so that the Unison display and object action attributes apply to
			// this device.
			get;
			// The set accessor performs no validation; both strike flags below are independent of
			// this value.
			set;
		}

        /// <summary>
        /// Gets or sets a value indicating whether to enable reading of an input as a strike for channel A.
        /// </summary>
        [DefaultValue(false)]
        [UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.Alarm, Order = 2)]
        [Category("Input", Order = 4, CategoryOrder = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DevicesOpenPortDevices)]
        public bool EnableStrikeInputA { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to enable reading of an input as a strike for channel B.
        /// </summary>
        [DefaultValue(false)]
        [UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.Alarm, Order = 3)]
        [Category("Input")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DevicesOpenPortDevices)]
        public bool EnableStrikeInputB { get; set; }
	}
}
