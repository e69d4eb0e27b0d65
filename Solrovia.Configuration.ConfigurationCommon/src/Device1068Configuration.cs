namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

	/// <summary>
	/// 1068 Configuration.
	/// </summary>
	[UnisonDeviceInformationDisplay(HasSerialNumber = true)]
	[ChildCount(typeof(Input8001Configuration), 2)]
	[ChildCount(typeof(Input8003Configuration), 2)]
	[ChildCount(typeof(Output8001Configuration), 1)]
	[ChildCount(typeof(Output8003Configuration), 1)]
	[MaximumNodes(typeof(Input8003Configuration), 2)]
	[MaximumNodes(typeof(Output8003Configuration), 1)]
	public class Device1068Configuration : DeviceLoopDeviceConfigurationBase
	{
		/// <summary>
		/// Gets the hardware type.
		/// </summary>
		public override HardwareType HardwareType
		{
			// The 1068 is the smallest unit here, with two inputs and one output, and it is the
			// only one besides the 1076DC that shows a serial number.
			get
			{
				// This constant is what ties saved nodes to the 1068 limits declared above.
				return HardwareType.Device1068;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the software should automatically create child objects for the node when a node is created (if appropriate)
		/// </summary>
		[UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.AutomationControl)]
		[UnisonControlType(UnisonControlType.ObjectAction)]
		public override bool AutoCreateChildren
		{
			// Overridden only to attach the Unison display and object action attributes; no
			// default is given in this class.
			get;
			set;
		}
	}
}
