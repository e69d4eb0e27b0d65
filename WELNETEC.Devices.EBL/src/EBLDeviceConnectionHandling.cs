/*
 * Turns callbacks from the EBL protocol object m_pProt into state on the device's node tree:
 * hardware block flags, event statuses and their cause texts, and stored pair fault states. Zone
 * and point enable/disable callbacks, including the smoke-only ones, all pass through
 * AlarmZoneDisable or AlarmPointDisabled. These work out an optional re-enable time, map the
 * disable reason to an event, find the affected nodes, and then call SetHWBlock or SetEventStatus.
 * A zone disabled with reason All is also pushed down to each member point that may be blocked by
 * zone. ListenFaults attaches the fault handlers to m_pProt. The two communication fault handlers
 * keep each pair's state in ComUnitErrorPair and switch ControlUnitInterComFault on the reporting
 * control unit, with the sync flag choosing the exact sequence.
 */
using System;
using System.Linq;
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices.EBL.Protocol;
using WELNETEC.Devices.EBL.Properties;
using WELNETEC.Threading;

namespace WELNETEC.Devices.EBL
{
    /// <summary>
    /// This class handles events from lower levels of the EBL protocol, eg Faults
    /// </summary>
    public partial class EBLDevice
    {
        /// <summary>
        /// Clears the hardware block, with empty text and no re-enable time, on the first
        /// non-deleted AlertAnnunciationActive node found from RootNode. If there is no such node,
        /// nothing happens. The time, sync flag and control unit number are not used.
        /// </summary>
        [RunInLocalThread]
        void m_pProt_OnAlertAnnunciationEnabled(DateTime dt, bool bSync, int controlunit)
        {
            var alarmAnnunciatorNode = FindChildrenByTypes(RootNode, false, EBLNodeType.AlertAnnunciationActive).NotDeleted().FirstOrDefault();
            if (alarmAnnunciatorNode == null) return;

            SetHWBlock(alarmAnnunciatorNode, false, string.Empty, null);
        }

        /// <summary>
        /// Counterpart of the enabled handler: it blocks the same AlertAnnunciationActive node with
        /// the E_ItemBlocked resource text and no re-enable time.
        /// </summary>
        [RunInLocalThread]
        void m_pProt_OnAlertAnnunciationDisabled(DateTime dt, bool bSync, int controlunit)
        {
            var alarmAnnunciatorNode = FindChildrenByTypes(RootNode, false, EBLNodeType.AlertAnnunciationActive).NotDeleted().FirstOrDefault();
            if (alarmAnnunciatorNode == null) return;

            SetHWBlock(alarmAnnunciatorNode, true, Resources.E_ItemBlocked, null);
        }

        /// <summary>
        /// Blocks or unblocks the zone node, and optionally its points. An unknown zone number is
        /// ignored. When autoReEnable is set, the hour and minute give the next local time of day
        /// the zone re-enables, stored as UTC. An hour outside 0–23 or a minute outside 0–59 makes
        /// the DateTime constructor throw.
        /// </summary>
        private void AlarmZoneDisable(DateTime dt, int zone, EBLDisableReason reason, bool bBlock, bool autoReEnable = false, int autoReEnableHour = 0, int autoReEnableMinute = 0)
        {
            var zoneNode = FindZone(zone);
            if (zoneNode == null) return;

            DateTime? dtReenableTime = null;
            if (autoReEnable)
            {
                DateTime dtNodeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                    autoReEnableHour, autoReEnableMinute, 0);
                dtReenableTime = dtNodeTime.ToUniversalTime();
                // The UTC value is converted back to local time so that it can be compared with
                // DateTime.Now on the same clock.
                if (DateTime.Compare(dtReenableTime.Value.ToLocalTime(), DateTime.Now) < 0)
                {
                    dtReenableTime = dtReenableTime.Value.AddDays(1);
                }
            }

            // The text comes from the block or unblock cause-text table, keyed by the zone's
            // primary key and the reserved ItemBlocked event id.
            SetHWBlock(zoneNode, bBlock, GetControlEventText(zoneNode.GetPk(), (int)Reserved.ReservedEvent.ItemBlocked, bBlock), dtReenableTime);

            // Only reason All spreads to the member points. Any other reason changes only the zone
            // node itself.
            if (reason != EBLDisableReason.All) return;

            // forward the commands to the individual points as well, so that the point block edit boxes show the right text
            var zoneMembers = MainDB.Nodes.GetZoneMembers(zoneNode);
            foreach (var member in zoneMembers)
            {
                var routingInfo = GetAlarmPoint(member);
                if (routingInfo == null) continue;
                // Manual call point types are skipped, so a zone block never marks them as blocked
                // by zone.
                if (AllowBlockByZone(member))
                {
                    // Each point is given BlockedZone, which maps to ItemBlockedByZone. The zone's
                    // auto re-enable time is not passed on, so the point gets a null re-enable
                    // time.
                    AlarmPointDisabled(dt, zone, routingInfo.Point, EBLDisableReason.BlockedZone, bBlock, false, 0, 0);
                }
            }
        }

        /// <summary>
        /// Returns false for the five manual call point loop unit types and true for every other
        /// type, including types this switch does not name.
        /// </summary>
        private bool AllowBlockByZone(EBLNodeType eNodeType)
        {
            switch (eNodeType)
            {
                case EBLNodeType.LoopUnitMCP_2333:
                case EBLNodeType.LoopUnitMCP_3333:
                case EBLNodeType.LoopUnitAUT_MCP:
                case EBLNodeType.LoopUnitMCPWithIsolator4433:
                case EBLNodeType.LoopUnitWirelessManualCallPoint:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Casts the node's NodeTypeID straight to EBLNodeType, so the node must carry an EBL type
        /// id for the switch to match.
        /// </summary>
        private bool AllowBlockByZone(Node pNode)
        {
            return AllowBlockByZone((EBLNodeType)pNode.NodeType.NodeTypeID);
        }

        /// <summary>
        /// A re-enable always unblocks the zone with no re-enable time. With reason All it also
        /// unblocks the member points.
        /// </summary>
        [RunInLocalThread]
        void m_pProt_OnAlarmZoneReEnabled(DateTime dt, int zone, EBLDisableReason reason)
        {
            AlarmZoneDisable(dt, zone, reason, false);
        }

        /// <summary>
        /// The sync flag is dropped. Auto re-enable settings go to AlarmZoneDisable, which applies
        /// them only to the zone node.
        /// </summary>
        [RunInLocalThread]
        void m_pProt_OnAlarmZoneDisabled(DateTime dt, bool bSync, int zone, EBLDisableReason reason, bool autoReEnable, int autoReEnableHour, int autoReEnableMinute)
        {
            AlarmZoneDisable(dt, zone, reason, true, autoReEnable, autoReEnableHour, autoReEnableMinute);
        }

        /// <summary>
        /// Looks only at the eight block-related events in the node type's event list. It returns
        /// true at the first one whose status on this node is non-zero, and false if none is set or
        /// the list has none of them.
        /// </summary>
        private bool AnyBlockedEvent(Node pNode)
        {
            foreach (var nodetypeevent1 in pNode.NodeType.NodeTypeEvents.Where(e => e.Event.EventID == (int)EBLEvent.ItemBlockedByZone ||
                                                                                    e.Event.EventID == (int)EBLEvent.ItemBlockedByDoorSwitch ||
                                                                                    e.Event.EventID == (int)EBLEvent.ItemBlockedByEncapsulation ||
                                                                                    e.Event.EventID == (int)EBLEvent.ItemBlockedByTimeChannel ||
                                                                                    e.Event.EventID == (int)EBLEvent.ItemBlockSmoke ||
                                                                                    e.Event.EventID == (int)EBLEvent.ItemBlockedByTimeChannelSmoke ||
                                                                                    e.Event.EventID == (int)EBLEvent.ItemBlocked ||
                                                                                    e.Event.EventID == (int)EBLEvent.ItemBlockedByParent))
            {
                if (GetEventStatus(GetEvent(nodetypeevent1.Event.EventID), pNode) != 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Collects the names of every block event with a non-zero status, as given by
        /// GetBlockedEvents for each of the node type's events. The names are joined with ", ", and
        /// the result is empty when nothing is blocked.
        /// </summary>
        private string GetAllBlockEventNames(Node pNode)
        {
            string str = string.Empty;
            foreach (NodeTypeEvent nodetypeevent in pNode.NodeType.NodeTypeEvents)
            {
                foreach (Event pEvent in GetBlockedEvents(pNode, nodetypeevent.Event))
                {
                    if (GetEventStatus(pEvent, pNode) != 0)
                    {
                        if (str == string.Empty)
                            str = pEvent.Name;
                        else
                            str += ", " + pEvent.Name;
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Applies one block event to one node by one of two routes. The reserved ItemBlocked event
        /// sets the hardware block. Any other event sets that event's status. Cause text is built
        /// only when blocking, so an unblock always sends an empty text.
        /// </summary>
        private void SetAlarmPointDisabled(Node pNode, Event pEvent, DateTime? dtReenableTime, bool bBlock)
        {
            var itemBlockedText = string.Empty;
            // UEM-30977 event texts are only set when disabled
            if (pEvent == MainDB.Events.GetReservedEvent(Reserved.ReservedEvent.ItemBlocked))
            {
                // The cause text is built from the control event text of the block table, plus the
                // re-enable time.
                if (bBlock)
                {
                    itemBlockedText = GetBlockedEventCauseText(pNode, pEvent, bBlock, GetControlEventText(pNode, pEvent, bBlock), dtReenableTime, false, false);
                }
                SetHWBlock(pNode, bBlock, itemBlockedText, dtReenableTime);
                // On unblock, the stored property block info is cleared only after the hardware
                // block has been removed.
                if (!bBlock) ClearPropertyBlockEventInfo(pNode);
            }
            else
            {
                // Non-reserved events such as ItemBlockedByZone or ItemBlockSmoke get the same
                // cause-text handling, but through an event status.
                if (bBlock)
                {
                    itemBlockedText = GetBlockedEventCauseText(pNode, pEvent, bBlock, GetControlEventText(pNode, pEvent, bBlock), dtReenableTime, false, false);
                }
                SetEventStatus(new EventStatusParams(pEvent, pNode, bBlock, false, itemBlockedText));
                if (!bBlock) // UEM-31972 check for reservedevent blocked by time channel
                {
                    // Only the time-channel events clear the smoke block property info when
                    // unblocked. Other events leave it in place.
                    switch (pEvent.EventID)
                    {
                        case (int)EBLEvent.ItemBlockedByTimeChannel:
                        case (int)EBLEvent.ItemBlockedByTCAndEncapsl:
                            ClearPropertyBlockSmokeEventInfo(pNode);
                            break;
                    }
                }
            }
            // Runs last on both routes, after the block state has been changed, with an empty
            // text.
            UpdateAllActiveBlockEventText(pNode, pEvent, "");
        }

        /// <summary>
        /// Maps a protocol disable reason to the event used for it. BlockedSwitch and
        /// BlockedDoorSwitch share the door-switch event, and BlockedSmoke and BlockedSmoke1 share
        /// ItemBlockSmoke. The MCP, time-and-MCP and CuInvisible reasons give the reserved
        /// ItemBlocked event, which sends SetAlarmPointDisabled down the hardware-block route. Any
        /// other reason, All included, returns null.
        /// </summary>
        private Event GetEventFromDisableReason(EBLDisableReason reason)
        {
            switch (reason)
            {
                case EBLDisableReason.BlockedZone:
                    return GetEvent(EBLEvent.ItemBlockedByZone);
                case EBLDisableReason.BlockedSwitch:
                case EBLDisableReason.BlockedDoorSwitch:
                    return GetEvent(EBLEvent.ItemBlockedByDoorSwitch);
                case EBLDisableReason.BlockedEncapsularion:
                    return GetEvent(EBLEvent.ItemBlockedByEncapsulation);
                case EBLDisableReason.BlockedTimeChannel:
                    return GetEvent(EBLEvent.ItemBlockedByTimeChannel);
                case EBLDisableReason.BlockedSmoke:
                case EBLDisableReason.BlockedSmoke1:
                    return GetEvent(EBLEvent.ItemBlockSmoke);
                case EBLDisableReason.BlockedTimeAndEncap:
                    return GetEvent(EBLEvent.ItemBlockedByTimeChannelSmoke);
                case EBLDisableReason.BlockedMCPDisable:
                case EBLDisableReason.BlockedTimeAndMCP:
                case EBLDisableReason.BlockedCuInvisible:
                    return MainDB.Events.GetReservedEvent(Reserved.ReservedEvent.ItemBlocked);
            }
            return null;
        }

        /// <summary>
        /// Finds the point and applies the mapped event. A reason with no event is ignored. The
        /// time, sync flag and zone auto re-enable are not used beyond this. Unlike
        /// AlarmZoneDisable, the time comparison is done in local time before the conversion to
        /// UTC.
        /// </summary>
        private void AlarmPointDisabled(DateTime dt, int zone, int address, EBLDisableReason reason, bool bBlock, bool autoReEnable = false, int autoReEnableHour = 0, int autoReEnableMinute = 0, bool bSync = false)
        {
            Event pEvent = GetEventFromDisableReason(reason);
            if (pEvent == null) return;

            DateTime? dtReenableTime = null;
            if (autoReEnable)
            {
                DateTime tNow = DateTime.Now;
                // If today's requested time has already passed, tomorrow is used. For example, at
                // 22:10 a request for 06:00 gives tomorrow 06:00, converted to UTC.
                if (new DateTime(tNow.Year, tNow.Month, tNow.Day, autoReEnableHour, autoReEnableMinute, 0) < tNow)
                {
                    var dtTempTime = new DateTime(tNow.Year, tNow.Month, tNow.Day, autoReEnableHour, autoReEnableMinute, 0);
                    dtTempTime = dtTempTime.AddDays(1);
                    dtReenableTime = dtTempTime.ToUniversalTime();
                }
                else
                {
                    var dtTempTime = new DateTime(tNow.Year, tNow.Month, tNow.Day, autoReEnableHour, autoReEnableMinute, 0);
                    dtReenableTime = dtTempTime.ToUniversalTime();
                }
            }
            
            // A loop unit at this zone and address takes priority. Alarm inputs are looked up only
            // when no loop unit matches.
            var pNode = FindLoopUnit(zone, address);
            if (pNode != null)
            {
                SetAlarmPointDisabled(pNode, pEvent, dtReenableTime, bBlock);

                // An AMD loop unit also passes the change to its slave-disabled child node.
                if (pNode.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitAMD_4400_4300_3316_Loop)
                {
                    SetStatusForAMDSlaveDisabled(pNode, pEvent, bBlock, dtReenableTime);
                }
            }
            else
            {
                // Every alarm input found at this zone and address gets the same event, text and
                // re-enable time. If none is found, nothing changes.
                var inputs = FindAlarmInputs(zone, address);
                foreach (Node n in inputs)
                {
                    SetAlarmPointDisabled(n, pEvent, dtReenableTime, bBlock);
                }
            }
        }

        /// <summary>
        /// Mirrors the parent AMD unit's block onto its slave-disabled child as
        /// ItemBlockedByParent. Time-channel events return at once and leave the child as it is.
        /// </summary>
        private void SetStatusForAMDSlaveDisabled(Node pNodeParent, Event pEvent, bool bBlock, DateTime? dtReenableTime = null)
        {
            switch (pEvent.EventID)
            {
                case (int)EBLEvent.ItemBlockedByTimeChannel:
                case (int)EBLEvent.ItemBlockedByTCAndEncapsl:
                    return; // UEM-31972 check for reservedevent blocked by time channel
                default:
                    break;
            }

            // Only the first non-deleted child of the slave-disabled type is updated. With no such
            // child, nothing happens.
            var pNodeSlave = pNodeParent.ChildNodes.Where(n => (EBLNodeType)n.NodeType.NodeTypeID == EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled).NotDeleted().FirstOrDefault();
            if (pNodeSlave != null)
            {
                // The cause text starts from an empty control text, and the last flag is true,
                // unlike the point route.
                string itemBlockedText = GetBlockedEventCauseText(pNodeParent, pEvent, bBlock, string.Empty, dtReenableTime, false, true);
                // On unblock the child stays blocked whenever the computed cause text is still
                // non-empty. For example, bBlock false with a non-empty text still gives
                // blockState true.
                var blockState = bBlock || itemBlockedText != string.Empty;
                SetEventStatus(new EventStatusParams(GetEvent(EBLEvent.ItemBlockedByParent), pNodeSlave, blockState, false, itemBlockedText));
            }
        }

        /// <summary>
        /// Returns an empty string for a null node. Otherwise the lookup uses the node's primary
        /// key and the event id.
        /// </summary>
        private string GetControlEventText(Node pNode, Event pEvent, bool bBlock)
        {
            if (pNode == null) return string.Empty;
            return GetControlEventText(pNode.GetPk(), pEvent.EventID, bBlock);
        }

        /// <summary>
        /// Uses the block cause-text table when blocking and the unblock table when unblocking.
        /// </summary>
        private string GetControlEventText(int nodePk, int eventId, bool bBlock)
        {
            if (bBlock)
            {
                return m_NodeBlockCauseTexts.GetCauseText(nodePk, eventId, false);
            }
            return m_NodeUnblockCauseTexts.GetCauseText(nodePk, eventId, false);
        }

        /// <summary>
        /// A re-enable uses the reported reason unchanged and never carries a re-enable time.
        /// </summary>
        [RunInLocalThread]
        void m_pProt_OnAlarmPointReEnabled(DateTime dt, int zone, int address, EBLDisableReason reason)
        {
            AlarmPointDisabled(dt, zone, address, reason, false);
        }

        [RunInLocalThread]
        void m_pProt_OnAlarmPointDisabled(DateTime dt, bool bSync, int zone, int address, EBLDisableReason reason, bool autoReEnable = false, int autoReEnableHour = 0, int autoReEnableMinute = 0)
        {
            AlarmPointDisabled(dt, zone, address, reason, true, autoReEnable, autoReEnableHour, autoReEnableMinute);
        }

        /// <summary>
        /// Re-maps the reason for a smoke-only re-enable. All becomes BlockedSmoke, BlockedZone
        /// becomes BlockedSmoke1 (both map to ItemBlockSmoke), and BlockedTimeChannel becomes
        /// BlockedTimeAndEncap (ItemBlockedByTimeChannelSmoke). Any other reason is ignored.
        /// </summary>
        [RunInLocalThread]
        void m_pProt_OnAlarmPointReEnabledSmoke(DateTime dt, int zone, int address, EBLDisableReason reason)
        {
            switch (reason)
            {
                case EBLDisableReason.All:
                    AlarmPointDisabled(dt, zone, address, EBLDisableReason.BlockedSmoke, false);
                    break;

                case EBLDisableReason.BlockedZone:
                    AlarmPointDisabled(dt, zone, address, EBLDisableReason.BlockedSmoke1, false);
                    break;

                case EBLDisableReason.BlockedTimeChannel:
                    AlarmPointDisabled(dt, zone, address, EBLDisableReason.BlockedTimeAndEncap, false);
                    break;
            }
        }

        /// <summary>
        /// Uses the same reason mapping as the smoke re-enable handler, and also passes the auto
        /// re-enable settings through to AlarmPointDisabled.
        /// </summary>
        [RunInLocalThread]
        void m_pProt_OnAlarmPointDisabledSmoke(DateTime dt, bool bSync, int zone, int address, EBLDisableReason reason, bool autoReEnable = false, int autoReEnableHour = 0, int autoReEnableMinute = 0)
        {
            switch (reason)
            {
                case EBLDisableReason.All:
                    AlarmPointDisabled(dt, zone, address, EBLDisableReason.BlockedSmoke, true, autoReEnable, autoReEnableHour, autoReEnableMinute);
                    break;

                case EBLDisableReason.BlockedZone:
                    AlarmPointDisabled(dt, zone, address, EBLDisableReason.BlockedSmoke1, true, autoReEnable, autoReEnableHour, autoReEnableMinute);
                    break;

                case EBLDisableReason.BlockedTimeChannel:
                    AlarmPointDisabled(dt, zone, address, EBLDisableReason.BlockedTimeAndEncap, true, autoReEnable, autoReEnableHour, autoReEnableMinute);
                    break;
            }
        }

        /// <summary>
        /// Each call adds another subscription to every listed m_pProt event. Calling it twice on
        /// the same m_pProt makes each handler run twice per event.
        /// </summary>
        private void ListenFaults()
        {
            m_pProt.OnControlUnitExternalPWSFault += m_pProt_OnControlUnitExternalPWSFault;
            m_pProt.OnControlUnitFault += m_pProt_OnControlUnitFault;
            m_pProt.OnControlUnitInputFault += m_pProt_OnControlUnitInputFault;
            m_pProt.OnControlUnitOutputFault += m_pProt_OnControlUnitOutputFault;
            m_pProt.OnDisplayUnitFault += m_pProt_OnDisplayUnitFault;
            m_pProt.OnDisplayUnit1587Fault += m_pProt_OnDisplayUnit1587Fault;
            m_pProt.OnExpansionBoardFault += m_pProt_OnExpansionBoardFault;
            m_pProt.OnExpansionBoardInputFault += m_pProt_OnExpansionBoardInputFault;
            m_pProt.OnExpansionBoardOutputFault += m_pProt_OnExpansionBoardOutputFault;
            m_pProt.OnExternalFault += m_pProt_OnExternalFault;
            m_pProt.OnFanControlFault += m_pProt_OnFanControlFault;
            m_pProt.OnInterlockingFault += m_pProt_OnInterlockingFault;
            m_pProt.OnIOMatrixBoardFault += m_pProt_OnIOMatrixBoardFault;
            m_pProt.OnKeyCabinetFault += m_pProt_OnKeyCabinetFault;
            m_pProt.OnLoopUnitFault += m_pProt_OnLoopUnitFault;
            m_pProt.OnLoopUnitBS4Fault += m_pProt_OnLoopUnitBS4Fault;
            m_pProt.OnLoopUnitInputFault += m_pProt_OnLoopUnitInputFault;
            m_pProt.OnLoopUnitOutputFault += m_pProt_OnLoopUnitOutputFault;
            m_pProt.OnLoopUnitOutputFaultV2 += m_pProt_OnLoopUnitOutputFaultV2;
            m_pProt.OnNMASTLoopFault += m_pProt_OnNMASTLoopFault;
            m_pProt.OnNMASTLoopFaultV2 += m_pProt_OnNMASTLoopFaultV2;
            m_pProt.OnRestartFault += m_pProt_OnRestartFault;
            m_pProt.OnRS232FaultStatus += m_pProt_OnRS232FaultStatus;
            m_pProt.OnSystemCommunicationFault += m_pProt_OnSystemCommunicationFault;
            m_pProt.OnServiceSignalActivated += m_pProt_OnServiceSignalActivated;
            m_pProt.OnServiceSignalDeActivated += m_pProt_OnServiceSignalDeActivated;
            m_pProt.OnTwoAlarmPointsLoopUnitFault += m_pProt_OnTwoAlarmPointsLoopUnitFault;
            m_pProt.OnExternalProgrammableUnicodeFault += m_pProt_OnExternalProgrammableUnicodeFault; ;
            m_pProt.OnEBL512BS4LoopFault += m_pProt_OnEBL512BS4LoopFault;
            m_pProt.OnEBL512DisplayUnitDoorClosed += m_pProt_OnEBL512DisplayUnitDoorClosed;
            m_pProt.OnEBL512DisplayUnitDoorOpened += m_pProt_OnEBL512DisplayUnitDoorOpened;
            m_pProt.OnEBL512ExpansionBoardFault += m_pProt_OnEBL512ExpansionBoardFault;
            m_pProt.OnEBL512ExpansionBoardZoneLineInputFault += m_pProt_OnEBL512ExpansionBoardZoneLineInputFault;
            m_pProt.OnEBL512ExternalFault += m_pProt_OnEBL512ExternalFault;
            m_pProt.OnEBL512FanControlFault += m_pProt_OnEBL512FanControlFault;
            m_pProt.OnEBL512LoopUnitZoneLineInputFault += m_pProt_OnEBL512LoopUnitZoneLineInputFault;
            m_pProt.OnEBL512NMASTLoopFault += m_pProt_OnEBL512NMASTLoopFault;
            m_pProt.OnFireBrigadePanel1582Fault += m_pProt_OnFireBrigadePanel1582Fault;
            m_pProt.OnDisplayUnitFaultV2 += m_pProt_OnDisplayUnitFaultV2;
            m_pProt.OnSetControlUnitIdReply += m_pProt_OnSetControlUnitIdReply;
            m_pProt.OnNetworkCommunicationFault += m_pProt_OnNetworkCommunicationFault;
            m_pProt.OnNetworkRingStatusReply += m_pProt_OnNetworkRingStatusReply;
        }

        /// <summary>
        /// Ring status replies are only written to the debug log. The node state is not changed.
        /// </summary>
        [RunInLocalThread]
        void m_pProt_OnNetworkRingStatusReply(DateTime dt, byte controlunit, byte ringnumber, bool ringclosed, byte noofunitsfound, byte[] unitsfound)
        {
            DebugLog("******* OnNetworkRingStatusReply - NotImplemented *******");
        }

        /// <summary>
        /// Handles a network communication fault reported for unitNumber on a channel. The peer is
        /// whichever end, to or from, differs from unitNumber, with the to end tried first. If both
        /// ends equal unitNumber, the peer stays -1. The handler stops unless both the reporting
        /// unit and the peer are found as control unit nodes.
        /// </summary>
        [RunInLocalThread]
        void m_pProt_OnNetworkCommunicationFault(DateTime dt, bool sync, FaultState faultState, int channel, int iFromControlUnit, int iToControlUnit, int unitNumber)
        {
            DebugLog($"OnSystemCommunicationFault DateTime {dt} sync {sync} fault state {faultState}, Unit {unitNumber}, CU {iFromControlUnit} <-> CU {iToControlUnit}, channel {channel}");
            var aNode = FindControlUnit(unitNumber);
            var controlUnit = -1;
            if (unitNumber != iToControlUnit)
                controlUnit = iToControlUnit;
            else if (unitNumber != iFromControlUnit)
                controlUnit = iFromControlUnit;
            var pNode = FindControlUnit(controlUnit);
            if (aNode == null || pNode == null) return;

            // The cookie records the pair, the channel and the new state, and goes with every
            // status change made below.
            var cookie = MakeCookie(CookieType.FaultResetControlUnitNetworkPair, unitNumber, iFromControlUnit, iToControlUnit, channel, faultState);
            // The previous state for this channel, unit and peer decides which transition is
            // applied.
            var oldFaultState = ComUnitErrorPair.GetFaultState(channel, unitNumber, controlUnit);
            switch (faultState)
            {
                // Normal stores the state and ends on status 1. When sync is set, status 0 is sent
                // first, so the event passes through status 0 before status 1.
                case FaultState.Normal:
                    ComUnitErrorPair.SetFaultState(channel, unitNumber, controlUnit, faultState, cookie);
                    if (sync)
                        SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 0, false, ComUnitErrorPair.GetStatusText(unitNumber), cookie));
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 1, false, ComUnitErrorPair.GetStatusText(unitNumber), cookie));
                    break;

                // Faulty ends on status 0. During sync, if the old state is ordered before Normal
                // or is already Faulty, Faulty is stored and status 1 is sent first.
                case FaultState.Faulty:
                    if (sync && (oldFaultState < FaultState.Normal || oldFaultState == FaultState.Faulty))
                    {
                        ComUnitErrorPair.SetFaultState(channel, unitNumber, controlUnit, FaultState.Faulty, cookie);
                        SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 1, false, ComUnitErrorPair.GetStatusText(unitNumber), cookie));
                    }
                    ComUnitErrorPair.SetFaultState(channel, unitNumber, controlUnit, faultState, cookie);
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 0, false, ComUnitErrorPair.GetStatusText(unitNumber), cookie));
                    break;

                // Earth fault from Normal only stores the state and changes no event. Otherwise,
                // during sync it stores the state and sends status 0 then 1. Outside sync it
                // removes the pair's entry.
                case FaultState.EarthFault:
                    if (oldFaultState == FaultState.Normal)
                        ComUnitErrorPair.SetFaultState(channel, unitNumber, controlUnit, faultState, cookie);
                    else if (sync)
                    {
                        ComUnitErrorPair.SetFaultState(channel, unitNumber, controlUnit, faultState, cookie);
                        SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 0, false, ComUnitErrorPair.GetStatusText(unitNumber), cookie));
                        SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 1, false, ComUnitErrorPair.GetStatusText(unitNumber), cookie));
                    }
                    else
                        ComUnitErrorPair.RemoveFaultState(channel, unitNumber, controlUnit);
                    break;
            }
        }

        /// <summary>
        /// Handles a communication fault between two control units on a network. The pair is keyed
        /// by iNetwork, the from unit and the to unit. The status text always comes from the from
        /// unit, and the event is set on the from unit's node. Both units must be found as nodes,
        /// or nothing changes.
        /// </summary>
        [RunInLocalThread]
        void m_pProt_OnSystemCommunicationFault(System.DateTime pDt, bool bSync, FaultState eState, int iFromControlUnit, int iToControlUnit, int iNetwork)
        {
            DebugLog($"OnSystemCommunicationFault DateTime {pDt} sync {bSync} fault state {eState} from {iFromControlUnit} to {iToControlUnit} network {iNetwork}");
            var aNode = FindControlUnit(iFromControlUnit);
            var pNode = FindControlUnit(iToControlUnit);
            if (aNode == null || pNode == null) return;

            string cookie = MakeCookie(CookieType.FaultResetControlUnitPair, iFromControlUnit, iToControlUnit, iNetwork, eState);
            var oldFaultState = ComUnitErrorPair.GetFaultState(iNetwork, iFromControlUnit, iToControlUnit);
            switch (eState)
            {
                // As in the network handler, Normal ends on status 1, and sync adds a status 0
                // step before it.
                case FaultState.Normal:
                    ComUnitErrorPair.SetFaultState(iNetwork, iFromControlUnit, iToControlUnit, eState, cookie);
                    if (bSync)
                        SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 0, false, ComUnitErrorPair.GetStatusText(iFromControlUnit), cookie));
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 1, false, ComUnitErrorPair.GetStatusText(iFromControlUnit), cookie));
                    break;

                // Outside sync, if the old state is ordered before Normal or is Faulty, Normal is
                // stored and status 1 is sent first. Faulty is then stored and status 0 is sent,
                // with an empty status text.
                case FaultState.Faulty:
                    if (!bSync && (oldFaultState < FaultState.Normal || oldFaultState == FaultState.Faulty))
                    {
                        ComUnitErrorPair.SetFaultState(iNetwork, iFromControlUnit, iToControlUnit, FaultState.Normal, cookie);
                        SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 1, false, ComUnitErrorPair.GetStatusText(iFromControlUnit), cookie));
                    }
                    ComUnitErrorPair.SetFaultState(iNetwork, iFromControlUnit, iToControlUnit, eState, cookie);
                    SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 0, false, "", cookie));
                    break;

                // Earth fault follows the same three-way choice as the network handler. From
                // Normal it only stores the state. During sync it stores and sends 0 then 1.
                // Otherwise it removes the pair's entry.
                case FaultState.EarthFault:
                    if (oldFaultState == FaultState.Normal)
                        ComUnitErrorPair.SetFaultState(iNetwork, iFromControlUnit, iToControlUnit, eState, cookie);
                    else if (bSync)
                    {
                        ComUnitErrorPair.SetFaultState(iNetwork, iFromControlUnit, iToControlUnit, eState, cookie);
                        SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 0, false, ComUnitErrorPair.GetStatusText(iFromControlUnit), cookie));
                        SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitInterComFault, aNode, 1, false, ComUnitErrorPair.GetStatusText(iFromControlUnit), cookie));
                    }
                    else
                        ComUnitErrorPair.RemoveFaultState(iNetwork, iFromControlUnit, iToControlUnit);
                    break;
            }
        }
    }
}
