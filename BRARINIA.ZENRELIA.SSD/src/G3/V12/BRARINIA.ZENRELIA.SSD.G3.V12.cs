/*
 * Numbers menu entries by their place in a single enum list.
 */
using System;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;

namespace BRARINIA.ZENRELIA.SSD.G3.V12
{
	/// <summary>
	/// No member has an explicit value, and the Flags attribute assigns none, so
	/// H1_PerformMonthlyTest is 0, each next member is one higher and A8_SSDInformation is 43.
	/// Inserting or moving a member renumbers every member after it.
	/// </summary>
	[Flags]
	internal enum MenuId : int
	{
		MenuId_H1_PerformMonthlyTest
		,
		MenuId_H2_DisableOrReenable
		,
		MenuId_B1_ZoneOrZoneAddress
		,
		MenuId_B2_Output
		,
		MenuId_B3_OutputType
		,
		MenuId_B4_AlarmDevices
		,
		MenuId_B5_RoutingEquipment
		,
		MenuId_B6_AlertAnnunciationFunction
		,
		MenuId_H3_SetCalendarAndClock
		,
		MenuId_H4_PresentSystemStatus
		,
		MenuId_U1_Disablement
		,
		MenuId_U2_DisablementByTimeChannel
		,
		MenuId_U3_OpenDoors
		,
		MenuId_U4_SensorValues
		,
		MenuId_U5_SensorsActivatingSERVICEsignal
		,
		MenuId_U7_EventLog
		,
		MenuId_U8_Information
		,
		MenuId_H5_Service
		,
		MenuId_A1_CalibrationOfSupervisedOutputs
		,
		MenuId_A2_SensitiveFaultDetectionMode
		,
		MenuId_A3_ServiceModeForCOMloop
		,
		MenuId_A4_DisplayCurrentConsumptionInControlUnit
		,
		MenuId_A5_DisplayCurrentConsumptionOnCOMloop
		,
		MenuId_A6_DisplayStatisticsForCommunication
		,
		MenuId_A7_ActivateAddressSettingModeForDU
		,
		MenuId_H6_FaultAcknowledge
		,
		MenuId_H7_PerformZoneTest
		,
		MenuId_H8_Maintenance
		,
		MenuId_S1_DisconnectLoopZoneLineInput
		,
		MenuId_S2_AcknowledgeServiceSignal
		,
		MenuId_S3_ClearWeeklyAverage
		,
		MenuId_S4_TestOfAlarmDevices
		,
		MenuId_S5_SafeShutDownOfControlUnit
		,
		MenuId_S6_ActivateAddressInAlarmMode
		,
		MenuId_S7_SynchronizeTheControlUnits
		,
		MenuId_S8_ActivateOutput
		,
		MenuId_H9_InterlockingOutputsAndInputs
		,
		MenuId_C1_ActivatedInterlockingOutputsInputs
		,
		MenuId_C2_ActivateInterlockingOutput
		,
		MenuId_C3_DisableInterlockingOutput
		,
		MenuId_H10_ChangeAccessCode
		,
		/// <summary>
		/// This member is 41 while H6_FaultAcknowledge is 25, and U6_TechnicalWarning below is 42
		/// while U7_EventLog is 15. Values follow list position rather than the letter and digit in
		/// a name.
		/// </summary>
		MenuId_H6_FaultNoAcknowledge
		,
		MenuId_U6_TechnicalWarning
		,
		MenuId_A8_SSDInformation
	}	
}
