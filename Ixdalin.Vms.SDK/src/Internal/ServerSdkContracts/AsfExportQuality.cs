/*
 * Three ASF export quality levels with implicit values: 0 for Excellent, 1 for Good and 2 for
 * Normal.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
	[DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
	public enum AsfExportQuality
	{
		[EnumMember]
		Excellent,

		[EnumMember]
		Good,

		[EnumMember]
		Normal
	}
}
