/*
 * Ways to show a camera, either live or as instant playback that is paused, looping or both; the
 * five members serialize by name.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
	[DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
	public enum CameraDisplayOption
	{
		[EnumMember]
		Live,
		[EnumMember]
		InstantPlayback,
		[EnumMember]
		PausedInstantPlayback,
		[EnumMember]
		InstantPlaybackWithLoop,
		[EnumMember]
		InstantPlaybackPausedWithLoop
	}
}
