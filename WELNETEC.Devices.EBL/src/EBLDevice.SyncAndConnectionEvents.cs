/*
 * Turns callbacks from the EBL protocol object into event states on nodes and into sync
 * bookkeeping for this device. Reports that a sync started or finished open and close sync on the
 * root node, on the addressed control unit and on its children. Connection callbacks keep
 * m_bConnected, m_bOpenForConnect and m_bSynced in step and schedule RestartProtocolTimer after a
 * disconnect, a connect error or a completed sync. Door, test mode, technical warning,
 * interlocking and LED callbacks look up their node from the protocol's numbers, return quietly
 * when none is found, and set or clear events on it. The alarm helpers at the end raise alarm
 * events and clear them again according to the reset settings, and m_pLastAlarms, which is emptied
 * at each sync start, limits repeated confirmed alert annunciations.
 */
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices.EBL.Properties;
using WELNETEC.Devices.Reserved;
using System;
using System.Linq;
using WELNETEC.Threading;
using Solrovia.Unison.Abstractions.Enums;
namespace WELNETEC.Devices.EBL
{
    public partial class EBLDevice
    : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        /// <summary>
        /// Handles a main door opened report for a control unit by raising DoorSwitchStatus on it.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnMainDoorOpened(DateTime dt, bool bSync, int controlunit)
        {
            // Any exception from the lookup or the status update is swallowed, so the callback
            // returns without effect.
            try
            {
                // A control unit number that the device tree does not hold gives null here and is
                // ignored.
                var pControlUnit = this.FindControlUnit(controlunit);
                if (pControlUnit != null)
                {
                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.DoorSwitchStatus, pControlUnit, true, false, string.Empty));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes sync in two scopes. If the root is still syncing, it ends the root's sync and
        /// that of every direct child of the root that is syncing and is not of type LoopUnit.
        /// Then, independently, it ends the sync of the control unit and of its syncing direct
        /// children. Only one level below each node is visited.
        /// </summary>
        private void HandleEndSync(Node pControlUnit)
        {
            if (this.IsNodeSyncing(this.RootNode))
            {
                this.EndSync(this.RootNode, false);
                foreach (var pNode in this.RootNode.ChildNodes)
                {
                    // Children of the root whose type is LoopUnit are left syncing by this loop.
                    if (pNode.NodeType.NodeTypeID != (short)(EBLNodeType.LoopUnit) && this.IsNodeSyncing(pNode))
                    {
                        this.EndSync(pNode, true);
                    }
                }
            }
            // m_bSynced is set even when nothing was syncing, so every call leaves the device
            // marked synced.
            this.m_bSynced = true;
            if (this.IsNodeSyncing(pControlUnit))
            {
                // The control unit gets false as the second EndSync argument and each of its
                // children gets true, the same pattern as the root handling above.
                this.EndSync(pControlUnit, false);
                foreach (var pNode in pControlUnit.ChildNodes)
                {
                    if (this.IsNodeSyncing(pNode))
                    {
                        this.EndSync(pNode, true);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the whole subtree below node, depth first. For each child it checks a fixed set of
        /// event ids from the child's node type. As soon as one of them has a non-zero status on
        /// that child, the child's sync is ended and the remaining ids are skipped. The recursion
        /// into the child happens whether or not its sync was ended.
        /// </summary>
        private void SyncLoopUnitStatusBlocked(Node node)
        {
            foreach (var pChild in node.ChildNodes)
            {
                // Only events of the child's node type whose id is in this list are checked, so no
                // other event can end the child's sync here.
                foreach (var sed3 in pChild.NodeType.NodeTypeEvents.Where(e => e.Event.EventID == 107 || e.Event.EventID == 155 || e.Event.EventID == 106 || e.Event.EventID == 162 || e.Event.EventID == 161 || e.Event.EventID == 146 || e.Event.EventID == 97 || e.Event.EventID == 98))
                {
                    if (this.GetEventStatus(this.GetEvent(sed3.Event.EventID), pChild, false) != 0)
                    {
                        this.EndSync(pChild, false);
                        break;
                    }
                }
                this.SyncLoopUnitStatusBlocked(pChild);
            }
        }

        /// <summary>
        /// Protocol report that a control unit finished syncing. An unknown control unit number is
        /// logged and then ignored.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnSyncFinished(DateTime dt, int controlunit)
        {
            this.DebugLog(string.Format("<<<< SYNC OnSyncFinished CU = {0} >>>>>>", controlunit), Solrovia.Unison.Abstractions.Enums.DebugLevel.Verbose);
            var pControlUnit = this.FindControlUnit(controlunit);
            if (pControlUnit == null)
            {
                return;
            }
            this.HandleEndSync(pControlUnit);
        }

        /// <summary>
        /// Handles a restart report. Numbers of 98 and above are logged as web server ids with 98
        /// subtracted, so 99 is logged as 1, and lead only to HandleUpdateAfterSync. Lower numbers
        /// are control units: the restart timer is armed, any open sync is closed, and the loops
        /// under the unit are unblocked.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnControlUnitRestart(DateTime pDateTime, int iControlunit)
        {
            if (iControlunit >= 98)
            {
                this.DebugLog(string.Format("************* OnControlUnitRestart: Websrv id = {0} ****************************", iControlunit - 98), Solrovia.Unison.Abstractions.Enums.DebugLevel.Verbose);
                this.HandleUpdateAfterSync();
                return;
            }
            this.DebugLog(string.Format("************* OnControlUnitRestart: CU = {0} Restart Protcol to Correct SYNC in 90 sec. ****************************", iControlunit), Solrovia.Unison.Abstractions.Enums.DebugLevel.Verbose);
            var pControlUnit = this.FindControlUnit(iControlunit);
            if (pControlUnit == null)
            {
                return;
            }
            // The timer is removed first and then added again with 90000 ms, the 90 seconds named
            // in the log text above.
            this.RemoveTimer(this.RestartProtocolAfterControlResetTimer);
            this.AddTimer(this.RestartProtocolAfterControlResetTimer, 90000);

            // Sync is closed only while the root is syncing; otherwise HandleEndSync is skipped,
            // and m_bSynced keeps its value.
            if (this.IsNodeSyncing(this.RootNode))
            {
                this.HandleEndSync(pControlUnit);
            }

            // Each pass searches below the control unit for one loop type, skips deleted nodes and
            // calls the matching block method with false.
            foreach (var pLoop in this.MainDB.Nodes.FindNodesByTypes(pControlUnit, true, GetNodeType(EBLNodeType.LoopNMast)).NotDeleted())
            {
                this.BlockLoopOnControlUnit(false, pLoop);
            }
            foreach (var pLoopBoard in this.MainDB.Nodes.FindNodesByTypes(pControlUnit, true, GetNodeType(EBLNodeType.LoopAUT)).NotDeleted())
            {
                this.BlockLoopOnBS4Board(false, pLoopBoard);
            }

            foreach (var pLoop in this.MainDB.Nodes.FindNodesByTypes(pControlUnit, true, GetNodeType(EBLNodeType.LoopDET8)).NotDeleted())
            {
                // Loops on expansion boards also pass the ControlUnit disable reason.
                this.BlockLoopOnExpansionBoard(false, Protocol.EBLDisableReason.ControlUnit, pLoop);
            }

            foreach (var pLoop in this.MainDB.Nodes.FindNodesByTypes(pControlUnit, true, GetNodeType(EBLNodeType.LoopInput)).NotDeleted())
            {
                if (pLoop == null)
                {
                    continue;
                }
                // Only loop inputs whose tech id is 0 and whose parent has type LoopAdrUnit,
                // LoopUnitPIR or LoopUnitOptical are unblocked; other inputs under the unit keep
                // their block state.
                if (this.GetTechId(pLoop) == 0 && (pLoop.Parent.NodeType.NodeTypeID == (short)EBLNodeType.LoopAdrUnit || pLoop.Parent.NodeType.NodeTypeID == (short)EBLNodeType.LoopUnitPIR || pLoop.Parent.NodeType.NodeTypeID == (short)EBLNodeType.LoopUnitOptical))
                {
                    this.BlockLoopOnLoopUnit(false, pLoop);
                }
            }
        }

        /// <summary>
        /// Protocol report that a control unit began syncing.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnSyncStarted(DateTime dt, int controlunit)
        {
            this.DebugLog(string.Format("<<<< SYNC OnSyncStarted CU = {0} >>>>>>", controlunit), Solrovia.Unison.Abstractions.Enums.DebugLevel.Verbose);
            // The alarm keys remembered for alert annunciation are dropped at each sync start, so
            // afterwards SendAlarmEvent finds no zone and address in m_pLastAlarms.
            this.m_pLastAlarms.Clear();
            // A control unit sync is opened only inside a root sync and only once. A second start
            // report for a unit that is already syncing changes nothing, not even m_bSynced.
            if (this.IsNodeSyncing(this.RootNode))
            {
                var pControlUnit = this.FindControlUnit(controlunit);
                if (pControlUnit != null)
                {
                    if (!this.IsNodeSyncing(pControlUnit))
                    {
                        this.m_bSynced = false;
                        this.BeginSync(pControlUnit);
                    }
                }
            }
        }

        /// <summary>
        /// An EndReached report that arrives after the root sync has ended, with the root enabled
        /// and connected, closes the protocol and arms RestartProtocolTimer for 10000 ms. Restart
        /// reports are only logged.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnSyncEvent(Protocol.SyncEvent SyncType, int ControlUnit)
        {
            if (SyncType == Protocol.SyncEvent.EndReached)
            {
                this.DebugLog(string.Format("<<<< OnSyncEvent COMPLETE CU = {0} >>>>>>", ControlUnit), Solrovia.Unison.Abstractions.Enums.DebugLevel.Verbose);
                if (RootNode.Enabled && this.m_bConnected && !this.IsNodeSyncing(RootNode))
                {
                    // restart sync
                    this.m_pProt.Close(0);
                    this.AddTimer(this.RestartProtocolTimer, 10000);
                }
            }
            else if (SyncType == Protocol.SyncEvent.Restart)
            {
                this.DebugLog(string.Format("<<<< OnSyncEvent RESTART CU = {0} >>>>>>", ControlUnit), Solrovia.Unison.Abstractions.Enums.DebugLevel.Verbose);
            }
        }

        /// <summary>
        /// Handles loss of the protocol connection.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnDisconnected()
        {
            // The pending timer from a control unit restart is removed on disconnect.
            this.RemoveTimer(this.RestartProtocolAfterControlResetTimer);
            // m_bConnected is tested before it is cleared below, so the restart timer is armed
            // only when the device was connected at the time.
            if (this.RootNode.Enabled && this.m_bConnected)
            {
                this.AddTimer(this.RestartProtocolTimer, 10000);
            }
            this.m_bConnected = false;
            this.m_bSynced = false;
            // CommunicationError is raised on the root with the disconnected text.
            // m_pProt_OnConnected clears it again.
            this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.CommunicationError, this.RootNode, true, false, Resources.S_Disconnected));
        }


        /// <summary>
        /// Handles a failed connect attempt.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnConnectError(Protocol.EBLStartResult StartResult, string strErrorMessage)
        {
            // Unlike the disconnect handler, this arms the retry timer whenever the root is
            // enabled, without checking m_bConnected, so each failed attempt on an enabled root
            // schedules another RestartProtocolTimer run after 10000 ms.
            if (RootNode.Enabled)
            {
                this.AddTimer(RestartProtocolTimer, 10000);
            }
            this.m_bConnected = false;
            this.m_bOpenForConnect = false;
            this.m_bSynced = false;

            // Create the status message using our resource file
            string strMessage = strErrorMessage;
            // Failed keeps the protocol's own message and falls back to the resource text only
            // when that message is empty. The three other listed results always replace the
            // message. Any other result value passes strErrorMessage through unchanged.
            switch (StartResult)
            {
                case Protocol.EBLStartResult.Failed:
                    {
                        if (strMessage == string.Empty)
                        {
                            strMessage = Resources.S_ConnectionErrorFailed;
                        }
                        break;
                    }
                case Protocol.EBLStartResult.InvalidWebServerLicense:
                    {
                        strMessage = Resources.S_ConnectionErrorInvalidWebServerLicens;
                        break;
                    }
                case Protocol.EBLStartResult.IncompatibleWebserverVersion:
                    {
                        strMessage = Resources.S_ConnectErrorIncompatibelWebServerVersion;
                        break;
                    }
                case Protocol.EBLStartResult.Timeout:
                    {
                        strMessage = Resources.S_ConnectErrorTimeout;
                        break;
                    }
            }
            this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.CommunicationError, RootNode, true, false, strMessage));
        }


        [RunInLocalThread()]
        private void m_pProt_OnConnected()
        {
            // Due to threading issues is is possible tohat we get calls for
            // Connected even if the device is not started...we need to check if we 
            // are really started
            if (this.m_pProt == null || !this.m_bOpenForConnect) return;
            // Clearing m_bOpenForConnect makes a second Connected callback return at the guard
            // above until the flag is set again.
            this.m_bOpenForConnect = false;
            this.m_bConnected = true;
            // Both communication error events on the root are cleared, which ends an error raised
            // by the disconnect, connect error or internal error handlers.
            this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.CommunicationError, RootNode, false, false, string.Empty));
            this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MasterControlUnitComError, RootNode, false, false, string.Empty));
        }


        /// <summary>
        /// Completion report for a sent method. Only a non-null exception is logged, and a
        /// successful send produces nothing.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnMethodSent(int iCookie, Exception e)
        {
            if (e == null) return;
            this.DebugLog(string.Format("Error when MethodSent: {0}", e.Message), Solrovia.Unison.Abstractions.Enums.DebugLevel.Error);
        }

        /// <summary>
        /// Internal protocol errors are reported only while the device is connected or connecting;
        /// at other times they are dropped without a log entry.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnEBLNETInternalError(Exception e)
        {
            if (this.m_bConnected || this.m_bOpenForConnect)
            {
                // The log gets the full exception text by formatting e itself, while the event
                // message uses only e.Message.
                this.DebugLog(string.Format("Internal Error: {0}", e), Solrovia.Unison.Abstractions.Enums.DebugLevel.Error);
                string strMessage = string.Format(Resources.S_EBLNET_InternalError, e.Message);
                // CommunicationError is set and then cleared with the same text, so the handler
                // leaves the event inactive.
                this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.CommunicationError, RootNode, true, false, strMessage));
                this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.CommunicationError, RootNode, false, false, strMessage));
            }
        }

        /// <summary>
        /// Syncs node types whose enum value lies from 0 up to and including the value of LoopUnit.
        /// Types with negative values or values above LoopUnit are excluded, and ptNode is not
        /// consulted.
        /// </summary>
        protected override bool ShouldSync(Node ptNode, EBLNodeType eNodeTypeID)
        {
            return eNodeTypeID >= 0 && eNodeTypeID <= EBLNodeType.LoopUnit;
        }

        /// <summary>
        /// No work is done per node during sync here.
        /// </summary>
        protected override void HandleSync(Node pNode, EBLNodeType eNodeTypeID)
        {
        }

        /// <summary>
        /// Shared by the test mode activate and deactivate callbacks. It sets ZoneInTestMode to
        /// Activated on the zone and then on each member that GetZoneMembers returns for it. An
        /// unknown zone number does nothing.
        /// </summary>
        private void OnTestMode(DateTime dt, bool Activated, int Zone)
        {
            var pNode = this.FindZone(Zone);
            if (pNode != null)
            {
                this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ZoneInTestMode, pNode, Activated, false, string.Empty));
                foreach (var device in this.MainDB.Nodes.GetZoneMembers(pNode))
                {
                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ZoneInTestMode, device, Activated, false, string.Empty));
                }
            }
        }

        /// <summary>
        /// Activation and deactivation differ only in the flag passed to OnTestMode.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnTestModeDeActivated(DateTime dt, bool bSync, int zone)
        {
            this.OnTestMode(dt, false, zone);
        }

        [RunInLocalThread()]
        private void m_pProt_OnTestModeActivated(DateTime dt, bool bSync, int zone)
        {
            this.OnTestMode(dt, true, zone);
        }

        /// <summary>
        /// Raises a technical warning on an input that is looked up by id. Inputs whose parent is
        /// one of the three LoopUnitExit types listed below get ExitLightsTechnicalWarning; all
        /// others get TechnicalWarning with the protocol text as given.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnTechnicalWarningActivated(DateTime dt, bool sync, int id, string text)
        {
            var pInput = this.FindTechnicalWarningInput(id);
            if (pInput == null) return;
            // The switch is on the parent's node type, not on the input's own type.
            switch (((EBLNodeType)pInput.Parent.NodeType.NodeTypeID))
            {
                case EBLNodeType.LoopUnitExitLight_MXE:
                case EBLNodeType.LoopUnitExitSign1N_MXE:
                case EBLNodeType.LoopUnitExitSign2N_MXE:
                    string newText = text;
                    // The ExternalFaultId property value is cast to int. When it equals -2,
                    // S_TechnicalWarningInfo is appended after a space, so the text "X" becomes "X
                    // " followed by that resource.
                    int lesserThan4 = (int)(pInput.GetPropertyPageData<InputProperties>(this.MainDB)[InputProperties.ExternalFaultId]);
                    if (lesserThan4 == -2)
                    {
                        newText = text + " " + Resources.S_TechnicalWarningInfo;
                    }
                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ExitLightsTechnicalWarning, pInput, true, false, newText));
                    break;
                default:
                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.TechnicalWarning, pInput, true, false, text));
                    break;
            }
        }

        /// <summary>
        /// Clears whichever of the two warning events the activation handler would raise for the
        /// same parent type.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnTechnicalWarningDeActivated(DateTime dt, bool sync, int id)
        {
            var pInput = this.FindTechnicalWarningInput(id);
            if (pInput == null) return;
            switch (((EBLNodeType)pInput.Parent.NodeType.NodeTypeID))
            {
                case EBLNodeType.LoopUnitExitLight_MXE:
                case EBLNodeType.LoopUnitExitSign1N_MXE:
                case EBLNodeType.LoopUnitExitSign2N_MXE:
                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ExitLightsTechnicalWarning, pInput, false, false, string.Empty));
                    break;
                default:
                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.TechnicalWarning, pInput, false, false, string.Empty));
                    break;
            }
        }

        /// <summary>
        /// A serviced report clears the warning. When sync is true, the event is first raised with
        /// strText and then cleared.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnTechnicalWarningServiced(DateTime dt, bool sync, int id)
        {
            var pInput = this.FindTechnicalWarningInput(id);
            if (pInput == null) return;

            // TechnicalWarning is the default; only the three LoopUnitExit parent types switch to
            // ExitLightsTechnicalWarning.
            EBLEvent eEvent = EBLEvent.TechnicalWarning;
            string strText = string.Empty;
            switch (((EBLNodeType)pInput.Parent.NodeType.NodeTypeID))
            {
                case EBLNodeType.LoopUnitExitLight_MXE:
                case EBLNodeType.LoopUnitExitSign1N_MXE:
                case EBLNodeType.LoopUnitExitSign2N_MXE:
                    strText = string.Empty;
                    eEvent = EBLEvent.ExitLightsTechnicalWarning;
                    int lesserThan4 = (int)(pInput.GetPropertyPageData<InputProperties>(this.MainDB)[InputProperties.ExternalFaultId]);
                    if (lesserThan4 == -2)
                    {
                        // The null-coalescing fallback keeps strText non-null if the resource
                        // lookup yields null.
                        strText = Resources.S_TechnicalWarningInfo ?? "";
                    }
                    break;
            }
            if (sync)
            {
                this.SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pInput, true, false, strText));
            }

            // For exit inputs whose ExternalFaultId is -2, the clear is skipped. With sync true
            // the raised event therefore stays active, and with sync false no status call is made
            // at all.
            if (eEvent == EBLEvent.ExitLightsTechnicalWarning && (int)(pInput.GetPropertyPageData<InputProperties>(this.MainDB)[InputProperties.ExternalFaultId]) == -2)
            {
                return;
            }
            this.SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pInput, false, false, string.Empty));
        }

        [RunInLocalThread()]
        private void m_pProt_OnInterlockingInputDeActivated(DateTime dt, bool bSync, int area, int point, bool affectbuzzer, bool inputactive, DateTime inputactivetime, bool outputactive, DateTime outputactivetime)
        {
            this.InterlockingActivateDeactivate(dt, area, point, false, affectbuzzer, inputactive, inputactivetime, outputactive, outputactivetime);
        }

        [RunInLocalThread()]
        private void m_pProt_OnInterlockingInputActivated(DateTime dt, bool bSync, int area, int point, bool affectbuzzer, bool inputactive, DateTime inputactivetime, bool outputactive, DateTime outputactivetime)
        {
            this.InterlockingActivateDeactivate(dt, area, point, true, affectbuzzer, inputactive, inputactivetime, outputactive, outputactivetime);
        }

        /// <summary>
        /// Looks up the interlocking point by area and point and sets both InterlockingActive and
        /// MethodOutputActive to bInterlockActive. The InterlockingActive text starts with the
        /// buzzer resource and adds formatted input and output times when those are active;
        /// MethodOutputActive gets no text.
        /// </summary>
        private void InterlockingActivateDeactivate(DateTime dt, int area, int point, bool bInterlockActive, bool affectbuzzer, bool inputactive, DateTime inputactivetime, bool outputactive, DateTime outputactivetime)
        {
            string strText = "";
            var pInterLock = this.FindInterlocking(area, point);
            // An unknown area and point pair produces no event.
            if (pInterLock == null) return;
            if (affectbuzzer)
            {
                strText = Resources.s_InterlockYesAffectBuzzer;
            }
            else
            {
                strText = Resources.s_InterlockNoAffectBuzzer;
            }
            if (inputactive)
            {
                // ToShortTimeString follows the current culture's short time pattern, and the
                // result is inserted into the resource's format string.
                strText = strText + string.Format(Resources.s_InterlockInputActiveTime, inputactivetime.ToShortTimeString());
            }
            if (outputactive)
            {
                strText = strText + string.Format(Resources.s_InterlockOutputActiveTime, outputactivetime.ToShortTimeString());
            }

            this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.InterlockingActive, pInterLock, bInterlockActive, false, strText));
            this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.MethodOutputActive, pInterLock, bInterlockActive, false, string.Empty));
        }

        /// <summary>
        /// Display unit door reports are addressed by control unit and display unit number. This
        /// handler sets DoorSwitchStatus, and the closed handler below clears it.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnDisplayUnitDoorOpened(DateTime dt, bool bSync, int controlunit, int displayunit)
        {
            var pDisplayUnit = this.FindDisplayUnit(controlunit, displayunit);
            if (pDisplayUnit == null) return;
            var strMessage = string.Empty;
            this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.DoorSwitchStatus, pDisplayUnit, true, false, strMessage));
        }

        [RunInLocalThread()]
        private void m_pProt_OnDisplayUnitDoorClosed(DateTime dt, bool bSync, int controlunit, int displayunit)
        {
            var pDisplayUnit = this.FindDisplayUnit(controlunit, displayunit);
            if (pDisplayUnit == null) return;
            var strMessage = string.Empty;
            this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.DoorSwitchStatus, pDisplayUnit, false, false, strMessage));
        }

        /// <summary>
        /// Looks up the panel by control unit, board type, board address and panel id, and uses the
        /// Open flag directly as the DoorSwitchStatus state.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnDoorSwitchStatusOnExpansionBoard(int ControlUnit, Protocol.ExpansionBoardType Boardtype, int BoardAddress, int PanelId, bool Open)
        {
            var pPanel = this.FindFireBrigadePanel(ControlUnit, Boardtype, BoardAddress, PanelId);
            if (pPanel != null)
            {
                this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.DoorSwitchStatus, pPanel, Open, false, string.Empty));
            }
        }


        /// <summary>
        /// Maps the LED status bitmask from a control unit reply onto one event per flag.
        /// </summary>
        [RunInLocalThread()]
        private void m_pProt_OnControlUnitStatusReply(int ControlUnit, Protocol.LEDStatusFlags Flags)
        {
            var pCU = this.FindControlUnit(ControlUnit);
            if (pCU == null) return;
            // Every value of LEDStatusFlags is visited, so each LED event is written on every
            // reply: set when all bits of that flag are present in Flags and cleared otherwise.
            // For example, Flags holding A and C sets the events for A and C and clears the one
            // for B. A flag whose value is 0 would always test as set.
            foreach (Protocol.LEDStatusFlags eFlag in Enum.GetValues(typeof(Protocol.LEDStatusFlags)))
            {
                EBLEvent eLED = EBL.EBLConvert.GetWelnetecLED(eFlag);
                this.SetEventStatus(new EventStatusParams<EBLEvent>(eLED, pCU, (Flags & eFlag) == eFlag, false, string.Empty));
            }
        }

        /// <summary>
        /// Clears the nine alarm events listed below on pNode. It takes them from the node type's
        /// events that belong to this device type and are not deleted, and leaves all other events
        /// alone. The clear is sent without checking the current status.
        /// </summary>
        private void SetToNormalEventStatus(Node pNode)
        {
            foreach (NodeTypeEvent pNTE in pNode.NodeType.NodeTypeEvents.Where(nte => nte.Event.DeviceType == this.DeviceTypeObject).NotDeleted())
            {
                // Errors are caught for each event, so one failing cast or update does not stop
                // the rest of the loop.
                try
                {
                    EBLEvent eEvent = (EBLEvent)(pNTE.Event.EventID);
                    switch (eEvent)
                    {
                        case EBLEvent.AlarmIsolated:
                        case EBLEvent.AlarmDependent:
                        case EBLEvent.AlarmHeavy:
                        case EBLEvent.AlarmFire:
                        case EBLEvent.AlarmStatus:
                        case EBLEvent.AlarmSmokeWarning:
                        case EBLEvent.AlarmPrewarning:
                        case EBLEvent.AlarmDelayed:
                        case EBLEvent.AlarmAlertAnnouniciation:
                            {
                                this.SetEventStatus(new EventStatusParams(pNTE.Event, pNode, false, false, string.Empty));
                                break;
                            }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Clears each alarm event of the node type whose current status is non-zero, so events
        /// that are already normal produce no update. The event's device type is compared with the
        /// device type of the node's own device.
        /// </summary>
        private void SendResetAllNodeAlarmEvents(Node pNode)
        {
            // Only send reset for our device type
            foreach (NodeTypeEvent pNTE in pNode.NodeType.NodeTypeEvents)
            {
                if (pNTE.Event.DeviceType == pNode.Device.DeviceType)
                {
                    // Event ids are short values, so each enum member is cast to short to match.
                    switch (pNTE.Event.EventID)
                    {
                        case (short)EBLEvent.AlarmAlertAnnouniciation:
                            {
                                if (GetEventStatus(GetEvent(EBLEvent.AlarmAlertAnnouniciation), pNode, false) != 0)
                                {
                                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.AlarmAlertAnnouniciation, pNode, false, false, string.Empty));
                                }

                                break;
                            }
                        case (short)EBLEvent.AlarmDelayed:
                            {
                                if (GetEventStatus(GetEvent(EBLEvent.AlarmDelayed), pNode, false) != 0)
                                {
                                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.AlarmDelayed, pNode, false, false, string.Empty));
                                }

                                break;
                            }
                        case (short)EBLEvent.AlarmDependent:
                            {
                                if (GetEventStatus(GetEvent(EBLEvent.AlarmDependent), pNode, false) != 0)
                                {
                                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.AlarmDependent, pNode, false, false, string.Empty));
                                }

                                break;
                            }
                        case (short)EBLEvent.AlarmFire:
                            {
                                if (GetEventStatus(GetEvent(EBLEvent.AlarmFire), pNode, false) != 0)
                                {
                                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.AlarmFire, pNode, false, false, string.Empty));
                                }

                                break;
                            }
                        case (short)EBLEvent.AlarmHeavy:
                            {
                                if (GetEventStatus(GetEvent(EBLEvent.AlarmHeavy), pNode, false) != 0)
                                {
                                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.AlarmHeavy, pNode, false, false, string.Empty));
                                }

                                break;
                            }
                        case (short)EBLEvent.AlarmIsolated:
                            {
                                if (GetEventStatus(GetEvent(EBLEvent.AlarmIsolated), pNode, false) != 0)
                                {
                                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.AlarmIsolated, pNode, false, false, string.Empty));
                                }

                                break;
                            }
                        case (short)EBLEvent.AlarmPrewarning:
                            {
                                if (GetEventStatus(GetEvent(EBLEvent.AlarmPrewarning), pNode, false) != 0)
                                {
                                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.AlarmPrewarning, pNode, false, false, string.Empty));
                                }

                                break;
                            }
                        case (short)EBLEvent.AlarmSmokeWarning:
                            {
                                if (GetEventStatus(GetEvent(EBLEvent.AlarmSmokeWarning), pNode, false) != 0)
                                {
                                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.AlarmSmokeWarning, pNode, false, false, string.Empty));
                                }

                                break;
                            }
                        case (short)EBLEvent.AlarmStatus:
                            {
                                if (GetEventStatus(GetEvent(EBLEvent.AlarmStatus), pNode, false) != 0)
                                {
                                    // AlarmStatus is reset to the AlarmStatus.Normal value instead
                                    // of to false.
                                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.AlarmStatus, pNode, (int)AlarmStatus.Normal, false, string.Empty));
                                }

                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// AlarmPoint inputs get the full node reset. PreWarning clears only AlarmPrewarning and
        /// KeyCabinetAlarm clears only AlarmFire, both without a status check. Other input types
        /// are left unchanged.
        /// </summary>
        private void SendResetAllInputAlarmEvents(Node pNode, EBLInputType eInputType)
        {
            switch (eInputType)
            {
                case EBLInputType.AlarmPoint:
                    {
                        this.SendResetAllNodeAlarmEvents(pNode);
                        break;
                    }
                case EBLInputType.PreWarning:
                    {
                        this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.AlarmPrewarning, pNode, false, false, string.Empty));
                        break;
                    }
                case EBLInputType.KeyCabinetAlarm:
                    {
                        this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.AlarmFire, pNode, false, false, string.Empty));
                        break;
                    }
            }
        }

        /// <summary>
        /// Raises an alarm event on pNode and, depending on the event and the reset settings,
        /// clears it again right away.
        /// </summary>
        private void SendAlarmEvent(Node pNode, EBLEvent eEvent, Protocol.EBLG3AlarmState State, string strText, bool bSync, int iZone, int iAddress)
        {
            switch (eEvent)
            {
                case EBLEvent.AlarmDependent:
                    {
                        this.SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pNode, true, false, string.Empty));
                        // Dependent alarms are cleared at once when m_bSendDependentReset is set.
                        if (m_bSendDependentReset)
                        {
                            this.SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pNode, false, false, string.Empty));
                        }

                        break;
                    }
                case EBLEvent.AlarmAlertAnnouniciation:
                    {
                        // Key for remembered alarms; zone 3 and address 12 give "3:12".
                        string strKey = string.Format("{0}:{1}", iZone, iAddress);
                        // bAnnunAlarm is true for a key not in m_pLastAlarms or for any sync
                        // report. With state FireConfirmed, the key present and bSync false, it is
                        // false, so the event is neither raised nor cleared. With bSync true, the
                        // event is raised and, if m_bSendAlertAnnunciatonAckReset is set, cleared.
                        bool bAnnunAlarm = !m_pLastAlarms.ContainsKey(strKey) | bSync;
                        if (State != Protocol.EBLG3AlarmState.FireConfirmed || bAnnunAlarm)
                        {
                            this.SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pNode, true, false, string.Empty));
                        }
                        // FireVerified takes the clear path whenever the reset setting is on,
                        // whatever bAnnunAlarm is.
                        if (State == Protocol.EBLG3AlarmState.FireVerified || (State == Protocol.EBLG3AlarmState.FireConfirmed & bAnnunAlarm))
                        {
                            if (m_bSendAlertAnnunciatonAckReset)
                            {
                                this.SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pNode, false, false, string.Empty));
                            }
                        }

                        break;
                    }
                case EBLEvent.AlarmPrewarning:
                case EBLEvent.AlarmSmokeWarning:
                    {
                        this.SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pNode, true, false, string.Empty));
                        if (m_bSendFireWarningReset)
                        {
                            this.SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pNode, false, false, string.Empty));
                        }

                        break;
                    }
                default:
                    {
                        // Test states mark the update as demo and wrap the text in S_TestMode.
                        bool bDemo = State == Protocol.EBLG3AlarmState.FireConfirmedTest || State == Protocol.EBLG3AlarmState.FireVerifiedTest;
                        string s = strText;
                        if (bDemo)
                        {
                            s = string.Format(Resources.S_TestMode, strText);
                        }
                        this.SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pNode, true, bDemo, s));

                        // Demo alarms are cleared at once. Real alarms are cleared at once only
                        // when the reset mode is not ManualOnly; in ManualOnly mode they stay
                        // active.
                        if (bDemo || m_eAlarmResetMode != ResetMode.ManualOnly)
                        {
                            this.SetEventStatus(new EventStatusParams<EBLEvent>(eEvent, pNode, false, bDemo, string.Empty));
                        }

                        break;
                    }
            }
        }
    }
}
