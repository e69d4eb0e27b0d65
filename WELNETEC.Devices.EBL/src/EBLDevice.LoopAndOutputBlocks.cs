using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Threading;

using Solrovia.Unison.Abstractions.Enums;

using WELNETEC.Threading;
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices.EBL.Protocol;
using WELNETEC.Devices.EBL.Properties;

using MTypes = BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IO.EBLClient;
using WELNETEC.Devices.Reserved;

#pragma warning disable 162, 169, 1591

namespace WELNETEC.Devices.EBL {
    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        // **************************************************************
        // Welnetec-BaseDevice: BaseDevice
        // **************************************************************

        private void UpdateAllActiveBlockEventText(Node pNode, Event pChangedEvent, string statusText = "")
        {
            // Collects the other block-type events this node type can raise: not deleted, not the
            // changed event, not event 2, and with any of the flag bits in 44 set. Their texts
            // must be rebuilt because they list all active causes.
            var otherBlockEvents = (from e in pNode.NodeType.NodeTypeEvents
                                    where !e.IsDeleted
                                    where e.Event != pChangedEvent && e.Event.EventID != 2
                                    && ((int)e.Event.EventFlags & 44) != 0
                                    select e.Event).ToArray();

            // Nothing else can show this block, so no text needs updating.
            if (otherBlockEvents.Count() == 0)
            {
                return;
            }

            // One text is built for the changed event and reused for every other active block
            // event on the node, so they all show the same cause list.
            var tmpCauseText = GetBlockedEventCauseText(pNode, pChangedEvent, IsNodeEventActive(pNode, pChangedEvent), String.Empty, null);

            foreach (var otherBlockEvent in otherBlockEvents)
            {
                if (pChangedEvent == otherBlockEvent)
                { // Skip same events
                    continue;
                }

                // Only events that are already active are sent again. Sending an inactive one
                // would raise it.
                if (IsNodeEventActive(pNode, otherBlockEvent))
                {
                    var tmpParam = new EventStatusParams(otherBlockEvent, pNode, true, causeText: tmpCauseText);
                    SetEventStatus(tmpParam);
                }
            }

            // Events in the priority list get their own text, built with themselves as the changed
            // event, so each one leaves out or labels its own cause.
            foreach (var blockEvent in EventPrioList())
            {
                if (pChangedEvent == blockEvent.Key)
                { // Skip same events
                    continue;
                }

                if (IsNodeEventActive(pNode, blockEvent.Key))
                {
                    if (blockEvent.Value == BlockEventPrioLevel.Level_Top_Blocked)
                    {
                        var tmpParam = new EventStatusParams(blockEvent.Key, pNode, true, causeText: GetBlockedEventCauseText(pNode, blockEvent.Key, true, string.Empty, null));
                        SetEventStatus(tmpParam);
                    }
                    else
                    {
                        var tmpParam = new EventStatusParams(blockEvent.Key, pNode, true, causeText: GetBlockedEventCauseText(pNode, blockEvent.Key, true, string.Empty, null));
                        SetEventStatus(tmpParam);
                    }
                }
            }
        }

        private int GetEventIdWithOffset(Event pEvent)
        {
            // Events of this device type keep a positive ID and all other events get the negative
            // ID, so IDs from the two sets cannot collide. For example, ID 7 of another device
            // type becomes -7.
            if (pEvent.DeviceType.DeviceTypeID == EBLConstants.DeviceTypeID)
            {
                return pEvent.EventID;
            }
            else
            {
                return -pEvent.EventID;
            }
        }

        /// <summary>
        /// Maps a reserved or EBL event ID to the label used in block texts. For the device-blocked
        /// event the label depends on the node type nt, and any other ID gives an empty string.
        /// </summary>
        private string GetNameofNodeTypeEventId(int nt, int eventId)
        {
            switch(eventId)
            {
                case 97: // swNotSaved
                    return String.Empty;
                case 109: // ItemBlockedByEncapsulation
                    return Resources.S_ByEncapsulation;
                case 107: // ItemBlockedByTimeChannel
                    return Resources.S_ByTimeChannel;
                case 155: // ItemBlockedByTimeChannelSmoke
                    return Resources.S_ByTimeChannelSmoke;
                case 106: // ItemBlockedByZone
                    return Resources.S_ByZone;
                case 146: // ItemBlockSmoke
                    return Resources.S_Smoke;
                case 156: // ItemBlockSmokeAsGalvanic
                    return Resources.S_Galvanic;
                case 98: // ItemGalvanic
                    return Resources.S_Galvanic;
                case 7: // DeviceBlocked
                    switch (nt)
                    {
                        case 43: return Resources.S_Input;
                        case 6: return Resources.S_Loop;
                        case 5: return Resources.S_Loop;
                        case 8: return Resources.S_LoopInput;
                        case 7: return Resources.S_Loop;
                        case 1:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 44:
                        case 45:
                        case 46:
                        case 47:
                        case 48:
                        case 49:
                        case 51:
                        case 52:
                        case 53:
                        case 54:
                        case 55:
                        case 56:
                        case 57:
                        case 58:
                        case 60:
                        case 62:
                        case 63:
                        case 64:
                        case 65:
                        case 69:
                            return String.Empty;
                        default: return Resources.S_Detector;
                    }
                default:  
                    return string.Empty;
            } // switch
        }

        /// <summary>
        /// Helper method to check if an event is blocked by Low Level EBL Block Status indication.
        /// </summary>
        /// <param name="pNode"></param>
        /// <param name="pEvent"></param>
        /// <param name="eventBlock"></param>
        /// <param name="bBlock"></param>
        /// <returns></returns>
        private bool IsEBLBlockStatusActive(Node pNode, Event pEvent, Event eventBlock, bool bBlock)
        {
            // The event being changed is judged by bBlock, because its stored status may not be
            // updated yet when this runs. Any other block event is judged by its stored status,
            // where anything but swSystemOff counts as active.
            if ((pEvent == eventBlock && bBlock) ||
                (pEvent != eventBlock && GetEventStatus(eventBlock, pNode, false) != EventID.swSystemOff))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the block-cause text for pEvent on pNode by collecting every block event that is
        /// active now. The changed event counts as active when bBlock is true, even if its stored
        /// status is not set yet. Each cause goes under a fixed key so ResultTextCauseText can join
        /// them in a stable order. Reasons and re-enable times passed in are stored on the node, so
        /// later calls for other events can still show them.
        /// </summary>
        private string GetBlockedEventCauseText(Node pNode, Event pEvent, bool bBlock, string causeText, DateTime? dtReenableTime, bool bSmokeTimerEvent = false, bool noSmokeForSlave = false)
        {
            // For Items that has a Smoke Timer as blocked item does not want to show text like " DetectorBlocked", to get more info
            // Or AMD Slave that we dont want to show blocked by loop because we show Slave is disabled instead.
            // "bSmokeTimerEvent" and "noSmokeForSlave" is introduced for this purpose.
            string strTmp;
            // A non-empty causeText counts as extra information, so the text is kept even when the
            // changed event is the only cause.
            bool foundMoreInfo = causeText != String.Empty;
            var blockList = new List<Event>();
            var strings = new Dictionary<int, string>();

            if (IsEBLBlockStatusActive(pNode, pEvent, GetEvent(EBLEvent.ItemBlockedByLoop), bBlock))
            {
                blockList.Add(GetEvent(EBLEvent.ItemBlockedByLoop));
                strings.Add(0, Resources.S_ByLoop);
            }

            if (IsEBLBlockStatusActive(pNode, pEvent, GetEvent(EBLEvent.ItemBlockedByZone), bBlock))
            {
                blockList.Add(GetEvent(EBLEvent.ItemBlockedByZone));
                strings.Add(1, Resources.S_ByZone);
            }

            if (IsEBLBlockStatusActive(pNode, pEvent, GetEvent(EBLEvent.ItemBlockedByTimeChannel), bBlock))
            {
                blockList.Add(GetEvent(EBLEvent.ItemBlockedByTimeChannel)); 
                strings.Add(2, Resources.S_ByTimeChannel);
            }

            // noSmokeForSlave leaves out both smoke causes, so a slave shows its own disabled
            // state instead.
            if (!noSmokeForSlave &&
               IsEBLBlockStatusActive(pNode, pEvent, GetEvent(EBLEvent.ItemBlockedByTimeChannelSmoke), bBlock))
            {
                blockList.Add(GetEvent(EBLEvent.ItemBlockedByTimeChannelSmoke));
                strings.Add(3, Resources.S_ByTimeChannelSmoke);
            }

            if (IsEBLBlockStatusActive(pNode, pEvent, GetEvent(EBLEvent.LoopDisconnected), bBlock))
            {
                strTmp = Resources.S_LoopDisconnected;
                if (causeText != String.Empty && pEvent == GetEvent(EBLEvent.LoopDisconnected))
                {                
                    strTmp = strTmp + ": " + causeText;
                } 
                blockList.Add(GetEvent(EBLEvent.LoopDisconnected));
                strings.Add(6, strTmp);
            }

            // Computed even when noSmokeForSlave is set, because the device-blocked branch below
            // uses it to decide whether to add the re-enable time.
            var tmpIsSmokeTimerEvent = IsEBLBlockStatusActive(pNode, pEvent, GetEvent(EBLEvent.ItemBlockSmoke), bBlock);

            if (!noSmokeForSlave && tmpIsSmokeTimerEvent) 
            {
                // Smoke is in timeout.
                strTmp = Resources.S_Smoke;
                // The smoke reason and time are stored only when this call is about the smoke
                // event itself. Calls for other events only read back what was stored before.
                if (causeText != String.Empty || (bBlock && dtReenableTime != null))
                {
                    if (pEvent == GetEvent(EBLEvent.ItemBlockSmoke))
                    {
                        SetNodeBlockSmokeProperties(pNode, causeText, dtReenableTime);
                    }                    
                }

                // Add cause text if present.
                if (GetNodeBlockSmokeProperties(pNode, out var tmpdtReenableTime, out var causeTextPart))
                {
                    foundMoreInfo = true;
                    if (causeTextPart != String.Empty)
                    {
                        strTmp = strTmp + ": " + causeTextPart;
                    }
                    // Add dtReenableTime is present
                    if (tmpdtReenableTime != null)
                    {
                        // The re-enable time is converted to local time for display. Its text form
                        // follows the current culture.
                        strTmp = String.Format("{0} {1} {2}", strTmp, Resources.S_UntilLowCase, tmpdtReenableTime.Value.ToLocalTime());
                    }
                }
                blockList.Add(GetEvent(EBLEvent.ItemBlockSmoke));
                strings.Add(5, strTmp);
            }

            if (IsEBLBlockStatusActive(pNode, pEvent, GetEvent(EBLEvent.LoopBlocked), bBlock))
            {
                // The loop-blocked cause is shown with the same "loop disconnected" label, and it
                // uses key 6 as well.
                strTmp = Resources.S_LoopDisconnected;
                if (causeText != String.Empty && pEvent == GetEvent(EBLEvent.LoopBlocked))
                {
                    strTmp = strTmp + ": " + causeText;

                    // The reason is kept on the node so later calls for other events can still add
                    // it through GetNodeBlockExtraCauseTextProperties.
                    SetNodeBlockExtraProperties(pNode, causeText);
                }
                else
                {
                    if (GetNodeBlockExtraCauseTextProperties(pNode, out var cutCauseText))
                    {
                        foundMoreInfo = true;
                        if (cutCauseText != String.Empty)
                        {
                            strTmp = strTmp + ": " + cutCauseText;
                        }
                    }
                }
                blockList.Add(GetEvent(EBLEvent.LoopBlocked));
                strings.Add(6, strTmp);
            }

            if (IsEBLBlockStatusActive(pNode, pEvent, MainDB.Events.GetReservedEvent(ReservedEvent.DeviceBlocked), bBlock))
            { // We know that correct detector is on this event.
                // The label depends on the node type. For many node types it is empty, so the
                // shown text may only be the reason and the time.
                strTmp = GetNameofNodeTypeEventId(pNode.NodeType.NodeTypeID, (int)ReservedEvent.DeviceBlocked);
                bool tmpHasNewBlockInfo = false;

                if (pEvent == MainDB.Events.GetReservedEvent(ReservedEvent.DeviceBlocked))
                { // See if we got a causeText since last time. The event is for correct detector.

                    // New reason or time information comes only with the device-blocked event
                    // itself. Other events fall back to the values stored on the node.
                    if (causeText != String.Empty || dtReenableTime != null)
                    { // SetNodeBlockProperties

                        if (causeText != String.Empty)
                        {
                            strTmp = strTmp + ": " + causeText;
                        }
                        // Here the re-enable time is added only while the smoke timer is active.
                        // It is still stored on the node either way.
                        if (tmpIsSmokeTimerEvent && dtReenableTime != null)
                        {
                            strTmp = String.Format("{0} {1} {2}", strTmp, Resources.S_UntilLowCase, dtReenableTime.Value.ToLocalTime());
                        }
                        SetNodeBlockProperties(pNode, causeText, dtReenableTime);
                        tmpHasNewBlockInfo = true; // We Have what we wanted.
                    }
                }

                // The stored properties are read only when this call did not just bring new
                // information, so fresh values are not overwritten by stale ones.
                if (!tmpHasNewBlockInfo && GetNodeBlockProperties(pNode, out var tmpDtReenableTime, out var causeTextPart))
                {
                    if (causeTextPart != String.Empty)
                    {
                        foundMoreInfo = true;
                        strTmp = strTmp + ": " + causeTextPart;
                    }

                    // bSmokeTimerEvent stops the stored re-enable time from being shown again on
                    // items that already show it as a smoke timer.
                    if (!bSmokeTimerEvent && tmpDtReenableTime != null)
                    {
                        foundMoreInfo = true;
                        strTmp = String.Format("{0} {1} {2}", strTmp, Resources.S_UntilLowCase, tmpDtReenableTime.Value.ToLocalTime());
                    }

                }

                blockList.Add(GetEvent((int)ReservedEvent.DeviceBlocked));
                strings.Add(4, strTmp);
            }

            return ResultTextCauseText(pEvent, strings, blockList, foundMoreInfo); 
        }

        private string ResultTextCauseText(Event pEvent, Dictionary<int, string> strings, List<Event> blockList, bool isCauseText)
        {
            // With no active block cause the result is empty, not a lone space.
            if (strings.Count == 0)
            {
                return String.Empty;
            }
            // If the only cause is the changed event itself and no reason or re-enable time was
            // found, the text would just repeat the event, so an empty string is returned instead.
            if (!isCauseText && strings.Count == 1 && blockList.Contains(pEvent))
            {
                return String.Empty;
            }
            var strEvents = String.Empty;
            // Keys are walked in ascending order, so the text order is fixed by key and not by the
            // order in which causes were found: by loop (0), by zone (1), time channel (2), time
            // channel smoke (3), device blocked (4), smoke (5), then loop disconnected or blocked
            // (6). For example, keys 1 and 5 give " <zone> | <smoke> ".
            for (var x = 0; x <= 6; x++)
            {
                if (strings.ContainsKey(x))
                {
                    if (strEvents != String.Empty)
                    {
                        strEvents = strEvents + " | " + strings[x];
                    }
                    else
                    {
                        strEvents = " " + strings[x];
                    }
                }
            }
            // The result always starts and ends with a space when it is not empty, so callers can
            // append it to other text without adding separators.
            return strEvents + " ";
        }


        private string GetBlockedLoopEventCauseText(Node pNode, Event pEvent, bool bBlock, string causeText, DateTime? dtReenableTime, bool bSmokeTimerEvent = false)
        {
            // For Items that has a Smoke Timer as blocked item does not want to show text like " DetectorBlocked", to get more info
            string strTmp;
            bool foundMoreInfo = causeText != String.Empty;
            var blockList = new List<Event>();
            var strings = new Dictionary<int, string>();

            if (IsEBLBlockStatusActive(pNode, pEvent, GetEvent(EBLEvent.ItemBlockedByLoop), bBlock))
            {
                blockList.Add(GetEvent(EBLEvent.ItemBlockedByLoop));
                strings.Add(0, Resources.S_ByLoop);
            }

            if (IsEBLBlockStatusActive(pNode, pEvent, GetEvent(EBLEvent.LoopDisconnected), bBlock))
            {
                strTmp = Resources.S_LoopDisconnected;
                if (causeText != String.Empty && pEvent == GetEvent(EBLEvent.LoopDisconnected))
                {
                    strTmp = strTmp + ": " + causeText;
                }
                blockList.Add(GetEvent(EBLEvent.LoopDisconnected));
                strings.Add(6, strTmp);
            }

            return ResultTextCauseText(pEvent, strings, blockList, foundMoreInfo);
        }

        private void SetHWBlock(Node pNode, bool bBlock, string strCauseText, DateTime? dtReEnableTime = null)
        {
            if (bBlock)
            {
                // A re-enable time is prepared first so the panel gets it together with the block
                // that follows.
                var reenableTime = HasReEnableTime(pNode, bBlock, dtReEnableTime);

                if (reenableTime != null)
                {
                    HWBlockPrepare(BlockMethodType.ID, pNode, reenableTime, strCauseText);
                }

                HWBlock(BlockMethodType.ID, pNode, false, true, string.Empty, strCauseText);
            }
            else
            {                
                // On re-enable the stored reason and time are cleared before the hardware state
                // changes, so later texts do not show an old reason.
                ClearPropertyBlockEventInfo(pNode);
                HWBlock(BlockMethodType.IS, pNode);
            }
        }

        private void BlockLoopOnBS4Board(bool bBlock, Node pLoop)
        {
            // An unknown loop is ignored, so no event is set.
            if (pLoop == null)
            {
                return;
            }

            SetHWBlock(pLoop, bBlock, Resources.E_LoopBlocked, null);

            var tmpParam = new EventStatusParams<EBLEvent>(EBLEvent.LoopDisconnected, pLoop, bBlock);
            SetEventStatus(tmpParam);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bBlock"></param>
        /// <param name="Reason"></param>
        /// <param name="ControlUnit"></param>
        /// <param name="iBoardAddress"> Here as Hadrdware unit but it is the BoardAddress holding the loop </param>
        /// <param name="LoopId"></param>
        private void BlockLoopOnBS4Board(bool bBlock, EBLDisableReason Reason, int ControlUnit, int iBoardAddress, int LoopId)
        {
            // The board address takes the place of the hardware unit when the loop is looked up.
            BlockLoopOnBS4Board(bBlock, FindBS4Loop(ControlUnit, iBoardAddress, LoopId));
        }

        /// <summary>
        /// Event triggered when a BS4 reconnects
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="controlunit"></param>
        /// <param name="board"></param>
        /// <param name="loop"></param>
        [RunInLocalThread]
        private void m_pProt_OnEBL512BS4LoopReconnected(DateTime dt, int controlunit, int board, int loop)
        {
            BlockLoopOnBS4Board(false, EBLDisableReason.Operator, controlunit, board, loop);
        }

        /// <summary>
        /// Event triggered when a BS4 disconnect
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="sync"></param>
        /// <param name="controlunit"></param>
        /// <param name="board"></param>
        /// <param name="loop"></param>
        [RunInLocalThread]
        private void m_pProt_OnEBL512BS4LoopDisconnected(DateTime dt, bool sync, int controlunit, int board, int loop)
        {
            BlockLoopOnBS4Board(true, EBLDisableReason.Operator, controlunit, board, loop);
        }

        /// <summary>
        /// Block Loop on a Control Unit.
        /// </summary>
        /// <param name="bBlock"></param>
        /// <param name="pLoop"></param>
        private void BlockLoopOnControlUnit(bool bBlock, Node pLoop)
        {
            if (pLoop == null)
            {
                return;
            }

            DebugLog(string.Format("BlockLoopOnControlUnit - Block:{0}, Loop:{1}", bBlock, pLoop), DebugLevel.Paranoid);

            SetHWBlock(pLoop, bBlock, Resources.E_LoopBlocked, null);

            var tmpParam = new EventStatusParams<EBLEvent>(EBLEvent.LoopDisconnected, pLoop, bBlock);
            SetEventStatus(tmpParam);

            // Children are updated after the loop's own event, so their cause texts already see
            // the loop as blocked or re-enabled.
            UpdateLoopBlockForAllChildNodes(bBlock, pLoop);
        }

        /// <summary>
        /// Updates the LoopBlock for the all child nodes.
        /// </summary>
        /// <param name="pNode">The p node.</param>
        private void UpdateLoopBlockForAllChildNodes(bool bBlock, Node pNode)
        {
            foreach (var child in pNode.ChildNodes.NotDeleted())
            {
                switch ((EBLNodeType)child.NodeType.NodeTypeID)
                {
                    case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled:
                        // This case passes the parent node, not the child, and it does not go
                        // further down the tree.
                        SetStatusForAMDSlaveDisabled(pNode, GetEvent(EBLEvent.ItemBlockedByLoop), bBlock);
                        break;
                    case EBLNodeType.LoopUnitRepeater4585:
                        SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ItemBlockedByLoop, child, bBlock, causeText: GetBlockedEventCauseText(child, GetEvent(EBLEvent.ItemBlockedByLoop), bBlock, "", null)));
                        UpdateAllActiveBlockEventText(child, GetEvent(EBLEvent.ItemBlockedByLoop));
                        // A repeater is only blocked by Loop events, We check that no Zone or Timers is blocked before we continue.
                        if (bBlock || GetEventStatus(MainDB.Events.GetReservedEvent(ReservedEvent.DeviceBlocked), child, false) == EventID.swSystemOff)
                        {
                            UpdateLoopBlockForAllChildNodes(bBlock, child);
                        }
                        break;
                    default:
                        SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ItemBlockedByLoop, child, bBlock, causeText: GetBlockedEventCauseText(child, GetEvent(EBLEvent.ItemBlockedByLoop), bBlock, "", null)));
                        UpdateAllActiveBlockEventText(child, GetEvent(EBLEvent.ItemBlockedByLoop));
                        UpdateLoopBlockForAllChildNodes(bBlock, child);
                        break;
                }
            }
        }

        private void BlockLoopOnControlUnit(bool bBlock, EBLDisableReason Reason, int ControlUnit, int LoopId)
        {
            BlockLoopOnControlUnit(bBlock, FindLoop(ControlUnit, LoopId));
        }

        /// <summary>
        /// Event triggered when a control unit loop is re-enabled
        /// </summary>
        /// <param name="dt">event time</param>
        /// <param name="controlunit">Control Unit number</param>
        /// <param name="loop">loop number</param>
        [RunInLocalThread]
        private void m_pProt_OnNMASTLoopReconnected(DateTime dt, int controlunit, int loop)
        {
            BlockLoopOnControlUnit(false, EBLDisableReason.Operator, controlunit, loop);
        }

        /// <summary>
        /// Event triggered when a control unit loop is disabled
        /// </summary>
        /// <param name="dt">event time</param>
        /// <param name="bSync"></param>
        /// <param name="controlunit">Control Unit number</param>
        /// <param name="loop">loop number</param>
        [RunInLocalThread]
        private void m_pProt_OnNMASTLoopDisconnected(DateTime dt, bool bSync, int controlunit, int loop)
        {
            BlockLoopOnControlUnit(true, EBLDisableReason.Operator, controlunit, loop);
        }


        private void BlockLoopOnLoopUnit(bool bBlock, Node pLoop)
        {
            if (pLoop == null)
            {
                return;
            }

            var tmpEvent = GetEvent(EBLEvent.LoopBlocked);
            string tmpStatusMsg = String.Empty;

            // The cause text is built only when blocking. On re-enable the event is cleared with
            // an empty text.
            if (bBlock)
            {
                string causeText = GetControlEventText(pLoop, tmpEvent, bBlock);
                tmpStatusMsg = GetBlockedEventCauseText(pLoop, tmpEvent, bBlock, causeText, null);
            }
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LoopBlocked, pLoop, bBlock, causeText: tmpStatusMsg));
            UpdateAllActiveBlockEventText(pLoop, tmpEvent);
            // The extra reason is cleared after the texts are rebuilt, so the rebuilt texts may
            // still show it once.
            if (!bBlock)
            {
                ClearPropertyBlockExtraEventInfo(pLoop);
            }
        }

        private void BlockLoopOnLoopUnit(bool bBlock, EBLDisableReason Reason, int ControlUnit, int LoopId, int Address, int LoopNr)
        {
            BlockLoopOnLoopUnit(bBlock, FindLoopInput(ControlUnit, LoopId, Address, LoopNr));
        }

        /// <summary>
        /// This event is sent when the enabled/disabled status of a sub loop
        /// on a loopunit (AMD-4400/4300/4403/4405) is changed.
        /// </summary>
        private void BlockSubLoopOnLoopUnit(bool bSync, bool bBlock, Node pLoopUnit)
        {
            if (pLoopUnit == null)
            {
                return;
            }

            SetHWBlock(pLoopUnit, bBlock, Resources.E_LoopBlocked, null);

            // The text here lists only the by-loop and loop-disconnected causes.
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.LoopDisconnected, pLoopUnit, bBlock, causeText: GetBlockedLoopEventCauseText(pLoopUnit, GetEvent(EBLEvent.LoopDisconnected), bBlock, "", null)));
            // Texts are rebuilt as if device-blocked had changed, so active block events on the
            // unit show the new sub-loop state.
            UpdateAllActiveBlockEventText(pLoopUnit, MainDB.Events.GetReservedEvent(ReservedEvent.DeviceBlocked));

            // A sub-loop whose parent loop is still blocked keeps its children blocked, so
            // re-enabling stops here.
            if (!bBlock && GetEventStatus(GetEvent(EBLEvent.ItemBlockedByLoop), pLoopUnit, false) != EventID.swSystemOff)
            {
                return;
            }

            UpdateLoopBlockForAllChildNodes(bBlock, pLoopUnit);
        }

        private void BlockSubLoopOnLoopUnit(bool bSync, bool bBlock, int controlunit, int loop, int subloop)
        {
            BlockSubLoopOnLoopUnit(bSync, bBlock, FindLoopUnitSubLoop(controlunit, loop, subloop));
        }

        /// <summary>
        /// This event is sent when the enabled/disabled status of a zoneline
        /// on a loopunit (AMD-4400/4300/4403/4405) is changed to enabled.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="control"></param>
        /// <param name="loop"></param>
        /// <param name="address"></param>
        /// <param name="input"></param>
        [RunInLocalThread]
        private void m_pProt_OnLoopUnitZoneLineEnabled(DateTime dt, int control, int loop, int address, int input)
        {
            BlockLoopOnLoopUnit(false, EBLDisableReason.Operator, control, loop, address, input);
        }

        /// <summary>
        /// This event is sent when the enabled/disabled status of a zoneline
        /// on a loopunit (AMD-4400/4300/4403/4405) is changed to disabled.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bSync"></param>
        /// <param name="control"></param>
        /// <param name="loop"></param>
        /// <param name="address"></param>
        /// <param name="input"></param>
        [RunInLocalThread]
        private void m_pProt_OnLoopUnitZoneLineDisabled(DateTime dt, bool bSync, int control, int loop, int address, int input)
        {
            BlockLoopOnLoopUnit(true, EBLDisableReason.Operator, control, loop, address, input);
        }

        private void BlockOutputOnLoopUnit(bool bBlock, EBLDisableReason Reason, int ControlUnit, int LoopId, int Address, int OutputNr)
        {
            Node pChildNode = FindOutput(ControlUnit, LoopId, Address, OutputNr);
            if (pChildNode == null)
            {
                // The address is logged as control unit, loop, address and output so events for
                // unknown outputs can be traced.
                DebugLog(string.Format("Output {0}:{1}:{2}:{3} not found on LoopUnit", ControlUnit, LoopId, Address, OutputNr));
                return;
            }
            SetHWBlock(pChildNode, bBlock, Resources.E_ItemBlocked, null);
        }

        /// <summary>
        /// This event is sent when the enabled/disabled status of a output
        /// on a loopunit (AMD-4400/4300/4403/4405) is changed to enabled.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="control"></param>
        /// <param name="loop"></param>
        /// <param name="address"></param>
        /// <param name="output"></param>
        [RunInLocalThread]
        private void m_pProt_OnLoopUnitOutputEnabled(DateTime dt, int control, int loop, int address, int output)
        {
            BlockOutputOnLoopUnit(false, EBLDisableReason.Operator, control, loop, address, output);
        }

        /// <summary>
        /// This event is sent when the enabled/disabled status of a output
        /// on a loopunit (AMD-4400/4300/4403/4405) is changed to disabled.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bSync"></param>
        /// <param name="control"></param>
        /// <param name="loop"></param>
        /// <param name="address"></param>
        /// <param name="output"></param>
        [RunInLocalThread]
        private void m_pProt_OnLoopUnitOutputDisabled(DateTime dt, bool bSync, int control, int loop, int address, int output)
        {
            BlockOutputOnLoopUnit(true, EBLDisableReason.Operator, control, loop, address, output);
        }

        /// <summary>
        /// Interlocking output disabled
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="area"></param>
        /// <param name="point"></param>
        /// <param name="bBlock"></param>
        private void InterlockingOutputDisabled(DateTime dt, int area, int point, bool bBlock)
        {
            Node pChildNode = FindInterlocking(area, point);
            if (pChildNode == null)
            {
                return;
            }
            SetHWBlock(pChildNode, bBlock, Resources.E_ItemBlocked, null);
        }

        /// <summary>
        /// interlocking disabled re-enabled
        /// </summary>
        /// <param name="dt">Time of event</param>
        /// <param name="area">Area number</param>
        /// <param name="point">Point number</param>
        [RunInLocalThread]
        private void m_pProt_OnInterlockingOutputReEnabled(DateTime dt, int area, int point)
        {
            InterlockingOutputDisabled(dt, area, point, false);
        }

        /// <summary>
        /// interlocking output disabled
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bSync"></param>
        /// <param name="area"></param>
        /// <param name="point"></param>
        [RunInLocalThread]
        private void m_pProt_OnInterlockingOutputDisabled(DateTime dt, bool bSync, int area, int point)
        {
            InterlockingOutputDisabled(dt, area, point, true);
        }

        /// <summary>
        /// Global disabled enabled eventOutputType/global
        /// </summary>
        /// <param name="dt">event time</param>
        /// <param name="type">Device type</param>
        [RunInLocalThread]
        private void m_pProt_OnGlobalOutputTypeEnabled(DateTime dt, EBLOutputType type)
        {
            BlockDeviceTypeOnSystem(false, EBLDisableReason.Operator, (EBLG3OutputType)type);
        }

        /// <summary>
        /// Event triggered when a globals for an devicetype is disabled.
        /// </summary>
        /// <param name="dt">event time</param>
        /// <param name="bSync"></param>
        /// <param name="type">Device type</param>
        [RunInLocalThread]
        private void m_pProt_OnGlobalOutputTypeDisabled(DateTime dt, bool bSync, EBLOutputType type)
        {
            BlockDeviceTypeOnSystem(true, EBLDisableReason.Operator, (EBLG3OutputType)type);
        }

        [RunInLocalThread]
        private void m_pProt_OnGlobalOutputTypeEnabledV2(DateTime dt, EBLOutputType type, bool fAllSucceeded)
        {
            // fAllSucceeded is passed on, so the device-type block can reflect that only part of
            // the change took effect.
            BlockDeviceTypeOnSystem(false, EBLDisableReason.Operator, (EBLG3OutputType)type, fAllSucceeded);
        }

        [RunInLocalThread]
        private void m_pProt_OnGlobalOutputTypeDisabledV2(DateTime dt, bool sync, EBLOutputType type, bool fAllSucceeded)
        {
            BlockDeviceTypeOnSystem(true, EBLDisableReason.Operator, (EBLG3OutputType)type, fAllSucceeded);  
        }


        private void BlockLoopOnExpansionBoard(bool bBlock, EBLDisableReason Reason, Node pLoop)
        {
            if (pLoop == null)
            {
                return;
            }

            // Expansion-board loops show only the disable reason. No hardware block or child
            // update is done here.
            var tmpParam = new EventStatusParams(GetEvent(EBLEvent.LoopBlocked), pLoop, bBlock, causeText: EBLConvert.GetBlockName(Reason));
            SetEventStatus(tmpParam);
        }

        private void BlockLoopOnExpansionBoard(bool bBlock, EBLDisableReason Reason, int ControlUnit, int Board, int input)
        {
            BlockLoopOnExpansionBoard(bBlock, Reason, FindExpansionLoop(ControlUnit, Board, input));
        }

        /// <summary>
        /// Zoneline enabled
        /// </summary>
        /// <param name="dt">event time</param>
        /// <param name="controlunit">Control Unit number</param>
        /// <param name="board">Board address number</param>
        /// <param name="input">input number</param>
        [RunInLocalThread]
        private void m_pProt_OnExpansionBoardZoneLineEnabled(DateTime dt, int controlunit, int board, int input)
        {
            BlockLoopOnExpansionBoard(false, EBLDisableReason.Operator, controlunit, board, input);
        }

        /// <summary>
        /// Zoneline disabled
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bSync"></param>
        /// <param name="controlunit">Control Unit number</param>
        /// <param name="board">Board address number</param>
        /// <param name="input">input number</param>
        [RunInLocalThread]
        private void m_pProt_OnExpansionBoardZoneLineDisabled(DateTime dt, bool bSync, int controlunit, int board, int input)
        {
            BlockLoopOnExpansionBoard(true, EBLDisableReason.Operator, controlunit, board, input);
        }


        private void BlockOutputOnExpansionBoard(bool bBlock, EBLDisableReason reason, int ControlUnit, int Board, int OutputNr)
        {
            Node pChildNode = FindOutputByBoardAddress(ControlUnit, Board, OutputNr);
            if (pChildNode == null)
            {
                return;
            }
            SetHWBlock(pChildNode, bBlock, Resources.E_ItemBlocked, null);
        }

        /// <summary>
        /// Expansion board output enabled
        /// </summary>
        /// <param name="dt">time of event</param>
        /// <param name="controlunit">Control Unit number</param>
        /// <param name="board">Board address number</param>
        /// <param name="output">output number</param>
        [RunInLocalThread]
        private void m_pProt_OnExpansionBoardOutputEnabled(DateTime dt, int controlunit, int board, int output)
        {
            BlockOutputOnExpansionBoard(false, EBLDisableReason.Operator, controlunit, board, output);
        }

        /// <summary>
        /// Expansion board output disabled
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bSync"></param>
        /// <param name="controlunit">Control Unit number</param>
        /// <param name="board">Board address number</param>
        /// <param name="output">output number</param>
        [RunInLocalThread]
        private void m_pProt_OnExpansionBoardOutputDisabled(DateTime dt, bool bSync, int controlunit, int board, int output)
        {
            BlockOutputOnExpansionBoard(true, EBLDisableReason.Operator, controlunit, board, output);
        }

        private void BlockOutputOnControlUnit(bool bBlock, EBLDisableReason Reason, int ControlUnit, EBLControlOutputType Type)
        {
            Node pChildNode = FindOutput(ControlUnit, Type);
            if (pChildNode == null)
            {
                return;
            }
            SetHWBlock(pChildNode, bBlock, Resources.E_ItemBlocked, null);
        }

        /// <summary>
        /// Control unit voltage output re-enabled
        /// </summary>
        /// <param name="dt">time of event</param>
        /// <param name="controlunit">Control Unit number</param>
        /// <param name="output">Control Unit output number</param>
        [RunInLocalThread]
        private void m_pProt_OnControlUnitVoltageOutputEnabled(DateTime dt, int controlunit, int output)
        {
            // Voltage output numbers are offsets from EBLControlOutputType.Voltage. For example,
            // output 2 maps to Voltage + 2.
            BlockOutputOnControlUnit(false, EBLDisableReason.Operator, controlunit, (EBLControlOutputType)((int)EBLControlOutputType.Voltage + output));
        }

        /// <summary>
        /// Control unit voltage output disabled
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bSync"></param>
        /// <param name="controlunit">Control Unit number</param>
        /// <param name="output">Control Unit output number</param>
        [RunInLocalThread]
        private void m_pProt_OnControlUnitVoltageOutputDisabled(DateTime dt, bool bSync,  int controlunit, int output)
        {
            BlockOutputOnControlUnit(true, EBLDisableReason.Operator, controlunit, (EBLControlOutputType)((int)EBLControlOutputType.Voltage + output));
        }
        /// <summary>
        /// Control unit relay output enabled
        /// </summary>
        /// <param name="dt">time of event</param>
        /// <param name="controlunit">Control Unit number</param>
        /// <param name="output">Control Unit output number</param>
        [RunInLocalThread]
        private void m_pProt_OnControlUnitRelayOutputEnabled(DateTime dt, int controlunit, int output)
        {
            // Relay output numbers are offsets from EBLControlOutputType.Relay in the same way.
            BlockOutputOnControlUnit(false, EBLDisableReason.Operator, controlunit, (EBLControlOutputType)((int)EBLControlOutputType.Relay + output));
        }

        /// <summary>
        /// Control unit relay output disabled
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bSync"></param>
        /// <param name="controlunit"></param>
        /// <param name="output">Control Unit output number</param>
        [RunInLocalThread]
        private void m_pProt_OnControlUnitRelayOutputDisabled(DateTime dt, bool bSync,  int controlunit, int output)
        {
            BlockOutputOnControlUnit(true, EBLDisableReason.Operator, controlunit, (EBLControlOutputType)((int)EBLControlOutputType.Relay + output));
        }

        [RunInLocalThread]
        private void m_pProt_OnAlertAnnunciationAcknowledge(DateTime dt)
        {
        }


    }
}
