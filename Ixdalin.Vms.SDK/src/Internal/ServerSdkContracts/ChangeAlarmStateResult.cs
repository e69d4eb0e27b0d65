/*
 * Outcomes of an attempt to change an alarm's state: Ok, already set, missing alarm, not allowed,
 * or blocked by a workflow, a required comment or a trigger that still lasts.
 */
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
	[DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018")]
	public enum ChangeAlarmStateResult
	{
		[EnumMember]
		Ok,
		[EnumMember]
		StateAlreadySet,
		[EnumMember]
		NonExistingAlarm,
		[EnumMember]
		NotAllowed,
		[EnumMember]
		AlarmForcesWorkflow,
		[EnumMember]
		AlarmRequiresComment,
		[EnumMember]
		AlarmTriggeringStateLasts,
	}
}
