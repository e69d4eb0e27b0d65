namespace Solrovia.Configuration.ConfigurationCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	/// <summary>
	/// 1064IO Configuration.
	/// </summary>
	[UnisonDeviceInformationDisplay]
	[ChildCount(typeof(Input8001Configuration), 6)]
	[ChildCount(typeof(Input8003Configuration), 6)]
	[ChildCount(typeof(Output8001Configuration), 4)]
	[ChildCount(typeof(Output8003Configuration), 4)]
	[MaximumNodes(typeof(AnalogueInput8003Configuration), 4)]
	[MaximumNodes(typeof(Input8003Configuration), 6)]
	[MaximumNodes(typeof(Output8003Configuration), 4)]
	public class Device1064IOConfiguration : DeviceLoopDeviceConfigurationBase
	{
		/// <summary>
		/// Gets the hardware type.
		/// </summary>
		public override HardwareType HardwareType
		{
			// This unit declares no door or reader children, only six inputs and four outputs,
			// plus up to four analogue inputs that have no ChildCount entry.
			get
			{
				// The returned type must stay paired with this class, because the node limits
				// above describe the 1064IO unit.
				return HardwareType.Device1064IO;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the software should automatically create child objects for the node when a node is created (if appropriate)
		/// </summary>
		[UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.AutomationControl)]
		[UnisonControlType(UnisonControlType.ObjectAction)]
		public override bool AutoCreateChildren
		{
			// Overridden only to attach the Unison display and object action attributes to this
			// device.
			get;
			set;
		}
	}
}
