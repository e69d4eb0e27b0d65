using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
	/// <summary>
	/// Reason of a failed logbook search, carried in a LogbookSearchFault.
	/// </summary>
	[DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
	public enum LogbookSearchFaultCode
	{
		[EnumMember]
		Success,
		[EnumMember]
		Timeout,
		[EnumMember]
		Cancelled,
		[EnumMember]
		ErrorOpeningDatabase,
		[EnumMember]
		ErrorCommunication,
		[EnumMember]
		ErrorSqlUnknown,
		[EnumMember]
		ErrorUnknown,
		[EnumMember]
		InputOutputError,
	}
}
