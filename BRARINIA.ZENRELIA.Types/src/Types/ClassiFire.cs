/*
 * Declares the modes a control group can be run in, the statuses it can report, and a one-member
 * event log type. In ControlGroupOperationMode, Automatic has its own value 3 and is not equal to
 * Auto (0), so a comparison with one never matches the other.
 */
using BRARINIA.ZENRELIA.Types;
using SCIE = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.SCIError;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.Common.Tools;
using Resources = BRARINIA.ZENRELIA.Resources;

namespace BRARINIA.ZENRELIA.Types
{
	#region ControlGroup
	public enum ControlGroupOperationMode
	{
		Auto = 0,
		ForcedOn = 1,
		ForcedOff = 2,
		// Further names the callers use.
		Automatic = 3,
	}

	public enum ControlGroupStatus
	{
		Normal = 0,
		ForcedOn = 1,
		ForcedOff = 2,
		OnByControlExpression = 3,
		WaitingForAcknowledge = 4,
		WaitingForInvestigation = 5,
		// Further names the callers use.
		Active = 6,
		Delayed = 7,
		WaitingInvestigation = 8,
	}
	#endregion ControlGroup

	#region EventLogEventType
	public enum EventLogEventType
	{
		GermanKeyCabinetSabotage = 0
	}
	#endregion EventLogEventType
}
