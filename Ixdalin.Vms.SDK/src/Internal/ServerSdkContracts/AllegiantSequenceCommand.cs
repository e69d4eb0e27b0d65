/*
 * Commands that run, step, stop or unload an Allegiant sequence, numbered 0 through 4 in declared
 * order.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
	[DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
	public enum AllegiantSequenceCommand
	{
		[EnumMember]
		Run,
		[EnumMember]
		StepForward,
		[EnumMember]
		StepBackward,
		[EnumMember]
		Stop,
		[EnumMember]
		Unload
	}
}
