/*
 * Bit flags for leaving record-only or workflow alarms out of an alarm list check.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
	[DataContract(Namespace = "http://www.vendor.example/Vms/ServerSdkService/2018"), Flags]
	public enum AlarmListExcludeFilter
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		ExcludeRecordOnlyAlarms = 1,
		[EnumMember]
		ExcludeWorkflowAlarms = 2,
		/// <summary>
		/// AllFlags equals 1 | 2, so it excludes both kinds.
		/// </summary>
		[EnumMember]
		AllFlags = 3,
	}
}
