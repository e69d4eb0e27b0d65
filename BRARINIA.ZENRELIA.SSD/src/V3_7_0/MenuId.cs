/*
 * Numbers the operator menu entries with consecutive explicit values from 0x00 to 0x2b, one
 * distinct value for each of the 44 members.
 */
using System;

namespace BRARINIA.ZENRELIA.SSD.V3_7_0
{
    [Flags()]
    enum MenuId
    {
        /// <summary>
        /// Zero is the default of any MenuId field or variable, so an unset value reads as this
        /// entry.
        /// </summary>
        MenuId_H1_PerformMonthlyTest = 0x00000000,
	    MenuId_H2_DisableOrReenable = 0x00000001,
	    MenuId_B1_ZoneOrZoneAddress = 0x00000002,
	    MenuId_B2_Output = 0x00000003,
	    MenuId_B3_OutputType = 0x00000004,
	    MenuId_B4_AlarmDevices = 0x00000005,
	    MenuId_B5_RoutingEquipment = 0x00000006,
	    MenuId_B6_AlertAnnunciationFunction = 0x00000007,
	    MenuId_H3_SetCalendarAndClock = 0x00000008,
	    MenuId_H4_PresentSystemStatus = 0x00000009,
	    MenuId_U1_Disablement = 0x0000000a,
	    MenuId_U2_DisablementByTimeChannel = 0x0000000b,
	    MenuId_U3_OpenDoors = 0x0000000c,
	    MenuId_U4_SensorValues = 0x0000000d,
	    MenuId_U5_SensorsActivatingSERVICEsignal = 0x0000000e,
	    MenuId_U7_EventLog = 0x0000000f,
	    MenuId_U8_Information = 0x00000010,
	    MenuId_H5_Service = 0x00000011,
	    MenuId_A1_CalibrationOfSupervisedOutputs = 0x00000012,
	    MenuId_A2_SensitiveFaultDetectionMode = 0x00000013,
	    MenuId_A3_ServiceModeForCOMloop = 0x00000014,
	    MenuId_A4_DisplayCurrentConsumptionInControlUnit = 0x00000015,
	    MenuId_A5_DisplayCurrentConsumptionOnCOMloop = 0x00000016,
	    MenuId_A6_DisplayStatisticsForCommunication = 0x00000017,
	    MenuId_A7_ActivateAddressSettingModeForDU = 0x00000018,
	    MenuId_H6_FaultAcknowledge = 0x00000019,
	    MenuId_H7_PerformZoneTest = 0x0000001a,
	    MenuId_H8_Maintenance = 0x0000001b,
	    MenuId_S1_DisconnectLoopZoneLineInput = 0x0000001c,
	    MenuId_S2_AcknowledgeServiceSignal = 0x0000001d,
	    MenuId_S3_ClearWeeklyAverage = 0x0000001e,
	    MenuId_S4_TestOfAlarmDevices = 0x0000001f,
	    MenuId_S5_SafeShutDownOfControlUnit = 0x00000020,
	    MenuId_S6_ActivateAddressInAlarmMode = 0x00000021,
	    MenuId_S7_SynchronizeTheControlUnits = 0x00000022,
	    MenuId_S8_ActivateOutput = 0x00000023,
        MenuId_H9_InterlockingOutputsAndInputs = 0x00000024,
	    MenuId_C1_ActivatedInterlockingOutputsInputs = 0x00000025,
	    MenuId_C2_ActivateInterlockingOutput = 0x00000026,
	    MenuId_C3_DisableInterlockingOutput = 0x00000027,
	    MenuId_H10_ChangeAccessCode = 0x00000028,
        /// <summary>
        /// Numbering follows the listing order, not the labels: this second H6 entry takes 0x29,
        /// well after the first H6 at 0x19.
        /// </summary>
        MenuId_H6_FaultNoAcknowledge = 0x00000029,
	    /// <summary>
	    /// U6 likewise sits at 0x2a, after H10, though U7 and U8 hold 0x0f and 0x10.
	    /// </summary>
	    MenuId_U6_TechnicalWarning = 0x0000002a,
        /// <summary>
        /// Highest value, 0x2b or 43; every value is written out, so reordering these lines changes
        /// no number.
        /// </summary>
        MenuId_A8_SSDInformation = 0x0000002b,
    }
}
