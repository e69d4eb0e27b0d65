/*
 * Turns event callbacks raised by the protocol object m_pProt into status changes on nodes of the
 * device tree through SetEventStatus. Most handlers first find the node the event addresses, such
 * as a control unit, a loop unit, an expansion-board output or an interlocking area and point, and
 * drop the event when no node matches. The panel-wide status handlers target RootNode instead and
 * map each flag onto an LED event. A heartbeat timeout arms a 15 s timer; when it expires, the
 * connected and synced flags are cleared, a communication fault is raised and a protocol restart
 * is scheduled 5 s later.
 */
using System;
using System.Collections.Generic;
using WELNETEC.DataAccessLayer;
using WELNETEC.Threading;
using WELNETEC.Devices.Reserved;
using WELNETEC.Devices.EBL.Protocol;
using BRARINIA.ZENRELIA.Types;
using Solrovia.Unison.Abstractions.Enums;

namespace WELNETEC.Devices.EBL
{
    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        #region Protocol events
        //----------------------------------------------------------------------
        #region OnControlUnitVoltageOutputReset
        [RunInLocalThread]
        void m_pProt_OnControlUnitVoltageOutputReset(DateTime dt, int controlunit, int output)
        {
            // Handles the reset of an output on a control unit itself. The protocol gives the
            // output as a number, while the node lookup expects an EBLControlOutputType. The {0:t}
            // specifier logs only the short time of dt, not the date.
            DebugLog(string.Format("OnControlUnitVoltageOutputReset - Time:{0:t}, controlunit:{1}, output:{2}", dt, controlunit, output), DebugLevel.DEBUGLEVEL_INFO);

            // The protocol's output index is shifted by 2 before the cast, so output 0 looks up
            // enum value 2 and output 1 looks up value 3. Changing this offset changes which
            // configured output node receives the status.
            Node p = FindOutput(controlunit, (EBLControlOutputType)(output + 2));

            // An output that is not in the configured tree is ignored silently here; no warning is
            // logged, unlike in the loop unit handlers.
            if (p == null)
                return;

            // Both the output's own state and its method-side state are updated, in this order.
            // Neither call passes a status flag, whereas the activation handlers pass true, so the
            // resulting status is whatever EventStatusParams uses when that argument is omitted.
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.OutputActive, p));
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MethodOutputActive, p));
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnExpansionBoardOutputActivated
        [RunInLocalThread]
        void m_pProt_OnExpansionBoardOutputActivated(DateTime dt, int controlunit, int board, int output)
        {
            // Handles activation of an output on an expansion board, addressed by control unit,
            // board and output number rather than by output type.
            DebugLog(string.Format("OnExpansionBoardOutputActivated - Time:{0:t}, controlunit:{1}, board:{2}, output:{3}", dt, controlunit, board, output), DebugLevel.DEBUGLEVEL_INFO);

            // The matching reset handler uses the same lookup, so both sides of an output change
            // land on the same node.
            Node p = FindOutputByBoardAddress(controlunit, board, output);

            if (p == null)
                return;

            // Passing true marks the output active; the reset handler below sends the same two
            // events without this flag.
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.OutputActive, p, true));
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MethodOutputActive, p, true));

        }
        #endregion
        //----------------------------------------------------------------------
        #region OnExpansionBoardOutputReset
        [RunInLocalThread]
        void m_pProt_OnExpansionBoardOutputReset(DateTime dt, int controlunit, int board, int output)
        {
            // Mirror of the expansion-board activation handler: it uses the same lookup and sends
            // the same two events, but without the true flag.
            DebugLog(string.Format("OnExpansionBoardOutputReset - Time:{0:t}, controlunit:{1}, board:{2}, output:{3}", dt, controlunit, board, output), DebugLevel.DEBUGLEVEL_INFO);

            Node p = FindOutputByBoardAddress(controlunit, board, output);
            if (p == null)
                return;

            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.OutputActive, p));
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MethodOutputActive, p));

        }
        #endregion
        //----------------------------------------------------------------------
        #region OnHeartBeatTimeout
        [RunInLocalThread]
        void m_pProt_OnHeartBeatTimeout(DateTime dt)
        {
            // Any alarm already waiting is cancelled first, so the 15 s window is measured from
            // this latest timeout. This happens before the RootNode check, so with no root node
            // the pending alarm is dropped and no new one is armed.
            RemoveTimer(HeartBeatAlarmOnTimeout);

            DebugLog(string.Format("OnHeartBeatTimeout - Time:{0:t}", dt), DebugLevel.DEBUGLEVEL_INFO);
            // Without a root node there is nowhere to report the communication fault that the
            // alarm would raise, so no timer is started.
            if (RootNode == null)
                return;
            const int ON_TIME = 15000;
            // HeartBeatAlarmOnTimeout runs only if nothing removes it within 15000 ms.
            // HeartBeatAlarmOffTimer is the method in this file that cancels it.
            AddTimer(HeartBeatAlarmOnTimeout, ON_TIME);
        }
        /// <summary>
        /// Timer callback that runs 15 s after a heartbeat timeout was reported. It marks the link
        /// as neither connected nor synced and raises a communication fault on the root node with a
        /// resource text. It then hands the restart to RestartProtocolTimer after 5000 ms. Any
        /// exception is logged at error level instead of leaving the timer callback.
        /// </summary>
        void HeartBeatAlarmOnTimeout()
        {
            try
            {
                DebugLog(string.Format("HeartBeatAlarmOnTimer 15 sec. timeout - *** Restarting protocol ***"), DebugLevel.DEBUGLEVEL_INFO);

                // Both flags are cleared before the fault is raised, so any code that reads them
                // sees the link as down from this point on.
                m_bConnected = false;
                m_bSynced = false;
                // The callback removes itself so it does not fire again for the same timeout.
                RemoveTimer(HeartBeatAlarmOnTimeout);
                // The fault is a ReservedEvent, not an EBLEvent. It is set on RootNode with true,
                // then false, and the master control unit communication error text from the
                // resources.
                SetEventStatus(new EventStatusParams<ReservedEvent>(ReservedEvent.CommunicationFault, RootNode, true, false, WELNETEC.Devices.EBL.Properties.Resources.E_MasterControlUnitComError));
                // Restart protocol can not be done within protocol thread m_pProt

                RemoveTimer(RestartProtocolTimer);
                // The restart timer is removed before it is added, so the 5000 ms delay counts
                // from this expiry.
                AddTimer(RestartProtocolTimer, 5000);
            }
            catch (Exception ex)
            {
                DebugLog(ex.ToString(), DebugLevel.DEBUGLEVEL_ERROR);
            }
        }
        /// <summary>
        /// Cancels a pending heartbeat alarm and sets MasterControlUnitComError on the root node
        /// with false. Any exception is logged at error level rather than thrown.
        /// </summary>
        void HeartBeatAlarmOffTimer()
        {
            try
            {
                RemoveTimer(HeartBeatAlarmOnTimeout);
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MasterControlUnitComError, RootNode, false));
            }
            catch (Exception ex)
            {
                DebugLog(ex.ToString(), DebugLevel.DEBUGLEVEL_ERROR);
            }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnLoopUnitLedActivated
        [RunInLocalThread]
        void m_pProt_OnLoopUnitLedActivated(DateTime dt, int control, int loop, int address, bool active)
        {
            // Handles a LED change on a loop unit addressed by control unit, loop and unit
            // address. The active flag is passed straight through, so this one handler both sets
            // and clears LoopUnitLedActive.
            DebugLog(string.Format("OnLoopUnitLedActivated - Time:{0:t}, control:{1}, , loop:{2}, address:{3}, active:{4}", dt, control, loop, address, active), DebugLevel.DEBUGLEVEL_INFO);

            // An unknown loop unit is ignored without a log entry.
            Node p = FindLoopUnit(control, loop, address);
            if (p == null)
                return;

            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LoopUnitLedActive, p, active));
        }

        #endregion
        //----------------------------------------------------------------------
        #region OnLoopUnitOutputActivated
        [RunInLocalThread]
        void m_pProt_OnLoopUnitOutputActivated(DateTime dt, int control, int loop, int address, int output)
        {
            // Handles activation of one output of a loop unit. The four-part address of control,
            // loop, address and output identifies the output node.
            DebugLog(string.Format("OnLoopUnitOutputActivated - Time:{0:t}, control:{1}, , loop:{2}, address:{3}, output:{4}", dt, control, loop, address, output), DebugLevel.DEBUGLEVEL_INFO);

            // This FindOutput overload takes the full loop address, unlike the control-unit
            // overload, which takes an EBLControlOutputType.
            Node p = FindOutput(control, loop, address, output);
            if (p == null)
            {
                // Unlike most handlers here, a missing node is logged as a warning with the
                // address written as control:loop:address:output, for example 1:2:15:0. This shows
                // where the configured tree and the panel's reports differ.
                DebugLog(string.Format("Output {0}:{1}:{2}:{3} not found on LoopUnit", control, loop, address, output), DebugLevel.DEBUGLEVEL_WARNING);
                return;
            }

            // Both events are set with true, as in the control unit and expansion board activation
            // handlers.
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.OutputActive, p, true));
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MethodOutputActive, p, true));

        }
        #endregion
        //----------------------------------------------------------------------
        #region OnLoopUnitOutputReset
        [RunInLocalThread]
        void m_pProt_OnLoopUnitOutputReset(DateTime dt, int control, int loop, int address, int output)
        {
            // Reverse of the loop unit activation handler: it uses the same lookup and warning,
            // but sends both events without the true flag.
            DebugLog(string.Format("OnLoopUnitOutputReset - Time:{0:t}, control:{1}, , loop:{2}, address:{3}, output:{4}", dt, control, loop, address, output), DebugLevel.DEBUGLEVEL_INFO);

            Node p = FindOutput(control, loop, address, output);
            if (p == null)
            {
                DebugLog(string.Format("Output {0}:{1}:{2}:{3} not found on LoopUnit", control, loop, address, output), DebugLevel.DEBUGLEVEL_WARNING);
                return;
            }

            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.OutputActive, p));
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MethodOutputActive, p));
        }
        #endregion
        #endregion

        /// <summary>
        /// Detaches handlers from m_pProt's events. Each removal builds a new delegate from the
        /// same method. C# delegate removal matches on target object and method, so it removes the
        /// handler that was added with an equal delegate. m_pProt must not be null here, or the
        /// first line throws NullReferenceException.
        /// </summary>
        private void UnListenMain()
        {
            m_pProt.OnSSDVerifyResult -= new SSDVerifyResult(m_pProt_OnSSDVerifyResult);
            m_pProt.OnConnected -= new ConnectedHandler(m_pProt_OnConnected);
            m_pProt.OnDisconnected -= new DisconnectedHandler(m_pProt_OnDisconnected);
            m_pProt.OnDownloadingSSD -= new DownloadingSSD(m_pProt_OnDownloadingSSD);
            m_pProt.OnDownloadingSSDProgress -= new DownloadingSSDProgress(m_pProt_OnDownloadingSSDProgress);
            m_pProt.OnSyncStarted -= new Sync(m_pProt_OnSyncStarted);
            m_pProt.OnSyncFinished -= new Sync(m_pProt_OnSyncFinished);
            m_pProt.OnMethodSent -= new MethodSentHandler(m_pProt_OnMethodSent);
            m_pProt.OnControlUnitRestart -= new ControlUnitRestart(m_pProt_OnControlUnitRestart);

            m_pProt.OnMainDoorOpened -= new MainDoor(m_pProt_OnMainDoorOpened);
            m_pProt.OnMainDoorClosed -= new MainDoor(m_pProt_OnMainDoorClosed);
            m_pProt.OnDisplayUnitDoorClosed -= new DisplayUnitDoor(m_pProt_OnDisplayUnitDoorClosed);
            m_pProt.OnDisplayUnitDoorOpened -= new DisplayUnitDoor(m_pProt_OnDisplayUnitDoorOpened);
            m_pProt.OnInterlockingInputActivated -= new InterlockingStatus(m_pProt_OnInterlockingInputActivated);
            m_pProt.OnInterlockingInputDeActivated -= new InterlockingStatus(m_pProt_OnInterlockingInputDeActivated);
            m_pProt.OnSensorValueOnControlUnit -= new SensorValueOnControlUnitHandler(m_pProt_OnSensorValueOnControlUnit);
            m_pProt.OnSensorValueOnExpansionBoard -= new SensorValueOnExpansionBoardHandler(m_pProt_OnSensorValueOnExpansionBoard);
            m_pProt.OnTestModeActivated -= new TestMode(m_pProt_OnTestModeActivated);
            m_pProt.OnTestModeDeActivated -= new TestMode(m_pProt_OnTestModeDeActivated);
            m_pProt.OnAlarmDevicesFaultChanged -= new StatusChanged(m_pProt_OnAlarmDevicesFaultChanged);
            m_pProt.OnAlarmDevicesKeyOff -= new AlarmDevicesKey(m_pProt_OnAlarmDevicesKeyOff);
            m_pProt.OnAlarmDevicesKeyOn -= new AlarmDevicesKey(m_pProt_OnAlarmDevicesKeyOn);
            m_pProt.OnAlarmDevicesOffChanged -= new StatusChanged(m_pProt_OnAlarmDevicesOffChanged);
            m_pProt.OnATRActivatedChanged -= new StatusChanged(m_pProt_OnATRActivatedChanged);
            m_pProt.OnATRDisabledChanged -= new StatusChanged(m_pProt_OnATRDisabledChanged);
            m_pProt.OnEncapsulatedAlarmChanged -= new StatusChanged(m_pProt_OnEncapsulatedAlarmChanged);
            m_pProt.OnExtinguisherActivatedChanged -= new StatusChanged(m_pProt_OnExtinguisherActivatedChanged);
            m_pProt.OnExtinguisherDisabledChanged -= new StatusChanged(m_pProt_OnExtinguisherDisabledChanged);

            m_pProt.OnAlarmPointNormal -= new AlarmPointNormal(m_pProt_OnAlarmPointNormal);
            m_pProt.OnFireAlarm -= new FireAlarmEx(m_pProt_OnFireAlarm);
            m_pProt.OnFireAlarmPointEncapsulatedReset -= new FireAlarmPointReset(m_pProt_OnFireAlarmPointEncapsulatedReset);

            m_pProt.OnFireAlarmPointReset -= new FireAlarmPointReset(m_pProt_OnFireAlarmPointReset);
            m_pProt.OnFireAlarmResetAll -= new FireAlarmResetAll(m_pProt_OnFireAlarmResetAll);

            m_pProt.OnFireAlarmZoneEncapsulatedReset -= new FireAlarmZoneReset(m_pProt_OnFireAlarmZoneEncapsulatedReset);
            m_pProt.OnFireAlarmZoneReset -= new FireAlarmZoneReset(m_pProt_OnFireAlarmZoneReset);
            m_pProt.OnFTRDisabledChanged -= new StatusChanged(m_pProt_OnFTRDisabledChanged);
            m_pProt.OnGeneralDisablementChanged -= new StatusChanged(m_pProt_OnGeneralDisablementChanged);
            m_pProt.OnGeneralDoorOpenChanged -= new StatusChanged(m_pProt_OnGeneralDoorOpenChanged);
            m_pProt.OnGeneralFaultChanged -= new StatusChanged(m_pProt_OnGeneralFaultChanged);
            m_pProt.OnGeneralFireChanged -= new StatusChanged(m_pProt_OnGeneralFireChanged);
            m_pProt.OnGeneralServiceSignalChanged -= new StatusChanged(m_pProt_OnGeneralServiceSignalChanged);
            m_pProt.OnControlUnitVoltageOutputActivated -= new ControlUnitOutputState(m_pProt_OnControlUnitVoltageOutputActivated);
            m_pProt.OnControlUnitVoltageOutputReset -= new ControlUnitOutputState(m_pProt_OnControlUnitVoltageOutputReset);
            m_pProt.OnControlUnitRelayOutputActivated -= new ControlUnitOutputState(m_pProt_OnControlUnitRelayOutputActivated);
            m_pProt.OnControlUnitRelayOutputReset -= new ControlUnitOutputState(m_pProt_OnControlUnitRelayOutputReset);
            m_pProt.OnInterlockingOutputActivated -= new InterlockingStatus(m_pProt_OnInterlockingOutputActivated);
            m_pProt.OnInterlockingOutputDeActivated -= new InterlockingStatus(m_pProt_OnInterlockingOutputDeActivated);
            m_pProt.OnLoopUnitOutputActivated -= new LoopUnitOutputState(m_pProt_OnLoopUnitOutputActivated);
            m_pProt.OnLoopUnitOutputReset -= new LoopUnitOutputState(m_pProt_OnLoopUnitOutputReset);
            m_pProt.OnLoopUnitLedActivated -= new LoopUnitLedActivated(m_pProt_OnLoopUnitLedActivated);
            m_pProt.OnExpansionBoardOutputActivated -= new ExpansionBoardOutputState(m_pProt_OnExpansionBoardOutputActivated);
            m_pProt.OnExpansionBoardOutputReset -= new ExpansionBoardOutputState(m_pProt_OnExpansionBoardOutputReset);
            m_pProt.OnEBLNETInternalError -= new InternalEBLNetError(m_pProt_OnEBLNETInternalError);
            m_pProt.OnMultipleAlarmsChanged -= new StatusChanged(m_pProt_OnMultipleAlarmsChanged);
            m_pProt.OnOnlyNotAckedFaultsChanged -= new StatusChanged(m_pProt_OnOnlyNotAckedFaultsChanged);
            m_pProt.OnAlertAnnunciationActivatedChanged -= new StatusChanged(m_pProt_OnAlertAnnunciationActivatedChanged);
            m_pProt.OnPowerOnChanged -= new StatusChanged(m_pProt_OnPowerOnChanged);
            m_pProt.OnPowerSupplyFaultChanged -= new StatusChanged(m_pProt_OnPowerSupplyFaultChanged);
            m_pProt.OnTestModeActivatedChanged -= new StatusChanged(m_pProt_OnTestModeActivatedChanged);
            m_pProt.OnVentilationActivatedChanged -= new StatusChanged(m_pProt_OnVentilationActivatedChanged);

            // Detaching the heartbeat handler stops new heartbeat timeouts from arming
            // HeartBeatAlarmOnTimeout. This method does not remove any timer that is already
            // pending.
            m_pProt.OnHeartBeatTimeout -= new HeartBeatTimeout(m_pProt_OnHeartBeatTimeout);

            m_pProt.OnSSDDownloadStarted -= new SSDDownloadStarted(m_pProt_OnSSDDownloadStarted);
            m_pProt.OnSSDDownloadCompleted -= new SSDDownloadCompleted(m_pProt_OnSSDDownloadCompleted);

        }


        //------------------------------------------------------------------------

        #region OnIncompatibleControlUnit
        [RunInLocalThread]
        void m_pProt_OnIncompatibleControlUnit(int controlunit)
        {
            // Sets ControlUnitIncompatibleFault with true on the reported control unit and ignores
            // an unknown control unit number. This handler only sets the fault; nothing in it
            // clears the fault.
            Node cu = FindControlUnit(controlunit);
            if (cu == null) return;

            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitIncompatibleFault, cu, true));
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnSSDVerifyResult
        [RunInLocalThread]
        void m_pProt_OnSSDVerifyResult(DateTime dt, List<SSDVerifyResultRecord> records)
        {

            // Each record reports one control unit's SSD checksum comparison. A null list makes
            // the foreach throw; an empty list does nothing.
            foreach (SSDVerifyResultRecord r in records)
            {
                // {3:X4} and {4:X4} print the checksums as four-digit uppercase hex, for example
                // 4660 as 1234 and 255 as 00FF.
                DebugLog(string.Format("OnSSDVerifyResult - TimedOut:{0}, ControlUnit:{1}, CheckSumOk:{2}, DocumentSSDChecksum:{3:X4}, ControlUnitSSDChecksum:{4:X4}",
                    r.TimedOut.ToString(),
                    r.ControlUnit,
                    r.ChecksumOK,
                    r.DocumentSSDChecksum,
                    r.ControlUnitSSDChecksum), DebugLevel.DEBUGLEVEL_INFO);
                // Timed-out records are only logged; their control unit's fault status is left as
                // it was.
                if (!r.TimedOut)
                {
                    Node cu = FindControlUnit(r.ControlUnit);

                    if (cu != null)
                    {
                        string msg;
                        // The EBLNet version selects whether the checksum result can raise the
                        // fault.
                        switch (m_eEBLNetVersion)
                        {
                            // For G4 and MX2 the fault is always cleared, and the message shows
                            // only the checksum received from the control unit, whatever
                            // ChecksumOK says.
                            case EBLNetVersions.EBLNET_VERSION_G4:
                            case EBLNetVersions.EBLNET_VERSION_MX2:
                                msg = string.Format(Properties.Resources.S_SSDReceivedCheck, r.ControlUnitSSDChecksum);
                                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitSSDVerifyFault, cu, false, false, msg));
                                break;
                            default:
                                // For other versions the message shows both checksums, and the
                                // fault is raised whenever ChecksumOK is not true. Example:
                                // document 1234 and control unit 1235 with ChecksumOK false raise
                                // the fault with both values in the text, while a record reported
                                // as OK clears it.
                                msg = string.Format(Properties.Resources.S_SSDVerifyCheck, r.DocumentSSDChecksum, r.ControlUnitSSDChecksum);
                                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitSSDVerifyFault, cu, (r.ChecksumOK != true), false, msg));
                                break;
                        }
                    }
                }
            }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnInterlockingOutputDeActivated
        [RunInLocalThread]
        void m_pProt_OnInterlockingOutputDeActivated(DateTime dt, bool bSync, int area, int point, bool affectbuzzer, bool inputactive, DateTime inputactivetime, bool outputactive, DateTime outputactivetime)
        {
            // Only area and point are used to find the interlocking node. bSync, the buzzer flag,
            // and the input and output states and times are ignored.
            Node p = FindInterlocking(area, point);
            if (p == null)
                return;

            // Both InterlockingActive and MethodOutputActive are sent without a status flag, the
            // counterpart of the activation handler, which passes true.
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.InterlockingActive, p));
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MethodOutputActive, p));
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnInterlockingOutputActivated
        [RunInLocalThread]
        void m_pProt_OnInterlockingOutputActivated(DateTime dt, bool bSync, int area, int point, bool affectbuzzer, bool inputactive, DateTime inputactivetime, bool outputactive, DateTime outputactivetime)
        {
            // This uses the same lookup as the deactivation handler; an unknown area and point
            // pair is dropped without a log entry.
            Node p = FindInterlocking(area, point);
            if (p == null)
                return;

            // Passing true marks both the interlocking and its method output active.
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.InterlockingActive, p, true));
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MethodOutputActive, p, true));

        }
        #endregion
        //----------------------------------------------------------------------
        #region OnAlarmDevicesKeyOn
        [RunInLocalThread]
        void m_pProt_OnAlarmDevicesKeyOn(DateTime dt)
        {
            DebugLog(string.Format("Not Implemented m_pProt_OnAlarmDevicesKeyOn"), DebugLevel.DEBUGLEVEL_INFO);
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnAlarmDevicesKeyOff
        [RunInLocalThread]
        void m_pProt_OnAlarmDevicesKeyOff(DateTime dt)
        {
            DebugLog(string.Format("Not Implemented m_pProt_OnAlarmDevicesKeyOff"), DebugLevel.DEBUGLEVEL_INFO);
        }
        #endregion
        #region OnFTRActivatedChanged

        /// <summary>
        /// Maps the panel's FTR activated flag onto LEDFaultSignal on the root node. newstatus is
        /// passed straight through, so the LED follows the flag both on and off. The handler
        /// returns early while no root node exists.
        /// </summary>
        [RunInLocalThread]
        void m_pProt_OnFTRActivatedChanged(DateTime dt, bool newstatus)
        {
            if (RootNode == null)
                return;
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDFaultSignal, RootNode, newstatus));
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnPowerOnChanged
        [RunInLocalThread]
        void m_pProt_OnPowerOnChanged(DateTime dt, bool newstatus)
        {
            // The power-on flag drives LEDPowerOn in both directions once the tree has a root
            // node.
            if (RootNode == null)
                return;
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDPowerOn, RootNode, newstatus));
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnAlertAnnunciationActivatedChanged
        [RunInLocalThread]
        void m_pProt_OnAlertAnnunciationActivatedChanged(DateTime dt, bool newstatus)
        {
            // The alert annunciation flag drives LEDAlertAnnunciation in the same way, with the
            // same early return.
            if (RootNode == null)
                return;
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDAlertAnnunciation, RootNode, newstatus));
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnAlarmDevicesFaultChanged
        [RunInLocalThread]
        void m_pProt_OnAlarmDevicesFaultChanged(DateTime dt, bool newstatus)
        {
            // From here on, each panel-wide flag handler sets one LED event on RootNode from
            // newstatus and skips the call while RootNode is null. Any exception is discarded, so
            // it does not reach the protocol code that raised the event.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDAlarmDevicesFault, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnVentilationActivatedChanged
        [RunInLocalThread]
        void m_pProt_OnVentilationActivatedChanged(DateTime dt, bool newstatus)
        {
            // The ventilation flag maps onto LEDVentilationActive.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDVentilationActive, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnTestModeActivatedChanged
        [RunInLocalThread]
        void m_pProt_OnTestModeActivatedChanged(DateTime dt, bool newstatus)
        {
            // The test mode flag maps onto LEDTestMode; this is separate from the test mode
            // activated and deactivated events that other handlers receive.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDTestMode, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnPowerSupplyFaultChanged
        [RunInLocalThread]
        void m_pProt_OnPowerSupplyFaultChanged(DateTime dt, bool newstatus)
        {
            // The power supply fault flag maps onto LEDPowerSupplyFault.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDPowerSupplyFault, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnOnlyNotAckedFaultsChanged
        [RunInLocalThread]
        void m_pProt_OnOnlyNotAckedFaultsChanged(DateTime dt, bool newstatus)
        {
            // The flag for faults that are only unacknowledged maps onto LEDOnlyNotAckedFaults.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDOnlyNotAckedFaults, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnMultipleAlarmsChanged
        [RunInLocalThread]
        void m_pProt_OnMultipleAlarmsChanged(DateTime dt, bool newstatus)
        {
            // The multiple alarms flag is reported as LEDAlarmsQueued, a different name from the
            // protocol event.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDAlarmsQueued, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnGeneralServiceSignalChanged
        [RunInLocalThread]
        void m_pProt_OnGeneralServiceSignalChanged(DateTime dt, bool newstatus)
        {
            // The general service signal flag maps onto LEDServiceSignal.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDServiceSignal, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnGeneralFireChanged
        [RunInLocalThread]
        void m_pProt_OnGeneralFireChanged(DateTime dt, bool newstatus)
        {
            // The general fire flag maps onto LEDFire.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDFire, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnGeneralFaultChanged
        [RunInLocalThread]
        void m_pProt_OnGeneralFaultChanged(DateTime dt, bool newstatus)
        {
            // The general fault flag maps onto LEDGeneralFault, a separate event from the
            // LEDFaultSignal set by the FTR handler.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDGeneralFault, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnGeneralDoorOpenChanged
        [RunInLocalThread]
        void m_pProt_OnGeneralDoorOpenChanged(DateTime dt, bool newstatus)
        {
            // The general door open flag maps onto LEDDoorOpen for the whole panel; the per-unit
            // door state is handled further down.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDDoorOpen, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnGeneralDisablementChanged
        [RunInLocalThread]
        void m_pProt_OnGeneralDisablementChanged(DateTime dt, bool newstatus)
        {
            // The general disablement flag maps onto LEDGeneralDisabled.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDGeneralDisabled, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnFTRDisabledChanged
        [RunInLocalThread]
        void m_pProt_OnFTRDisabledChanged(DateTime dt, bool newstatus)
        {
            // The FTR disabled flag maps onto LEDFTRDisabled.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDFTRDisabled, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnExtinguisherDisabledChanged
        [RunInLocalThread]
        void m_pProt_OnExtinguisherDisabledChanged(DateTime dt, bool newstatus)
        {
            // The extinguisher disabled flag maps onto LEDExtinguisherDisabled.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDExtinguisherDisabled, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnExtinguisherActivatedChanged
        [RunInLocalThread]
        void m_pProt_OnExtinguisherActivatedChanged(DateTime dt, bool newstatus)
        {
            // The extinguisher activated flag maps onto LEDExtinguisherActive.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDExtinguisherActive, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnEncapsulatedAlarmChanged
        [RunInLocalThread]
        void m_pProt_OnEncapsulatedAlarmChanged(DateTime dt, bool newstatus)
        {
            // The encapsulated alarm flag maps onto LEDEncapsulatedAlarm.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDEncapsulatedAlarm, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnATRDisabledChanged
        [RunInLocalThread]
        void m_pProt_OnATRDisabledChanged(DateTime dt, bool newstatus)
        {
            // The ATR disabled flag maps onto LEDATRDisabled.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDATRDisabled, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region OnATRActivatedChanged
        [RunInLocalThread]
        void m_pProt_OnATRActivatedChanged(DateTime dt, bool newstatus)
        {
            // The ATR activated flag maps onto LEDATRActive.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDATRActive, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region ZENRELIA: OnAlarmDevicesOffChanged
        [RunInLocalThread]
        void m_pProt_OnAlarmDevicesOffChanged(DateTime dt, bool newstatus)
        {
            // The alarm devices off flag maps onto LEDAlarmDevicesOff on the root node.
            try
            {
                if (RootNode != null)
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LEDAlarmDevicesOff, RootNode, newstatus));
            }
            catch { }
        }
        #endregion
        //----------------------------------------------------------------------
        #region ZENRELIA: OnMainDoorClosed
        [RunInLocalThread]
        void m_pProt_OnMainDoorClosed(DateTime dt, bool bSync, int controlunit)
        {
            // Door closing is reported for each control unit, and bSync is not used. Any
            // exception, including one from the lookup, is discarded.
            try
            {
                Node p = FindControlUnit(controlunit);

                if (p != null)
                {
                    // A closed door is written as DoorSwitchStatus with false on that control
                    // unit's node; an unknown control unit number changes nothing.
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.DoorSwitchStatus, p, false));
                }
            }
            catch { }
        }
        #endregion

    }
}
