/*
 * Turns fault and door notifications from the panel protocol into event states on nodes of the
 * device tree, and provides the lookup helpers those handlers use. Each fault handler first
 * resolves the reported hardware address to a Node, from control unit to board or loop to unit. If
 * the lookup fails, the event is dropped. Otherwise it packs the raw protocol values into a cookie
 * with MakeCookie and passes the result to SendFaultEventStatus. The generate handlers start a
 * generate task and request a protocol synchronization when it finishes. Every lookup skips
 * deleted nodes and takes the first match.
 */
using System;
using System.Linq;
using Solrovia.Unison.Abstractions.Enums;
using WELNETEC.DataAccessLayer;
using WELNETEC.Threading;
using WELNETEC.Devices.EBL.Protocol;

namespace WELNETEC.Devices.EBL
{
    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        #region Protocol Events

        /// <summary>
        /// Attaches a loop fault to the loop node itself. The short-circuit isolator range is only
        /// described in the extra text. The cookie keeps the raw control unit, loop, SCI range and
        /// fault type.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnNMASTLoopFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int loop, int fromSCI, int toSCI, EBLLoopFaultType faultType)
        {
            Node pNode = FindLoop(controlunit, loop);
            if (pNode == null)
            {
                return;
            }

            string sCINames = GetSCIName(fromSCI);
            string sCINames2 = GetSCIName(toSCI);
            string sAdditionalText = string.Empty;
            // The isolator text is added only when both SCI names resolve to non-empty strings and
            // the fault is not being cleared. A Deactivated report therefore always carries empty
            // additional text, even when the SCI names are known.
            if (sCINames != string.Empty && sCINames2 != string.Empty && faultState != FaultState.Deactivated)
            {
                sAdditionalText = string.Format(Properties.Resources.S_ShortCircuitIsolatorInfo, sCINames, sCINames2);
            }

            string cookie = MakeCookie(CookieType.FaultResetLoopOnControlUnit, new object[] { (int)controlunit, (int)loop, (int)fromSCI, (int)toSCI, (EBLLoopFaultType)faultType });
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faultType), pNode, faultState, dt, cookie, bSync, sAdditionalText);
        }

        /// <summary>
        /// Newer loop fault variant. A subloop value of 255 marks a fault on the whole loop. Any
        /// other value marks a fault on a subloop, which is reported on the Repeater8Sub unit that
        /// owns that subloop. When no such repeater can be found, the event is dropped with a debug
        /// log entry.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnNMASTLoopFaultV2(DateTime dt, bool bSync, FaultState faultState, int controlunit, int loop, int ADirTechaddr, int BDirTechaddr, int subloop, EBLLoopFaultType faultType)
        {
            DebugLog(string.Format("OnNMASTLoopFaultV2 - DateTime:{0}, Sync:{1}, State:{2}, Control:{3}, Loop:{4}, ADirTechaddr:{5}, BDirTechaddr:{6}, subloop:{7} FaultType: {8}",
                dt,
                bSync,
                faultState,
                controlunit,
                loop,
                ADirTechaddr,
                BDirTechaddr,
                subloop,
                faultType),
                DebugLevel.Debug);
            Node pNode = null;
            string sLabel = string.Empty;
            // Technical addresses are zero-padded to three digits, so 7 becomes "007" and 123
            // stays "123".
            string sA = string.Format("{0:000}", ADirTechaddr);
            string sB = string.Format("{0:000}", BDirTechaddr);
            string sSubCiruit = string.Empty;

            // An address of 0 means no unit on that side, so the label shows the loop direction
            // letter instead of "000".
            if (ADirTechaddr == 0)
            {
                sA = "A";
            }
            if (BDirTechaddr == 0)
            {
                sB = "B";
            }

            // Whole-loop fault. The label gets no subloop part, and the event goes to the loop
            // node.
            if (subloop == 255)
            {
                // Loop Fault
                pNode = FindLoop(controlunit, loop);
                if (pNode == null)
                {
                    return;
                }
            }
            else
            {
                // Subloop Fault
                sSubCiruit = string.Format(", {0}:{1}", Properties.Resources.S_SubLoop, subloop);

                // The A-side unit is tried first, but it is kept only if it is a repeater.
                // Otherwise the B-side address, if non-zero, replaces it. Example: A=12 finds a
                // detector and B=0, so pNode stays the detector and is later replaced by its
                // parent.
                if (ADirTechaddr != 0)
                {
                    pNode = FindLoopUnit(controlunit, loop, ADirTechaddr);
                }
                if (pNode == null || pNode.NodeType.NodeTypeID != (int)EBLNodeType.Repeater8Sub)
                {
                    if (BDirTechaddr != 0)
                    {
                        pNode = FindLoopUnit(controlunit, loop, BDirTechaddr);
                    }
                }
                // When neither technical address yields a node, the repeater is searched by its
                // subloop number instead.
                if (pNode == null)
                {
                    pNode = FindLoopUnitSubLoop(controlunit, loop, subloop);
                }

                if (pNode == null)
                {
                    DebugLog(string.Format("Node on SubLoop {0} Not found", subloop), DebugLevel.Debug);
                    return;
                }

                // A non-repeater found through an address is accepted only if its direct parent is
                // a Repeater8Sub. Only one level up is checked, so a unit nested deeper below the
                // repeater is rejected.
                if (pNode.NodeType.NodeTypeID != (int)EBLNodeType.Repeater8Sub)
                {
                    if (pNode.Parent == null)
                    {
                        DebugLog("No parent to '" + pNode.Name + "' not a Repeater", DebugLevel.Debug);
                        return;
                    }
                    else
                    {
                        pNode = pNode.Parent;
                        if (pNode.NodeType.NodeTypeID != (int)EBLNodeType.Repeater8Sub)
                        {
                            DebugLog("Parent '" + pNode.Name + "'not a Repeater", DebugLevel.Debug);
                            return;
                        }
                    }
                }
            }

            // Example: A=0, B=15, subloop 3, loop 2, control unit 1 gives
            // "<TechnicAddress>:A<->015, <SubLoop>:3, <NMasterLoop>:2, <CU>:01". For a whole-loop
            // fault the subloop part is empty.
            sLabel = Properties.Resources.S_TechnicAddress + ":" + sA + "<->" + sB + sSubCiruit + string.Format(", {0}:{1}, {2}:{3:00}",
                Properties.Resources.S_NMasterLoop, loop, Properties.Resources.S_CU, controlunit);

            // The cookie stores the numeric addresses as received, including zeros, not the
            // "A"/"B" letters used in the label.
            string cookie = MakeCookie(CookieType.FaultResetLoopOnLoopUnitSubLoop,
                                        new object[] { (int)controlunit,
                                            (int)loop,
                                            (int)ADirTechaddr,
                                            (int)BDirTechaddr,
                                            (int)subloop,
                                            faultType
                                        });
            // The built label is passed as the additional text of the fault event.
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faultType), pNode, faultState, dt, cookie, bSync, sLabel);
        }

        /// <summary>
        /// Key cabinet faults are attached to the control unit node, not to a separate key cabinet
        /// node. The cabinet number is kept only in the cookie.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnKeyCabinetFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int keycabinetnumber)
        {
            Node pNode = FindControlUnit(controlunit);
            if (pNode == null)
            {
                return;
            }

            string cookie = MakeCookie(CookieType.FaultResetKeyCabinet, new object[] { controlunit, keycabinetnumber });
            SendFaultEventStatus(EBLEvent.KeyCabinetFault, pNode, faultState, dt, cookie, bSync, "");
        }

        [RunInLocalThread]
        private void m_pProt_OnInterlockingFault(DateTime dt, bool bSync, FaultState faultState, int area, int point, bool inputactive)
        {
            // The interlocking node is located by area and point. The inputactive flag does not
            // take part in the lookup, the cookie or the event.
            Node pNode = FindInterlocking(area, point);
            if (pNode == null)
            {
                return;
            }

            string cookie = MakeCookie(CookieType.FaultResetInterlockingCombination, new object[] { area, point });
            SendFaultEventStatus(EBLEvent.InterlockingFault, pNode, faultState, dt, cookie, bSync, "");
        }

        /// <summary>
        /// The protocol supplies no timestamp or sync flag for this event, so the local current
        /// time is used and the event is always sent as not synchronized.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnFaultFireBrigadePanel(FaultState State, int ControlUnit, ExpansionBoardType Boardtype, int BoardAddress, int PanelAddress, FireBrigadePanelFault Fault)
        {
            Node pNode = FindFireBrigadePanel(ControlUnit, Boardtype, BoardAddress, PanelAddress);
            if (pNode == null)
            {
                return;
            }

            // The cookie keeps the board type and the panel address as reported by the protocol,
            // not the converted technical id that the lookup uses.
            string cookie = MakeCookie(CookieType.FaultResetFireBrigadePanel, new object[] { ControlUnit, Boardtype, BoardAddress, PanelAddress, Fault });
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(Fault), pNode, State, DateTime.Now, cookie, false, "");
        }

        /// <summary>
        /// Looks up the external fault input under the given control unit. The event is then
        /// reported twice, as described at the two send calls.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnExternalFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int faultnumber)
        {
            DebugLog(string.Format("m_pProt_OnExternalFault - Time:{0:t}, sync:{1}, , faultState:{2}, controlunit:{3}, faultnumber:{4}",
                                                dt,
                                                Convert.ToString(bSync),
                                                faultState,
                                                controlunit,
                                                faultnumber),
                                                DebugLevel.Debug);

            Node pNode = FindExternalErrorInput(controlunit, faultnumber);
            if (pNode == null)
            {
                return;
            }

            string cookie = MakeCookie(CookieType.FaultResetExternal, new object[] { controlunit, faultnumber });
            // The incoming state is sent first and a Deactivated state for the same node and
            // cookie follows right away. Every external fault therefore appears as a pulse that
            // ends cleared, whatever faultState was received.
            SendFaultEventStatus(EBLEvent.ExternalFault, pNode, faultState, dt, cookie, bSync, "");
            SendFaultEventStatus(EBLEvent.ExternalFault, pNode, FaultState.Deactivated, dt, cookie, bSync, "");
        }

        /// <summary>
        /// Unicode external fault variant without a control unit. The input is found by fault
        /// number alone, and the free text from the panel becomes the additional text of the event.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnExternalProgrammableUnicodeFault(DateTime dt, bool bSync, FaultState faultState, int faultnumber, string text)
        {
            DebugLog(string.Format("OnExternalProgrammableUnicodeFault - Time:{0:t}, sync:{1}, , faultState:{2}, faultnumber:{3}, text:{4}",
                                                dt,
                                                Convert.ToString(bSync),
                                                faultState,
                                                faultnumber,
                                                text),
                                                DebugLevel.Debug);
            Node pNode = FindExternalErrorInput(faultnumber);
            if (pNode == null)
            {
                return;
            }

            // The cookie type differs from the control-unit variant and stores only the fault
            // number.
            string cookie = MakeCookie(CookieType.FaultResetExternalUnicode, new object[] { faultnumber });
            SendFaultEventStatus(EBLEvent.ExternalFault, pNode, faultState, dt, cookie, bSync, text);
        }

        [RunInLocalThread]
        private void m_pProt_OnIOMatrixBoardFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int loop, int board, EBLIOMatrixBoardFaultType type)
        {
            // The board is located below a specific loop of the control unit, not among the
            // control unit's expansion boards.
            Node pNode = FindIOMatrixBoard(controlunit, loop, board);
            if (pNode == null)
            {
                return;
            }

            // Uses the same cookie type as a 4583 IO board in the expansion board handler, but
            // with a different argument list that includes the loop.
            string cookie = MakeCookie(CookieType.FaultReset4582ExpansionBoard, new object[] { (int)controlunit, (int)loop, (int)board, (EBLIOMatrixBoardFaultType)type });
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(type), pNode, faultState, dt, cookie, bSync, "");
        }

        [RunInLocalThread]
        private void m_pProt_OnExpansionBoardFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int board, EBLOutputTypeFlags deviceTypeBits, EBLNMASTExpansionBoardFaultType faultType)
        {
            // The board number is compared directly with the stored technical id. The EBL512
            // handler below converts the number first.
            Node pNode = FindExpBoard(controlunit, board);
            if (pNode == null)
            {
                return;
            }

            string cookie;

            // The cookie type is chosen by the type of the node that was found. A 4583 IO board
            // gets the 4582 cookie type and any other board the generic one. The cookie contents
            // are the same in both cases.
            if (pNode.NodeType.NodeTypeID == (int)EBLNodeType.ExpBoardIO_4583)
            {
                cookie = MakeCookie(CookieType.FaultReset4582ExpansionBoard, new object[] { controlunit, board, faultType });
            }
            else
            {
                cookie = MakeCookie(CookieType.FaultResetExpansionBoard, new object[] { controlunit, board, faultType });
            }
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faultType), pNode, faultState, dt, cookie, bSync, "");
        }

        /// <summary>
        /// The node is located only by the first zone/address pair. The control unit, loop, unit
        /// address and second pair are carried only in the cookie.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnTwoAlarmPointsLoopUnitFault(DateTime dt, bool sync, FaultState faultState, int control, int loop, int address, int zone1, int address1, int zone2, int address2, EBLTwoAlarmPointsLoopUnitFaultType faulttype)
        {
            Node pNode = null;
            pNode = FindZoneAddressNode(zone1, address1, false);
            if (pNode == null)
            {
                return;
            }

            string cookie = MakeCookie(CookieType.FaultResetTwoAlarmPointsLoopUnitFault, new object[] { control, loop, address, zone1, address1, zone2, address2, faulttype });
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faulttype), pNode, faultState, dt, cookie, sync, "");
        }

        [RunInLocalThread]
        private void m_pProt_OnEBL512LoopUnitZoneLineInputFault(DateTime dt, bool bSync, FaultState faultState, int controlUnit, int loop, int address, int zone, int z_address, EBL512LoopFaultType faulttype)
        {
            Node pNode = null;
            // The node is the loop unit at the given address. The zone and zone address go only
            // into the cookie.
            pNode = FindLoopUnit(controlUnit, loop, address);
            if (pNode == null)
            {
                return;
            }

            string cookie = MakeCookie(CookieType.FaultResetEBL512LoopUnitZoneLineInput, new object[] { controlUnit, loop, address, zone, z_address, faulttype });
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faulttype), pNode, faultState, dt, cookie, bSync, "");
        }

        /// <summary>
        /// Every fan control fault is reported as the single general fan control event. No fault
        /// type is passed by the protocol.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnEBL512FanControlFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int fan)
        {
            Node pNode = null;
            pNode = FindFanControl(controlunit, fan);
            if (pNode == null)
            {
                return;
            }

            string cookie = MakeCookie(CookieType.FaultResetEBL512FanControlFault, new object[] { controlunit, fan });
            SendFaultEventStatus(EBLEvent.FanControlGeneralFault, pNode, faultState, dt, cookie, bSync, "");
        }

        /// <summary>
        /// Unlike the older external fault handler, this one forwards only the received state,
        /// without an automatic Deactivated report.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnEBL512ExternalFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int faultnumber)
        {
            DebugLog(string.Format("m_pProt_OnEBL512ExternalFault - Time:{0:t}, sync:{1}, , faultState:{2}, controlunit:{3}, faultnumber:{4}",
                                                dt,
                                                Convert.ToString(bSync),
                                                faultState,
                                                controlunit,
                                                faultnumber),
                                                DebugLevel.Debug);

            Node pNode = FindExternalErrorInput(controlunit, faultnumber);
            if (pNode == null)
            {
                return;
            }

            string cookie = MakeCookie(CookieType.FaultResetEBL512External, new object[] { controlunit, faultnumber });
            SendFaultEventStatus(EBLEvent.ExternalFault, pNode, faultState, dt, cookie, bSync, "");
        }

        [RunInLocalThread]
        private void m_pProt_OnEBL512ExpansionBoardZoneLineInputFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int board, int input, int zone, int address, EBL512LoopFaultType faulttype)
        {
            // The board type is always 8-zone. The input number selects the zone-line loop below
            // that board.
            Node pNode = FindExpansionLoop(controlunit, ExpansionBoardType.ExpansionBoard8Zone, board, input);
            if (pNode == null)
            {
                return;
            }

            string cookie = MakeCookie(CookieType.FaultResetEBL512ExpansionBoardZoneInput, new object[] { controlunit, board, input, zone, address, faulttype });
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faulttype), pNode, faultState, dt, cookie, bSync, "");
        }

        [RunInLocalThread]
        private void m_pProt_OnEBL512ExpansionBoardFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int board, EBL512ExpansionBoardFaultType faultType)
        {
            // The EBL512 board number is first converted to the stored technical id. The board
            // type used for this conversion is taken from the fault type, because
            // FindExpBoard(int, int) compares the id directly.
            int nTeckId = EBLConvert.GetWelnetecBoardAddress(EBLConvert.GetBoardTypeFromFaultType(faultType), board);
            Node pNode = FindExpBoard(controlunit, nTeckId);
            if (pNode == null)
            {
                return;
            }

            // The cookie keeps the unconverted board number from the protocol.
            string cookie = MakeCookie(CookieType.FaultResetEBL512ExpansionBoard, new object[] { controlunit, board, faultType });
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faultType), pNode, faultState, dt, cookie, bSync, "");
        }

        /// <summary>
        /// A door-open report sets the DoorSwitchStatus event to active on the display unit. 1587
        /// display units are searched below their fire brigade panel board. Other display units are
        /// searched below the control unit's first display unit loop.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnEBL512DisplayUnitDoorOpened(DateTime dt, bool bSync, int controlunit, int board, int displayunit, bool is1587DisplayUnit)
        {
            Node pNode = null;
            if (is1587DisplayUnit)
            {
                pNode = Find1587DisplayUnit(controlunit, board, displayunit);
            }
            else
            {
                pNode = FindDisplayUnit(controlunit, displayunit);
            }

            if (pNode == null)
            {
                return;
            }

            // Door events are plain status changes, not faults, so no cookie is built.
            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.DoorSwitchStatus, pNode, true, false, ""));
        }

        /// <summary>
        /// Uses the same lookup as the door-open handler, so that both reports update the same
        /// node. A close report sets DoorSwitchStatus back to inactive.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnEBL512DisplayUnitDoorClosed(DateTime dt, bool bSync, int controlunit, int board, int displayunit, bool is1587DisplayUnit)
        {
            Node pNode = null;
            if (is1587DisplayUnit)
            {
                pNode = Find1587DisplayUnit(controlunit, board, displayunit);
            }
            else
            {
                pNode = FindDisplayUnit(controlunit, displayunit);
            }

            if (pNode == null)
            {
                return;
            }

            SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.DoorSwitchStatus, pNode, false, false, ""));
        }

        [RunInLocalThread]
        private void m_pProt_OnEBL512BS4LoopFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int loop, int board, int zone, int address, EBL512LoopFaultType faulttype)
        {
            // FindBS4Loop takes the board before the loop, the reverse of this handler's parameter
            // order.
            Node pNode = FindBS4Loop(controlunit, board, loop);
            if (pNode == null)
            {
                return;
            }

            string cookie = MakeCookie(CookieType.FaultResetEBL512BS4Loop, new object[] { controlunit, loop, board, zone, address, faulttype });
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faulttype), pNode, faultState, dt, cookie, bSync, "");
        }

        [RunInLocalThread]
        private void m_pProt_OnEBL512NMASTLoopFault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int loop, int fromsci, int tosci, int zone, int address, EBL512LoopFaultType faulttype)
        {
            Node pNode = FindLoop(controlunit, loop);
            if (pNode == null)
            {
                return;
            }

            // Unlike the older NMAST handler, the SCI description is built unconditionally and is
            // also sent with a Deactivated state.
            string sDescription = GetSCINames(fromsci, tosci);
            string cookie = MakeCookie(CookieType.FaultResetEBL512NMASTLoop, new object[] { controlunit, loop, fromsci, tosci, zone, address, faulttype });
            SendFaultEventStatus(EBLConvert.GetWelnetecFault(faulttype), pNode, faultState, dt, cookie, bSync, sDescription);
        }

        [RunInLocalThread]
        private void m_pProt_OnFireBrigadePanel1582Fault(DateTime dt, bool bSync, FaultState faultState, int controlunit, int board, int displayunit)
        {
            // The fault is attached to a display unit below the control unit's first display unit
            // loop. The board number is carried only in the cookie.
            Node pNode = FindDisplayUnit(controlunit, displayunit);
            if (pNode == null)
            {
                return;
            }

            string cookie = MakeCookie(CookieType.FaultResetFireBrigadePanel1582, new object[] { controlunit, board, displayunit });
            SendFaultEventStatus(EBLEvent.DisplayUnitGeneralFault, pNode, faultState, dt, cookie, bSync, "");
        }

        #endregion

        #region Implement virtual methods of BaseDevice

        /// <summary>
        /// Reads the driver settings of the root node. The EBLNET_United_2_7 version runs the plain
        /// generate task, and any other version runs the G3 generate task. In both cases only the
        /// finished handler is attached, and the task object is not stored.
        /// </summary>
        private void HandleG3GenerateMethod(MethodCallData<EBLMethod> pData)
        {
            var driverSettings = RootNode.GetPropertyPageData<RootProperties>(MainDB);
            if ((EBLNetVersions)driverSettings[RootProperties.EBLNETVersion] == EBLNetVersions.EBLNET_United_2_7)
            {
                EBLGenerateTask pTask = new EBLGenerateTask(this, pData);
                pTask.OnFinished += new EventHandler(pASITask_OnFinished);
            }
            else
            {
                EBLG3GenerateTask pTask = new EBLG3GenerateTask(this, pData);
                pTask.OnFinished += new EventHandler(pTask_OnG3Finished);
            }
        }

        /// <summary>
        /// Requests a protocol synchronization with argument 0 after generation, but only while the
        /// device is started, connected and has a protocol object. A generation that ends while
        /// offline triggers no sync.
        /// </summary>
        void pASITask_OnFinished(object sender, EventArgs e)
        {
            if (m_bStarted && m_bConnected && m_pProt != null)
            {
                m_pProt.SynchonizationRequest(0);
            }
        }

        /// <summary>
        /// Same synchronization guard as the other finished handlers, attached to the G3 generate
        /// task.
        /// </summary>
        void pTask_OnG3Finished(object sender, EventArgs e)
        {
            if (m_bStarted && m_bConnected && m_pProt != null)
            {
                m_pProt.SynchonizationRequest(0);
            }
        }

        /// <summary>
        /// Always uses the plain generate task, independent of the configured EBLNET version.
        /// </summary>
        private void HandleGenerateMethod(MethodCallData<EBLMethod> pData)
        {
            EBLGenerateTask pTask = new EBLGenerateTask(this, pData);
            pTask.OnFinished += new EventHandler(pTask_OnFinished);
        }

        /// <summary>
        /// Same guarded synchronization request as the G3 finished handler.
        /// </summary>
        void pTask_OnFinished(object sender, EventArgs e)
        {
            if (m_bStarted && m_bConnected && m_pProt != null)
            {
                m_pProt.SynchonizationRequest(0);
            }
        }

        #endregion

        #region Internal Methods/Functions

        /// <summary>
        /// Walks up from the node to its control unit; returns null when the root node is reached first
        /// </summary>
        /// <param name="pNode"></param>
        public Node TryGetControlUnitNodeFromChildNode(Node pNode)
        {
            // A node that is itself a control unit is returned as is. The match is made by the
            // node type's primary key, not by the enum value. The root check runs before each step
            // up, so the root node is never returned.
            Node pTempNode = pNode;
            var nodeType = GetNodeType(EBLNodeType.ControlUnit);
            while (pTempNode.NodeType_fk != nodeType.Pk) 
            {
                if (pTempNode == RootNode)
                    return null;

                pTempNode = pTempNode.Parent;
            }

            return pTempNode;
        }

        /// <summary>
        /// Follows the ParentData chain recursively until a control unit is found and returns its
        /// label. Running off the top of the chain yields an empty string rather than null.
        /// </summary>
        public string GetCULabel(NodeGenerateData pNode)
        {
            if (pNode == null)
            {
                return string.Empty;
            }

            if (GetNodeTypeEnum(pNode.NodeType) == EBLNodeType.ControlUnit)
            {
                return pNode.Label;
            }

            return GetCULabel(pNode.ParentData);
        }

        /// <summary>
        /// Only direct children of the given node are considered, and deleted nodes are excluded.
        /// The result is a query that is not yet run.
        /// </summary>
        public IQueryable<Node> GetControlUnits(Node pRootNode)
        {
            return (from t in pRootNode.ChildNodes
                    where t.NodeType.NodeTypeID == (int)EBLNodeType.ControlUnit
                    select t).NotDeleted();
        }

        /// <summary>
        /// to get the loop node
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns></returns>
        public Node TryGetLoopIdFromChildNode(Node pNode)
        {
            // Returns the loop node itself, not an id. The starting node is tested first and then
            // each ancestor. The top-most node, which has no parent, is never tested. When no loop
            // is found, the exception names the node's tree path.
            Node pTempNode = pNode;

            while (pTempNode.Parent != null)
            {
                if (IsLoopNode(pTempNode))
                {
                    return pTempNode;
                }
                pTempNode = pTempNode.Parent;
            }
            throw new Exception("No loop id found from child node " + pNode.GetTreePathName(true));
        }

        /// <summary>
        /// Only the NMAST loop and loops A to C count as loops here. A BS4 board loop (LoopAUT) is
        /// not included.
        /// </summary>
        private bool IsLoopNode(Node pNode)
        {
            EBLNodeType eType = (EBLNodeType)pNode.NodeType.NodeTypeID;
            switch (eType)
            {
                case EBLNodeType.NMASTLoop:
                case EBLNodeType.LoopA:
                case EBLNodeType.LoopB:
                case EBLNodeType.LoopC:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Find Control Unit in DataBase from WELNETEC Data Access 
        /// </summary>
        /// <param name="iControlUnit">tech address of control unit</param>
        public Node FindControlUnit(int iControlUnit)
        {
            // Control units are matched by technical id below the root node. The first non-deleted
            // match wins, and a miss is logged as an error before null is returned.
            Node pNode = FindNodesByPPageData(RootNode, false, IdTypeProperties.TechId, iControlUnit, EBLNodeType.ControlUnit).NotDeleted().
                        FirstOrDefault();
            if (pNode == null)
            {
                DebugLog(string.Format("ControlUnit {0} not found!", iControlUnit), DebugLevel.Error);
            }
            return pNode;
        }
        /// <summary>
        /// Searches the control unit for any of the nine expansion board node types whose technical
        /// id equals iBoard. Callers must already pass the stored technical id, not a protocol
        /// board number.
        /// </summary>
        private Node FindExpBoard(int iControlUnit, int iBoard)
        {
            Node pCU = FindControlUnit(iControlUnit);
            if (pCU == null)
            {
                return null;
            }
            Node pBoard = FindNodesByPPageData(pCU, true, IdTypeProperties.TechId, iBoard, EBLNodeType.ExpBoard8ZONE_4580, EBLNodeType.ExpBoard8REL_4581, EBLNodeType.ExpBoardIO_4583, EBLNodeType.ExpBoardDET8_1580, EBLNodeType.ExpBoardRE8_1581, EBLNodeType.ExpBoardFBP_1582, EBLNodeType.ExpBoardGFBP_1583, EBLNodeType.ExpBoardBS4_1584, EBLNodeType.ExpBoardFBP_1587).NotDeleted().FirstOrDefault();
            if (pBoard == null)
            {
                DebugLog(string.Format("ExpBoard {0}:{1} not found", iControlUnit, iBoard), DebugLevel.Error);
            }
            return pBoard;
        }
        /// <summary>
        /// Converts the protocol board type and number into the node type and technical id before
        /// searching. The same board number can therefore match different ids for different board
        /// types.
        /// </summary>
        private Node FindExpBoard(int iControlUnit, ExpansionBoardType eBoardType, int iBoard)
        {
            Node pCU = FindControlUnit(iControlUnit);
            if (pCU == null)
            {
                return null;
            }

            EBLNodeType eNodeType = EBLConvert.GetWelnetecBoardType(eBoardType);
            int nTechid = EBLConvert.GetWelnetecBoardAddress(eBoardType, iBoard);
            Node pBoard = FindNodesByPPageData(pCU, true, IdTypeProperties.TechId, nTechid, eNodeType).NotDeleted().FirstOrDefault();
            if (pBoard == null)
            {
                DebugLog(string.Format("ExpBoard {0}:{1}:{2} not found", iControlUnit, eBoardType, iBoard), DebugLevel.Error);
            }
            return pBoard;
        }
        /// <summary>
        /// Finds the fire brigade panel board first and then the display unit below it. Unlike the
        /// other lookups, a miss at the display unit step is not logged.
        /// </summary>
        private Node Find1587DisplayUnit(int iControlUnit, int iBoardId, int iDiplayUnit)
        {
            Node pBoard = FindExpBoard(iControlUnit, ExpansionBoardType.ExpansionBoardFBP, iBoardId);
            if (pBoard == null)
            {
                return null;
            }

            return FindNodesByPPageData(pBoard, true, IdTypeProperties.TechId, iDiplayUnit, EBLNodeType.DisplayUnit).NotDeleted().FirstOrDefault();
        }

        /// <summary>
        /// Channel 0 selects the DisplayUnitLoop1 child of the control unit, and any other value
        /// selects DisplayUnitLoop2. Only direct children are checked for that loop node. All
        /// callers in this file use the default channel 0.
        /// </summary>
        private Node FindDisplayUnit(int iControlUnit, int iDiplayUnit, int iChannel = 0)
        {
            Node pCU = FindControlUnit(iControlUnit);
            if (pCU == null)
            {
                return null;
            }
            Node pDU = null;
            if (0 == iChannel)
            {
                pDU = (from n in pCU.ChildNodes
                       where n.NodeType.NodeTypeID == (int)EBLNodeType.DisplayUnitLoop1 select n).NotDeleted().FirstOrDefault();
            }
            else
            {
                pDU = (from n in pCU.ChildNodes
                       where n.NodeType.NodeTypeID == (int)EBLNodeType.DisplayUnitLoop2 select n).NotDeleted().FirstOrDefault();
            }

            if (pDU == null)
            {
                return null;
            }
            return FindNodesByPPageData(pDU, true, IdTypeProperties.TechId, iDiplayUnit, EBLNodeType.DisplayUnit).NotDeleted().FirstOrDefault();
        }

        /// <summary>
        /// Resolves the board through the type-aware overload, then searches the board for a
        /// display unit whose technical id is the panel address.
        /// </summary>
        private Node FindFireBrigadePanel(int iControlUnit, ExpansionBoardType eBoardType, int iBoard, int iPanel)
        {
            Node pNode = FindExpBoard(iControlUnit, eBoardType, iBoard);
            if (pNode == null)
            {
                return null;
            }

            Node pFbp = FindNodesByPPageData(pNode, false, IdTypeProperties.TechId, iPanel, EBLNodeType.DisplayUnit).NotDeleted().FirstOrDefault();
            if (pFbp == null)
            {
                DebugLog(string.Format("FireBrigadePanel {0}:{1}:{2}:{3} not found", iControlUnit, eBoardType, iBoard, iPanel), DebugLevel.Error);
            }
            return pFbp;
        }

        /// <summary>
        /// Find Zone from WELNETEC Data Access
        /// </summary>
        /// <param name="iZone">tech address of zone</param>
        private Node FindZone(int iZone)
        {
            // Zones are searched below the root node. Besides deleted nodes, any zone whose
            // NodeFlags value is 64 or higher is also skipped.
            Node pNode = FindNodesByPPageData(RootNode, true, IdProperties.TechId, iZone, EBLNodeType.Zone).NotDeleted().Where(n => (int)n.NodeFlags < 64).FirstOrDefault();
            if (pNode == null)
            {
                DebugLog(string.Format("Zone {0} not found!", iZone), DebugLevel.Error);
            }
            return pNode;
        }

        /// <summary>
        /// The loop is a LoopAUT node below the BS4 board with the given board address. The error
        /// log on a miss names only the control unit and the loop, not the board.
        /// </summary>
        private Node FindBS4Loop(int iControlUnit, int iBoardAddress, int iLoop)
        {
            Node pBoardNode = FindExpBoard(iControlUnit, ExpansionBoardType.BS4Board, iBoardAddress);
            if (pBoardNode == null)
            {
                return null;
            }

            Node pLoop = FindNodesByPPageData(pBoardNode, false, IdProperties.TechId, iLoop, EBLNodeType.LoopAUT).NotDeleted().FirstOrDefault();
            if (pLoop == null)
            {
                DebugLog(string.Format("BS4Loop {0}:{1} not found", iControlUnit, iLoop), DebugLevel.Error);
            }
            return pLoop;
        }

        #endregion
    }
}
