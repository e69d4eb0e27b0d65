/*
 * Turns fault notifications from the panel protocol object m_pProt into event statuses on nodes of
 * the device tree. Most handlers follow one path: find the node for the reported control unit,
 * loop, board, output or display unit, build a reset cookie from the same addressing values, then
 * hand the fault state to SendFaultEventStatus. SendFaultEventStatus decides whether to replay a
 * clear before the new state while a node is synchronising, drops stale "Old" reports for nodes
 * without a current fault, and can run an immediate local sync. The RS232 and restart handlers
 * write statuses directly. UnListenFaults detaches the handlers from m_pProt, and two helpers
 * build SCI display names from numeric identifiers.
 */
using System;
using System.Linq;

using WELNETEC;

using Solrovia.Unison.Abstractions.Enums;

using WELNETEC.DataAccessLayer;

using WELNETEC.Devices.Reserved;
using WELNETEC.Devices.EBL.Protocol;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;

using WELNETEC.Devices.EBL.Properties;
using WELNETEC.Threading;

namespace WELNETEC.Devices.EBL
{
    /// <summary>
    /// Device to read Fire Status from Electro Beta, Diamond or Granite Fire NCP
    /// </summary>

    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        #region Helpers

        /// <summary>
        /// Reply to a set-control-unit-id request; it only writes a Devel-level log line with the
        /// sender and arguments and changes no node or event state.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnSetControlUnitIdReply(object sender, EventArgs e)
        {
            this.DebugLog($"OnSetControlUnitIdReply - NotImplemented ******* Sender:{sender}, Args:{e}", DebugLevel.Devel);
        }

        /// <summary>
        /// Second-generation display unit fault: works like m_pProt_OnDisplayUnitFault but passes
        /// the real channel to FindDisplayUnit and into the cookie, whereas the first version
        /// always looks up channel 0.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnDisplayUnitFaultV2(System.DateTime dt, bool sync, FaultState faultState, int controlunit, int displayunit, int channel, EBLDUFaultType faultType)
        {
            // get the node
            Node pDisplayUnitNode = FindDisplayUnit(controlunit, displayunit, channel);
            // A fault for a display unit that is not in the tree is dropped without logging.
            if (pDisplayUnitNode == null)
                return;

            // The cookie carries control unit, display unit, channel and fault type, so a later
            // reset can address exactly this fault.
            string strCookie = MakeCookie(CookieType.FaultResetDisplayUnitV2, controlunit, displayunit, channel, faultType);

            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faultType), pDisplayUnitNode, faultState, dt, strCookie, sync);
        }

        /// <summary>
        /// Detaches the fault handlers from m_pProt so this device no longer receives fault
        /// callbacks; each line removes the same method that the matching subscription added.
        /// </summary>
        private void UnListenFaults()
        {
            // Control Unit
            m_pProt.OnControlUnitExternalPWSFault -= m_pProt_OnControlUnitExternalPWSFault;
            m_pProt.OnControlUnitFault -= m_pProt_OnControlUnitFault;
            m_pProt.OnControlUnitInputFault -= m_pProt_OnControlUnitInputFault;
            m_pProt.OnControlUnitOutputFault -= m_pProt_OnControlUnitOutputFault;

            // Control Unit - Display Unit
            m_pProt.OnDisplayUnitFault -= m_pProt_OnDisplayUnitFault;
            m_pProt.OnDisplayUnit1587Fault -= m_pProt_OnDisplayUnit1587Fault;
 
            // Control Unit - Expansion Board
            m_pProt.OnExpansionBoardFault -= m_pProt_OnExpansionBoardFault;
            m_pProt.OnExpansionBoardInputFault -= m_pProt_OnExpansionBoardInputFault;
            m_pProt.OnExpansionBoardOutputFault -= m_pProt_OnExpansionBoardOutputFault;

            // Control Unit - External
            m_pProt.OnExternalFault -= m_pProt_OnExternalFault;

            // Control Unit - Fan Control
            m_pProt.OnFanControlFault -= m_pProt_OnFanControlFault;

            // Control Unit - Interlocking
            m_pProt.OnInterlockingFault -= m_pProt_OnInterlockingFault;

            // Control Unit - IO Matrix Board
            m_pProt.OnIOMatrixBoardFault -= m_pProt_OnIOMatrixBoardFault;

            // Control Unit - Key Cabinet
            m_pProt.OnKeyCabinetFault -= m_pProt_OnKeyCabinetFault;

            // Control Unit - Loop Unit
            m_pProt.OnLoopUnitFault -= m_pProt_OnLoopUnitFault;

            // Control Unit - Loop Unit BS4
            m_pProt.OnLoopUnitBS4Fault -= m_pProt_OnLoopUnitBS4Fault;

            // Control Unit - Loop Unit - LIU
            m_pProt.OnLoopUnitInputFault -= m_pProt_OnLoopUnitInputFault;

            // Control Unit - Loop Unit - OUT, SPX
            m_pProt.OnLoopUnitOutputFault -= m_pProt_OnLoopUnitOutputFault;
            m_pProt.OnLoopUnitOutputFaultV2 -= m_pProt_OnLoopUnitOutputFaultV2;

            // Control Unit - Loop Unit - NMAST
            m_pProt.OnNMASTLoopFault -= m_pProt_OnNMASTLoopFault;
            m_pProt.OnNMASTLoopFaultV2 -= m_pProt_OnNMASTLoopFaultV2;

            // Control Unit - Restart
            m_pProt.OnRestartFault -= m_pProt_OnRestartFault;

            // Control Unit - RS232
            m_pProt.OnRS232FaultStatus -= m_pProt_OnRS232FaultStatus;

            // Control Unit - System Communication
            m_pProt.OnSystemCommunicationFault -= m_pProt_OnSystemCommunicationFault;

            // Control Unit - 2 Alarm Loop Units
            m_pProt.OnTwoAlarmPointsLoopUnitFault -= m_pProt_OnTwoAlarmPointsLoopUnitFault;

            // Control Unit - External Programmable Unicode 
            m_pProt.OnExternalProgrammableUnicodeFault -= m_pProt_OnExternalProgrammableUnicodeFault;

            // Control Unit - Service Signals
            m_pProt.OnServiceSignalActivated -= m_pProt_OnServiceSignalActivated;
            m_pProt.OnServiceSignalDeActivated -= m_pProt_OnServiceSignalDeActivated;


            // EBL512-specific handlers, grouped without section comments, are detached the same
            // way as the generic ones above.
            m_pProt.OnEBL512BS4LoopFault -= m_pProt_OnEBL512BS4LoopFault;
            m_pProt.OnEBL512DisplayUnitDoorClosed -= m_pProt_OnEBL512DisplayUnitDoorClosed;
            m_pProt.OnEBL512DisplayUnitDoorOpened -= m_pProt_OnEBL512DisplayUnitDoorOpened;
            m_pProt.OnEBL512ExpansionBoardFault -= m_pProt_OnEBL512ExpansionBoardFault;
            m_pProt.OnEBL512ExpansionBoardZoneLineInputFault -= m_pProt_OnEBL512ExpansionBoardZoneLineInputFault;
            m_pProt.OnEBL512ExternalFault -= m_pProt_OnEBL512ExternalFault;
            m_pProt.OnEBL512FanControlFault -= m_pProt_OnEBL512FanControlFault;
            m_pProt.OnEBL512LoopUnitZoneLineInputFault -= m_pProt_OnEBL512LoopUnitZoneLineInputFault;
            m_pProt.OnEBL512NMASTLoopFault -= m_pProt_OnEBL512NMASTLoopFault;
            
            // The fire brigade panel handler is removed here as well.
            m_pProt.OnFireBrigadePanel1582Fault -= m_pProt_OnFireBrigadePanel1582Fault;

            // The V2 display unit handler defined at the top of this file is detached alongside
            // the V1 handler.
            m_pProt.OnDisplayUnitFaultV2 -= m_pProt_OnDisplayUnitFaultV2;

            // Wrapping the method in a new EventHandler still removes the subscription, because
            // delegate equality compares target and method rather than the delegate instance.
            m_pProt.OnSetControlUnitIdReply -= new EventHandler(m_pProt_OnSetControlUnitIdReply);

            // Network communication and ring status handlers are detached as part of the same
            // teardown.
            m_pProt.OnNetworkCommunicationFault -= m_pProt_OnNetworkCommunicationFault;
            m_pProt.OnNetworkRingStatusReply -= m_pProt_OnNetworkRingStatusReply;
        }

        /// <summary>
        /// Central writer for fault events. Every status it writes gets the event time converted to
        /// UTC, the cookie and an optional info text. During synchronisation it can write extra
        /// statuses first so the final state is always preceded by a clear.
        /// </summary>
        private void SendFaultEventStatus(EBLEvent eEvent, Node pNode, FaultState eFaultState, DateTime dt, string strCookie, bool bSync, string strInfo = "") // strInfo might be used as a %% replacement value
        {
            // The Event definition is needed for its EventFlags, which decide both the sync branch
            // and the local sync at the end.
            Event pEvent = GetEvent(eEvent);

            // Takes the sync branch when the caller marks the report as sync, or when the node is
            // being synchronised and the event lacks KeepOnSync; KeepOnSync events during a node
            // sync take the normal branch.
            if (bSync || (IsNodeSyncing(pNode) && !pEvent.EventFlags.HasFlag(Solrovia.Unison.Abstractions.Enums.EventFlags.KeepOnSync)))
            {
                // Any state except Old first writes a Clear. Trace for a New fault in sync: Clear
                // here, nothing at the next step, then New at the final write.
                if (eFaultState != FaultState.Old)
                    SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pNode, EBLConvert.GetValue(FaultState.Clear), false, strInfo, dt.ToUniversalTime(), false, strCookie));

                // A Clear received during sync also writes New, so the full sequence becomes
                // Clear, New, then the final Clear, recording that the fault occurred and has
                // since gone.
                if (eFaultState == FaultState.Clear)
                    SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pNode, EBLConvert.GetValue(FaultState.New), false, strInfo, dt.ToUniversalTime(), false, strCookie));
            }
            else
            {
                // only add this fault state if there is no fault currently.
                int context = GetEventStatus(pEvent, pNode);

                // Outside sync, an Old report for a node with no current status (context 0) is
                // dropped, so a stale fault does not raise an alarm that is not already shown.
                if (eFaultState == FaultState.Old && context == 0)
                    return;
            }

            // Final write of the reported state; it is reached in every case except the early
            // return above.
            SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pNode, EBLConvert.GetValue(eFaultState), false, strInfo, dt.ToUniversalTime(), false, strCookie));

            // KeepOnSync events whose converted state value is 0 can start a local sync when
            // ShouldSync accepts the node type and the node is already syncing.
            if (pEvent.EventFlags.HasFlag(Solrovia.Unison.Abstractions.Enums.EventFlags.KeepOnSync))
            {
                // The node type id is cast to EBLNodeType for ShouldSync, so node types outside
                // that enum still reach the call as raw casted values.
                if (EBLConvert.GetValue(eFaultState) == 0 && ShouldSync(pNode, (EBLNodeType)pNode.NodeType.NodeTypeID) && IsNodeSyncing(pNode))
                {
                    LocalSyncNode(pNode);
                }
            }
        }

        /// <summary>
        /// Runs an immediate, empty synchronisation of one node: BeginSync and EndSync are called
        /// back to back, and EndSync must come second.
        /// </summary>
        private void LocalSyncNode(Node pNode)
        {
            BeginSync(pNode);
            EndSync(pNode, true);
        }

        #region m_pProt faults

        // --- control unit ---
        [RunInLocalThread]
        private void m_pProt_OnRS232FaultStatus(DateTime dt, bool fault)
        {
            // Without a root node there is nowhere to attach the comms fault, so the report is
            // ignored.
            if (RootNode == null)
                return;

            // Uses the reserved CommsFault event with a plain boolean instead of a FaultState,
            // bypassing SendFaultEventStatus and its sync logic.
            SetEventStatus(new EventStatusParams(ReservedEvent.CommsFault, RootNode, fault, false, Resources.E_WebRs232ComError, dt.ToUniversalTime(), false, string.Empty));

            // NCP reconnected, assume a fresh sync.
            if (fault == false)
                m_pProt.SynchonizationRequest(0);
        }

        // restart fault
        [RunInLocalThread]
        private void m_pProt_OnRestartFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, EBLRestartCause cause, uint address)
        {
            // get the node
            Node pControlUnitNode = FindControlUnit(controlunit);
            // Restart faults for an unknown control unit are dropped.
            if (pControlUnitNode == null)
            {
                return;
            }

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetControlUnit, controlunit, EBLControlUnitFaultType.RestartCauseMask, cause);


            // For a sync report with a nonzero fault state, writes inactive then active, so the
            // restart fault is re-raised with the current cause text.
            if ((int)faultState != 0 && bSync == true)
            {
                // SpecifyKind keeps the clock value and only labels it Local, unlike
                // SendFaultEventStatus, which converts times with ToUniversalTime.
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitRestartFault, pControlUnitNode, false, false, EBLConvert.GetRestartCause(cause), DateTime.SpecifyKind(dt, DateTimeKind.Local), false, strCookie));
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitRestartFault, pControlUnitNode, true, false, EBLConvert.GetRestartCause(cause), DateTime.SpecifyKind(dt, DateTimeKind.Local), false, strCookie));
            }

            // only add this fault state if there is no fault currently.
            int context;
            // The current status is read after the sync writes above, so during sync it already
            // reflects the fault just raised.
            context = this.GetEventStatus(this.GetEvent(EBLEvent.ControlUnitRestartFault), pControlUnitNode);

            // As in SendFaultEventStatus, an Old restart fault with no current status is dropped.
            if (faultState == FaultState.Old && context == 0)
                return;

            // Every state except Clear writes active. Trace for a New report in sync: inactive,
            // active, then active again here.
            if (faultState != FaultState.Clear)
            {
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitRestartFault, pControlUnitNode, true, false, EBLConvert.GetRestartCause(cause), DateTime.SpecifyKind(dt, DateTimeKind.Local), false, strCookie));
            }
            else
            {
                // Clear writes the event as inactive, still carrying the restart cause text and
                // the cookie.
                SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitRestartFault, pControlUnitNode, false, false, EBLConvert.GetRestartCause(cause), DateTime.SpecifyKind(dt, DateTimeKind.Local), false, strCookie));
            }
        }

        // Control Unit - Fan Control

        [RunInLocalThread]
        private void m_pProt_OnFanControlFault(DateTime dt, bool bSync, FaultState faultState, TechnicalNumber techNumber, int fan)
        {
            // get the node - Big problem with port 3 in fan control types, they are have a technical number of 0.3
            Node pLoopUnitNode = FindLoopUnit((int)techNumber.ControlUnit, (int)techNumber.Loop, (int)techNumber.Address);
            // The fan unit is resolved as a loop unit from the technical number's control unit,
            // loop and address; a miss is logged at Error level with the full technical number and
            // fan index.
            if (pLoopUnitNode == null)
            {
                this.DebugLog($"FanControl {((object)techNumber).ToString()}:{fan} not found", DebugLevel.Error);
                return;
            }

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetFanControl, (int)techNumber.ControlUnit, (int)techNumber.Loop, (int)techNumber.Address, fan);
            
            // send fault status
            SendFaultEventStatus(EBLEvent.FanControlGeneralFault, pLoopUnitNode, faultState, dt, strCookie, bSync, string.Format(Resources.S_FanID, fan));
        }

        // Control Unit - Display Unit

        [RunInLocalThread]
        private void m_pProt_OnDisplayUnitFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int displayunit, EBLDUFaultType faultType)
        {
            // get the node
            Node pDisplayUnitNode = FindDisplayUnit(controlunit, displayunit, 0);
            // V1 display unit faults have no channel and always look up channel 0.
            if (pDisplayUnitNode == null)
            {
                return;
            }

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetDisplayUnit, controlunit, displayunit, faultType);

            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faultType), pDisplayUnitNode, faultState, dt, strCookie, bSync);
        }

        // Control Unit - Display Unit - 1587
        [RunInLocalThread]
        private void m_pProt_OnDisplayUnit1587Fault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int board, int displayunit, EBL1587DUFaultType faultType)
        {
            // get the node
            Node pDisplayUnitNode = Find1587DisplayUnit(controlunit, board, displayunit);
            // 1587 display units are addressed by control unit, board and display unit, and use
            // their own cookie type.
            if (pDisplayUnitNode == null)
                return;

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetDisplayUnit1587, controlunit, board, displayunit, faultType);
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faultType), pDisplayUnitNode, faultState, dt, strCookie, bSync);
        }

        // --- Control Unit - Input ---
        [RunInLocalThread]
        private void m_pProt_OnControlUnitInputFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int input)
        {
            // get the node
            Node pInputNode = FindInput(controlunit, input);
            // Inputs on the control unit itself are found by control unit and input index only.
            if (pInputNode == null)
            {
                return;
            }

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetInputOnControlUnit, controlunit, input);
            // Control unit input faults are reported as LoopGeneralFault on the input node.
            SendFaultEventStatus(EBLEvent.LoopGeneralFault, pInputNode, faultState, dt, strCookie, bSync);
        }

        // Control Unit - Service Signal
        [RunInLocalThread]
        private void m_pProt_OnServiceSignalDeActivated(DateTime dt, bool bSync, TechnicalNumber techno, int zone, int address)
        {
            // Service signals are resolved by zone and address only. The cookie is empty, so no
            // reset information travels with them, and deactivation always maps to Clear.
            Node pNode = FindLoopUnit(zone, address);
            if(pNode == null) return;
            SendFaultEventStatus(EBLEvent.ServiceSignal, pNode, FaultState.Clear, dt, string.Empty, bSync);
        }
        /// <summary>
        /// Activation always maps to New; like deactivation, it still goes through the sync and
        /// stale-state checks of SendFaultEventStatus.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnServiceSignalActivated(DateTime dt, bool bSync, TechnicalNumber techno, int zone, int address)
        {
            Node pNode = FindLoopUnit(zone, address);
            if (pNode == null) return;
            SendFaultEventStatus(EBLEvent.ServiceSignal, pNode, FaultState.New, dt, string.Empty, bSync);
        }

        #endregion

        // --- Control Unit - Loop Unit - LIU ---
        [RunInLocalThread]
        private void m_pProt_OnLoopUnitFault(DateTime pDateTime, bool bSync, FaultState eFaultState, int iControl, int iLoop, int iAddress, int iZone, int iZoneAddress, EBLOutputTypeFlags eDeviceTypeFlags, EBLLoopUnitFaultType eFaultType)
        {
            // Logs every argument at Devel level before any lookup, so faults for unknown units
            // can still be traced in the log.
            this.DebugLog($"OnLoopUnitFault - DateTime '{pDateTime}' Sync '{bSync}' State '{eFaultState}' Control '{iControl}' Loop '{iLoop}' Address '{iAddress}' Zone '{iZone}' ZoneAddress '{iZoneAddress}' DeviceTypeFlags '{eDeviceTypeFlags}' FaultType '{eFaultType}'", DebugLevel.Devel);

            // The event is chosen from the fault type before the node lookup, so the same event
            // applies whether the fault lands on the loop unit or on its loop input.
            EBLEvent eEvent = EBLConvert.GetWelnetecFault(eFaultType);

            // get the node
            Node pLoopUnitNode = null;
            // Loops 0 to 3 are addressed by control unit, loop and address; any higher loop
            // number, for example 5, is resolved through zone and zone address instead.
            if (iLoop < 4)
                pLoopUnitNode = FindLoopUnit(iControl, iLoop, iAddress);
            else
                pLoopUnitNode = FindZoneAddressNode(iZone, iZoneAddress);

            if (pLoopUnitNode == null)
            {
                return;
            }

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetLoopUnitOnControlUnit, iControl, iLoop, iAddress, eFaultType);

            // Isolate unisolate loop related to LoopUnit input
            if (eFaultType == EBLLoopUnitFaultType.LineUnisolatedFlag)
            {
                // Only the three LIU-style node types redirect an unisolation to their first loop
                // input (index 0); other node types fall through to the loop unit itself.
                if (pLoopUnitNode.NodeType.NodeTypeID == (int)EBLNodeType.EBLLUOutLIU || pLoopUnitNode.NodeType.NodeTypeID == (int)EBLNodeType.EBLLIUSolo || pLoopUnitNode.NodeType.NodeTypeID == (int)EBLNodeType.EBLLIU)
                {
                    Node pNode = FindLoopInput(pLoopUnitNode, 0);
                    if (pNode != null)
                    {
                         SendFaultEventStatus(eEvent, pNode, eFaultState, pDateTime, strCookie, bSync);
                        // Returning here keeps the fault from also being written to the loop unit
                        // node.
                        return;
                    }
                }
            }

            // send fault status
            SendFaultEventStatus(eEvent, pLoopUnitNode, eFaultState, pDateTime, strCookie, bSync);
        } // m_pProt_OnLoopUnitFault

        // --- Control Unit - Loop Unit BS4 ---
        [RunInLocalThread]
        private void m_pProt_OnLoopUnitBS4Fault(DateTime dt, bool bSync, FaultState faultState, int control, int board, int loop, int address, int zone, int zoneAddress, EBLOutputTypeFlags deviceTypeFlags, EBLLoopUnitFaultType faultType)
        {
            // BS4 loop units are always located by zone and zone address; control, board, loop and
            // address are used only to build the reset cookie.
            Node pLoopUnitNode = null;
            pLoopUnitNode = FindZoneAddressNode(zone, zoneAddress);

            if (pLoopUnitNode == null)
            {
                return;
            }

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetLoopUnitBS4OnControlUnit, control, board, loop, address, faultType);


            // send fault status
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faultType), pLoopUnitNode, faultState, dt, strCookie, bSync);
        } // m_pProt_OnLoopUnitBS4Fault

        // --- Control Unit - Loop Unit - Input ---
        [RunInLocalThread]
        private void m_pProt_OnLoopUnitInputFault(DateTime dt, bool bSync, FaultState faultState, int control, int loop, int address, int input)
        {
            // a bit confusing, I know, but the LoopUnit input is the loop
            Node pLoopUnitNode = null;
            // The loop unit lookup uses control unit, loop and address; an unknown unit drops the
            // fault.
            pLoopUnitNode = FindLoopUnit(control, loop, address);

            if (pLoopUnitNode == null)
            {
                return;
            }

            // Get loop node from loop unit to report real state of the loop
            Node pLUInputNode = FindLoopInput(pLoopUnitNode, input);
            // Fallback chain for the target node: the loop input for this index, then the loop
            // unit input, then the loop unit itself, so the fault is never lost once the unit
            // exists.
            if(pLUInputNode == null)
                pLUInputNode = FindLoopUnitInput(pLoopUnitNode, input);

            if(pLUInputNode == null)
                pLUInputNode = pLoopUnitNode; // else apply to loop unit...

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetLoopOnLoopUnit, control, loop, address, input);

            // send fault status
            SendFaultEventStatus(EBLEvent.LoopSupervisedInputFault, pLUInputNode, faultState, dt, strCookie, bSync);
        }

        // --- Control Unit - Loop Unit - OUT, SPX ---
        [RunInLocalThread]
        private void m_pProt_OnLoopUnitOutputFault(DateTime dt, bool bSync, FaultState faultState, int control, int loop, int address, int output, EBLOutputType type)
        {
            // Logs all arguments before the version check, so ignored reports still show up at
            // Devel level.
            this.DebugLog($"OnLoopUnitOutputFault - DateTime {dt} Sync {bSync}, State {faultState}, Control {control}, Loop {loop}, Address {address}, Output {output}, Type {type}", DebugLevel.Devel);

            // below V7 only.
            if (ProtocolVersion >= EBLNetVersions.V7)
                return;

            // Output nodes are addressed by control unit, loop, address and output index; a miss
            // is logged at Error level.
            Node pNode = FindOutput(control, loop, address, output);
            if (pNode == null)
            {
                this.DebugLog($"Output {control}:{loop}:{address}:{output} not found on LoopUnit", DebugLevel.Error);
                return;
            }

            // The cookie includes the output type but no fault kind, unlike the V2 handler.
            string strCookie = MakeCookie(CookieType.FaultResetSupervisedOutputOnLoopUnit, control, loop, address, output, type);
            SendFaultEventStatus(EBLEvent.SupervisedOutputFault, pNode, faultState, dt, strCookie, bSync);
        } // m_pProt_OnLoopUnitOutputFault

        [RunInLocalThread]
        private void m_pProt_OnLoopUnitOutputFaultV2(DateTime dt, bool bSync, FaultState faultState, int control, int loop, int address, int output, EBLOutputType type, EBLOutputFaultType fault)
        {
            this.DebugLog($"OnLoopUnitOutputFaultV2 - DateTime {dt} Sync {bSync}, State {faultState}, Control {control}, Loop {loop}, Address {address}, Output {output}, Type {type}, FaultType {fault}", DebugLevel.Devel);

            // Counterpart of the check in m_pProt_OnLoopUnitOutputFault: from V7 on only this V2
            // handler reports, below V7 only the other one, so a single output fault is never
            // written twice.
            if (ProtocolVersion < EBLNetVersions.V7)
                return;

            string strMessage = string.Empty;

            // Built before the lookup because both the output node and the loop unit fallback use
            // the same cookie, which includes the fault kind.
            string strCookie = MakeCookie(CookieType.FaultResetSupervisedOutputOnLoopUnitV2, control, loop, address, output, type, fault);

            Node pNode = FindOutput(control, loop, address, output);
            if (pNode != null)
            {
                // On a real output node, line sensing and fuse faults map to separate events; any
                // other fault kind is dropped without a log entry.
                switch (fault)
                {
                    case EBLOutputFaultType.LineSensing:
                        SendFaultEventStatus(EBLEvent.SupervisedOutputFault, pNode, faultState, dt, strCookie, bSync);
                        break;
                    case EBLOutputFaultType.LineFuse:
                        // strMessage is still empty at this point, so the fuse fault on an output
                        // node carries no info text.
                        SendFaultEventStatus(EBLEvent.OutputFuseFault, pNode, faultState, dt, strCookie, bSync, strMessage);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // SPX output - let's resolve the missing link between LoopUnit output and LoopUnit node
                pNode = FindLoopUnit(control, loop, address);
                // With no output node, the fault is attached to the loop unit; if that is missing
                // too, the fault is dropped silently.
                if (pNode != null)
                {
                    switch (fault)
                    {
                        case EBLOutputFaultType.LineSensing:
                            SendFaultEventStatus(EBLEvent.SupervisedOutputFault, pNode, faultState, dt, strCookie, bSync);
                            break;
                        case EBLOutputFaultType.LineFuse:
                            // Info text is the localized word for output followed by its index,
                            // for example output 1 gives the S_Output text and " 1".
                            strMessage = $"{Properties.Resources.S_Output} {output}";
                            // Only outputs 0 and 1 have their own fuse events on the loop unit;
                            // for example output 2 is logged as not implemented and no status is
                            // written.
                            switch(output)
                            {
                                case 0:
                                    SendFaultEventStatus(EBLEvent.Output0FuseFault, pNode, faultState, dt, strCookie, bSync, strMessage);
                                    break;
                                case 1:
                                    SendFaultEventStatus(EBLEvent.Output1FuseFault, pNode, faultState, dt, strCookie, bSync, strMessage);
                                    break;
                                default:
                                    this.DebugLog($"Output {control}:{loop}:{address}:{output} id/type not implemented", DebugLevel.Error);
                                    break;
                            }
                            break;
                        default:
                            // Fault kinds other than line sensing and fuse are logged at Error
                            // level with their numeric value.
                            this.DebugLog($"Output {control}:{loop}:{address}:{output} fault type {(int)fault} not implemented", DebugLevel.Error);
                            break;
                    }
                }
            }
        } // m_pProt_OnLoopUnitOutputFaultV2

        // Control Unit - Expansion Board - Input
        [RunInLocalThread]
        private void m_pProt_OnExpansionBoardInputFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int board, int input, int zone, int address, EBLExpansionBoardInputFaultType faultType)
        {
            // get the node
            Node pLoopNode = FindExpansionLoop(controlunit, board, input);
            // Expansion board inputs are resolved to a loop node by control unit, board and input
            // index.
            if (pLoopNode == null)
            {
                return;
            }

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetInputOnExpansionBoard, controlunit, ExpansionBoardType.Input, board, input, zone, address, (int)faultType);

            // Each supported input fault type maps to its own loop event; any other type is
            // dropped after the cookie has been built.
            switch (faultType)
            {
                case EBLExpansionBoardInputFaultType.SupervisedInput:
                    SendFaultEventStatus(EBLEvent.LoopSupervisedInputFault, pLoopNode, faultState, dt, strCookie, bSync);
                    break;
                case EBLExpansionBoardInputFaultType.ZoneLineInput:
                    SendFaultEventStatus(EBLEvent.LoopZoneLineInputFault, pLoopNode, faultState, dt, strCookie, bSync);
                    break;
                case EBLExpansionBoardInputFaultType.AlarmFromCUInput:
                    SendFaultEventStatus(EBLEvent.LoopAlarmFromCUInputFault, pLoopNode, faultState, dt, strCookie, bSync);
                    break;
                default:
                    break;
            }
        }

        // Control Unit - Expansion Board - Output
        [RunInLocalThread]
        private void m_pProt_OnExpansionBoardOutputFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int board, int output, EBLOutputTypeFlags typeFlags)
        {
            // This FindOutput overload takes the board kind, here ExpansionBoardType.Output,
            // together with the board and output numbers.
            Node pNode = FindOutput(controlunit, ExpansionBoardType.Output, board, output);
            if (pNode == null)
            {
                return;
            }

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetSupervisedOutputOnExpansionBoard, controlunit, board, output, typeFlags);
            SendFaultEventStatus(EBLEvent.SupervisedOutputFault, pNode, faultState, dt, strCookie, bSync);
        }

        // Control Unit - Output
        [RunInLocalThread]
        private void m_pProt_OnControlUnitOutputFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int output, EBLOutputType type)
        {
            // Get control type
            EBLControlOutputType eControlOutputType = EBLControlOutputType.Invalid;

            // Maps the raw output index to a control output: 0 and 1 are the SYS outputs C1 and
            // C2, 2 and 3 the PWS outputs C1 and C2. Any other index, such as 4, returns before
            // any lookup.
            switch (output)
            {
                case 0:
                    eControlOutputType = EBLControlOutputType.SYSControlC1;
                    break;
                case 1:
                    eControlOutputType = EBLControlOutputType.SYSControlC2;
                    break;
                case 2:
                    eControlOutputType = EBLControlOutputType.PWSControlC1;
                    break;
                case 3:
                    eControlOutputType = EBLControlOutputType.PWSControlC2;
                    break;
                default:
                    return;
            }

            // get the node
            Node pOutputNode = FindOutput(controlunit, eControlOutputType);
            if (pOutputNode == null)
            {
                return;
            }

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetSupervisedOutputOnControlUnit, controlunit, output, type);

            // send fault status
            SendFaultEventStatus(EBLEvent.SupervisedOutputFault, pOutputNode, faultState, dt, strCookie, bSync);
        }

        #region Fault End

        /// <summary>
        /// External PWS faults are written to the control unit node, and the cookie combines
        /// ExternalPWSOutputMask with the PWS output number.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnControlUnitExternalPWSFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int pwsoutput)
        {
            // get the node
            Node pUnitNode = FindControlUnit(controlunit);
            if (pUnitNode == null)
            {
                return;
            }

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetControlUnit, controlunit, EBLControlUnitFaultType.ExternalPWSOutputMask, pwsoutput);

            SendFaultEventStatus(EBLEvent.ControlUnitExternalPWSFault, pUnitNode, faultState, dt, strCookie, bSync);
        }

        /// <summary>
        /// General control unit faults convert the fault type to an event through
        /// EBLConvert.GetWelnetecFault and attach it to the control unit node.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnControlUnitFault(DateTime dt, bool bSync, FaultState faultState, int ControlUnit, EBLControlUnitFaultType faultType)
        {
            // get the node
            Node pUnitNode = FindControlUnit(ControlUnit);
            if (pUnitNode == null)
            {
                return;
            }

            // create callback cookie
            string strCookie = MakeCookie(CookieType.FaultResetControlUnit, ControlUnit, faultType);

            // send fault status
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faultType), pUnitNode, faultState, dt, strCookie, bSync);
        } // m_pProt_OnControlUnitFault

        #endregion

        #region control unit scis

        /// <summary>
        /// Builds a label for the link between two SCIs. Both 0 or both 255 give an empty string.
        /// Trace for from 0 and to 3: "{S_SCIA}&lt;-&gt;{S_SCIB}3".
        /// </summary>
        private string GetSCINames(int iFromSci, int iToSci)
        {
            if ((iFromSci == 0 && iToSci == 0) || (iFromSci == 255 && iToSci == 255))
            {
                return "";
            }

            string fromSciName = Resources.S_SCIA;
            // A nonzero number is appended directly to the base name, so from 2 gives the S_SCIA
            // text followed by "2"; mixed values such as from 255 and to 0 still produce a label.
            if (iFromSci != 0)
                fromSciName = string.Format($"{fromSciName}{iFromSci}");

            string toSciName = Resources.S_SCIB;
            if (iToSci != 0)
                toSciName = string.Format($"{toSciName}{iToSci}");

            return string.Format("{0}<->{1}", fromSciName, toSciName);
        }

        /// <summary>
        /// Maps an SCI number to a display name: 99 and 255 give an empty string, 250 gives "A",
        /// 251 gives "B", and any other value gives its decimal form, for example 7 gives "7".
        /// </summary>
        private string GetSCIName(int iSci)
        {
            switch (iSci)
            {
                case 99:
                    return string.Empty;
                case 250:
                    return "A";
                case 251:
                    return "B";
                case 255:
                    return string.Empty;
                default:
                    return $"{iSci}";
            }
        }
        #endregion
        #endregion
    }
}
