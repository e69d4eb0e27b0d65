/*
 * Lists five alarm lifecycle states as a server data contract; the trailing comma after Cleared
 * adds no member.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
	[DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
	public enum AlarmLifeCycleState
	{
		[EnumMember]
		Created,
		[EnumMember]
		Active,
		[EnumMember]
		Accepted,
		[EnumMember]
		Workflow,
		[EnumMember]
		Cleared,
	}
}
