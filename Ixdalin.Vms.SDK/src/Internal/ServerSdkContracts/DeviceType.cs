/*
 * Enumerates the device kinds the server SDK distinguishes, from None through Storage, 22 members
 * in all. Implicit values follow declaration order, so inserting a member renumbers every later
 * one wherever a value is cast to int.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
	[DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
	public enum DeviceType
	{
		[EnumMember]
		None,
		[EnumMember]
		UnspecificDevice,
		[EnumMember]
		Camera,
		[EnumMember]
		DomeCamera,
		[EnumMember]
		Input,
		[EnumMember]
		VirtualInput,
		[EnumMember]
		Relay,
		[EnumMember]
		Decoder,
		[EnumMember]
		Sequence,
		[EnumMember]
		Monitor,
		[EnumMember]
		Recorder,
		[EnumMember]
		CompoundEvent,
		[EnumMember]
		Schedule,
		[EnumMember]
		AllegiantMatrix,
		[EnumMember]
		IntrusionPanelArea,
		[EnumMember]
		IntrusionPanelDoor,
		[EnumMember]
		IntrusionPanelPoint,
		[EnumMember]
		Smtp,
		[EnumMember]
		Sms,
		[EnumMember]
		AccessSystemDoor,
		[EnumMember]
		AccessSystemReader,
		[EnumMember]
		Storage
	}
}
