/*
 * Builds the EBL device's catalogue of node types as one fixed sequence of calls to registration
 * helpers of this BaseDevice subclass. Each node type starts with a RegisterNodeType call, which
 * passes a display name from Resources, NodeTypeFlags, an icon and sometimes a NodeTypeCategory.
 * Calls for that same type follow: parameter descriptions with default values, a standard hardware
 * block, the events the node reports and the methods it offers. Several methods carry a condition
 * made of an event, a TermComparator and the constant 0. Input and loop-unit types get their
 * shared setup through SetupInput, SetupLoopUnit and SetupLoopUnitLedIndicationSupport instead of
 * repeating those calls.
 */
using Solrovia.Unison.Abstractions.Enums;
using WELNETEC.Devices.EBL.Properties;
using WELNETEC.Devices.Reserved;
using System;

namespace WELNETEC.Devices.EBL
{
	public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
	{
		/// <summary>
		/// Runs the whole registration in source order and takes no input, so what it passes
		/// depends only on the enum members and resource strings it names. The calls are grouped by
		/// node type: a block starts with RegisterNodeType and runs until the next
		/// RegisterNodeType, and every call in a block passes the same EBLNodeType as its first
		/// argument. To add a node type, add a new block. To give an existing type another
		/// parameter, event or method, add a call inside that type's block with the matching first
		/// argument.
		/// </summary>
		private void SetupNodeTypes()
		{
			// The root is the only type registered with NodeTypeFlags.Device. The other types here
			// use Channel, Channel combined with Folder or TimeConditionalBase, or None.
			RegisterNodeType(EBLNodeType.Root, Resources.NT_Root, NodeTypeFlags.Device, "xxx", EBLIcon.Root);
			// Root parameters come from RootProperties, and the second argument is the value each
			// one is described with. Most switches start at false, and UseZoneLabels is the only
			// root switch that starts at true. AlarmResetMode, LabelFormat, Port and EBLNETVersion
			// take integer literals, and the text and file fields take strings. Keep each
			// literal's type when editing: writing 0 instead of false would pass an int where a
			// bool was passed before.
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.SendResetDependent, false);
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.SendResetFireWarning, false);
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.SendAckResetFireAnnunciation, false);
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.AllowFaultAck, false);
			// AlarmResetMode starts at 0 and LabelFormat at 1. Both are plain int literals, and
			// nothing in this method checks them against a range.
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.AlarmResetMode, 0);
			// ExportFileData here, and ProjFileData, ProjFileName, ProjFileComputerName and
			// ExportFileName below, are described with a string literal rather than null, as are
			// IP and LicensIdStr.
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.ExportFileData, "");
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.LabelFormat, 1);
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.UseZoneLabels, true);
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.IP, "");
			// Port is described with the integer 49152 and IPv6 with false. An unconfigured root
			// is therefore described with these values next to the string default given for IP.
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.Port, 49152);
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.IPv6, false);
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.LicensIdStr, "");
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.ProjFileData, "");
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.ProjFileName, "");
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.ProjFileComputerName, "");
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.AddTechNrToName, false);
			// The root's version parameter is EBLNETVersion with the integer 21. The child types
			// describe their own EBLNetRevision with -1 instead, through separate property
			// classes: IdTypeVersionProperties, DisplayUnitProperties and the two output property
			// classes.
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.EBLNETVersion, 21);
			RegisterNodeTypeParamDesc(EBLNodeType.Root, RootProperties.ExportFileName, "");
			// RegisterStandardHWBlock takes the type, two booleans, a comparator and a number. In
			// every call in this method the first boolean is false and the number is 1, so the
			// calls differ only in the second boolean and in EQ versus GE. The root passes false
			// with EQ 1: under EQ only the value 1 meets the term, while GE would also admit 2, 3
			// and so on.
			RegisterStandardHWBlock(EBLNodeType.Root, false, false, TermComparator.EQ, 1);
			// The root's events fall into two groups. The Has...Disabled summaries are the ones
			// that the method conditions further down refer to. The rest are a run of LED...
			// events plus communication and download states. ControlUnit registers the same
			// Has...Disabled members again, so the two types share them.
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.HasAlarmDevicesDisabled);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.HasAlarmDeviceForEvacuationDisabled);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.HasATRsDisabled);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.HasFTRsDisabled);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.HasControlsDisabled);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.HasExtinguishersDisabled);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.HasInterlockingsDisabled);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.HasVentilationsDisabled);
			// UnknownNodeFireAlarm, WebRs232ComError, MasterControlUnitComError and
			// SystemDownloadInProgress are registered on the root and on no other type in this
			// method.
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.UnknownNodeFireAlarm);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.WebRs232ComError);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.MasterControlUnitComError);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.SystemDownloadInProgress);
			// The LED... events form one contiguous run that ends at LEDAlarmDevicesDisabled. None
			// of them appears in any method condition in this method.
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDAlarmDevicesFault);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDAlarmDevicesOff);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDAlarmsQueued);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDAlertAnnunciation);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDATRActive);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDATRDisabled);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDDoorOpen);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDEncapsulatedAlarm);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDExtinguisherActive);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDExtinguisherDisabled);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDFaultSignal);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDFire);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDFTRDisabled);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDGeneralDisabled);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDPowerSupplyFault);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDServiceSignal);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDTestMode);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDVentilationActive);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDPowerOn);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDOnlyNotAckedFaults);
			RegisterNodeTypeEvent(EBLNodeType.Root, EBLEvent.LEDAlarmDevicesDisabled);
			// Each Enable/Disable pair is tied to the same event with complementary terms, here EQ
			// 0 for EnableATR and NE 0 for DisableATR on HasATRsDisabled. For any value of that
			// event exactly one of the two terms holds. At 0 only EnableATR's EQ term is met; at 2
			// only DisableATR's NE term is met. Changing one comparator of a pair without the
			// other would make both terms hold or neither.
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.EnableATR, EBLEvent.HasATRsDisabled, TermComparator.EQ, 0);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.DisableATR, EBLEvent.HasATRsDisabled, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.EnableFTR, EBLEvent.HasFTRsDisabled, TermComparator.EQ, 0);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.DisableFTR, EBLEvent.HasFTRsDisabled, TermComparator.NE, 0);
			// The other four pairs follow the same pattern: each Enable... method uses EQ 0 and
			// each Disable... method uses NE 0 on the matching Has...Disabled event.
			// HasInterlockingsDisabled and HasAlarmDeviceForEvacuationDisabled are registered
			// above but have no method pair on the root.
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.EnableAllAlarmDevices, EBLEvent.HasAlarmDevicesDisabled, TermComparator.EQ, 0);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.DisableAllAlarmDevices, EBLEvent.HasAlarmDevicesDisabled, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.EnableAllVentilations, EBLEvent.HasVentilationsDisabled, TermComparator.EQ, 0);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.DisableAllVentilations, EBLEvent.HasVentilationsDisabled, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.EnableAllControls, EBLEvent.HasControlsDisabled, TermComparator.EQ, 0);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.DisableAllControls, EBLEvent.HasControlsDisabled, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.EnableAllExtinguishers, EBLEvent.HasExtinguishersDisabled, TermComparator.EQ, 0);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.DisableAllExtinguishers, EBLEvent.HasExtinguishersDisabled, TermComparator.NE, 0);
			// GenerateFromFile, ShowSensorValues and VerifySSD are registered with only the type
			// and the method. No event, comparator or constant is passed, so these three carry no
			// event term of the kind the pairs above use.
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.GenerateFromFile);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.ShowSensorValues);
			RegisterNodeTypeMethod(EBLNodeType.Root, EBLMethod.VerifySSD);
			// The folder types combine Channel with Folder and receive no parameters, hardware
			// block, events or methods in this method. The _Ch0 and _Ch1 folders differ only in
			// their enum value and resource string, and both use the PanelsFolder icon.
			RegisterNodeType(EBLNodeType.FireBrigadePanel_Folder_Ch0, Resources.NT_FireBrigadePanelsFolder_Name, NodeTypeFlags.Channel | NodeTypeFlags.Folder, "", EBLIcon.PanelsFolder);
			RegisterNodeType(EBLNodeType.FireBrigadePanel_Folder_Ch1, Resources.NT_FireBrigadePanelsFolder_Name1, NodeTypeFlags.Channel | NodeTypeFlags.Folder, "", EBLIcon.PanelsFolder);
			RegisterNodeType(EBLNodeType.InterlockingFolder, Resources.NT_InterlockingsFolder_Name, NodeTypeFlags.Channel | NodeTypeFlags.Folder, "", EBLIcon.InterlockingsFolder);
			RegisterNodeType(EBLNodeType.ExpansionBoardFolder, Resources.NT_ExpansionBoardsFolder_Name, NodeTypeFlags.Channel | NodeTypeFlags.Folder, "", EBLIcon.ExpansionCardsFolder);
			RegisterNodeType(EBLNodeType.ZoneFolder, Resources.NT_ZonesFolder, NodeTypeFlags.Channel | NodeTypeFlags.Folder, "", EBLIcon.ZoneFolder);
			// AlarmPoint is registered with a name, a flag and an icon only. No other call names
			// it before the ControlUnit block begins.
			RegisterNodeType(EBLNodeType.AlarmPoint, Resources.NT_AlarmPoint, NodeTypeFlags.Channel, "", EBLIcon.AlarmPoint);
			// ControlUnit takes its identity parameters from IdTypeVersionProperties: TechId, Type
			// and EBLNetRevision, each described with -1.
			RegisterNodeType(EBLNodeType.ControlUnit, Resources.NT_ControlUnit, NodeTypeFlags.Channel, "", EBLIcon.ControlUnit);
			// The -1 default recurs for the TechId, Type and revision parameters of the child
			// types. Keep it the same when adding a type that declares these parameters, so that
			// all types stay consistent.
			RegisterNodeTypeParamDesc(EBLNodeType.ControlUnit, IdTypeVersionProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ControlUnit, IdTypeVersionProperties.Type, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ControlUnit, IdTypeVersionProperties.EBLNetRevision, -1);
			// ControlUnit passes the same hardware-block arguments as the root: false as the
			// second boolean, with EQ 1.
			RegisterStandardHWBlock(EBLNodeType.ControlUnit, false, false, TermComparator.EQ, 1);
			// CommunicationFailure is a ReservedEvent member, not an EBLEvent member, so
			// RegisterNodeTypeEvent is called with members of both enum types. Members with
			// matching names are still separate members of different types, for example
			// ReservedEvent.InputFault and EBLEvent.InputFault further down.
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, ReservedEvent.CommunicationFailure);
			// None of the ControlUnit... fault events that start here is named by any method
			// condition.
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitEarthMinusFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitEarthPlusFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitExternalFuseFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitExternalPWSFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitHighCurrentFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitIncompatibleFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitInterComFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitLowBatteryCapacityFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitLowMainPWSFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitLowSystemVoltage);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitMainsFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitNoBattery);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitProgramFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitRestartFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitTLONAckFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitNetworkCablesMixedFault);
			// DoorSwitchStatus is registered on ControlUnit and again on DisplayUnit.
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.DoorSwitchStatus);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.KeyCabinetFault);
			// These Has...Disabled events repeat the root's list. This lets the ControlUnit method
			// terms below name them for this type.
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.HasAlarmDevicesDisabled);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.HasAlarmDeviceForEvacuationDisabled);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.HasATRsDisabled);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.HasControlsDisabled);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.HasExtinguishersDisabled);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.HasFTRsDisabled);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.HasInterlockingsDisabled);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.HasVentilationsDisabled);
			// The fault events from here down to the network connection faults are registered on
			// ControlUnit only. ChargeFault is the exception: LoopUnitEPS_3366 and
			// LoopUnitEPS_4466 register it as well.
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitATRFuseFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitBoard1590Fault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ChargeFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitExternalPowerSupplyDelayedBatteryFaultInput);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitExternalPowerSupplyDelayedMainsFaultInput);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitExtinguishingSystemFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitFaultWarningRoutingEquipmentFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitFBSilenceSwitchFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitMMICRCFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitNoConnectionWithEBLTalkFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitNoConnectionWithMMIFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitPoolChecksumFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitPrinterFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitProductionSSDFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitRTCRAMFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitSecondBoard1590Fault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitSSDRAMFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitSSDROMFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitTemperatureSensorFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitSSDVerifyFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitRs232ComError);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitDisplayUnitCablesMixedFault);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitLowPerformancePrimaryNetwork);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitLowPerformanceSecondaryNetwork);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitWrongPrimaryNetworkConnections);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.ControlUnitWrongSecondaryNetworkConnections);
			RegisterNodeTypeEvent(EBLNodeType.ControlUnit, EBLEvent.HasFTRsDisabled);
			// ControlUnit offers four of the root's six Enable/Disable pairs with identical terms:
			// EQ 0 for Enable and NE 0 for Disable on the matching Has...Disabled event. The ATR
			// and FTR pairs are registered only on the root, even though ControlUnit also
			// registers HasATRsDisabled and HasFTRsDisabled.
			RegisterNodeTypeMethod(EBLNodeType.ControlUnit, EBLMethod.EnableAllAlarmDevices, EBLEvent.HasAlarmDevicesDisabled, TermComparator.EQ, 0);
			RegisterNodeTypeMethod(EBLNodeType.ControlUnit, EBLMethod.DisableAllAlarmDevices, EBLEvent.HasAlarmDevicesDisabled, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.ControlUnit, EBLMethod.EnableAllVentilations, EBLEvent.HasVentilationsDisabled, TermComparator.EQ, 0);
			RegisterNodeTypeMethod(EBLNodeType.ControlUnit, EBLMethod.DisableAllVentilations, EBLEvent.HasVentilationsDisabled, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.ControlUnit, EBLMethod.EnableAllControls, EBLEvent.HasControlsDisabled, TermComparator.EQ, 0);
			RegisterNodeTypeMethod(EBLNodeType.ControlUnit, EBLMethod.DisableAllControls, EBLEvent.HasControlsDisabled, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.ControlUnit, EBLMethod.EnableAllExtinguishers, EBLEvent.HasExtinguishersDisabled, TermComparator.EQ, 0);
			RegisterNodeTypeMethod(EBLNodeType.ControlUnit, EBLMethod.DisableAllExtinguishers, EBLEvent.HasExtinguishersDisabled, TermComparator.NE, 0);
			// ShowSensorValues is registered here without a term. The same unconditioned method is
			// also registered on Root, Zone, LoopNMast and LoopAUT.
			RegisterNodeTypeMethod(EBLNodeType.ControlUnit, EBLMethod.ShowSensorValues);
			// Zone passes NodeTypeCategory.TimeChannel as the sixth argument. Input, RelayOutput
			// and VoltageOutput pass NodeTypeCategory.Input, and every other type omits the
			// category.
			RegisterNodeType(EBLNodeType.Zone, Resources.NT_Zone, NodeTypeFlags.Channel, "dummy", EBLIcon.Zone, NodeTypeCategory.TimeChannel);
			// Zone parameters come from IdProperties: a TechId described with -1, plus four
			// blocking-related text fields described with string literals.
			RegisterNodeTypeParamDesc(EBLNodeType.Zone, IdProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.Zone, IdProperties.BlockEventUntilTime, "");
			RegisterNodeTypeParamDesc(EBLNodeType.Zone, IdProperties.BlockCauseText, "");
			RegisterNodeTypeParamDesc(EBLNodeType.Zone, IdProperties.BlockSmokeEventUntilTime, "");
			RegisterNodeTypeParamDesc(EBLNodeType.Zone, IdProperties.BlockExtraCauseText, "");
			// Zone passes true as the second boolean with GE 1, as do the loops, inputs, outputs
			// and interlockings below. Under GE any value of 1 or more meets the term, for example
			// 3 >= 1, whereas the EQ 1 used by the root and the boards admits only 1.
			RegisterStandardHWBlock(EBLNodeType.Zone, false, true, TermComparator.GE, 1);
			RegisterNodeTypeEvent(EBLNodeType.Zone, EBLEvent.AlarmStatus);
			RegisterNodeTypeEvent(EBLNodeType.Zone, EBLEvent.ZoneInTestMode);
			// The test-mode pair runs the other way round from the root's pairs: ActivateTestMode
			// uses NE 0 and InactivateTestMode uses EQ 0 on ZoneInTestMode. With the event at 0
			// only InactivateTestMode's term is met, and with any non-zero value only
			// ActivateTestMode's term is met. When copying a pair, take the comparators from a
			// pair of the same kind.
			RegisterNodeTypeMethod(EBLNodeType.Zone, EBLMethod.ActivateTestMode, EBLEvent.ZoneInTestMode, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.Zone, EBLMethod.InactivateTestMode, EBLEvent.ZoneInTestMode, TermComparator.EQ, 0);
			RegisterNodeTypeMethod(EBLNodeType.Zone, EBLMethod.ShowSensorValues);
			// IOMatrixBoard uses IdTypeProperties (TechId and Type, with no revision) and three
			// IOMatrix fault events. ExpBoardMatrixIO_4582 further down registers the same three
			// events.
			RegisterNodeType(EBLNodeType.IOMatrixBoard, Resources.NT_IOMatrixBoard, NodeTypeFlags.Channel, "", EBLIcon.IOCard);
			RegisterNodeTypeParamDesc(EBLNodeType.IOMatrixBoard, IdTypeProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.IOMatrixBoard, IdTypeProperties.Type, -1);
			RegisterStandardHWBlock(EBLNodeType.IOMatrixBoard, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.IOMatrixBoard, EBLEvent.IOMatrixGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.IOMatrixBoard, EBLEvent.IOMatrixNoReplyFault);
			RegisterNodeTypeEvent(EBLNodeType.IOMatrixBoard, EBLEvent.IOMatrixWrongTypeFault);
			// LoopNMast has a TechId from IdProperties and the GE 1 hardware block. Its loop fault
			// list is the longest of the loop nodes, including fuse, mixed-line, isolator and
			// internal short-circuit faults.
			RegisterNodeType(EBLNodeType.LoopNMast, Resources.NT_LoopNMast, NodeTypeFlags.Channel, "", EBLIcon.Loop);
			RegisterNodeTypeParamDesc(EBLNodeType.LoopNMast, IdProperties.TechId, -1);
			RegisterStandardHWBlock(EBLNodeType.LoopNMast, false, true, TermComparator.GE, 1);
			RegisterNodeTypeEvent(EBLNodeType.LoopNMast, EBLEvent.LoopDisconnected);
			RegisterNodeTypeEvent(EBLNodeType.LoopNMast, EBLEvent.LoopShortCircuitInternalFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopNMast, EBLEvent.LoopCutOffFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopNMast, EBLEvent.LoopFuseFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopNMast, EBLEvent.LoopLCMixedFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopNMast, EBLEvent.LoopShortCircuitFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopNMast, EBLEvent.LoopSupervisedInputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopNMast, EBLEvent.LoopSeveralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopNMast, EBLEvent.LoopShortCircuitIsolatorFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopNMast, EBLEvent.LoopHighCurrentFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopNMast, EBLEvent.LoopHighResistantFault);
			RegisterNodeTypeMethod(EBLNodeType.LoopNMast, EBLMethod.ShowSensorValues);
			// LoopAUT registers a subset of LoopNMast's loop faults plus EBLEvent.InputFault. Like
			// LoopNMast, it ends with the unconditioned ShowSensorValues method.
			RegisterNodeType(EBLNodeType.LoopAUT, Resources.NT_LoopAUT, NodeTypeFlags.Channel, "", EBLIcon.Loop);
			RegisterNodeTypeParamDesc(EBLNodeType.LoopAUT, IdProperties.TechId, -1);
			RegisterStandardHWBlock(EBLNodeType.LoopAUT, false, true, TermComparator.GE, 1);
			RegisterNodeTypeEvent(EBLNodeType.LoopAUT, EBLEvent.LoopDisconnected);
			RegisterNodeTypeEvent(EBLNodeType.LoopAUT, EBLEvent.LoopCutOffFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopAUT, EBLEvent.LoopHighCurrentFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopAUT, EBLEvent.LoopHighResistantFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopAUT, EBLEvent.LoopShortCircuitFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopAUT, EBLEvent.InputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopAUT, EBLEvent.LoopSeveralFault);
			RegisterNodeTypeMethod(EBLNodeType.LoopAUT, EBLMethod.ShowSensorValues);
			// LoopDET8, LoopInput and Input call SetupInput right after RegisterNodeType and have
			// no RegisterNodeTypeParamDesc calls of their own. Any parameter common to the three
			// belongs in SetupInput.
			RegisterNodeType(EBLNodeType.LoopDET8, Resources.NT_LoopDET8, NodeTypeFlags.Channel, "xxx", EBLIcon.LoopInput);
			SetupInput(EBLNodeType.LoopDET8);
			RegisterStandardHWBlock(EBLNodeType.LoopDET8, false, true, TermComparator.GE, 1);
			// LoopDET8 shares the Alarm... event group with LoopInput and Input, except
			// AlarmHeavy, which only LoopInput registers.
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.AlarmAlertAnnouniciation);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.AlarmIsolated);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.AlarmSmokeWarning);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.AlarmDelayed);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.AlarmDependent);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.AlarmFire);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.AlarmPrewarning);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.AlarmStatus);
			// Of the three input types, only LoopDET8 also registers loop-level faults:
			// LoopCutOffFault, LoopShortCircuitFault, LoopSeveralFault and EBLEvent.InputFault.
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.LoopSupervisedInputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.LoopZoneLineInputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.LoopAlarmFromCUInputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.LoopBlocked);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.InputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.LoopSeveralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.LoopCutOffFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.LoopShortCircuitFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.ZoneInTestMode);
			RegisterNodeTypeEvent(EBLNodeType.LoopDET8, EBLEvent.ItemBlockedByZone);
			// BlockLoop uses NE 0 and UnblockLoop uses EQ 0 on LoopBlocked, which is registered a
			// few lines above. With LoopBlocked at 0 only UnblockLoop's term holds; at 1 only
			// BlockLoop's term holds.
			RegisterNodeTypeMethod(EBLNodeType.LoopDET8, EBLMethod.BlockLoop, EBLEvent.LoopBlocked, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.LoopDET8, EBLMethod.UnblockLoop, EBLEvent.LoopBlocked, TermComparator.EQ, 0);
			// LoopInput repeats LoopDET8's structure: SetupInput, the GE 1 hardware block and the
			// Block/Unblock pair on LoopBlocked. It adds ExternalFault, TechnicalWarning,
			// ItemBlockedByTimeChannel, ItemBlockedByLoop and LoopUnitGeneralInputLoopUnitFault.
			RegisterNodeType(EBLNodeType.LoopInput, Resources.NT_LoopInput, NodeTypeFlags.Channel, "xxx", EBLIcon.LoopInput);
			SetupInput(EBLNodeType.LoopInput);
			RegisterStandardHWBlock(EBLNodeType.LoopInput, false, true, TermComparator.GE, 1);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.AlarmAlertAnnouniciation);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.AlarmIsolated);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.AlarmSmokeWarning);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.AlarmDelayed);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.AlarmDependent);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.AlarmFire);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.AlarmHeavy);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.AlarmPrewarning);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.AlarmStatus);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.ExternalFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.LoopSupervisedInputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.LoopZoneLineInputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.LoopAlarmFromCUInputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.LoopBlocked);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.ItemBlockedByZone);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.ItemBlockedByTimeChannel);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.ZoneInTestMode);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.TechnicalWarning);
			RegisterNodeTypeEvent(EBLNodeType.LoopInput, EBLEvent.ItemBlockedByLoop);
			RegisterNodeTypeMethod(EBLNodeType.LoopInput, EBLMethod.BlockLoop, EBLEvent.LoopBlocked, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.LoopInput, EBLMethod.UnblockLoop, EBLEvent.LoopBlocked, TermComparator.EQ, 0);
			// Input passes NodeTypeCategory.Input and registers no methods, so unlike the two loop
			// input types it has no LoopBlocked event and no Block/Unblock pair. It is the only
			// type here that registers ItemBlockedByEncapsulation and ExitLightsTechnicalWarning.
			RegisterNodeType(EBLNodeType.Input, Resources.NT_Input, NodeTypeFlags.Channel, "xxx", EBLIcon.Input, NodeTypeCategory.Input);
			SetupInput(EBLNodeType.Input);
			RegisterStandardHWBlock(EBLNodeType.Input, false, true, TermComparator.GE, 1);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.AlarmAlertAnnouniciation);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.AlarmIsolated);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.AlarmSmokeWarning);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.AlarmDelayed);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.AlarmDependent);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.AlarmPrewarning);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.AlarmFire);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.AlarmStatus);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.ExternalFault);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.ItemBlockedByEncapsulation);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.ItemBlockedByTimeChannel);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.ItemBlockedByZone);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.ZoneInTestMode);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.TechnicalWarning);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.ExitLightsTechnicalWarning);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.LoopSupervisedInputFault);
			RegisterNodeTypeEvent(EBLNodeType.Input, EBLEvent.ItemBlockedByLoop);
			// DisplayUnit takes its name from NT_FireBrigadePanel, uses the PresentationPanel
			// icon, and gets its parameters from DisplayUnitProperties.
			RegisterNodeType(EBLNodeType.DisplayUnit, Resources.NT_FireBrigadePanel, NodeTypeFlags.Channel, "", EBLIcon.PresentationPanel);
			RegisterNodeTypeParamDesc(EBLNodeType.DisplayUnit, DisplayUnitProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.DisplayUnit, DisplayUnitProperties.Type, -1);
			// Channel is the only DisplayUnit parameter described with 0; TechId, Type and
			// EBLNetRevision are described with -1.
			RegisterNodeTypeParamDesc(EBLNodeType.DisplayUnit, DisplayUnitProperties.Channel, 0);
			RegisterNodeTypeParamDesc(EBLNodeType.DisplayUnit, DisplayUnitProperties.EBLNetRevision, -1);
			RegisterStandardHWBlock(EBLNodeType.DisplayUnit, false, false, TermComparator.EQ, 1);
			// DisplayUnit's events are communication, supply and SSD faults, some in ...Pri and
			// ...Sec forms, plus DoorSwitchStatus, which ControlUnit also registers.
			RegisterNodeTypeEvent(EBLNodeType.DisplayUnit, EBLEvent.DisplayUnitCommFault);
			RegisterNodeTypeEvent(EBLNodeType.DisplayUnit, EBLEvent.DisplayUnitCommPriFault);
			RegisterNodeTypeEvent(EBLNodeType.DisplayUnit, EBLEvent.DisplayUnitCommSecFault);
			RegisterNodeTypeEvent(EBLNodeType.DisplayUnit, EBLEvent.DisplayUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.DisplayUnit, EBLEvent.DisplayUnitSSDFault);
			RegisterNodeTypeEvent(EBLNodeType.DisplayUnit, EBLEvent.DisplayUnitSupplyPriFault);
			RegisterNodeTypeEvent(EBLNodeType.DisplayUnit, EBLEvent.DisplayUnitSupplySecFault);
			RegisterNodeTypeEvent(EBLNodeType.DisplayUnit, EBLEvent.DoorSwitchStatus);
			// RelayOutput calls RegisterStandardHWBlock before its parameter descriptions, the
			// reverse of the order used by Root, ControlUnit and Zone. VoltageOutput and
			// Interlocking follow RelayOutput's order, so both orders occur in this method.
			RegisterNodeType(EBLNodeType.RelayOutput, Resources.NT_RelayOutput, NodeTypeFlags.Channel, "xxx", EBLIcon.Output, NodeTypeCategory.Input);
			RegisterStandardHWBlock(EBLNodeType.RelayOutput, false, true, TermComparator.GE, 1);
			RegisterNodeTypeParamDesc(EBLNodeType.RelayOutput, RelayOutputProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.RelayOutput, RelayOutputProperties.Type, -1);
			// ControllableByUnison is described with false here, on VoltageOutput and on
			// Interlocking, the three types that declare it.
			RegisterNodeTypeParamDesc(EBLNodeType.RelayOutput, RelayOutputProperties.ControllableByUnison, false);
			RegisterNodeTypeParamDesc(EBLNodeType.RelayOutput, RelayOutputProperties.EBLNetRevision, -1);
			RegisterNodeTypeEvent(EBLNodeType.RelayOutput, EBLEvent.OutputBlockedByControlUnit);
			// OutputActive and MethodOutputActive are both registered, but only MethodOutputActive
			// is named by the ActivateOutput and InactivateOutput terms below. OutputActive takes
			// no part in any condition here.
			RegisterNodeTypeEvent(EBLNodeType.RelayOutput, EBLEvent.OutputActive);
			RegisterNodeTypeEvent(EBLNodeType.RelayOutput, EBLEvent.MethodOutputActive);
			RegisterNodeTypeEvent(EBLNodeType.RelayOutput, EBLEvent.ItemBlockedByLoop);
			// ActivateOutput uses NE 0 and InactivateOutput uses EQ 0 on MethodOutputActive, the
			// same direction as the test-mode and loop-block pairs.
			RegisterNodeTypeMethod(EBLNodeType.RelayOutput, EBLMethod.ActivateOutput, EBLEvent.MethodOutputActive, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.RelayOutput, EBLMethod.InactivateOutput, EBLEvent.MethodOutputActive, TermComparator.EQ, 0);
			// VoltageOutput mirrors RelayOutput and adds the Supervised parameter, described with
			// false, along with SupervisedOutputFault and OutputFuseFault. Its method pair and
			// terms are the same as RelayOutput's.
			RegisterNodeType(EBLNodeType.VoltageOutput, Resources.NT_VoltageOutput, NodeTypeFlags.Channel, "xxx", EBLIcon.Output, NodeTypeCategory.Input);
			RegisterStandardHWBlock(EBLNodeType.VoltageOutput, false, true, TermComparator.GE, 1);
			RegisterNodeTypeParamDesc(EBLNodeType.VoltageOutput, VoltageOutputProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.VoltageOutput, VoltageOutputProperties.Type, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.VoltageOutput, VoltageOutputProperties.Supervised, false);
			RegisterNodeTypeParamDesc(EBLNodeType.VoltageOutput, VoltageOutputProperties.ControllableByUnison, false);
			RegisterNodeTypeParamDesc(EBLNodeType.VoltageOutput, VoltageOutputProperties.EBLNetRevision, -1);
			RegisterNodeTypeEvent(EBLNodeType.VoltageOutput, EBLEvent.SupervisedOutputFault);
			RegisterNodeTypeEvent(EBLNodeType.VoltageOutput, EBLEvent.OutputFuseFault);
			RegisterNodeTypeEvent(EBLNodeType.VoltageOutput, EBLEvent.OutputBlockedByControlUnit);
			RegisterNodeTypeEvent(EBLNodeType.VoltageOutput, EBLEvent.OutputActive);
			RegisterNodeTypeEvent(EBLNodeType.VoltageOutput, EBLEvent.MethodOutputActive);
			RegisterNodeTypeEvent(EBLNodeType.VoltageOutput, EBLEvent.ItemBlockedByLoop);
			RegisterNodeTypeMethod(EBLNodeType.VoltageOutput, EBLMethod.ActivateOutput, EBLEvent.MethodOutputActive, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.VoltageOutput, EBLMethod.InactivateOutput, EBLEvent.MethodOutputActive, TermComparator.EQ, 0);
			// Interlocking uses its own InterlockingProperties and its own method members,
			// ActivateInterlockingOutput and InactivateInterlockingOutput. It keys them on the
			// same MethodOutputActive event as the outputs, with the same NE 0 and EQ 0 split.
			RegisterNodeType(EBLNodeType.Interlocking, Resources.NT_Interlocking, NodeTypeFlags.Channel, "xxx", EBLIcon.Interlocking);
			RegisterStandardHWBlock(EBLNodeType.Interlocking, false, true, TermComparator.GE, 1);
			RegisterNodeTypeParamDesc(EBLNodeType.Interlocking, InterlockingProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.Interlocking, InterlockingProperties.ControllableByUnison, false);
			// Zone and Point are described with -1 and ZonePoint with a string literal. Nothing in
			// this method derives ZonePoint from the other two.
			RegisterNodeTypeParamDesc(EBLNodeType.Interlocking, InterlockingProperties.Zone, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.Interlocking, InterlockingProperties.Point, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.Interlocking, InterlockingProperties.ZonePoint, "");
			RegisterNodeTypeEvent(EBLNodeType.Interlocking, EBLEvent.InterlockingActive);
			RegisterNodeTypeEvent(EBLNodeType.Interlocking, EBLEvent.MethodOutputActive);
			RegisterNodeTypeEvent(EBLNodeType.Interlocking, EBLEvent.InterlockingFault);
			RegisterNodeTypeMethod(EBLNodeType.Interlocking, EBLMethod.ActivateInterlockingOutput, EBLEvent.MethodOutputActive, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.Interlocking, EBLMethod.InactivateInterlockingOutput, EBLEvent.MethodOutputActive, TermComparator.EQ, 0);
			// FanControl has only a TechId, the EQ 1 hardware block and FanControlGeneralFault.
			// LoopUnitIO_3361_4461_FAN also registers FanControlGeneralFault.
			RegisterNodeType(EBLNodeType.FanControl, Resources.NT_FanControl, NodeTypeFlags.Channel, "", EBLIcon.FanIO);
			RegisterNodeTypeParamDesc(EBLNodeType.FanControl, IdProperties.TechId, -1);
			RegisterStandardHWBlock(EBLNodeType.FanControl, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.FanControl, EBLEvent.FanControlGeneralFault);
			// The ExpBoard..._158x types all use IdTypeProperties with -1 defaults and the EQ 1
			// hardware block, and differ only in their fault events. Each registers
			// ExpBoardGeneralFault, four of the six add ExpBoardFuseFault, and single boards add
			// extinguisher or high-voltage faults.
			RegisterNodeType(EBLNodeType.ExpBoardDET8_1580, Resources.NT_ExpBoardDET8_1580, NodeTypeFlags.Channel, "", EBLIcon.ExpansionBoard);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardDET8_1580, IdTypeProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardDET8_1580, IdTypeProperties.Type, -1);
			RegisterStandardHWBlock(EBLNodeType.ExpBoardDET8_1580, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardDET8_1580, EBLEvent.ExpBoardGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardDET8_1580, EBLEvent.ExpBoardFuseFault);
			// ExpBoardRE8_1581 registers ExpBoardGeneralFault and no other event.
			RegisterNodeType(EBLNodeType.ExpBoardRE8_1581, Resources.NT_ExpBoardRE8_1581, NodeTypeFlags.Channel, "", EBLIcon.ExpansionBoard);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardRE8_1581, IdTypeProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardRE8_1581, IdTypeProperties.Type, -1);
			RegisterStandardHWBlock(EBLNodeType.ExpBoardRE8_1581, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardRE8_1581, EBLEvent.ExpBoardGeneralFault);
			RegisterNodeType(EBLNodeType.ExpBoardFBP_1582, Resources.NT_ExpBoardFBP_1582, NodeTypeFlags.Channel, "", EBLIcon.ExpansionBoard);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardFBP_1582, IdTypeProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardFBP_1582, IdTypeProperties.Type, -1);
			RegisterStandardHWBlock(EBLNodeType.ExpBoardFBP_1582, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardFBP_1582, EBLEvent.ExpBoardGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardFBP_1582, EBLEvent.ExpBoardFuseFault);
			// ExpBoardGFBP_1583 adds the two extinguisher faults in place of the fuse fault.
			RegisterNodeType(EBLNodeType.ExpBoardGFBP_1583, Resources.NT_ExpBoardGFBP_1583, NodeTypeFlags.Channel, "", EBLIcon.ExpansionBoard);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardGFBP_1583, IdTypeProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardGFBP_1583, IdTypeProperties.Type, -1);
			RegisterStandardHWBlock(EBLNodeType.ExpBoardGFBP_1583, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardGFBP_1583, EBLEvent.ExpBoardGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardGFBP_1583, EBLEvent.ExpBoardExtinguisherFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardGFBP_1583, EBLEvent.ExpBoardExtinguisherWireFault);
			// ExpBoardBS4_1584 is the only board that registers ExpBoardHighVoltageFault.
			RegisterNodeType(EBLNodeType.ExpBoardBS4_1584, Resources.NT_ExpBoardBS4_1584, NodeTypeFlags.Channel, "", EBLIcon.ExpansionBoard);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardBS4_1584, IdTypeProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardBS4_1584, IdTypeProperties.Type, -1);
			RegisterStandardHWBlock(EBLNodeType.ExpBoardBS4_1584, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardBS4_1584, EBLEvent.ExpBoardGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardBS4_1584, EBLEvent.ExpBoardFuseFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardBS4_1584, EBLEvent.ExpBoardHighVoltageFault);
			RegisterNodeType(EBLNodeType.ExpBoardFBP_1587, Resources.NT_ExpBoardFBP_1587, NodeTypeFlags.Channel, "", EBLIcon.ExpansionBoard);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardFBP_1587, IdTypeProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardFBP_1587, IdTypeProperties.Type, -1);
			RegisterStandardHWBlock(EBLNodeType.ExpBoardFBP_1587, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardFBP_1587, EBLEvent.ExpBoardGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardFBP_1587, EBLEvent.ExpBoardFuseFault);
			// The 4580, 4581 and 4583 boards pair ExpBoardGeneralFault with the
			// NMASTExpansionBoard no-reply and wrong-type faults. The 4582 board uses the IOMatrix
			// events instead.
			RegisterNodeType(EBLNodeType.ExpBoard8ZONE_4580, Resources.NT_ExpBoard8ZONE_4580, NodeTypeFlags.Channel, "", EBLIcon.ExpansionBoard);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoard8ZONE_4580, IdTypeProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoard8ZONE_4580, IdTypeProperties.Type, -1);
			RegisterStandardHWBlock(EBLNodeType.ExpBoard8ZONE_4580, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoard8ZONE_4580, EBLEvent.ExpBoardGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoard8ZONE_4580, EBLEvent.NMASTExpansionBoardNoReplyFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoard8ZONE_4580, EBLEvent.NMASTExpansionBoardWrongTypeFault);
			RegisterNodeType(EBLNodeType.ExpBoard8REL_4581, Resources.NT_ExpBoard8REL_4581, NodeTypeFlags.Channel, "", EBLIcon.ExpansionBoard);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoard8REL_4581, IdTypeProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoard8REL_4581, IdTypeProperties.Type, -1);
			RegisterStandardHWBlock(EBLNodeType.ExpBoard8REL_4581, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoard8REL_4581, EBLEvent.ExpBoardGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoard8REL_4581, EBLEvent.NMASTExpansionBoardNoReplyFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoard8REL_4581, EBLEvent.NMASTExpansionBoardWrongTypeFault);
			// ExpBoardMatrixIO_4582 registers the same three IOMatrix faults as IOMatrixBoard,
			// without ExpBoardGeneralFault.
			RegisterNodeType(EBLNodeType.ExpBoardMatrixIO_4582, Resources.NT_ExpBoardMatrixIO_4582, NodeTypeFlags.Channel, "", EBLIcon.ExpansionBoard);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardMatrixIO_4582, IdTypeProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardMatrixIO_4582, IdTypeProperties.Type, -1);
			RegisterStandardHWBlock(EBLNodeType.ExpBoardMatrixIO_4582, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardMatrixIO_4582, EBLEvent.IOMatrixGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardMatrixIO_4582, EBLEvent.IOMatrixNoReplyFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardMatrixIO_4582, EBLEvent.IOMatrixWrongTypeFault);
			// ExpBoardIO_4583 takes its name from the resource NT_ExpBoardMatrixIO_4583, while its
			// events follow the 4580 and 4581 pattern.
			RegisterNodeType(EBLNodeType.ExpBoardIO_4583, Resources.NT_ExpBoardMatrixIO_4583, NodeTypeFlags.Channel, "", EBLIcon.ExpansionBoard);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardIO_4583, IdTypeProperties.TechId, -1);
			RegisterNodeTypeParamDesc(EBLNodeType.ExpBoardIO_4583, IdTypeProperties.Type, -1);
			RegisterStandardHWBlock(EBLNodeType.ExpBoardIO_4583, false, false, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardIO_4583, EBLEvent.ExpBoardGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardIO_4583, EBLEvent.NMASTExpansionBoardNoReplyFault);
			RegisterNodeTypeEvent(EBLNodeType.ExpBoardIO_4583, EBLEvent.NMASTExpansionBoardWrongTypeFault);
			// The DeviceType... nodes and AlertAnnunciationActive are the types registered with
			// NodeTypeFlags.None and the EBLSum icon. Each gets ReservedEvent.BlockCondition,
			// ReservedEvent.InputFault and EBLEvent.WarningSystemPartlyDisabled, and none gets a
			// method. DeviceTypeControl is the only one that also gets
			// ReservedEvent.TechnicalWarning.
			RegisterNodeType(EBLNodeType.DeviceTypeControl, Resources.NT_DeviceTypeControl, NodeTypeFlags.None, "", EBLIcon.EBLSum);
			// DeviceTypeControl passes true with EQ 1, while the other summary types use GE 1,
			// with false for DeviceTypeInterlockings and DeviceTypeAlarmDeviceForEvacuation. For
			// example, a value of 2 meets GE 1 but not EQ 1.
			RegisterStandardHWBlock(EBLNodeType.DeviceTypeControl, false, true, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeControl, ReservedEvent.BlockCondition);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeControl, ReservedEvent.TechnicalWarning);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeControl, ReservedEvent.InputFault);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeControl, EBLEvent.WarningSystemPartlyDisabled);
			RegisterNodeType(EBLNodeType.DeviceTypeAlarmDevice, Resources.NT_DeviceTypeAlarmDevice, NodeTypeFlags.None, "", EBLIcon.EBLSum);
			RegisterStandardHWBlock(EBLNodeType.DeviceTypeAlarmDevice, false, true, TermComparator.GE, 1);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeAlarmDevice, ReservedEvent.BlockCondition);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeAlarmDevice, ReservedEvent.InputFault);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeAlarmDevice, EBLEvent.WarningSystemPartlyDisabled);
			RegisterNodeType(EBLNodeType.DeviceTypeExtinguisher, Resources.NT_DeviceTypeExtinguisher, NodeTypeFlags.None, "", EBLIcon.EBLSum);
			RegisterStandardHWBlock(EBLNodeType.DeviceTypeExtinguisher, false, true, TermComparator.GE, 1);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeExtinguisher, ReservedEvent.BlockCondition);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeExtinguisher, ReservedEvent.InputFault);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeExtinguisher, EBLEvent.WarningSystemPartlyDisabled);
			RegisterNodeType(EBLNodeType.DeviceTypeVentilation, Resources.NT_DeviceTypeVentilation, NodeTypeFlags.None, "", EBLIcon.EBLSum);
			RegisterStandardHWBlock(EBLNodeType.DeviceTypeVentilation, false, true, TermComparator.GE, 1);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeVentilation, ReservedEvent.BlockCondition);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeVentilation, ReservedEvent.InputFault);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeVentilation, EBLEvent.WarningSystemPartlyDisabled);
			RegisterNodeType(EBLNodeType.DeviceTypeInterlockings, Resources.NT_DeviceTypeInterlockings, NodeTypeFlags.None, "", EBLIcon.EBLSum);
			RegisterStandardHWBlock(EBLNodeType.DeviceTypeInterlockings, false, false, TermComparator.GE, 1);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeInterlockings, ReservedEvent.BlockCondition);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeInterlockings, ReservedEvent.InputFault);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeInterlockings, EBLEvent.WarningSystemPartlyDisabled);
			RegisterNodeType(EBLNodeType.AlertAnnunciationActive, Resources.NT_AlertAnnunciationActive, NodeTypeFlags.None, "", EBLIcon.EBLSum);
			RegisterStandardHWBlock(EBLNodeType.AlertAnnunciationActive, false, true, TermComparator.GE, 1);
			RegisterNodeTypeEvent(EBLNodeType.AlertAnnunciationActive, ReservedEvent.BlockCondition);
			RegisterNodeTypeEvent(EBLNodeType.AlertAnnunciationActive, ReservedEvent.InputFault);
			RegisterNodeTypeEvent(EBLNodeType.AlertAnnunciationActive, EBLEvent.WarningSystemPartlyDisabled);
			RegisterNodeType(EBLNodeType.DeviceTypeAlarmDeviceForEvacuation, Resources.NT_DeviceTypeAlarmDeviceForEvacuation, NodeTypeFlags.None, "", EBLIcon.EBLSum);
			RegisterStandardHWBlock(EBLNodeType.DeviceTypeAlarmDeviceForEvacuation, false, false, TermComparator.GE, 1);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeAlarmDeviceForEvacuation, ReservedEvent.BlockCondition);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeAlarmDeviceForEvacuation, ReservedEvent.InputFault);
			RegisterNodeTypeEvent(EBLNodeType.DeviceTypeAlarmDeviceForEvacuation, EBLEvent.WarningSystemPartlyDisabled);
			// The two alarm transmitter types use the Channel flag rather than None, pass true
			// with EQ 1, and register only WarningSystemPartlyDisabled.
			RegisterNodeType(EBLNodeType.FireAlarmTransmitter, Resources.NT_FireAlarmTransmitter, NodeTypeFlags.Channel, "", EBLIcon.AlarmTransmitter);
			RegisterStandardHWBlock(EBLNodeType.FireAlarmTransmitter, false, true, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.FireAlarmTransmitter, EBLEvent.WarningSystemPartlyDisabled);
			RegisterNodeType(EBLNodeType.FaultAlarmTransmitter, Resources.NT_FaultAlarmTransmitter, NodeTypeFlags.Channel, "", EBLIcon.FaultTransmitter);
			RegisterStandardHWBlock(EBLNodeType.FaultAlarmTransmitter, false, true, TermComparator.EQ, 1);
			RegisterNodeTypeEvent(EBLNodeType.FaultAlarmTransmitter, EBLEvent.WarningSystemPartlyDisabled);
			// Every type from here to the end calls SetupLoopUnit with two booleans right after
			// RegisterNodeType. LoopUnitRepeater4585 passes false, false, and it is the only loop
			// unit that also calls RegisterStandardHWBlock directly, after its events and LED
			// setup.
			RegisterNodeType(EBLNodeType.LoopUnitRepeater4585, Resources.NT_LoopUnitRepeater4585, NodeTypeFlags.Channel, "", EBLIcon.Loop);
			SetupLoopUnit(EBLNodeType.LoopUnitRepeater4585, false, false);
			// The repeater's loop faults (disconnected, cut-off, high current, short circuit and
			// high resistance) are all registered on LoopAUT as well. The repeater adds
			// LoopUnitWrongTypeFault and LoopUnitNoReplyFault, and no other type registers
			// LoopUnitNoReplyFault.
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitRepeater4585, EBLEvent.LoopDisconnected);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitRepeater4585, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitRepeater4585, EBLEvent.LoopUnitNoReplyFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitRepeater4585, EBLEvent.LoopCutOffFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitRepeater4585, EBLEvent.LoopHighCurrentFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitRepeater4585, EBLEvent.LoopShortCircuitFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitRepeater4585, EBLEvent.LoopHighResistantFault);
			// SetupLoopUnitLedIndicationSupport is called for thirteen loop-unit types and skipped
			// by the rest. Each call comes right after SetupLoopUnit, except here on the repeater,
			// where it follows the events.
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitRepeater4585);
			RegisterStandardHWBlock(EBLNodeType.LoopUnitRepeater4585, false, true, TermComparator.GE, 1);
			// The detector types that combine Channel with TimeConditionalBase begin here. This
			// flag and the SetupLoopUnit booleans are passed separately and do not always match.
			// LoopUnitAHD_2340_2341 has the flag with true, false, and LoopUnitGeneralDetector
			// lacks the flag with true, true.
			RegisterNodeType(EBLNodeType.LoopUnitOPT_4401_4301_3304, Resources.NT_LoopUnitOPT_4401_4301_3304, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.SmokeSensor);
			// SetupLoopUnit calls use three combinations: true/true, true/false and false/false.
			// The combination false/true never occurs, so the second boolean is true only where
			// the first is. Sensors mostly pass true/true, call points and address units pass
			// true/false, and outputs, I/O and power units pass false/false.
			SetupLoopUnit(EBLNodeType.LoopUnitOPT_4401_4301_3304, true, true);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitOPT_4401_4301_3304);
			// ServiceSignal is registered on the OPT, ION, AHD_3308, AMD master, 2210 master,
			// AUT_Sensor, AUT_ZI, CO and Aspect types.
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitOPT_4401_4301_3304, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitOPT_4401_4301_3304, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitOPT_4401_4301_3304, EBLEvent.ServiceSignal);
			RegisterNodeType(EBLNodeType.LoopUnitAHD_3308, Resources.NT_LoopUnitAHD_3308, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.HeatSensor);
			SetupLoopUnit(EBLNodeType.LoopUnitAHD_3308, true, true);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitAHD_3308);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAHD_3308, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAHD_3308, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAHD_3308, EBLEvent.ServiceSignal);
			// The AMD master is the only loop unit with methods. BlockSmoke, BlockTimeSmoke and
			// UnblockSmoke are keyed on ItemBlockSmoke, which is registered just before them.
			RegisterNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master, Resources.NT_LoopUnitAMD_4400_4300_3316_Master, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.MultiSensor);
			SetupLoopUnit(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master, true, true);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master, EBLEvent.ServiceSignal);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master, EBLEvent.ItemBlockSmoke);
			// BlockSmoke and BlockTimeSmoke share the NE 0 term and UnblockSmoke has EQ 0. With
			// ItemBlockSmoke at 0 only UnblockSmoke's term is met; with any non-zero value both
			// block methods' terms are met together.
			RegisterNodeTypeMethod(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master, EBLMethod.BlockSmoke, EBLEvent.ItemBlockSmoke, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master, EBLMethod.BlockTimeSmoke, EBLEvent.ItemBlockSmoke, TermComparator.NE, 0);
			RegisterNodeTypeMethod(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master, EBLMethod.UnblockSmoke, EBLEvent.ItemBlockSmoke, TermComparator.EQ, 0);
			// ItemBlockedByTimeChannelSmoke is registered after the methods and is not named in
			// any term.
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master, EBLEvent.ItemBlockedByTimeChannelSmoke);
			// The AMD slave gets only SetupLoopUnit with true, true and no events of its own. The
			// disabled-slave type that follows passes false, false, uses the
			// MultiSensorHeatDisabled icon and registers only ItemBlockedByParent.
			RegisterNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave, Resources.NT_LoopUnitAMD_4400_4300_3316_Slave, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.MultiSensor);
			SetupLoopUnit(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave, true, true);
			RegisterNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled, Resources.NT_LoopUnitAMD_4400_4300_3316_Slave_Disabled, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.MultiSensorHeatDisabled);
			SetupLoopUnit(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled, EBLEvent.ItemBlockedByParent);
			// LoopUnitMCP_3333 passes true, false and registers the general and wrong-type faults,
			// without LED indication support.
			RegisterNodeType(EBLNodeType.LoopUnitMCP_3333, Resources.NT_LoopUnitMCP_3333, NodeTypeFlags.Channel, "", EBLIcon.AlarmButton);
			SetupLoopUnit(EBLNodeType.LoopUnitMCP_3333, true, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitMCP_3333, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitMCP_3333, EBLEvent.LoopUnitWrongTypeFault);
			// The wireless call point adds LED support, LoopUnitDetectorRemovedFault and
			// LoopUnitBatteryFault. LoopUnitWireLessLAAU_4645 and LoopUnitWirelessSmokeDetector
			// also register these two faults.
			RegisterNodeType(EBLNodeType.LoopUnitWirelessManualCallPoint, Resources.NT_LoopUnitWirelessManualCallPoint, NodeTypeFlags.Channel, "", EBLIcon.AlarmButtonWireLess);
			SetupLoopUnit(EBLNodeType.LoopUnitWirelessManualCallPoint, true, false);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitWirelessManualCallPoint);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessManualCallPoint, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessManualCallPoint, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessManualCallPoint, EBLEvent.LoopUnitDetectorRemovedFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessManualCallPoint, EBLEvent.LoopUnitBatteryFault);
			// The I/O units pass false, false. The 3361, 4461 and 4462 units register the same
			// four faults, while 4460 registers only the general and wrong-type faults.
			RegisterNodeType(EBLNodeType.LoopUnitIO_3361, Resources.NT_LoopUnitIO_3361, NodeTypeFlags.Channel, "", EBLIcon.GenericIO);
			SetupLoopUnit(EBLNodeType.LoopUnitIO_3361, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_3361, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_3361, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_3361, EBLEvent.LoopUnitAlarmInputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_3361, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			RegisterNodeType(EBLNodeType.LoopUnitIO_4460, Resources.NT_LoopUnitIO_4460, NodeTypeFlags.Channel, "", EBLIcon.RelayOutputLoopUnit);
			SetupLoopUnit(EBLNodeType.LoopUnitIO_4460, false, false);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitIO_4460);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_4460, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_4460, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeType(EBLNodeType.LoopUnitIO_4461, Resources.NT_LoopUnitIO_4461, NodeTypeFlags.Channel, "", EBLIcon.GenericIO);
			SetupLoopUnit(EBLNodeType.LoopUnitIO_4461, false, false);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitIO_4461);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_4461, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_4461, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_4461, EBLEvent.LoopUnitAlarmInputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_4461, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			RegisterNodeType(EBLNodeType.LoopUnitIO_InputsWithIsolator4462, Resources.NT_LoopUnitIO_InputsWithIsolator4462, NodeTypeFlags.Channel, "", EBLIcon.AnalogInputUnit4462);
			SetupLoopUnit(EBLNodeType.LoopUnitIO_InputsWithIsolator4462, false, false);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitIO_InputsWithIsolator4462);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_InputsWithIsolator4462, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_InputsWithIsolator4462, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_InputsWithIsolator4462, EBLEvent.LoopUnitAlarmInputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_InputsWithIsolator4462, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			// The fan I/O type registers FanControlGeneralFault, shared with FanControl, alongside
			// its loop-unit faults, and gets no LED indication support.
			RegisterNodeType(EBLNodeType.LoopUnitIO_3361_4461_FAN, Resources.NT_LoopUnitIO_3361_FAN, NodeTypeFlags.Channel, "", EBLIcon.FanIO);
			SetupLoopUnit(EBLNodeType.LoopUnitIO_3361_4461_FAN, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_3361_4461_FAN, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_3361_4461_FAN, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_3361_4461_FAN, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitIO_3361_4461_FAN, EBLEvent.FanControlGeneralFault);
			// LoopUnitDU_2235 adds two identity faults of its own: LoopUnit2235IdFault and
			// LoopUnitWrongALFAIdLoopUnitFault.
			RegisterNodeType(EBLNodeType.LoopUnitDU_2235, Resources.NT_LoopUnitDU_2235, NodeTypeFlags.Channel, "", EBLIcon.DisplayUnit);
			SetupLoopUnit(EBLNodeType.LoopUnitDU_2235, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitDU_2235, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitDU_2235, EBLEvent.LoopUnit2235IdFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitDU_2235, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitDU_2235, EBLEvent.LoopUnitWrongALFAIdLoopUnitFault);
			// LoopUnitRU4_2265 registers only LoopUnitWrongTypeFault, as do
			// LoopUnitSCI_4313_4370_2370 and LoopUnitAHD_2340_2341.
			RegisterNodeType(EBLNodeType.LoopUnitRU4_2265, Resources.NT_LoopUnitRU4_2265, NodeTypeFlags.Channel, "", EBLIcon.RelayOutputs);
			SetupLoopUnit(EBLNodeType.LoopUnitRU4_2265, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitRU4_2265, EBLEvent.LoopUnitWrongTypeFault);
			// LoopUnitSU4_2262 carries power-supply faults (fuse, battery, mains, earth, low
			// capacity and temperature) and an output fault. It shares most of these with the EPS
			// units below.
			RegisterNodeType(EBLNodeType.LoopUnitSU4_2262, Resources.NT_LoopUnitSU4_2262, NodeTypeFlags.Channel, "", EBLIcon.VoltageOutputs);
			SetupLoopUnit(EBLNodeType.LoopUnitSU4_2262, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitSU4_2262, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitSU4_2262, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitSU4_2262, EBLEvent.LoopUnitFuseFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitSU4_2262, EBLEvent.LoopUnitBatteryFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitSU4_2262, EBLEvent.LoopUnitMainsFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitSU4_2262, EBLEvent.LoopUnitEarthFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitSU4_2262, EBLEvent.LoopUnitOutputLoopUnitFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitSU4_2262, EBLEvent.LoopUnitLowBatteryCapacityFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitSU4_2262, EBLEvent.LoopUnitTemperatureLoopUnitFault);
			RegisterNodeType(EBLNodeType.LoopUnitSCI_4313_4370_2370, Resources.NT_LoopUnitSCI_2370, NodeTypeFlags.Channel, "", EBLIcon.ShortCircuitIsolator);
			SetupLoopUnit(EBLNodeType.LoopUnitSCI_4313_4370_2370, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitSCI_4313_4370_2370, EBLEvent.LoopUnitWrongTypeFault);
			// LoopUnitOPT_2304 and LoopUnitION_2300 register the same events as the 4401 smoke
			// sensor, but they get no LED indication support.
			RegisterNodeType(EBLNodeType.LoopUnitOPT_2304, Resources.NT_LoopUnitOPT_2304, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.SmokeSensor);
			SetupLoopUnit(EBLNodeType.LoopUnitOPT_2304, true, true);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitOPT_2304, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitOPT_2304, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitOPT_2304, EBLEvent.ServiceSignal);
			RegisterNodeType(EBLNodeType.LoopUnitION_2300, Resources.NT_LoopUnitION_2300, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.SmokeSensor);
			SetupLoopUnit(EBLNodeType.LoopUnitION_2300, true, true);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitION_2300, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitION_2300, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitION_2300, EBLEvent.ServiceSignal);
			// LoopUnitUPI_2276 stops after SetupLoopUnit with false, false: it registers no events
			// and gets no LED support.
			RegisterNodeType(EBLNodeType.LoopUnitUPI_2276, Resources.NT_LoopUnitUPI_2276, NodeTypeFlags.Channel, "", EBLIcon.Inputs);
			SetupLoopUnit(EBLNodeType.LoopUnitUPI_2276, false, false);
			// LoopUnitZI1_2821_2226 passes true, false and has no LoopUnitGeneralFault. It
			// registers only the wrong-type and general-input faults.
			RegisterNodeType(EBLNodeType.LoopUnitZI1_2821_2226, Resources.NT_LoopUnitZI1_2821_2226, NodeTypeFlags.Channel, "", EBLIcon.AddressUnit);
			SetupLoopUnit(EBLNodeType.LoopUnitZI1_2821_2226, true, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitZI1_2821_2226, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitZI1_2821_2226, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			// LoopUnitMCP_2333 registers EBLEvent.LoopGeneralFault where MCP_3333 registers
			// LoopUnitGeneralFault. The ADB master, AUT_ZI and AUT_MCP also register
			// LoopGeneralFault.
			RegisterNodeType(EBLNodeType.LoopUnitMCP_2333, Resources.NT_LoopUnitMCP_2333, NodeTypeFlags.Channel, "", EBLIcon.AlarmButton);
			SetupLoopUnit(EBLNodeType.LoopUnitMCP_2333, true, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitMCP_2333, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitMCP_2333, EBLEvent.LoopGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitMCP_2333, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			RegisterNodeType(EBLNodeType.LoopUnitMCPWithIsolator4433, Resources.NT_LoopUnitMCPWithIsolator_4433, NodeTypeFlags.Channel, "", EBLIcon.AlarmButton);
			SetupLoopUnit(EBLNodeType.LoopUnitMCPWithIsolator4433, true, false);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitMCPWithIsolator4433);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitMCPWithIsolator4433, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitMCPWithIsolator4433, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitMCPWithIsolator4433, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			// LoopUnitAHD_2340_2341 has the TimeConditionalBase flag yet passes true, false to
			// SetupLoopUnit. It is the only time-conditional type with that combination.
			RegisterNodeType(EBLNodeType.LoopUnitAHD_2340_2341, Resources.NT_LoopUnitAHD_2340_2341, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.HeatSensor);
			SetupLoopUnit(EBLNodeType.LoopUnitAHD_2340_2341, true, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAHD_2340_2341, EBLEvent.LoopUnitWrongTypeFault);
			// The ADB master and slave both pass true, false, and only the master registers
			// events. Every type whose name ends in _Slave registers no events.
			RegisterNodeType(EBLNodeType.LoopUnitADB_2330_Master, Resources.NT_LoopUnitADB_2330_Master, NodeTypeFlags.Channel, "", EBLIcon.AddressBus);
			SetupLoopUnit(EBLNodeType.LoopUnitADB_2330_Master, true, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitADB_2330_Master, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitADB_2330_Master, EBLEvent.LoopGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitADB_2330_Master, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			RegisterNodeType(EBLNodeType.LoopUnitADB_2330_Slave, Resources.NT_LoopUnitADB_2330_Slave, NodeTypeFlags.Channel, "", EBLIcon.AddressBus);
			SetupLoopUnit(EBLNodeType.LoopUnitADB_2330_Slave, true, false);
			// The 2210 master types carry the TimeConditionalBase flag and pass true, true. Their
			// _Slave types use only the Channel flag and pass true, false.
			RegisterNodeType(EBLNodeType.LoopUnitOPT_2210_Master, Resources.NT_LoopUnitOPT_2210, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.SmokeSensor);
			SetupLoopUnit(EBLNodeType.LoopUnitOPT_2210_Master, true, true);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitOPT_2210_Master, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitOPT_2210_Master, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitOPT_2210_Master, EBLEvent.ServiceSignal);
			RegisterNodeType(EBLNodeType.LoopUnitOPT_2210_Slave, Resources.NT_LoopUnitOPT_2210_Slave, NodeTypeFlags.Channel, "", EBLIcon.SmokeSensor);
			SetupLoopUnit(EBLNodeType.LoopUnitOPT_2210_Slave, true, false);
			RegisterNodeType(EBLNodeType.LoopUnitION_2210_Master, Resources.NT_LoopUnitION_2210, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.SmokeSensor);
			SetupLoopUnit(EBLNodeType.LoopUnitION_2210_Master, true, true);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitION_2210_Master, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitION_2210_Master, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitION_2210_Master, EBLEvent.ServiceSignal);
			RegisterNodeType(EBLNodeType.LoopUnitION_2210_Slave, Resources.NT_LoopUnitION_2210_Slave, NodeTypeFlags.Channel, "", EBLIcon.SmokeSensor);
			SetupLoopUnit(EBLNodeType.LoopUnitION_2210_Slave, true, false);
			// AUT_Sensor registers LoopUnitDoubleAddressFault and no LoopUnitWrongTypeFault, and
			// AUT_ZI and AUT_MCP do the same.
			RegisterNodeType(EBLNodeType.LoopUnitAUT_Sensor, Resources.NT_LoopUnitAUT_SENSOR, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.SmokeSensor);
			SetupLoopUnit(EBLNodeType.LoopUnitAUT_Sensor, true, true);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAUT_Sensor, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAUT_Sensor, EBLEvent.LoopUnitDoubleAddressFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAUT_Sensor, EBLEvent.ServiceSignal);
			RegisterNodeType(EBLNodeType.LoopUnitAUT_ZI, Resources.NT_LoopUnitAUT_ZI1, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.AddressUnit);
			SetupLoopUnit(EBLNodeType.LoopUnitAUT_ZI, true, true);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAUT_ZI, EBLEvent.LoopUnitDoubleAddressFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAUT_ZI, EBLEvent.LoopGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAUT_ZI, EBLEvent.ServiceSignal);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAUT_ZI, EBLEvent.LoopUnitGeneralInputLoopUnitFault);
			RegisterNodeType(EBLNodeType.LoopUnitAUT_MCP, Resources.NT_LoopUnitAUT_MCP, NodeTypeFlags.Channel, "", EBLIcon.AlarmButton);
			SetupLoopUnit(EBLNodeType.LoopUnitAUT_MCP, true, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAUT_MCP, EBLEvent.LoopUnitDoubleAddressFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAUT_MCP, EBLEvent.LoopGeneralFault);
			// The sounder units ASI_3377, ASB_3378_3379 and ASB_4479 pass false, false and
			// register only the general and wrong-type faults.
			RegisterNodeType(EBLNodeType.LoopUnitASI_3377, Resources.NT_LoopUnitASI_3377, NodeTypeFlags.Channel, "", EBLIcon.SounderOutput);
			SetupLoopUnit(EBLNodeType.LoopUnitASI_3377, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitASI_3377, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitASI_3377, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeType(EBLNodeType.LoopUnitASB_3378_3379, Resources.NT_LoopUnitASB_3378, NodeTypeFlags.Channel, "", EBLIcon.SounderBus);
			SetupLoopUnit(EBLNodeType.LoopUnitASB_3378_3379, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitASB_3378_3379, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitASB_3378_3379, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeType(EBLNodeType.LoopUnitASB_4479, Resources.NT_LoopUnitASB_4479, NodeTypeFlags.Channel, "", EBLIcon.SounderBus);
			SetupLoopUnit(EBLNodeType.LoopUnitASB_4479, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitASB_4479, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitASB_4479, EBLEvent.LoopUnitWrongTypeFault);
			// LoopUnitEPS_3366 is the only type that registers LoopUnitPowerOutFault. Like
			// LoopUnitEPS_4466, it also registers SupervisedOutputFault and OutputFuseFault, the
			// same members that VoltageOutput uses.
			RegisterNodeType(EBLNodeType.LoopUnitEPS_3366, Resources.NT_LoopUnitEPS_3366, NodeTypeFlags.Channel, "", EBLIcon.PowerUnit);
			SetupLoopUnit(EBLNodeType.LoopUnitEPS_3366, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.LoopUnitBatteryFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.LoopUnitMainsFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.LoopUnitEarthFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.ChargeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.LoopUnitPowerOutFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.LoopUnitLowVoltageFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.SupervisedOutputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.OutputFuseFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.LoopUnitOutputLoopUnitFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_3366, EBLEvent.LoopUnitLowBatteryCapacityFault);
			// LoopUnitEPS_4466 has no LoopUnitPowerOutFault. It adds the per-output
			// Output0FuseFault and Output1FuseFault, LED indication support and
			// LoopUnitTemperatureLoopUnitFault.
			RegisterNodeType(EBLNodeType.LoopUnitEPS_4466, Resources.NT_LoopUnitEPS_4466, NodeTypeFlags.Channel, "", EBLIcon.PowerUnit);
			SetupLoopUnit(EBLNodeType.LoopUnitEPS_4466, false, false);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitEPS_4466);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.LoopUnitBatteryFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.LoopUnitMainsFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.LoopUnitEarthFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.ChargeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.LoopUnitLowVoltageFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.SupervisedOutputFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.OutputFuseFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.Output0FuseFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.Output1FuseFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.LoopUnitOutputLoopUnitFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.LoopUnitLowBatteryCapacityFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEPS_4466, EBLEvent.LoopUnitTemperatureLoopUnitFault);
			// The analog output unit combines mains, low-voltage and output faults with LED
			// indication support, but registers no battery faults.
			RegisterNodeType(EBLNodeType.LoopUnitAOU_4464_4364_3364, Resources.NT_LoopUnitAOU_3364, NodeTypeFlags.Channel, "", EBLIcon.AnalogOutputUnit);
			SetupLoopUnit(EBLNodeType.LoopUnitAOU_4464_4364_3364, false, false);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitAOU_4464_4364_3364);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAOU_4464_4364_3364, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAOU_4464_4364_3364, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAOU_4464_4364_3364, EBLEvent.LoopUnitMainsFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAOU_4464_4364_3364, EBLEvent.LoopUnitLowVoltageFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAOU_4464_4364_3364, EBLEvent.LoopUnitOutputLoopUnitFault);
			// LoopUnitAAFC and LoopUnitWireLessLAAU_4645 share the wrong-type and general faults.
			// The wireless one adds the detector-removed and battery faults but gets no LED
			// indication support.
			RegisterNodeType(EBLNodeType.LoopUnitAAFC, Resources.NT_LoopUnitAAFC, NodeTypeFlags.Channel, "", EBLIcon.AlarmStorage);
			SetupLoopUnit(EBLNodeType.LoopUnitAAFC, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAAFC, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAAFC, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeType(EBLNodeType.LoopUnitWireLessLAAU_4645, Resources.NT_LoopUnitWireLessLAAU_4645, NodeTypeFlags.Channel, "", EBLIcon.AlarmStorageWireless);
			SetupLoopUnit(EBLNodeType.LoopUnitWireLessLAAU_4645, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWireLessLAAU_4645, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWireLessLAAU_4645, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWireLessLAAU_4645, EBLEvent.LoopUnitDetectorRemovedFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWireLessLAAU_4645, EBLEvent.LoopUnitBatteryFault);
			// The 4380_4480 beacon, the 4381 visual alarm device and the 4482 beacon with siren
			// each register the general, wrong-type and low-voltage faults. The enhanced light
			// indicator that follows registers no low-voltage fault.
			RegisterNodeType(EBLNodeType.LoopUnitAddressableBeacon4380_4480, Resources.NT_LoopUnitAddressableBeacon4380_4480, NodeTypeFlags.Channel, "", EBLIcon.AddressableBeacon4480);
			SetupLoopUnit(EBLNodeType.LoopUnitAddressableBeacon4380_4480, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAddressableBeacon4380_4480, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAddressableBeacon4380_4480, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAddressableBeacon4380_4480, EBLEvent.LoopUnitLowVoltageFault);
			RegisterNodeType(EBLNodeType.LoopUnitVisualAlarmDevice4381, Resources.NT_LoopUnitVisualAlarmDevice4381, NodeTypeFlags.Channel, "", EBLIcon.AddressableBeacon4480);
			SetupLoopUnit(EBLNodeType.LoopUnitVisualAlarmDevice4381, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitVisualAlarmDevice4381, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitVisualAlarmDevice4381, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitVisualAlarmDevice4381, EBLEvent.LoopUnitLowVoltageFault);
			RegisterNodeType(EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482, Resources.NT_LoopUnitAddressableBeaconWithSiren_4482, NodeTypeFlags.Channel, "", EBLIcon.AddressableBeacon4482);
			SetupLoopUnit(EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482, EBLEvent.LoopUnitLowVoltageFault);
			RegisterNodeType(EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418, Resources.NT_LoopUnitAddressableBeacon4383, NodeTypeFlags.Channel, "", EBLIcon.AddressableBeacon);
			SetupLoopUnit(EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418, EBLEvent.LoopUnitWrongTypeFault);
			// The wireless base station registers only the general and wrong-type faults and gets
			// no LED support.
			RegisterNodeType(EBLNodeType.LoopUnitWirelessBaseStation, Resources.NT_LoopUnitWirelessBaseStation_4620, NodeTypeFlags.Channel, "", EBLIcon.WirelessBaseStation_4620);
			SetupLoopUnit(EBLNodeType.LoopUnitWirelessBaseStation, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessBaseStation, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessBaseStation, EBLEvent.LoopUnitWrongTypeFault);
			// LoopUnitWirelessSmokeDetector passes true, false and has no TimeConditionalBase
			// flag, unlike the wired smoke sensors. It registers battery, low-capacity,
			// temperature and detector-removed faults.
			RegisterNodeType(EBLNodeType.LoopUnitWirelessSmokeDetector, Resources.NT_LoopUnitWirelessSmokeDetector_4611, NodeTypeFlags.Channel, "", EBLIcon.WirelessSmokeDetector_4611);
			SetupLoopUnit(EBLNodeType.LoopUnitWirelessSmokeDetector, true, false);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitWirelessSmokeDetector);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessSmokeDetector, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessSmokeDetector, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessSmokeDetector, EBLEvent.LoopUnitDetectorRemovedFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessSmokeDetector, EBLEvent.LoopUnitBatteryFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessSmokeDetector, EBLEvent.LoopUnitLowBatteryCapacityFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitWirelessSmokeDetector, EBLEvent.LoopUnitTemperatureLoopUnitFault);
			// LoopUnitCODetector4402 follows the 4401 sensor pattern: the TimeConditionalBase
			// flag, true, true, LED support and ServiceSignal.
			RegisterNodeType(EBLNodeType.LoopUnitCODetector4402, Resources.NT_LoopUnitCODetector4402, NodeTypeFlags.Channel | NodeTypeFlags.TimeConditionalBase, "", EBLIcon.CODetector4402);
			SetupLoopUnit(EBLNodeType.LoopUnitCODetector4402, true, true);
			SetupLoopUnitLedIndicationSupport(EBLNodeType.LoopUnitCODetector4402);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitCODetector4402, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitCODetector4402, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitCODetector4402, EBLEvent.ServiceSignal);
			// The Aspect units pass true, false and add a calibration fault, an Aspect-specific
			// fault and ServiceSignal. All three Aspect types use the AspectLazeer icon, and the
			// _Slave type registers no events.
			RegisterNodeType(EBLNodeType.LoopUnitAspectLazeer, Resources.NT_LoopUnitAspectLazeer, NodeTypeFlags.Channel, "", EBLIcon.AspectLazeer);
			SetupLoopUnit(EBLNodeType.LoopUnitAspectLazeer, true, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAspectLazeer, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAspectLazeer, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAspectLazeer, EBLEvent.LoopUnitAspectNotCalibratedFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAspectLazeer, EBLEvent.LoopUnitGeneralAspectFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAspectLazeer, EBLEvent.ServiceSignal);
			RegisterNodeType(EBLNodeType.LoopUnitAspectNitroGrizzle, Resources.NT_LoopUnitAspectNitroGrizzle, NodeTypeFlags.Channel, "", EBLIcon.AspectLazeer);
			SetupLoopUnit(EBLNodeType.LoopUnitAspectNitroGrizzle, true, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAspectNitroGrizzle, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAspectNitroGrizzle, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAspectNitroGrizzle, EBLEvent.LoopUnitAspectNotCalibratedFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAspectNitroGrizzle, EBLEvent.LoopUnitGeneralAspectFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAspectNitroGrizzle, EBLEvent.ServiceSignal);
			RegisterNodeType(EBLNodeType.LoopUnitAspectNitroGrizzle_Slave, Resources.NT_LoopUnitAspectNitroGrizzle_Slave, NodeTypeFlags.Channel, "", EBLIcon.AspectLazeer);
			SetupLoopUnit(EBLNodeType.LoopUnitAspectNitroGrizzle_Slave, true, false);
			// The three exit-light types pass false, false and register only the general and
			// wrong-type faults. ExitLightsTechnicalWarning is registered on Input, not on them.
			RegisterNodeType(EBLNodeType.LoopUnitExitLight_MXE, Resources.NT_LoopUnitExitLight_MXE, NodeTypeFlags.Channel, "", EBLIcon.ExitLight_MXE);
			SetupLoopUnit(EBLNodeType.LoopUnitExitLight_MXE, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitExitLight_MXE, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitExitLight_MXE, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeType(EBLNodeType.LoopUnitExitLight_MXER, Resources.NT_LoopUnitExitLight_MXER, NodeTypeFlags.Channel, "", EBLIcon.ExitLight_MXER);
			SetupLoopUnit(EBLNodeType.LoopUnitExitLight_MXER, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitExitLight_MXER, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitExitLight_MXER, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeType(EBLNodeType.LoopUnitExitLight_MXL, Resources.NT_LoopUnitExitLight_MXL, NodeTypeFlags.Channel, "", EBLIcon.ExitLight_MXL);
			SetupLoopUnit(EBLNodeType.LoopUnitExitLight_MXL, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitExitLight_MXL, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitExitLight_MXL, EBLEvent.LoopUnitWrongTypeFault);
			// The siren with isolator registers LoopUnitLowVoltageFault, like the beacons.
			// LoopUnit_AddressableVoltageOutput_4471 uses the SounderOutput icon, as ASI_3377
			// does, and registers only the general and wrong-type faults.
			RegisterNodeType(EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487, Resources.NT_LoopUnitAddressableSirenWithIsolator4477_4487, NodeTypeFlags.Channel, "", EBLIcon.SounderOutput4487);
			SetupLoopUnit(EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487, EBLEvent.LoopUnitWrongTypeFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487, EBLEvent.LoopUnitLowVoltageFault);
			RegisterNodeType(EBLNodeType.LoopUnit_AddressableVoltageOutput_4471, Resources.NT_LoopUnit_AddressableVoltageOutput_4471, NodeTypeFlags.Channel, "", EBLIcon.SounderOutput);
			SetupLoopUnit(EBLNodeType.LoopUnit_AddressableVoltageOutput_4471, false, false);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnit_AddressableVoltageOutput_4471, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnit_AddressableVoltageOutput_4471, EBLEvent.LoopUnitWrongTypeFault);
			// LoopUnitGeneralDetector is the last type registered. It passes true, true like the
			// time-conditional sensors but has only the Channel flag, and it gets neither LED
			// support nor ServiceSignal.
			RegisterNodeType(EBLNodeType.LoopUnitGeneralDetector, Resources.NT_LoopUnitGeneralDetector, NodeTypeFlags.Channel, "", EBLIcon.GeneralDetector);
			SetupLoopUnit(EBLNodeType.LoopUnitGeneralDetector, true, true);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitGeneralDetector, EBLEvent.LoopUnitGeneralFault);
			RegisterNodeTypeEvent(EBLNodeType.LoopUnitGeneralDetector, EBLEvent.LoopUnitWrongTypeFault);
		}
	}
}
