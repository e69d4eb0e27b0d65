/*
 * Builds this device's event catalogue as one fixed table of calls. A single method calls
 * RegisterEvent once per entry on the device instance. Each call pairs an EBLEvent value with a
 * localized text from Properties.Resources, a combination of EventFlags, a two-character code
 * string, an initial value and an EBLIcon. Some calls also pass a number and an EventGlobalType.
 * Nothing is read, computed or branched on, so the argument lists are the whole logic. Adding or
 * changing an event means editing one call and keeping its arguments in line with the neighbouring
 * entries of the same kind.
 */
using Solrovia.Unison.Abstractions;
using Solrovia.Unison.Abstractions.Enums;

using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;

using WELNETEC.Devices.EBL;
using Properties = WELNETEC.Devices.EBL.Properties;

namespace WELNETEC.Devices.EBL
{
	public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
	{
        /// <summary>
        /// Registers a fixed list of EBLEvent values in one straight pass with no conditions or
        /// loops. Arguments go by position: event, resource text, flags, code string, initial
        /// value, icon, then an optional number and an optional EventGlobalType. C# positional
        /// arguments cannot skip a slot. So an entry that needs an EventGlobalType but no number
        /// passes null for the number, as the display-unit and LED entries below do. Flags are
        /// combined with | (for example HasDefaultState | NotTransmitted), so EventFlags is used as
        /// a bit set.
        /// </summary>
        private void SetupEvents() {
            // The first alarm block runs through AlarmSmokeWarning. Each entry has its own code
            // string, from "01" to "10" with "06" not used. Entries flagged DefaultAlarm also get
            // a number from 100 to 108. For example, AlarmFire passes DefaultAlarm, code "03",
            // false, the alarm icon and 101. AlarmAlertAnnouniciation here passes code "01" and
            // 104.
            this.RegisterEvent(EBLEvent.AlarmAlertAnnouniciation, Properties.Resources.E_AlarmAlertAnnunciation, EventFlags.DefaultAlarm, "01", false, EBLIcon.EventAlarm, 104);
            this.RegisterEvent(EBLEvent.AlarmDependent, Properties.Resources.E_AlarmDependent, EventFlags.DefaultAlarm, "02", false, EBLIcon.EventAlarm, 105);
            this.RegisterEvent(EBLEvent.AlarmFire, Properties.Resources.E_AlarmFire, EventFlags.DefaultAlarm, "03", false, EBLIcon.EventAlarm, 101);
            // AlarmHeavy has the lowest number in this block, 100. Its text comes from
            // E_AlarmMuchFire, so the resource key does not match the enum name. Find the text by
            // the key, not by the event name.
            this.RegisterEvent(EBLEvent.AlarmHeavy, Properties.Resources.E_AlarmMuchFire, EventFlags.DefaultAlarm, "04", false, EBLIcon.EventAlarm, 100);
            this.RegisterEvent(EBLEvent.AlarmPrewarning, Properties.Resources.E_AlarmPrewarning, EventFlags.DefaultAlarm, "05", false, EBLIcon.EventAlarm, 102);
            // AlarmStatus passes 0 as the initial value where its neighbours pass false.
            // RegisterEvent therefore accepts a non-bool value in that position, either through an
            // overload or a wider parameter type. Unlike the DefaultAlarm entries around it,
            // AlarmStatus also has EventFlags.None, the information icon and no number.
            this.RegisterEvent(EBLEvent.AlarmStatus, Properties.Resources.E_AlarmStatus, EventFlags.None, "07", 0, EBLIcon.EventInformation);
            // AlarmIsolated is the other entry in the alarm block with EventFlags.None, the
            // information icon and no number. Its code "08" reappears two entries below.
            this.RegisterEvent(EBLEvent.AlarmIsolated, Properties.Resources.E_AlarmIsolated, EventFlags.None, "08", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.AlarmDelayed, Properties.Resources.E_AlarmDelayed, EventFlags.DefaultAlarm, "09", false, EBLIcon.EventAlarm, 108);
            this.RegisterEvent(EBLEvent.AlarmSmokeWarning, Properties.Resources.E_AlarmSmokeWarning, EventFlags.DefaultAlarm, "10", false, EBLIcon.EventAlarm, 106);
            // UnknownNodeFireAlarm reuses code "08", the same string as AlarmIsolated, so code
            // strings are not unique among registrations. It pairs the alarm icon with
            // EventFlags.None and passes no number, unlike the DefaultAlarm entries above.
            this.RegisterEvent(EBLEvent.UnknownNodeFireAlarm, Properties.Resources.E_UnknownNodeAlarm, EventFlags.None, "08", false, EBLIcon.EventAlarm);
            // The control-unit faults start here and share one shape: code "00", initial value
            // false, the error icon and EventFlags.None, with no number or EventGlobalType. From
            // this entry to the end, every registration uses "00" except the ItemBlockedBy entries
            // and ItemBlockSmoke, which use "10".
            this.RegisterEvent(EBLEvent.ControlUnitEarthMinusFault, Properties.Resources.E_ControlUnitEarthMinusFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitEarthPlusFault, Properties.Resources.E_ControlUnitEarthPlusFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitExternalFuseFault, Properties.Resources.E_ControlUnitExternalFuseFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitExternalPWSFault, Properties.Resources.E_ControlUnitExternalPWSFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitHighCurrentFault, Properties.Resources.E_ControlUnitHighCurrentFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitIncompatibleFault, Properties.Resources.E_ControlUnitIncompatibleFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // ControlUnitInterComFault is the only control-unit fault flagged DefaultInformation
            // and given a number, 5. It is also the only one scoped EventGlobalType.DeviceGlobal.
            // Its 5 is the only single-digit positive number in the list. The other numbered
            // entries use 89 to 108 or 200 to 207.
            this.RegisterEvent(EBLEvent.ControlUnitInterComFault, Properties.Resources.E_ControlUnitInterComFault, EventFlags.DefaultInformation, "00", false, EBLIcon.EventError, 5, EventGlobalType.DeviceGlobal);
            this.RegisterEvent(EBLEvent.ControlUnitLowBatteryCapacityFault, Properties.Resources.E_ControlUnitLowBatteryCapacityFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitLowMainPWSFault, Properties.Resources.E_ControlUnitLowMainPWSFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitLowSystemVoltage, Properties.Resources.E_ControlUnitLowSystemVoltage, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitMainsFault, Properties.Resources.E_ControlUnitMainsFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitNoBattery, Properties.Resources.E_ControlUnitNoBattery, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitProgramFault, Properties.Resources.E_ControlUnitProgramFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitRestartFault, Properties.Resources.E_ControlUnitRestartFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitTLONAckFault, Properties.Resources.E_ControlUnitTLONAckFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitNetworkCablesMixedFault, Properties.Resources.E_ControlUnitNetworkCablesMixedFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // ControlUnitRs232ComError is the only registration in the list that uses
            // EventFlags.ShowMessageBox. Its text key is E_Rs232ComError, without the ControlUnit
            // prefix that its neighbours' keys carry.
            this.RegisterEvent(EBLEvent.ControlUnitRs232ComError, Properties.Resources.E_Rs232ComError, EventFlags.ShowMessageBox, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitDisplayUnitCablesMixedFault, Properties.Resources.E_ControlUnitDisplayUnitCablesMixedFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitLowPerformancePrimaryNetwork, Properties.Resources.E_ControlUnitLowPerformancePrimaryNetwork, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitLowPerformanceSecondaryNetwork, Properties.Resources.E_ControlUnitLowPerformanceSecondaryNetwork, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitWrongPrimaryNetworkConnections, Properties.Resources.E_ControlUnitWrongPrimaryNetworkConnections, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitWrongSecondaryNetworkConnections, Properties.Resources.E_ControlUnitWrongSecondaryNetworkConnections, EventFlags.None, "00", false, EBLIcon.EventError);
            // The expansion-board, external, fan-control and later interlocking and IO-matrix
            // faults all use the plain fault shape: EventFlags.None, "00", false and the error
            // icon.
            this.RegisterEvent(EBLEvent.ExpBoardExtinguisherFault, Properties.Resources.E_ExpBoardExtinguisherFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ExpBoardExtinguisherWireFault, Properties.Resources.E_ExpBoardExtinguisherWireFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ExpBoardFuseFault, Properties.Resources.E_ExpBoardFuseFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ExpBoardGeneralFault, Properties.Resources.E_ExpBoardGeneralFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ExpBoardHighVoltageFault, Properties.Resources.E_ExpBoardHighVoltageFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ExternalFault, Properties.Resources.E_ExternalFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.FanControlGeneralFault, Properties.Resources.E_FanControlGeneralFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // The DisplayUnit events take their texts from E_FireBrigadePanel keys, so none of
            // these keys match the enum names. The three communication faults pass null for the
            // number only so that EventGlobalType.DeviceGlobal can follow. The general, SSD and
            // supply faults after them have no global type.
            this.RegisterEvent(EBLEvent.DisplayUnitCommFault, Properties.Resources.E_FireBrigadePanelCommFault, EventFlags.None, "00", false, EBLIcon.EventError, null, EventGlobalType.DeviceGlobal);
            this.RegisterEvent(EBLEvent.DisplayUnitCommPriFault, Properties.Resources.E_FireBrigadePanelCommPriFault, EventFlags.None, "00", false, EBLIcon.EventError, null, EventGlobalType.DeviceGlobal);
            this.RegisterEvent(EBLEvent.DisplayUnitCommSecFault, Properties.Resources.E_FireBrigadePanelCommSecFault, EventFlags.None, "00", false, EBLIcon.EventError, null, EventGlobalType.DeviceGlobal);
            this.RegisterEvent(EBLEvent.DisplayUnitGeneralFault, Properties.Resources.E_FireBrigadePanelGeneralFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.DisplayUnitSSDFault, Properties.Resources.E_FireBrigadePanelSSDFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.DisplayUnitSupplyPriFault, Properties.Resources.E_FireBrigadePanelSupplyPriFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.DisplayUnitSupplySecFault, Properties.Resources.E_FireBrigadePanelSupplySecFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // The Has...Disabled group uses DefaultInformation, the information icon and
            // EventGlobalType.DisplayUnitGlobal. Each entry has a number from 89 to 95:
            // HasControlsDisabled 89, HasExtinguishersDisabled 91, HasAlarmDevicesDisabled 92, and
            // so on. The number 90 is given to both HasAlarmDeviceForEvacuationDisabled and
            // HasVentilationsDisabled, so it does not single out one event.
            this.RegisterEvent(EBLEvent.HasAlarmDevicesDisabled, Properties.Resources.E_HasAlarmDevicesDisabled, EventFlags.DefaultInformation, "00", false, EBLIcon.EventInformation, 92, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.HasAlarmDeviceForEvacuationDisabled, Properties.Resources.E_HasAlarmDeviceForEvacuationDisabled, EventFlags.DefaultInformation, "00", false, EBLIcon.EventInformation, 90, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.HasATRsDisabled, Properties.Resources.E_HasATRsDisabled, EventFlags.DefaultInformation, "00", false, EBLIcon.EventInformation, 93, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.HasControlsDisabled, Properties.Resources.E_HasControlsDisabled, EventFlags.DefaultInformation, "00", false, EBLIcon.EventInformation, 89, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.HasExtinguishersDisabled, Properties.Resources.E_HasExtinguishersDisabled, EventFlags.DefaultInformation, "00", false, EBLIcon.EventInformation, 91, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.HasFTRsDisabled, Properties.Resources.E_HasFTRsDisabled, EventFlags.DefaultInformation, "00", false, EBLIcon.EventInformation, 94, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.HasInterlockingsDisabled, Properties.Resources.E_HasInterlockingsDisabled, EventFlags.DefaultInformation, "00", false, EBLIcon.EventInformation, 95, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.HasVentilationsDisabled, Properties.Resources.E_HasVentilationsDisabled, EventFlags.DefaultInformation, "00", false, EBLIcon.EventInformation, 90, EventGlobalType.DisplayUnitGlobal);
            // InterlockingFault and the three IO-matrix faults use the same plain shape as the
            // control-unit faults above: EventFlags.None, "00", false and the error icon.
            this.RegisterEvent(EBLEvent.InterlockingFault, Properties.Resources.E_InterlockingFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.IOMatrixGeneralFault, Properties.Resources.E_IOMatrixGeneralFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.IOMatrixNoReplyFault, Properties.Resources.E_IOMatrixNoReplyFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.IOMatrixWrongTypeFault, Properties.Resources.E_IOMatrixWrongTypeFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // Every LED event from here through LEDOnlyNotAckedFaults is registered with
            // EventFlags.None, code "00", false and the information icon. This includes the
            // fault-named ones, such as LEDAlarmDevicesFault, LEDGeneralFault and
            // LEDPowerSupplyFault, which do not use the error icon that the fault events above
            // use.
            this.RegisterEvent(EBLEvent.LEDAlarmDevicesFault, Properties.Resources.E_LEDAlarmDevicesFault, EventFlags.None, "00", false, EBLIcon.EventInformation);
            // Among the LED events, only the five Disabled ones are scoped DisplayUnitGlobal:
            // LEDAlarmDevicesDisabled, LEDATRDisabled, LEDExtinguisherDisabled, LEDFTRDisabled and
            // LEDGeneralDisabled. Each passes null for the number to reach that argument. The
            // other LED events stop at the icon argument.
            this.RegisterEvent(EBLEvent.LEDAlarmDevicesDisabled, Properties.Resources.E_LEDAlarmDevicesDisabled, EventFlags.None, "00", false, EBLIcon.EventInformation, null, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.LEDAlarmDevicesOff, Properties.Resources.E_LEDAlarmDevicesOff, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDAlarmsQueued, Properties.Resources.E_LEDAlarmsQueued, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDAlertAnnunciation, Properties.Resources.E_LEDAlertAnnunciation, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDATRActive, Properties.Resources.E_LEDATRActive, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDATRDisabled, Properties.Resources.E_LEDATRDisabled, EventFlags.None, "00", false, EBLIcon.EventInformation, null, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.LEDDoorOpen, Properties.Resources.E_LEDDoorOpen, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDEncapsulatedAlarm, Properties.Resources.E_LEDEncapsulatedAlarm, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDExtinguisherActive, Properties.Resources.E_LEDExtinguisherActive, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDExtinguisherDisabled, Properties.Resources.E_LEDExtinguisherDisabled, EventFlags.None, "00", false, EBLIcon.EventInformation, null, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.LEDFaultSignal, Properties.Resources.E_LEDFaultSignal, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDFire, Properties.Resources.E_LEDFire, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDFTRDisabled, Properties.Resources.E_LEDFTRDisabled, EventFlags.None, "00", false, EBLIcon.EventInformation, null, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.LEDGeneralDisabled, Properties.Resources.E_LEDGeneralDisabled, EventFlags.None, "00", false, EBLIcon.EventInformation, null, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.LEDGeneralFault, Properties.Resources.E_LEDGeneralFault, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDPowerSupplyFault, Properties.Resources.E_LEDPowerSupplyFault, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDServiceSignal, Properties.Resources.E_LEDServiceSignal, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDTestMode, Properties.Resources.E_LEDTestMode, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDVentilationActive, Properties.Resources.E_LEDVentilationActive, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDPowerOn, Properties.Resources.E_LEDPowerOn, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.LEDOnlyNotAckedFaults, Properties.Resources.E_LEDOnlyNotAckedFaults, EventFlags.None, "00", false, EBLIcon.EventInformation);
            // LoopUnitLedActive passes -1 as the initial value, the second non-bool value in that
            // position after AlarmStatus's 0. Its text key is E_LedActive, without the LoopUnit
            // prefix.
            this.RegisterEvent(EBLEvent.LoopUnitLedActive, Properties.Resources.E_LedActive, EventFlags.None, "00", -1, EBLIcon.EventInformation);
            // The loop faults use the plain fault shape. Two keys differ from their enum names:
            // LoopShortCircuitInternalFault reads E_LoopInternalShorCurcuitFault, and
            // LoopHighResistantFault reads E_LoopHighResistanceFault.
            this.RegisterEvent(EBLEvent.LoopShortCircuitInternalFault, Properties.Resources.E_LoopInternalShorCurcuitFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopCutOffFault, Properties.Resources.E_LoopCutOffFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopFuseFault, Properties.Resources.E_LoopFuseFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopGeneralFault, Properties.Resources.E_LoopGeneralFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopHighCurrentFault, Properties.Resources.E_LoopHighCurrentFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopHighResistantFault, Properties.Resources.E_LoopHighResistanceFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopLCMixedFault, Properties.Resources.E_LoopLCMixedFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopShortCircuitFault, Properties.Resources.E_LoopShortCircuitFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // LoopBlocked and ItemBlocked are the only entries combining HasDefaultState with
            // NotTransmitted. They use the disabled icon and DisplayUnitGlobal. They are also the
            // only entries with negative numbers, -1 and -2, which sets them apart from every
            // positive number in the list.
            this.RegisterEvent(EBLEvent.LoopBlocked, Properties.Resources.E_LoopBlocked, EventFlags.HasDefaultState | EventFlags.NotTransmitted, "00", false, EBLIcon.EventDisabled, -1, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.ItemBlocked, Properties.Resources.E_ItemBlocked, EventFlags.HasDefaultState | EventFlags.NotTransmitted, "00", false, EBLIcon.EventDisabled, -2, EventGlobalType.DisplayUnitGlobal);
            // LoopDisconnected is flagged NotTransmitted alone, without HasDefaultState. It uses
            // the information icon rather than the disabled one and has no number or global type.
            this.RegisterEvent(EBLEvent.LoopDisconnected, Properties.Resources.E_LoopDisconnected, EventFlags.NotTransmitted, "00", false, EBLIcon.EventInformation);
            // The loop-unit faults use the plain fault shape. ChargeFault, in the middle of this
            // group, has no LoopUnit prefix in either its enum name or its key.
            this.RegisterEvent(EBLEvent.LoopUnit2235IdFault, Properties.Resources.E_LoopUnit2235IdFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitAlarmInputFault, Properties.Resources.E_LoopUnitAlarmInputFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitBatteryFault, Properties.Resources.E_LoopUnitBatteryFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitLowBatteryCapacityFault, Properties.Resources.E_LoopUnitLowBatteryCapacityFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitTemperatureLoopUnitFault, Properties.Resources.E_LoopUnitTemperatureLoopUnitFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ChargeFault, Properties.Resources.E_ChargeFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitDoubleAddressFault, Properties.Resources.E_LoopUnitDoubleAddressFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitEarthFault, Properties.Resources.E_LoopUnitEarthFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitFuseFault, Properties.Resources.E_LoopUnitFuseFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitGeneralFault, Properties.Resources.E_LoopUnitGeneralFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitLowVoltageFault, Properties.Resources.E_LoopUnitLowVoltageFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitMainsFault, Properties.Resources.E_LoopUnitMainsFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // LoopUnitNoReplyFault is the only loop-unit fault flagged NotTransmitted; its
            // neighbours use EventFlags.None. Apart from it, only LoopBlocked, ItemBlocked and
            // LoopDisconnected carry NotTransmitted.
            this.RegisterEvent(EBLEvent.LoopUnitNoReplyFault, Properties.Resources.E_LoopUnitNoReplyFault, EventFlags.NotTransmitted, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitPowerOutFault, Properties.Resources.E_LoopUnitPowerOutFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitWrongTypeFault, Properties.Resources.E_LoopUnitWrongTypeFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitDetectorRemovedFault, Properties.Resources.E_LoopUnitDetectorRemovedFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitGeneralInputLoopUnitFault, Properties.Resources.E_LoopUnitGeneralInputLoopUnitFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitOutputLoopUnitFault, Properties.Resources.E_LoopUnitOutputLoopUnitFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitWrongALFAIdLoopUnitFault, Properties.Resources.E_LoopUnitWrongALFAIdLoopUnitFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // ServiceSignal and the output fuse faults, including the numbered Output0 and Output1
            // variants, use the plain fault shape: EventFlags.None, "00", false and the error
            // icon.
            this.RegisterEvent(EBLEvent.ServiceSignal, Properties.Resources.E_ServiceSignal, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.SupervisedOutputFault, Properties.Resources.E_SupervisedOutputFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.OutputFuseFault, Properties.Resources.E_OutputFuseFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.Output0FuseFault, Properties.Resources.E_Output0FuseFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.Output1FuseFault, Properties.Resources.E_Output1FuseFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // ZoneInTestMode has DefaultInformation, the information icon and number 205. Unlike
            // the Has...Disabled information entries, it passes no EventGlobalType.
            this.RegisterEvent(EBLEvent.ZoneInTestMode, Properties.Resources.E_ZoneInTestMode, EventFlags.DefaultInformation, "00", false, EBLIcon.EventInformation, 205);
            // DoorSwitchStatus, InterlockingActive and the two output-active events use
            // EventFlags.None and the information icon. OutputActive and MethodOutputActive read
            // the generic keys E_Active and E_MethodActive.
            this.RegisterEvent(EBLEvent.DoorSwitchStatus, Properties.Resources.E_DoorSwitchStatus, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.InterlockingActive, Properties.Resources.E_InterlockingActive, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.OutputActive, Properties.Resources.E_Active, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.MethodOutputActive, Properties.Resources.E_MethodActive, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.KeyCabinetFault, Properties.Resources.E_KeyCabinetFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // The ItemBlockedBy entries and ItemBlockSmoke use code "10", as AlarmSmokeWarning
            // does. All of them use the disabled icon, DisplayUnitGlobal and a number from 200 to
            // 207. ItemBlockedByZone, ItemBlockedByLoop and ItemBlockedByParent use
            // DefaultDisabled. The time-channel, encapsulation, door-switch and smoke variants use
            // DefaultAlarm | SoundConfirmation.
            this.RegisterEvent(EBLEvent.ItemBlockedByZone, Properties.Resources.E_ItemBlockedByZone, EventFlags.DefaultDisabled, "10", false, EBLIcon.EventDisabled, 201, EventGlobalType.DisplayUnitGlobal);
            // SoundConfirmation appears only in these four blocked-item entries and the two smoke
            // entries below, always combined with DefaultAlarm. The numbers are
            // ItemBlockedByEncapsulation 200, ItemBlockedByTimeChannel 202 and
            // ItemBlockedByDoorSwitch 203.
            this.RegisterEvent(EBLEvent.ItemBlockedByTimeChannel, Properties.Resources.E_ItemBlockedByTimeChannel, EventFlags.DefaultAlarm | EventFlags.SoundConfirmation, "10", false, EBLIcon.EventDisabled, 202, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.ItemBlockedByEncapsulation, Properties.Resources.E_ItemBlockedByEncapsulation, EventFlags.DefaultAlarm | EventFlags.SoundConfirmation, "10", false, EBLIcon.EventDisabled, 200, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.ItemBlockedByDoorSwitch, Properties.Resources.E_ItemBlockedByDoorSwitch, EventFlags.DefaultAlarm | EventFlags.SoundConfirmation, "10", false, EBLIcon.EventDisabled, 203, EventGlobalType.DisplayUnitGlobal);
            // ItemBlockSmoke reads E_SmokeBlocked and ItemBlockedByTimeChannelSmoke reads
            // E_SmokeTimeChannelBlocked, so these key names put the words in a different order
            // from the enum names. Their numbers are 207 and 206.
            this.RegisterEvent(EBLEvent.ItemBlockSmoke, Properties.Resources.E_SmokeBlocked, EventFlags.DefaultAlarm | EventFlags.SoundConfirmation, "10", false, EBLIcon.EventDisabled, 207, EventGlobalType.DisplayUnitGlobal);
            this.RegisterEvent(EBLEvent.ItemBlockedByTimeChannelSmoke, Properties.Resources.E_SmokeTimeChannelBlocked, EventFlags.DefaultAlarm | EventFlags.SoundConfirmation, "10", false, EBLIcon.EventDisabled, 206, EventGlobalType.DisplayUnitGlobal);
            // ItemBlockedByLoop repeats 201 from ItemBlockedByZone, with the same DefaultDisabled
            // flags. The numbers in this block are therefore shared between pairs of events.
            this.RegisterEvent(EBLEvent.ItemBlockedByLoop, Properties.Resources.E_ItemBlockedByLoop, EventFlags.DefaultDisabled, "10", false, EBLIcon.EventDisabled, 201, EventGlobalType.DisplayUnitGlobal);
            // ItemBlockedByParent repeats 207 from ItemBlockSmoke but uses DefaultDisabled instead
            // of DefaultAlarm. Its text key is E_ItemBlockedByLoopUnitParent.
            this.RegisterEvent(EBLEvent.ItemBlockedByParent, Properties.Resources.E_ItemBlockedByLoopUnitParent, EventFlags.DefaultDisabled, "10", false, EBLIcon.EventDisabled, 207, EventGlobalType.DisplayUnitGlobal);
            // OutputBlockedByControlUnit keeps the disabled icon and DisplayUnitGlobal of the
            // block above. It returns to code "00" and EventFlags.None, and passes null for the
            // number so that the global type can follow.
            this.RegisterEvent(EBLEvent.OutputBlockedByControlUnit, Properties.Resources.E_OutputBlockedByControlUnit, EventFlags.None, "00", false, EBLIcon.EventDisabled, null, EventGlobalType.DisplayUnitGlobal);
            // The two NMAST expansion-board faults use the plain fault shape.
            this.RegisterEvent(EBLEvent.NMASTExpansionBoardNoReplyFault, Properties.Resources.E_NMASTExpansionBoardNoReplyFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.NMASTExpansionBoardWrongTypeFault, Properties.Resources.E_NMASTExpansionBoardWrongTypeFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // A second run of control-unit faults starts here. It uses the same shape as the first
            // run, EventFlags.None, "00", false and the error icon, with no number or global type
            // on any entry.
            this.RegisterEvent(EBLEvent.ControlUnitATRFuseFault, Properties.Resources.E_ControlUnitATRFuseFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitBoard1590Fault, Properties.Resources.E_ControlUnitBoard1590Fault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitExternalPowerSupplyDelayedBatteryFaultInput, Properties.Resources.E_ControlUnitExternalPowerSupplyDelayedBatteryFaultInput, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitExternalPowerSupplyDelayedMainsFaultInput, Properties.Resources.E_ControlUnitExternalPowerSupplyDelayedMainsFaultInput, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitExtinguishingSystemFault, Properties.Resources.E_ControlUnitExtinguishingSystemFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitFaultWarningRoutingEquipmentFault, Properties.Resources.E_ControlUnitFaultWarningRoutingEquipmentFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitFBSilenceSwitchFault, Properties.Resources.E_ControlUnitFBSilenceSwitchFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitMMICRCFault, Properties.Resources.E_ControlUnitMMICRCFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitNoConnectionWithEBLTalkFault, Properties.Resources.E_ControlUnitNoConnectionWithEBLTalkFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitNoConnectionWithMMIFault, Properties.Resources.E_ControlUnitNoConnectionWithMMIFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitPoolChecksumFault, Properties.Resources.E_ControlUnitPoolChecksumFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitPrinterFault, Properties.Resources.E_ControlUnitPrinterFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitProductionSSDFault, Properties.Resources.E_ControlUnitProductionSSDFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitRTCRAMFault, Properties.Resources.E_ControlUnitRTCRAMFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitSecondBoard1590Fault, Properties.Resources.E_ControlUnitSecondBoard1590Fault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitSSDRAMFault, Properties.Resources.E_ControlUnitSSDRAMFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitSSDROMFault, Properties.Resources.E_ControlUnitSSDROMFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitTemperatureSensorFault, Properties.Resources.E_ControlUnitTemperatureSensorFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.ControlUnitSSDVerifyFault, Properties.Resources.E_ControlUnitSSDVerifyFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // WebRs232ComError is scoped DeviceGlobal like ControlUnitInterComFault and the
            // display-unit communication faults. Unlike ControlUnitRs232ComError, it has no
            // ShowMessageBox flag, and it passes null for the number to reach the global type.
            this.RegisterEvent(EBLEvent.WebRs232ComError, Properties.Resources.E_WebRs232ComError, EventFlags.None, "00", false, EBLIcon.EventError, null, EventGlobalType.DeviceGlobal);
            // SystemDownloadInProgress is the only entry with the downloading icon. It is flagged
            // DefaultAlarm and given 100, the same number as AlarmHeavy.
            this.RegisterEvent(EBLEvent.SystemDownloadInProgress, Properties.Resources.E_SystemDownloadInProgress, EventFlags.DefaultAlarm, "00", false, EBLIcon.EventDownloading, 100);
            // MasterControlUnitComError has no EventGlobalType, unlike the other communication
            // errors scoped DeviceGlobal above.
            this.RegisterEvent(EBLEvent.MasterControlUnitComError, Properties.Resources.E_MasterControlUnitComError, EventFlags.None, "00", false, EBLIcon.EventError);
            // LoopSupervisedInputFault reads E_SupervisedInputFault, without the Loop prefix. The
            // zone-line, alarm-from-CU and general input faults use the plain fault shape.
            this.RegisterEvent(EBLEvent.LoopSupervisedInputFault, Properties.Resources.E_SupervisedInputFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopZoneLineInputFault, Properties.Resources.E_LoopZoneLineInputFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopAlarmFromCUInputFault, Properties.Resources.E_LoopAlarmFromCUInputFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.InputFault, Properties.Resources.E_InputFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // LoopSeveralFault takes its text from the plural key E_LoopSeveralFaults. The
            // isolator fault after it uses the same plain fault shape.
            this.RegisterEvent(EBLEvent.LoopSeveralFault, Properties.Resources.E_LoopSeveralFaults, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopShortCircuitIsolatorFault, Properties.Resources.E_LoopShortCircuitIsolatorFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // TechnicalWarning and ExitLightsTechnicalWarning use the information icon with
            // EventFlags.None, not the error icon used by the fault entries around them.
            this.RegisterEvent(EBLEvent.TechnicalWarning, Properties.Resources.E_TechnicalWarning, EventFlags.None, "00", false, EBLIcon.EventInformation);
            this.RegisterEvent(EBLEvent.ExitLightsTechnicalWarning, Properties.Resources.E_ExitLightsTechnicalWarning, EventFlags.None, "00", false, EBLIcon.EventInformation);
            // The two aspect faults use the plain fault shape: EventFlags.None, "00", false and
            // the error icon.
            this.RegisterEvent(EBLEvent.LoopUnitGeneralAspectFault, Properties.Resources.E_LoopUnitGeneralAspectFault, EventFlags.None, "00", false, EBLIcon.EventError);
            this.RegisterEvent(EBLEvent.LoopUnitAspectNotCalibratedFault, Properties.Resources.E_LoopUnitAspectNotCalibratedFault, EventFlags.None, "00", false, EBLIcon.EventError);
            // WarningSystemPartlyDisabled ends the list. It is the only DisplayUnitGlobal entry
            // with the information icon outside the LED and Has...Disabled groups. It passes null
            // for the number to reach the global type, and its key E_PartlyDisabled omits the
            // WarningSystem prefix.
            this.RegisterEvent(EBLEvent.WarningSystemPartlyDisabled, Properties.Resources.E_PartlyDisabled, EventFlags.None, "00", false, EBLIcon.EventInformation, null, EventGlobalType.DisplayUnitGlobal);
        }
	}
}
