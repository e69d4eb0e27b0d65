/*
 * Connection states for the server SDK data contract, from Unknown (0) through NotAuthorized (3).
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
	[DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
	public enum ConnState
	{
		[EnumMember]
		Unknown,
		[EnumMember]
		Connected,
		[EnumMember]
		Disconnected,
		[EnumMember]
		NotAuthorized
	}
}
