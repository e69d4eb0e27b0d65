/*
 * Builds this device's default alarm setup in one private method that runs in two passes. The
 * first pass pairs EBL events with GlobalAlarmType categories through
 * RegisterDefaultEventAlarmType, grouped under banner comments by hardware area. The second pass
 * calls RegisterDefaultTermTemplateConfig once per node-type and event pair. Each of those calls
 * passes TermComparator.EqualTo and that same event's DefaultValue as the compared value. Events
 * come either from this device's own table through GetEvent or from the shared reserved set
 * through MainDB.Events.GetReservedEvent. Each lookup's result is dereferenced for DefaultValue,
 * so a lookup that returned null would throw before registration.
 */
using System;
using Solrovia.Unison.Abstractions.Enums;
using WELNETEC.DataAccessLayer;

namespace WELNETEC.Devices.EBL
{
    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        #region Event Alarms
        /// <summary>
        /// Private and parameterless, so every pairing below is fixed in code and identical for
        /// every EBLDevice instance. Calls run strictly top to bottom, and all event-to-category
        /// pairings come before any term template. Adding a member to EBLEvent does not register it
        /// anywhere. An event not listed here gets no default alarm type from this method, so new
        /// panel events need an explicit line in the matching group.
        /// </summary>
        private void SetupDefaultEventAlarmTypes()
        {
            /******************************/
            /**       HIGH LEVEL         **/
            /******************************/

            RegisterDefaultEventAlarmType(EBLEvent.AlarmAlertAnnouniciation, GlobalAlarmType.AlertAnnunciation);
            // AlarmDependent gets its own DependentAction category rather than sharing one with
            // the fire or warning events, so consumers that filter by GlobalAlarmType can pick it
            // out without looking at the event itself.
            RegisterDefaultEventAlarmType(EBLEvent.AlarmDependent, GlobalAlarmType.DependentAction);
            // This line and UnknownNodeFireAlarm further down are the only two events in this
            // method given GlobalAlarmType.Fire. Changing either one changes which panel events
            // are reported in the fire category.
            RegisterDefaultEventAlarmType(EBLEvent.AlarmFire, GlobalAlarmType.Fire);
            // AlarmHeavy maps to GlobalAlarmType.FaultAlarm, which is a different member from the
            // plain Fault used by every hardware fault below. Keep the two apart when moving
            // events between categories.
            RegisterDefaultEventAlarmType(EBLEvent.AlarmHeavy, GlobalAlarmType.FaultAlarm);
            // AlarmPrewarning is the first of three events that share PreWarning. The other two
            // are AlarmSmokeWarning and AlarmDelayed on the next two lines.
            RegisterDefaultEventAlarmType(EBLEvent.AlarmPrewarning, GlobalAlarmType.PreWarning);
            // Smoke warnings are not given a category of their own. Code grouping by
            // GlobalAlarmType sees them exactly like a prewarning and must inspect the event to
            // tell them apart.
            RegisterDefaultEventAlarmType(EBLEvent.AlarmSmokeWarning, GlobalAlarmType.PreWarning);
            // AlarmDelayed also goes to PreWarning rather than Fire. A delayed alarm therefore
            // lands in the warning category under these defaults.
            RegisterDefaultEventAlarmType(EBLEvent.AlarmDelayed, GlobalAlarmType.PreWarning);

            /******************************/
            /**       CONTROL UNIT       **/
            /******************************/

            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitEarthMinusFault, GlobalAlarmType.Fault);
            // RegisterDefaultEventAlarmType takes no node type, so a banner such as CONTROL UNIT
            // only groups the lines for reading and has no effect on registration. The minus and
            // plus earth faults are separate events, and each needs its own line to be
            // categorised.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitEarthPlusFault, GlobalAlarmType.Fault);
            // The external fuse and external power supply faults are separate events from the main
            // supply faults further down, and each is registered on its own.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitExternalFuseFault, GlobalAlarmType.Fault);
            // This event has PWS in its name, and the same abbreviation appears in
            // ControlUnitLowMainPWSFault; both are mapped to Fault.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitExternalPWSFault, GlobalAlarmType.Fault);
            // The high-current fault of the control unit is distinct from LoopHighCurrentFault in
            // the loop group, so each must be listed for its own source.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitHighCurrentFault, GlobalAlarmType.Fault);
            // Like every line from here to the end of this group, this maps to
            // GlobalAlarmType.Fault; only the event identifier differs from line to line.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitIncompatibleFault, GlobalAlarmType.Fault);
            // The inter-communication fault is a Fault here, unlike the two communication errors
            // near the end of the list that are registered as TechnicalWarning.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitInterComFault, GlobalAlarmType.Fault);
            // Battery capacity and a missing battery are separate events (see ControlUnitNoBattery
            // a few lines down), and both are categorised as Fault.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitLowBatteryCapacityFault, GlobalAlarmType.Fault);
            // The low main supply event sits next to ControlUnitMainsFault further down; the two
            // remain separate events with the same category.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitLowMainPWSFault, GlobalAlarmType.Fault);
            // Low system voltage is registered here even though its name lacks the Fault suffix.
            // The suffix plays no part in which category is chosen.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitLowSystemVoltage, GlobalAlarmType.Fault);
            // ControlUnitMainsFault has a loop-unit counterpart, LoopUnitMainsFault, in the loop
            // unit group; both map to Fault.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitMainsFault, GlobalAlarmType.Fault);
            // ControlUnitNoBattery is categorised as Fault, just as a low-capacity battery is.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitNoBattery, GlobalAlarmType.Fault);
            // A program fault in the control unit is placed in the same Fault category as the
            // hardware faults around it.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitProgramFault, GlobalAlarmType.Fault);
            // ControlUnitRestartFault is a Fault here, and it is used again as the event of the
            // ControlUnit term template just after this list, where it is paired with
            // GlobalAlarmType.Restart. Renaming or removing it affects both registrations.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitRestartFault, GlobalAlarmType.Fault);
            // The acknowledgement fault is kept as its own event; like its neighbours it is mapped
            // to Fault.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitTLONAckFault, GlobalAlarmType.Fault);
            // The mixed network cables fault has a display-unit counterpart two lines down; both
            // are categorised as Fault.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitNetworkCablesMixedFault, GlobalAlarmType.Fault);
            // The ATR fuse fault is listed separately from the external and loop fuse faults and
            // gets the same category.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitATRFuseFault, GlobalAlarmType.Fault);
            // Board 1590 has two fault events, this one and ControlUnitSecondBoard1590Fault; each
            // is registered on its own line.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitBoard1590Fault, GlobalAlarmType.Fault);
            // The display unit cable fault is raised under the control unit prefix, unlike the
            // DisplayUnit events grouped further down, and both sets map to Fault.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitDisplayUnitCablesMixedFault, GlobalAlarmType.Fault);
            // Primary and secondary network performance are separate events, so each network's
            // low-performance condition is categorised independently.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitLowPerformancePrimaryNetwork, GlobalAlarmType.Fault);
            // Secondary counterpart of the line above, with the same Fault category.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitLowPerformanceSecondaryNetwork, GlobalAlarmType.Fault);
            // Wrong connections are split by primary and secondary network in the same way as the
            // performance events just above.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitWrongPrimaryNetworkConnections, GlobalAlarmType.Fault);
            // Secondary counterpart of the wrong-connections event on the previous line.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitWrongSecondaryNetworkConnections, GlobalAlarmType.Fault);
            // The external power supply's delayed battery and delayed mains inputs are separate
            // events, each mapped to Fault.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitExternalPowerSupplyDelayedBatteryFaultInput, GlobalAlarmType.Fault);
            // Mains counterpart of the delayed battery input registered on the line above.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitExternalPowerSupplyDelayedMainsFaultInput, GlobalAlarmType.Fault);
            // The extinguishing system fault reported by the control unit is separate from the
            // expander board extinguisher events below.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitExtinguishingSystemFault, GlobalAlarmType.Fault);
            // The routing equipment fault for fault warnings gets the plain Fault category, not
            // FaultAlarm.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitFaultWarningRoutingEquipmentFault, GlobalAlarmType.Fault);
            // The silence switch fault is categorised with the other control unit hardware faults.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitFBSilenceSwitchFault, GlobalAlarmType.Fault);
            // This starts a run of MMI-related events: a CRC fault here and a lost connection two
            // lines down. Both are Fault.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitMMICRCFault, GlobalAlarmType.Fault);
            // A lost connection to EBLTalk is treated as a Fault, like the lost MMI connection on
            // the next line.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitNoConnectionWithEBLTalkFault, GlobalAlarmType.Fault);
            // Connection loss to the MMI gets the same category as connection loss to EBLTalk.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitNoConnectionWithMMIFault, GlobalAlarmType.Fault);
            // The pool checksum fault joins the CRC and verify faults as Fault events of the
            // control unit.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitPoolChecksumFault, GlobalAlarmType.Fault);
            // Printer faults are registered under the control unit and map to Fault.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitPrinterFault, GlobalAlarmType.Fault);
            // The SSD-related events (production, RAM, ROM and verify) each have their own line,
            // and all map to Fault.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitProductionSSDFault, GlobalAlarmType.Fault);
            // The RTC RAM fault is kept separate from the SSD RAM fault two lines down.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitRTCRAMFault, GlobalAlarmType.Fault);
            // Second board 1590 fault; see ControlUnitBoard1590Fault earlier in this group for the
            // first.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitSecondBoard1590Fault, GlobalAlarmType.Fault);
            // SSD RAM and SSD ROM faults follow each other and share the Fault category.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitSSDRAMFault, GlobalAlarmType.Fault);
            // ROM counterpart of the SSD RAM fault just above.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitSSDROMFault, GlobalAlarmType.Fault);
            // The temperature sensor fault of the control unit is distinct from the loop unit
            // temperature fault in the loop unit group.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitTemperatureSensorFault, GlobalAlarmType.Fault);
            // The SSD verify fault completes the SSD set begun with ControlUnitProductionSSDFault.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitSSDVerifyFault, GlobalAlarmType.Fault);
            // ControlUnitRs232ComError is a Fault, whereas WebRs232ComError and
            // MasterControlUnitComError further down are TechnicalWarning. The three communication
            // errors do not share a category.
            RegisterDefaultEventAlarmType(EBLEvent.ControlUnitRs232ComError, GlobalAlarmType.Fault);

            /******************************/
            /**      EXPANDER BOARD      **/
            /******************************/

            RegisterDefaultEventAlarmType(EBLEvent.ExpBoardExtinguisherFault, GlobalAlarmType.Fault);
            // The expander board events map to Fault. The extinguisher and extinguisher wire
            // faults are separate events, so each condition is categorised on its own.
            RegisterDefaultEventAlarmType(EBLEvent.ExpBoardExtinguisherWireFault, GlobalAlarmType.Fault);
            // The expander board fuse fault is a separate event from the control unit and loop
            // fuse faults.
            RegisterDefaultEventAlarmType(EBLEvent.ExpBoardFuseFault, GlobalAlarmType.Fault);
            // A general expander board fault is registered alongside the specific ones, so both
            // the general and the specific events get a category.
            RegisterDefaultEventAlarmType(EBLEvent.ExpBoardGeneralFault, GlobalAlarmType.Fault);
            // The high voltage fault closes the expander board group; like the rest of that group
            // it is Fault.
            RegisterDefaultEventAlarmType(EBLEvent.ExpBoardHighVoltageFault, GlobalAlarmType.Fault);

            /******************************/
            /**   FAN CONTROL GROUP      **/
            /******************************/

            RegisterDefaultEventAlarmType(EBLEvent.ExternalFault, GlobalAlarmType.Fault);
            // ExternalFault sits under the fan control banner, but since no node type is passed,
            // its position has no effect on how it is registered.
            RegisterDefaultEventAlarmType(EBLEvent.FanControlGeneralFault, GlobalAlarmType.Fault);

            /******************************/
            /**     DISPLAY UNIT         **/
            /******************************/
            RegisterDefaultEventAlarmType(EBLEvent.DisplayUnitCommFault, GlobalAlarmType.Fault);
            // The display unit communication faults come as a general event plus primary and
            // secondary variants, and each is registered separately.
            RegisterDefaultEventAlarmType(EBLEvent.DisplayUnitCommPriFault, GlobalAlarmType.Fault);
            // Primary variant of the display unit communication fault.
            RegisterDefaultEventAlarmType(EBLEvent.DisplayUnitCommSecFault, GlobalAlarmType.Fault);
            // Secondary variant, which pairs with the primary one on the previous line.
            RegisterDefaultEventAlarmType(EBLEvent.DisplayUnitGeneralFault, GlobalAlarmType.Fault);
            // A general display unit fault in the Fault category.
            RegisterDefaultEventAlarmType(EBLEvent.DisplayUnitSSDFault, GlobalAlarmType.Fault);
            // The display unit SSD fault is separate from the control unit SSD events registered
            // earlier.
            RegisterDefaultEventAlarmType(EBLEvent.DisplayUnitSupplyPriFault, GlobalAlarmType.Fault);
            // Supply faults are split by primary and secondary in the same way as the
            // communication faults above.
            RegisterDefaultEventAlarmType(EBLEvent.DisplayUnitSupplySecFault, GlobalAlarmType.Fault);

            /******************************/
            /**     INTERLOCKING         **/
            /******************************/
            RegisterDefaultEventAlarmType(EBLEvent.InterlockingFault, GlobalAlarmType.Fault);

            /******************************/
            /**           I/O            **/
            /******************************/

            RegisterDefaultEventAlarmType(EBLEvent.IOMatrixGeneralFault, GlobalAlarmType.Fault);
            // The I/O matrix no-reply and wrong-type faults mirror the loop unit events of the
            // same kind. Each list needs its own lines because the events are distinct.
            RegisterDefaultEventAlarmType(EBLEvent.IOMatrixNoReplyFault, GlobalAlarmType.Fault);
            // Wrong-type fault for the I/O matrix; compare LoopUnitWrongTypeFault in the loop unit
            // group.
            RegisterDefaultEventAlarmType(EBLEvent.IOMatrixWrongTypeFault, GlobalAlarmType.Fault);

            /******************************/
            /**          LOOPNMAST       **/
            /******************************/

            RegisterDefaultEventAlarmType(EBLEvent.LoopShortCircuitInternalFault, GlobalAlarmType.Fault);
            // Loop faults from here on map to Fault. The internal short circuit event on the line
            // above and LoopShortCircuitFault further down are separate, and both are listed.
            RegisterDefaultEventAlarmType(EBLEvent.LoopCutOffFault, GlobalAlarmType.Fault);
            // The loop fuse fault is independent of the other fuse events in this method.
            RegisterDefaultEventAlarmType(EBLEvent.LoopFuseFault, GlobalAlarmType.Fault);
            // A general loop fault, registered in addition to the specific loop conditions.
            RegisterDefaultEventAlarmType(EBLEvent.LoopGeneralFault, GlobalAlarmType.Fault);
            // High current on the loop is its own event, apart from ControlUnitHighCurrentFault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopHighCurrentFault, GlobalAlarmType.Fault);
            // The high resistance fault follows the same Fault mapping as the other loop line
            // conditions.
            RegisterDefaultEventAlarmType(EBLEvent.LoopHighResistantFault, GlobalAlarmType.Fault);
            // A mixed-loop fault; it is categorised as Fault with no special handling.
            RegisterDefaultEventAlarmType(EBLEvent.LoopLCMixedFault, GlobalAlarmType.Fault);
            // The plain short circuit fault, distinct from the internal and isolator short circuit
            // events elsewhere in the list.
            RegisterDefaultEventAlarmType(EBLEvent.LoopShortCircuitFault, GlobalAlarmType.Fault);
            // The 2235 identification fault closes the loop group and is categorised as Fault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnit2235IdFault, GlobalAlarmType.Fault);

            /******************************/
            /**      LOOPNMAST UNITS     **/
            /******************************/

            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitAlarmInputFault, GlobalAlarmType.Fault);
            // The loop unit events all map to Fault. Battery presence and low battery capacity are
            // separate events, just as they are for the control unit.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitBatteryFault, GlobalAlarmType.Fault);
            // Low battery capacity at a loop unit; compare ControlUnitLowBatteryCapacityFault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitLowBatteryCapacityFault, GlobalAlarmType.Fault);
            // Temperature fault at a loop unit, kept apart from ControlUnitTemperatureSensorFault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitTemperatureLoopUnitFault, GlobalAlarmType.Fault);
            // ChargeFault has no LoopUnit prefix but is registered in this group; because no node
            // type is passed, its placement does not matter.
            RegisterDefaultEventAlarmType(EBLEvent.ChargeFault, GlobalAlarmType.Fault);
            // A double address on the loop is categorised as Fault like the other loop unit
            // conditions.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitDoubleAddressFault, GlobalAlarmType.Fault);
            // A loop unit earth fault is a single event, unlike the control unit's minus and plus
            // earth faults.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitEarthFault, GlobalAlarmType.Fault);
            // The loop unit fuse fault joins the control unit, loop and expander fuse events, each
            // registered separately.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitFuseFault, GlobalAlarmType.Fault);
            // A general loop unit fault, registered alongside the specific ones.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitGeneralFault, GlobalAlarmType.Fault);
            // A low voltage condition at a loop unit maps to Fault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitLowVoltageFault, GlobalAlarmType.Fault);
            // The loop unit mains fault; compare ControlUnitMainsFault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitMainsFault, GlobalAlarmType.Fault);
            // A loop unit that does not reply is categorised as Fault, matching
            // IOMatrixNoReplyFault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitNoReplyFault, GlobalAlarmType.Fault);
            // A power-out condition at a loop unit is another Fault event.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitPowerOutFault, GlobalAlarmType.Fault);
            // A wrong-type loop unit, paired in meaning with IOMatrixWrongTypeFault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitWrongTypeFault, GlobalAlarmType.Fault);
            // A removed detector is reported as a Fault, not as a warning category.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitDetectorRemovedFault, GlobalAlarmType.Fault);
            // Faults of general inputs and outputs on loop units are separate events, each with
            // its own line.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitGeneralInputLoopUnitFault, GlobalAlarmType.Fault);
            // The output counterpart of the input fault registered just above.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitOutputLoopUnitFault, GlobalAlarmType.Fault);

            /******************************/
            /**   OUTPUT/OUTPUT GROUP    **/
            /******************************/

            RegisterDefaultEventAlarmType(EBLEvent.SupervisedOutputFault, GlobalAlarmType.Fault);
            // The output faults map to Fault. Output0 and Output1 have their own fuse events in
            // addition to the general OutputFuseFault, so all three are listed.
            RegisterDefaultEventAlarmType(EBLEvent.OutputFuseFault, GlobalAlarmType.Fault);
            // Fuse fault for output 0.
            RegisterDefaultEventAlarmType(EBLEvent.Output0FuseFault, GlobalAlarmType.Fault);
            // Fuse fault for output 1, kept separate from output 0.
            RegisterDefaultEventAlarmType(EBLEvent.Output1FuseFault, GlobalAlarmType.Fault);

            // The key cabinet fault is standalone and categorised as Fault.
            RegisterDefaultEventAlarmType(EBLEvent.KeyCabinetFault, GlobalAlarmType.Fault);

            // The second and last event in this method given GlobalAlarmType.Fire. A fire alarm
            // from an unknown node is still reported in the fire category.
            RegisterDefaultEventAlarmType(EBLEvent.UnknownNodeFireAlarm, GlobalAlarmType.Fire);

            // ServiceSignal maps to the category of the same name. ExitLightsTechnicalWarning
            // further down is the only other event placed there.
            RegisterDefaultEventAlarmType(EBLEvent.ServiceSignal, GlobalAlarmType.ServiceSignal);

            // NMAST expansion board no-reply and wrong-type faults follow the same pairing as the
            // loop unit and I/O matrix ones.
            RegisterDefaultEventAlarmType(EBLEvent.NMASTExpansionBoardNoReplyFault, GlobalAlarmType.Fault);

            // Wrong-type counterpart of the NMAST expansion board no-reply fault.
            RegisterDefaultEventAlarmType(EBLEvent.NMASTExpansionBoardWrongTypeFault, GlobalAlarmType.Fault);

            // WebRs232ComError is the first of three events mapped to TechnicalWarning, unlike
            // ControlUnitRs232ComError, which is a Fault.
            RegisterDefaultEventAlarmType(EBLEvent.WebRs232ComError, GlobalAlarmType.TechnicalWarning);

            // The second TechnicalWarning event. The third is WarningSystemPartlyDisabled at the
            // end of this list.
            RegisterDefaultEventAlarmType(EBLEvent.MasterControlUnitComError, GlobalAlarmType.TechnicalWarning);

            // Supervised input faults on the loop map to Fault, as do the zone line and
            // control-unit alarm input faults that follow.
            RegisterDefaultEventAlarmType(EBLEvent.LoopSupervisedInputFault, GlobalAlarmType.Fault);

            // The zone line input fault is categorised as Fault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopZoneLineInputFault, GlobalAlarmType.Fault);

            // Fault on an input carrying an alarm from the control unit; it maps to Fault like the
            // input faults around it.
            RegisterDefaultEventAlarmType(EBLEvent.LoopAlarmFromCUInputFault, GlobalAlarmType.Fault);

            // The wrong ALFA id fault is another loop unit condition mapped to Fault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitWrongALFAIdLoopUnitFault, GlobalAlarmType.Fault);

            // InputFault carries no loop prefix and is registered as Fault.
            RegisterDefaultEventAlarmType(EBLEvent.InputFault, GlobalAlarmType.Fault);

            // A several-fault condition on the loop is given the same Fault category as a single
            // fault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopSeveralFault, GlobalAlarmType.Fault);

            // The isolator short circuit is separate from the plain and internal short circuit
            // events and is also Fault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopShortCircuitIsolatorFault, GlobalAlarmType.Fault);

            // The event named TechnicalWarning maps to GlobalAlarmType.TechnicalAlarm, not
            // TechnicalWarning, so the event name and the category name differ here.
            RegisterDefaultEventAlarmType(EBLEvent.TechnicalWarning, GlobalAlarmType.TechnicalAlarm);
            // ExitLightsTechnicalWarning goes to ServiceSignal rather than either technical
            // category, which places it with the ServiceSignal event.
            RegisterDefaultEventAlarmType(EBLEvent.ExitLightsTechnicalWarning, GlobalAlarmType.ServiceSignal);
            // The aspect-related loop unit faults map to Fault, with the not-calibrated case
            // listed separately on the next line.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitGeneralAspectFault, GlobalAlarmType.Fault);
            // A not-calibrated aspect is registered apart from the general aspect fault.
            RegisterDefaultEventAlarmType(EBLEvent.LoopUnitAspectNotCalibratedFault, GlobalAlarmType.Fault);

            // This is the last pairing of the first pass and the third TechnicalWarning event.
            // Term templates start after it.
            RegisterDefaultEventAlarmType(EBLEvent.WarningSystemPartlyDisabled, GlobalAlarmType.TechnicalWarning);

            /******************************/
            /**       CONTROL UNIT       **/
            /******************************/


            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.ControlUnit), GetEvent(EBLEvent.ControlUnitRestartFault),
                GlobalAlarmType.Restart, TermComparator.EqualTo, GetEvent(EBLEvent.ControlUnitRestartFault).DefaultValue, 0, 0, true, true);

            /******************************/
            /**      SYSTEM TEMPLATES    **/
            /******************************/


            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.Zone), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Zone gets three templates: DisabledDisabled and Enabled from the shared reserved
            // set, and ZoneInTestMode from this device's events. Each call fetches its event
            // twice, once as the event argument and once for DefaultValue, so both fetches must
            // name the same event or the template will compare against another event's default.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.Zone), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true, null);

            // GetEvent resolves an EBLEvent from this device's own table, unlike GetReservedEvent.
            // This call ends after the second true, leaving out the optional last argument.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.Zone), GetEvent(EBLEvent.ZoneInTestMode),
                null, TermComparator.EqualTo, GetEvent(EBLEvent.ZoneInTestMode).DefaultValue, 0, 0, true, true);

            /******************************/
            /**        LOOP NMAST        **/
            /******************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopNMast), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // The Enabled call for LoopNMast leaves out the last argument, while its
            // DisabledDisabled call above passes null explicitly. This split recurs in many of the
            // blocks that follow.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopNMast), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /******************************/
            /**         LOOP AUT         **/
            /******************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopAUT), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // LoopAUT gets only the reserved DisabledDisabled and Enabled pair, with EqualTo
            // against each event's DefaultValue.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopAUT), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /******************************/
            /**          LOOPDET8          **/
            /******************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopDET8), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // LoopDET8 gets a third template after this reserved pair, built on the device event
            // LoopBlocked.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopDET8), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // LoopDET8 and LoopInput are the only node types given a LoopBlocked template in this
            // method. The value compared is LoopBlocked's own DefaultValue.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopDET8), GetEvent(EBLEvent.LoopBlocked),
                null, TermComparator.EqualTo, GetEvent(EBLEvent.LoopBlocked).DefaultValue, 0, 0, true, true);

            /******************************/
            /**          LOOP INPUT        **/
            /******************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopInput), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // LoopInput mirrors LoopDET8: a reserved DisabledDisabled and Enabled pair followed by
            // LoopBlocked.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopInput), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // Second LoopBlocked template; the event is looked up twice here as well, once for the
            // argument and once for its default.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopInput), GetEvent(EBLEvent.LoopBlocked),
                null, TermComparator.EqualTo, GetEvent(EBLEvent.LoopBlocked).DefaultValue, 0, 0, true, true);

            /******************************/
            /**          INPUT           **/
            /******************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.Input), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Input gets only the reserved pair, with no LoopBlocked template, unlike LoopInput.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.Input), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /****************************************************/
            /**          LOOP UNIT 4585 REPEATER  - 4585 UE     **/
            /****************************************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitRepeater4585), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // The repeater gets the reserved pair; its Enabled call leaves out the last argument.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitRepeater4585), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /******************************/
            /**        RELAY OUTPUT        **/
            /******************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.RelayOutput), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // RelayOutput gets the reserved DisabledDisabled and Enabled templates, compared with
            // EqualTo against their defaults.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.RelayOutput), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /******************************/
            /**        VOLTAGE OUTPUT      **/
            /******************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.VoltageOutput), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // VoltageOutput gets the same reserved pair as RelayOutput.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.VoltageOutput), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /******************************/
            /**        INTERLOCKING          **/
            /******************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.Interlocking), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Interlocking, as a node type, gets the reserved pair; the InterlockingFault event
            // registered earlier is not used in a template.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.Interlocking), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /******************************************/
            /**    SYSTEM TEMPLATES - Device Type     **/
            /******************************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeControl), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // The device-type node types each get the reserved pair. DeviceTypeControl comes
            // first, and the DisabledDisabled call passes null explicitly.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeControl), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // DeviceTypeAlarmDevice follows the same two-call pattern as DeviceTypeControl.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeAlarmDevice), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for DeviceTypeAlarmDevice, again leaving out the last argument.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeAlarmDevice), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // The evacuation variant is a separate node type and needs its own pair of calls.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeAlarmDeviceForEvacuation), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for the evacuation alarm device node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeAlarmDeviceForEvacuation), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // DeviceTypeExtinguisher gets the reserved pair.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeExtinguisher), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for DeviceTypeExtinguisher.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeExtinguisher), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // DeviceTypeVentilation gets the reserved pair.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeVentilation), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for DeviceTypeVentilation.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeVentilation), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // DeviceTypeInterlockings, with a plural name, is a different node type from
            // Interlocking above and is registered on its own.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeInterlockings), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for DeviceTypeInterlockings.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.DeviceTypeInterlockings), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // AlertAnnunciationActive is the last device-type node type here and follows the same
            // pair pattern.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.AlertAnnunciationActive), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for AlertAnnunciationActive.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.AlertAnnunciationActive), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /******************************/
            /**   FIRE ALARM TRANSMITTER  **/
            /******************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.FireAlarmTransmitter), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // The fire alarm transmitter gets DisabledDisabled plus the device event ItemBlocked,
            // and no Enabled template.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.FireAlarmTransmitter), GetEvent(EBLEvent.ItemBlocked),
                null, TermComparator.EqualTo, GetEvent(EBLEvent.ItemBlocked).DefaultValue, 0, 0, true, true);

            /******************************/
            /**   FAULT ALARM TRANSMITTER  **/
            /******************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.FaultAlarmTransmitter), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // The fault alarm transmitter is set up exactly like the fire alarm transmitter, with
            // DisabledDisabled and ItemBlocked.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.FaultAlarmTransmitter), GetEvent(EBLEvent.ItemBlocked),
                null, TermComparator.EqualTo, GetEvent(EBLEvent.ItemBlocked).DefaultValue, 0, 0, true, true);
            /****************************************************/
            /**          LOOP UNIT - OPT 4401 / 4301 / 3304    **/
            /****************************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitOPT_4401_4301_3304), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for the OPT 4401, 4301 and 3304 loop unit node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitOPT_4401_4301_3304), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**          LOOP UNIT - AHD 3308          **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAHD_3308), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                    null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, 1);

            // Unlike the null passed by most blocks, this AHD 3308 pair passes 1 for
            // DisabledDisabled and 2 for Enabled as the last argument.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAHD_3308), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true, 2);

            /********************************************/
            /**          LOOP UNIT - AAFC 4582         **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAAFC), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Both LoopUnitAAFC calls leave out the last argument, including the DisabledDisabled
            // one, unlike most earlier blocks.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAAFC), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);


            /********************************************/
            /**        LOOP UNIT - LAAU 4645           **/
            /********************************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitWireLessLAAU_4645), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for the wireless LAAU 4645 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitWireLessLAAU_4645), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**          LOOP UNIT - ADB 2330          **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitADB_2330_Master), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // The ADB 2330 master and slave are separate node types, and each gets its own
            // reserved pair.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitADB_2330_Master), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // DisabledDisabled for the ADB 2330 slave node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitADB_2330_Slave), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled for the ADB 2330 slave node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitADB_2330_Slave), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);


            /****************************************************/
            /**          LOOP UNIT - Addressable beacon 4380/4480**/
            /****************************************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAddressableBeacon4380_4480), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for the addressable beacon 4380/4480 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAddressableBeacon4380_4480), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /****************************************************/
            /**          LOOP UNIT - Visual alarm device 4381  **/
            /****************************************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitVisualAlarmDevice4381), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for the visual alarm device 4381 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitVisualAlarmDevice4381), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);


            /****************************************************/
            /**      LOOP UNIT - Addressable beacon with siren 4482   **/
            /****************************************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for the beacon-with-siren 4482 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /****************************************************/
            /**        LOOP UNIT - Enhanced Light Indicator      **/
            /****************************************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for the enhanced light indicator 4383/4418 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**          LOOP UNIT - AHD 2340/2341      **/
            /********************************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAHD_2340_2341), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for the AHD 2340/2341 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAHD_2340_2341), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**          LOOP UNIT - AHD 3308          **/
            /********************************************/

            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAHD_3308), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for this AHD 3308 pair. This pair passes null or leaves out the
            // last argument, unlike the earlier AHD 3308 pair with 1 and 2.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAHD_3308), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**    LOOP UNIT AMD - 4400 / 4300 / 3316   **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, 0);

            // The AMD master gets four templates, and the last argument of each is set: 0 for
            // DisabledDisabled, 1 for Enabled, and 10 for each of the two smoke-blocking events
            // below.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true, 1);

            // ItemBlockSmoke is a device event used only for the AMD master, and its template
            // compares against ItemBlockSmoke's own DefaultValue.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master), GetEvent(EBLEvent.ItemBlockSmoke),
               null, TermComparator.EqualTo, GetEvent(EBLEvent.ItemBlockSmoke).DefaultValue, 0, 0, true, true, 10);

            // The time-channel smoke block shares the value 10 for the last argument with
            // ItemBlockSmoke.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master), GetEvent(EBLEvent.ItemBlockedByTimeChannelSmoke),
               null, TermComparator.EqualTo, GetEvent(EBLEvent.ItemBlockedByTimeChannelSmoke).DefaultValue, 0, 0, true, true, 10);

            // The AMD slave gets only an Enabled template, with 1 as the last argument, matching
            // the master's Enabled call. It has no DisabledDisabled template.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true, 1);

            /********************************************/
            /**   LOOP UNIT - AOU 4464 / 4364 / 3364   **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAOU_4464_4364_3364), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Both AOU calls leave out the last argument.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAOU_4464_4364_3364), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);


            /********************************************/
            /**          LOOP UNIT - ASB 3378 / 3379   **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitASB_3378_3379), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true, null);

            // Enabled template for ASB 3378/3379; its DisabledDisabled call passes null
            // explicitly.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitASB_3378_3379), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**           LOOP UNIT - ASB 4479         **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitASB_4479), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // From ASB 4479 onward, each DisabledDisabled call also leaves out the last argument.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitASB_4479), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**          LOOP UNIT - ASI 3377          **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitASI_3377), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the ASI 3377 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitASI_3377), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);


            /******************************************/
            /**      LOOP UNIT - AUT - MCP 4431      **/
            /******************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAUT_MCP), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the AUT MCP node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAUT_MCP), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**          LOOP UNIT - AUT - ALFA        **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAUT_Sensor), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the AUT sensor node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAUT_Sensor), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**   LOOP UNIT - AUT - ZxI / ZxA / ZxR    **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAUT_ZI), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the AUT ZI node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitAUT_ZI), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);
            /********************************************/
            /**          LOOP UNIT - DU  2235          **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitDU_2235), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the DU 2235 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitDU_2235), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);
            /********************************************/
            /**      LOOP UNIT - EPSIRB 3366 /  4466    **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitEPS_3366), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // EPS 3366 and EPS 4466 are separate node types, each with its own reserved pair.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitEPS_3366), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // DisabledDisabled for EPS 4466.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitEPS_4466), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled for EPS 4466.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitEPS_4466), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**      LOOP UNIT - GENERAL DETECTOR      **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitGeneralDetector), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the general detector node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitGeneralDetector), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**     LOOP UNIT - I/O 3361 / 4461        **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitIO_3361), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the I/O 3361 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitIO_3361), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**      LOOP UNIT - I/O 4460 / 4461       **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitIO_4460), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the I/O 4460 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitIO_4460), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**      LOOP UNIT - I/O 4461       **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitIO_4461), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the I/O 4461 node type, which is separate from the FAN variant
            // further down.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitIO_4461), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /**************************************************/
            /**      LOOP UNIT - I/O INPUTS WITH ISOLATOR    **/
            /*************************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitIO_InputsWithIsolator4462), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the I/O inputs-with-isolator 4462 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitIO_InputsWithIsolator4462), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /***************************************************/
            /**      LOOP UNIT - I/O FAN 3361 / 4461 - FAN    **/
            /***************************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitIO_3361_4461_FAN), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the I/O FAN node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitIO_3361_4461_FAN), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**     LOOP UNIT - ION 2210 / 2300        **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitION_2210_Master), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // The ION 2210 master and slave and the ION 2300 are three node types, and each gets
            // the reserved pair.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitION_2210_Master), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // DisabledDisabled for the ION 2210 slave.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitION_2210_Slave), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled for the ION 2210 slave.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitION_2210_Slave), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // DisabledDisabled for the ION 2300 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitION_2300), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled for the ION 2300 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitION_2300), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /******************************************/
            /**      LOOP UNIT - MCP 2333 / 3333     **/
            /******************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitMCP_2333), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // MCP 2333 and MCP 3333 are separate node types with separate pairs.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitMCP_2333), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // DisabledDisabled for MCP 3333.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitMCP_3333), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled for MCP 3333.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitMCP_3333), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /**********************************************/
            /**      LOOP UNIT - WIRELESS MANUAL         **/
            /**                CALL POINT                **/
            /**********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitWirelessManualCallPoint), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the wireless manual call point node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitWirelessManualCallPoint), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /******************************************************/
            /**      LOOP UNIT - MCP WITH ISOLATOR 4433          **/
            /******************************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitMCPWithIsolator4433), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the MCP-with-isolator 4433 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitMCPWithIsolator4433), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**     LOOP UNIT - OPT 2210 / 2304        **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitOPT_2210_Master), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // The OPT 2210 master and slave and the OPT 2304 each get their own reserved pair.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitOPT_2210_Master), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // DisabledDisabled for the OPT 2210 slave.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitOPT_2210_Slave), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled for the OPT 2210 slave.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitOPT_2210_Slave), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            // DisabledDisabled for OPT 2304.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitOPT_2304), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled for OPT 2304.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitOPT_2304), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**     LOOP UNIT - RU4-7 / 2265           **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitRU4_2265), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the RU4 2265 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitRU4_2265), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**      LOOP UNIT - SCI 4313 / 4370 / 2370 **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitSCI_4313_4370_2370), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the SCI 4313/4370/2370 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitSCI_4313_4370_2370), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**     LOOP UNIT - SU4-7 / 2262           **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitSU4_2262), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the SU4 2262 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitSU4_2262), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**          LOOP UNIT - UPI 2276          **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitUPI_2276), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the UPI 2276 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitUPI_2276), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**          LOOP UNIT - WIRELESS BASE     **/
            /**                 STATION                **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitWirelessBaseStation), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the wireless base station node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitWirelessBaseStation), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**      LOOP UNIT - WIRELESS  SMOKE       **/
            /**                 DETECTOR               **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitWirelessSmokeDetector), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the wireless smoke detector node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitWirelessSmokeDetector), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);


            /**************************************************/
            /**         LOOP UNIT - ZI1-4 / 2821 / 2226      **/
            /*************************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitZI1_2821_2226), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // Enabled template for the ZI1 2821/2226 node type.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitZI1_2821_2226), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);

            /********************************************/
            /**        LOOP UNIT - REPEATER 4585     **/
            /********************************************/
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitRepeater4585), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled),
                null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.DisabledDisabled).DefaultValue, 0, 0, true, true);

            // This is the last call of the method. It registers the Enabled template for
            // LoopUnitRepeater4585, compared with EqualTo against the reserved event's
            // DefaultValue.
            RegisterDefaultTermTemplateConfig(GetNodeType(EBLNodeType.LoopUnitRepeater4585), MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled),
               null, TermComparator.EqualTo, MainDB.Events.GetReservedEvent(Devices.Reserved.ReservedEvent.Enabled).DefaultValue, 0, 0, true, true);
        }
        #endregion
    }
}
