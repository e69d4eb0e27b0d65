namespace Solrovia.Core.Attributes
{
	/// <summary> Display flags of the Controller Configuration Manager </summary>
	public enum ControllerConfigurationManagerAttributeFlag
	{
		/// <summary> No flag </summary>
		None = 0,

		/// <summary> Password </summary>
		IsPassword = 1,

		/// <summary> Pin </summary>
		IsPin = 2,

		/// <summary> IPv4 address </summary>
		IsIPv4Address = 3,

		/// <summary> IPv6 address </summary>
		IsIPv6Address = 4,

		/// <summary> IPv4 or IPv6 address </summary>
		IsIPv4OrIPv6Address = 5,

		/// <summary> Start date </summary>
		IsStartDate = 6,

		/// <summary> End date </summary>
		IsEndDate = 7,

		/// <summary> Milli unit </summary>
		IsMilliUnit = 8,

		/// <summary> Shared UDP port </summary>
		IsSharedUdpPort = 9,

		/// <summary> Exclusive UDP port </summary>
		IsExclusiveUdpPort = 10,

		/// <summary> Shared TCP port </summary>
		IsSharedTcpPort = 11,

		/// <summary> Exclusive TCP port </summary>
		IsExclusiveTcpPort = 12,

		// Flags named by the configuration classes; each has its own bit above the numbered values, so they can be combined.
		/// <summary> Calibration Value </summary>
		CalibrationValue = 0x10,

		/// <summary> Controller Configuration Required For Property Grid Display </summary>
		ControllerConfigurationRequiredForPropertyGridDisplay = 0x20,

		/// <summary> Display Date Only </summary>
		DisplayDateOnly = 0x40,

		/// <summary> Do Not Upload </summary>
		DoNotUpload = 0x80,

		/// <summary> Hide </summary>
		Hide = 0x100,

		/// <summary> Ipaddress </summary>
		Ipaddress = 0x200,

		/// <summary> Keep Existing Config Value If Incorect Size Given </summary>
		KeepExistingConfigValueIfIncorectSizeGiven = 0x400,

		/// <summary> Leaf Node Only </summary>
		LeafNodeOnly = 0x800,

		/// <summary> Managers Configuration Required For Property Grid Display </summary>
		ManagersConfigurationRequiredForPropertyGridDisplay = 0x1000,

		/// <summary> Optional </summary>
		Optional = 0x2000,

		/// <summary> Password </summary>
		Password = 0x4000,

		/// <summary> Read Only </summary>
		ReadOnly = 0x8000,

		/// <summary> Reboot Required </summary>
		RebootRequired = 0x10000,

		/// <summary> Show In Manager </summary>
		ShowInManager = 0x20000,

		/// <summary> Show In System Configuration </summary>
		ShowInSystemConfiguration = 0x40000,

		/// <summary> Write </summary>
		Write = 0x80000,
	}
}
