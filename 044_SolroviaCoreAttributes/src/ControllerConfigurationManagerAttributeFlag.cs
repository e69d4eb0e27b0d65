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
	}
}
