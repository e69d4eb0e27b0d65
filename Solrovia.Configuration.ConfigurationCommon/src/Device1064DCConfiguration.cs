namespace Solrovia.Configuration.ConfigurationCommon
{
	using System.ComponentModel;
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;
	using Solrovia.Core;
	using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

	/// <summary>
	/// 1064DC controller.
	/// </summary>
	[UnisonDeviceInformationDisplay]
	[ChildCount(typeof(Door8001Configuration), 1)]
	[ChildCount(typeof(Door8003Configuration), 1)]
	[ChildCount(typeof(Reader8001Configuration), 1)]
	[ChildCount(typeof(Reader8003Configuration), 1)]
	[ChildCount(typeof(Input8001Configuration), 4, 0)]
	[ChildCount(typeof(Input8003Configuration), 4, 0)]
	[ChildCount(typeof(Output8001Configuration), 4, 0)]
	[ChildCount(typeof(Output8003Configuration), 4, 0)]
	[MaximumNodes(typeof(Input8003Configuration), 4)]
	[MaximumNodes(typeof(Output8003Configuration), 4)]
	[MaximumNodes(typeof(Door8003Configuration), 1)]
	[MaximumNodes(typeof(Reader8003Configuration), 1)]
	public class Device1064DCConfiguration : DeviceLoopDeviceConfigurationBase
	{
		/// <summary>
		/// Gets the hardware type.
		/// </summary>
		public override HardwareType HardwareType
		{
			// The value is fixed per class rather than stored, so it cannot disagree with the
			// ChildCount and MaximumNodes attributes above, which allow one door, one reader and
			// up to four inputs and four outputs.
			get
			{
				// Changing this constant moves every saved 1064DC node to another hardware type,
				// and its child limits would no longer match the hardware it names.
				return HardwareType.Device1064DC;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the software should automatically create child objects for the node when a node is created (if appropriate)
		/// </summary>
		[UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.AutomationControl)]
		[UnisonControlType(UnisonControlType.ObjectAction)]
		public override bool AutoCreateChildren
		{
			// Overridden only so that the Unison display and object action attributes apply here;
			// the value is kept as a plain auto-property with no default set in this class.
			get;
			// Nothing in this class checks the value on set; any child creation that follows it
			// happens elsewhere.
			set;
		}

        /// <summary>
        /// Gets or sets a value indicating whether to use the spare input of the unit as a tamper input.
        /// </summary>
        [DefaultValue(false)]
        [UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.Alarm, Order = 2)]
        [Category("Input", Order = 4, CategoryOrder = 3)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DevicesOpenPortDevices)]
        public bool UseSpareInputAsTamper { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to enable reading of an input as a strike.
        /// </summary>
        [DefaultValue(false)]
        [UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.Alarm, Order = 3)]
        [Category("Input")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.DevicesOpenPortDevices)]
        public bool EnableStrikeInput { get; set; }
	}
}
