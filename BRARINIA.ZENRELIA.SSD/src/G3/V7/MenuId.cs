/*
 * Numbers menu-tree entries in declaration order. Names carry lettered prefixes, and B, U, A, S
 * and C entries follow the H entry they belong under. The second H6 entry, U6 and A8 are placed
 * last rather than beside their groups.
 */
using System;

namespace BRARINIA.ZENRELIA.SSD.G3.V7 {
    /// <summary>
    /// Members have no explicit values, so they run 0 through 43 as listed; H1 is 0, B1 is 2 and A8
    /// is 43.
    /// </summary>
    [Flags]
    internal enum MenuId {
        MenuId_H1_PerformMonthlyTest,
        MenuId_H2_DisableOrReenable,
        MenuId_B1_ZoneOrZoneAddress,
        MenuId_B2_Output,
        MenuId_B3_OutputType,
        MenuId_B4_AlarmDevices,
        MenuId_B5_RoutingEquipment,
        MenuId_B6_AlertAnnunciationFunction,
        MenuId_H3_SetCalendarAndClock,
        MenuId_H4_PresentSystemStatus,
        MenuId_U1_Disablement,
        MenuId_U2_DisablementByTimeChannel,
        MenuId_U3_OpenDoors,
        MenuId_U4_SensorValues,
        MenuId_U5_SensorsActivatingSERVICEsignal,
        MenuId_U7_EventLog,
        MenuId_U8_Information,
        MenuId_H5_Service,
        MenuId_A1_CalibrationOfSupervisedOutputs,
        MenuId_A2_SensitiveFaultDetectionMode,
        MenuId_A3_ServiceModeForCOMloop,
        MenuId_A4_DisplayCurrentConsumptionInControlUnit,
        MenuId_A5_DisplayCurrentConsumptionOnCOMloop,
        MenuId_A6_DisplayStatisticsForCommunication,
        MenuId_A7_ActivateAddressSettingModeForDU,
        /// <summary>
        /// Value 25; the matching H6_FaultNoAcknowledge is 41, so the two H6 entries are far apart
        /// numerically.
        /// </summary>
        MenuId_H6_FaultAcknowledge,
        MenuId_H7_PerformZoneTest,
        MenuId_H8_Maintenance,
        MenuId_S1_DisconnectLoopZoneLineInput,
        MenuId_S2_AcknowledgeServiceSignal,
        MenuId_S3_ClearWeeklyAverage,
        MenuId_S4_TestOfAlarmDevices,
        MenuId_S5_SafeShutDownOfControlUnit,
        MenuId_S6_ActivateAddressInAlarmMode,
        MenuId_S7_SynchronizeTheControlUnits,
        MenuId_S8_ActivateOutput,
        MenuId_H9_InterlockingOutputsAndInputs,
        MenuId_C1_ActivatedInterlockingOutputsInputs,
        MenuId_C2_ActivateInterlockingOutput,
        MenuId_C3_DisableInterlockingOutput,
        MenuId_H10_ChangeAccessCode,
        /// <summary>
        /// Adding a member above this line would raise this and every following value by one.
        /// </summary>
        MenuId_H6_FaultNoAcknowledge,
        MenuId_U6_TechnicalWarning,
        MenuId_A8_SSDInformation,
    };
}
