/*
 * Turns stored fault-reset cookies, block calls, SSD verification and sensor value method calls
 * into requests sent through m_pProt, and picks each request's addressing from the node tree.
 * HandleCookie deserializes a cookie whose first entry is its type and passes the remaining
 * entries by position to the matching reset request. Its pair cases also walk ComUnitErrorPair and
 * clear the entry cookies. The block helpers read control unit, board, loop and loop unit tech ids
 * from a node's parent chain and report a MethodResponseStatus. A sensor value call first
 * registers a SensorValueResponseData, keyed by method call PK, in SensorValueResponse, and then
 * sends one request per queried node.
 */
using Solrovia.Unison.Abstractions;
using Solrovia.Unison.Abstractions.Enums;
using BRARINIA.ZENRELIA.IO.EBLClient;
using BRARINIA.ZENRELIA.Types;
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices.EBL.Protocol;
using WELNETEC.Support;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELNETEC.Devices.EBL
{
    public partial class EBLDevice : WELNETEC.BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        /// <summary>
        /// Null or empty input is ignored. Otherwise the string must deserialize to a list whose
        /// first entry is the CookieType. That entry is then removed, so cookie[0] is the first
        /// payload value and every index below is one less than its position in the stored list.
        /// </summary>
        private void HandleCookie(string strCookie)
        {
            if (string.IsNullOrEmpty(strCookie))
                return;
            // Each payload entry is read with an unbox cast, so it must come back as a boxed int
            // or the matching enum type; any other boxed type throws InvalidCastException. A list
            // with no entries throws ArgumentOutOfRangeException at cookie[0].
            var cookie = SerializationTools.DeserializeString<List<object>>(strCookie);
            var type = (CookieType)cookie[0];
            cookie.RemoveAt(0);
            switch (type)
            {
                case CookieType.FaultResetControlUnit:
                    // cookie[1] selects the control unit fault type. For the two special types,
                    // cookie[2] carries the extra value, either an int or an EBLRestartCause. Any
                    // other type is reset with cookie[0] and the type alone.
                    switch ((EBLControlUnitFaultType)cookie[1])
                    {
                        case EBLControlUnitFaultType.ExternalPowerSupplyFault:
                            m_pProt.FaultResetControlUnitExternalPWSFault((int)cookie[0], (int)cookie[2]);
                            break;
                        case EBLControlUnitFaultType.RestartCause:
                            m_pProt.FaultResetControlUnitCause((int)cookie[0], (EBLRestartCause)cookie[2]);
                            break;
                        default:
                            m_pProt.FaultResetControlUnit((int)cookie[0], (EBLControlUnitFaultType)cookie[1]);
                            break;
                    }

                    break;

                case CookieType.FaultResetControlUnitPair:
                case CookieType.FaultResetControlUnitNetworkPair:
                    // cuPK is checked with FindControlUnit first; when no control unit is found,
                    // nothing is sent and no pair entry is changed.
                    var cuPK = (int)cookie[0];
                    if (FindControlUnit(cuPK) == null)
                        return;
                    var ControlUnitPairComError = ComUnitErrorPair.ControlUnitPairComError;
                    // Only inner maps that hold cuPK are visited, and pair1.Key and each pair2.Key
                    // are forwarded as request arguments. One cookie can therefore produce several
                    // reset requests, one per matching entry.
                    foreach (var pair1 in ControlUnitPairComError)
                    {
                        if (pair1.Value.ContainsKey(cuPK))
                        {
                            foreach (var pair2 in pair1.Value[cuPK])
                            {
                                // An entry is reset while it is still in the Fault state or still
                                // holds a cookie. Its Cookie is cleared before sending, so a later
                                // pass over the same entry acts only if the entry is in Fault
                                // again.
                                if (pair2.Value.FaultState == FaultState.Fault || !string.IsNullOrEmpty(pair2.Value.Cookie))
                                {
                                    // arrCookie is the full stored list with the type still at
                                    // index 0, so its indices are one above cookie's. For stored
                                    // [type, 5, 2, 9], cookie is [5, 2, 9] and the network request
                                    // gets pair1.Key, 2, 9 and 5.
                                    var arrCookie = SerializationTools.DeserializeString<List<object>>(strCookie);
                                    pair2.Value.Cookie = string.Empty;
                                    switch (type)
                                    {
                                        case CookieType.FaultResetControlUnitPair:
                                            m_pProt.FaultResetControlUnitPair(cuPK, pair2.Key, pair1.Key);
                                            break;
                                        case CookieType.FaultResetControlUnitNetworkPair:
                                            m_pProt.FaultResetControlUnitNetworkCommErrorPair(pair1.Key,
                                                (int)arrCookie[2], (int)arrCookie[3], (int)arrCookie[1]);
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    break;

                case CookieType.FaultResetExpansionBoard:
                // All four expansion board cookie types share one request, with board values in
                // cookie[0] and cookie[1] and the fault type in cookie[2].
                case CookieType.FaultReset4580ExpansionBoard:
                case CookieType.FaultReset4581ExpansionBoard:
                case CookieType.FaultReset4583ExpansionBoard:
                    m_pProt.FaultResetExpansionBoardFault((int)cookie[0], (int)cookie[1],
                        (EBLNMASTExpansionBoardFaultType)cookie[2]);

                    break;

                // The 4582 board variant uses the IO matrix request, which takes three int values
                // before the fault type at cookie[3].
                case CookieType.FaultReset4582ExpansionBoard:
                    m_pProt.FaultResetIOMatrixExpansionBoardFault((int)cookie[0], (int)cookie[1], (int)cookie[2],
                        (EBLIOMatrixBoardFaultType)cookie[3]);

                    break;

                case CookieType.FaultResetExternal:
                    m_pProt.FaultResetExternal((int)cookie[0], (int)cookie[1]);
                    break;

                case CookieType.FaultResetExternalUnicode:
                    m_pProt.FaultResetExternalProgrammableUnicode((int)cookie[0]);
                    break;

                case CookieType.FaultResetFanControl:
                    m_pProt.FaultResetFanControl((int)cookie[0], (int)cookie[1], (int)cookie[2], (int)cookie[3]);
                    break;

                case CookieType.FaultResetDisplayUnit:
                    m_pProt.FaultResetDisplayUnit((int)cookie[0], (int)cookie[1], (EBLDUFaultType)cookie[2]);
                    break;

                case CookieType.FaultResetDisplayUnitV2:
                    m_pProt.FaultResetDisplayUnitV2((int)cookie[0], (int)cookie[1], (int)cookie[2],
                        (EBLDUFaultType)cookie[3]);
                    break;

                // Sends the same request, with the same three payload values, as the
                // FaultResetFireBrigadePanel1582 case further down.
                case CookieType.FaultResetDisplayUnit1587:
                    m_pProt.FaultResetFireBrigadePanel1582Fault((int)cookie[0], (int)cookie[1], (int)cookie[2]);
                    break;

                case CookieType.FaultResetFireBrigadePanel:
                    m_pProt.FaultResetFireBrigadePanel((int)cookie[0], (int)cookie[1], (int)cookie[2],
                        (EBLDUFaultType)cookie[3]);
                    break;

                case CookieType.FaultResetInterlockingCombination:
                    // For this cookie type the third argument is always false.
                    m_pProt.FaultResetInterlockingCombination((int)cookie[0], (int)cookie[1], false);
                    break;

                case CookieType.FaultResetKeyCabinet:
                    m_pProt.FaultResetKeyCabinet((int)cookie[0], (int)cookie[1]);
                    break;

                case CookieType.FaultResetLoopOnControlUnit:
                    m_pProt.FaultResetLoopOnControlUnit((int)cookie[0], (int)cookie[1], (int)cookie[2], (int)cookie[3],
                        (EBLLoopFaultType)cookie[4]);

                    break;

                case CookieType.FaultResetLoopOnLoopUnit:
                    m_pProt.FaultResetLoopOnLoopUnit((int)cookie[0], (int)cookie[1], (int)cookie[2], (int)cookie[3]);
                    break;

                case CookieType.FaultResetLoopUnitOnControlUnit:
                    m_pProt.FaultResetLoopUnitOnControlUnit((int)cookie[0], (int)cookie[1], (int)cookie[2],
                        (EBLLoopUnitFaultType)cookie[3]);

                    break;

                case CookieType.FaultResetLoopUnitBS4OnControlUnit:
                    m_pProt.FaultResetLoopUnitBS4OnControlUnit((int)cookie[0], (int)cookie[1], (int)cookie[2],
                        (int)cookie[3], (EBLLoopUnitFaultType)cookie[4]);

                    break;

                case CookieType.FaultResetSupervisedOutputOnControlUnit:
                    m_pProt.FaultResetSupervisedOutputOnControlUnit((int)cookie[0], (EBLControlOutputType)cookie[1],
                        (EBLOutputType)cookie[2]);

                    break;

                case CookieType.FaultResetSupervisedOutputOnLoopUnit:
                    m_pProt.FaultResetSupervisedOutputOnLoopUnit((int)cookie[0], (int)cookie[1], (int)cookie[2],
                        (int)cookie[3], (EBLOutputType)cookie[4]);

                    break;

                case CookieType.FaultResetSupervisedOutputOnLoopUnitV2:
                    // The V2 request reads everything the plain loop unit output reset reads, plus
                    // an output fault type at cookie[5].
                    m_pProt.FaultResetSupervisedOutputOnLoopUnitV2((int)cookie[0], (int)cookie[1], (int)cookie[2],
                        (int)cookie[3], (EBLOutputType)cookie[4], (EBLOutputFaultType)cookie[5]);

                    break;

                case CookieType.FaultResetSupervisedOutputOnExpansionBoard:
                    m_pProt.FaultResetSupervisedOutputOnExpansionBoard((int)cookie[0], (int)cookie[1], (int)cookie[2],
                        (EBLOutputTypeFlags)cookie[3]);

                    break;

                case CookieType.FaultResetInputOnExpansionBoard:
                    m_pProt.FaultResetExpansionBoardInputFault((int)cookie[0], (int)cookie[2], (int)cookie[3],
                        (int)cookie[4], (int)cookie[5], (int)cookie[6]);

                    break;

                case CookieType.FaultResetInputOnControlUnit:
                    throw new NotImplementedException("HandleCookie FaultResetInputOnControlUnit what to be reset ???????????");

                case CookieType.FaultResetEBL512LoopUnitZoneLineInput:
                    // The payload holds control unit, loop, address, zone, zone address and fault
                    // type; the fault event carries no input number, so input 0 is sent.
                    m_pProt.FaultResetEBL512LoopUnitZoneLineInputFault((int)cookie[0], (int)cookie[1], (int)cookie[2],
                        0, (int)cookie[3], (int)cookie[4], (EBL512LoopFaultType)cookie[5]);

                    break;

                case CookieType.FaultResetEBL512FanControlFault:
                    m_pProt.FaultResetEBL512FanControlFault((int)cookie[0], (int)cookie[1]);
                    break;

                case CookieType.FaultResetEBL512External:
                    m_pProt.FaultResetEBL512ExternalFault((int)cookie[0], (int)cookie[1]);
                    break;

                case CookieType.FaultResetEBL512ExpansionBoardZoneInput:
                    m_pProt.FaultResetEBL512ExpansionBoardZoneLineInputFault((int)cookie[0], (int)cookie[1],
                        (int)cookie[2], (int)cookie[3], (int)cookie[4], (EBL512LoopFaultType)cookie[5]);

                    break;

                case CookieType.FaultResetEBL512ExpansionBoard:
                    m_pProt.FaultResetEBL512ExpansionBoardFault((int)cookie[0], (int)cookie[1],
                        (EBL512ExpansionBoardFaultType)cookie[2]);

                    break;

                case CookieType.FaultResetEBL512BS4Loop:
                    m_pProt.FaultResetEBL512BS4LoopFault((int)cookie[0], (int)cookie[1], (int)cookie[2],
                        (int)cookie[3],
                        (int)cookie[4], (EBL512LoopFaultType)cookie[5]);

                    break;

                case CookieType.FaultResetEBL512NMASTLoop:
                    // The payload length must cover every index the case reads. Here indices 0 to
                    // 6 are read, so a shorter list throws ArgumentOutOfRangeException before any
                    // request is sent.
                    m_pProt.FaultResetEBL512NMASTLoopFault((int)cookie[0], (int)cookie[1], (int)cookie[2], (int)cookie[3],
                        (int)cookie[4], (int)cookie[5], (EBL512LoopFaultType)cookie[6]);

                    break;

                case CookieType.FaultResetFireBrigadePanel1582:
                    m_pProt.FaultResetFireBrigadePanel1582Fault((int)cookie[0], (int)cookie[1], (int)cookie[2]);
                    break;

                case CookieType.FaultResetTwoAlarmPointsLoopUnitFault:
                    m_pProt.FaultResetTwoAlarmPointsLoopUnitFault((int)cookie[0], (int)cookie[1],
                        (int)cookie[2], (int)cookie[3], (int)cookie[4], (int)cookie[5], (int)cookie[6],
                        (EBLTwoAlarmPointsLoopUnitFaultType)cookie[7]);

                    break;

                case CookieType.FaultResetLoopOnLoopUnitSubLoop:
                    m_pProt.FaultResetLoopOnLoopUnitSubLoop((int)cookie[0], (int)cookie[1], (int)cookie[2],
                        (int)cookie[3],
                        (int)cookie[4], (EBLLoopFaultType)cookie[5]);

                    break;

                default:
                    // Cookie types without a case are only logged at error level; no request goes
                    // out.
                    this.DebugLog($"Unhandled cookie type {type}", Solrovia.Unison.Abstractions.Enums.DebugLevel.Error);
                    break;
            }
        }


        /// <summary>
        /// Returns true only for node types in the listed loop-unit set, which holds output, I/O
        /// and beacon units as well as sensing ones. Any other type, such as ControlUnit or the
        /// loop types, returns false. NodeTypeID is cast straight to EBLNodeType, so an ID with no
        /// enum member falls to default.
        /// </summary>
        public static bool IsDetector(Node pNode)
        {
            switch ((EBLNodeType)pNode.NodeType.NodeTypeID)
            {
                case EBLNodeType.LoopUnitOPT_2210_Master:
                case EBLNodeType.LoopUnitOPT_2304:
                case EBLNodeType.LoopUnitOPT_4401_4301_3304:
                case EBLNodeType.LoopUnitION_2210_Master:
                case EBLNodeType.LoopUnitION_2300:
                case EBLNodeType.LoopUnitAHD_2340_2341:
                case EBLNodeType.LoopUnitAHD_3308:
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Master:
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave:
                case EBLNodeType.LoopUnitMCP_2333:
                case EBLNodeType.LoopUnitMCP_3333:
                case EBLNodeType.LoopUnitIO_3361:
                case EBLNodeType.LoopUnitIO_3361_4461_FAN:
                case EBLNodeType.LoopUnitDU_2235:
                case EBLNodeType.LoopUnitRU4_2265:
                case EBLNodeType.LoopUnitSU4_2262:
                case EBLNodeType.LoopUnitSCI_4313_4370_2370:
                case EBLNodeType.LoopUnitUPI_2276:
                case EBLNodeType.LoopUnitZI1_2821_2226:
                case EBLNodeType.LoopUnitADB_2330_Master:
                case EBLNodeType.LoopUnitASI_3377:
                case EBLNodeType.LoopUnitASB_3378_3379:
                case EBLNodeType.LoopUnitAOU_4464_4364_3364:
                case EBLNodeType.LoopUnitEPS_3366:
                case EBLNodeType.LoopUnitAUT_Sensor:
                case EBLNodeType.LoopUnitAUT_ZI:
                case EBLNodeType.LoopUnitAUT_MCP:
                case EBLNodeType.LoopUnitAAFC:
                case EBLNodeType.LoopUnitADB_2330_Slave:
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled:
                case EBLNodeType.LoopUnitOPT_2210_Slave:
                case EBLNodeType.LoopUnitION_2210_Slave:
                case EBLNodeType.LoopUnitWireLessLAAU_4645:
                case EBLNodeType.LoopUnitGeneralDetector:
                case EBLNodeType.LoopUnitAddressableBeacon4380_4480:
                case EBLNodeType.LoopUnitWirelessBaseStation:
                case EBLNodeType.LoopUnitWirelessSmokeDetector:
                case EBLNodeType.LoopUnitMCPWithIsolator4433:
                case EBLNodeType.LoopUnitCODetector4402:
                case EBLNodeType.LoopUnitAspectLazeer:
                case EBLNodeType.LoopUnitAspectNitroGrizzle:
                case EBLNodeType.LoopUnitAspectNitroGrizzle_Slave:
                case EBLNodeType.LoopUnitExitLight_MXE:
                case EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487:
                case EBLNodeType.LoopUnit_AddressableVoltageOutput_4471:
                case EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418:
                case EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482:
                case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
                case EBLNodeType.LoopUnitASB_4479:
                case EBLNodeType.LoopUnitIO_4461:
                case EBLNodeType.LoopUnitWirelessManualCallPoint:
                case EBLNodeType.LoopUnitRepeater4585:
                case EBLNodeType.LoopUnitEPS_4466:
                case EBLNodeType.LoopUnitExitLight_MXER:
                case EBLNodeType.LoopUnitExitLight_MXL:
                case EBLNodeType.LoopUnitVisualAlarmDevice4381:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Every type listed here except LoopUnitIO_4460 also returns true from IsDetector.
        /// DoBlockOutput uses this test in its default branch to decide whether an output's parent
        /// can be addressed as a loop unit.
        /// </summary>
        public static bool IsInputOutputLoopUnit(Node pNode)
        {
            switch ((EBLNodeType)pNode.NodeType.NodeTypeID)
            {
                case EBLNodeType.LoopUnitIO_3361:
                case EBLNodeType.LoopUnitIO_3361_4461_FAN:
                case EBLNodeType.LoopUnitRU4_2265:
                case EBLNodeType.LoopUnitSU4_2262:
                case EBLNodeType.LoopUnitAddressableBeacon4380_4480:
                case EBLNodeType.LoopUnitExitLight_MXE:
                case EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487:
                case EBLNodeType.LoopUnit_AddressableVoltageOutput_4471:
                case EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418:
                case EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482:
                case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
                case EBLNodeType.LoopUnitASB_4479:
                case EBLNodeType.LoopUnitIO_4461:
                case EBLNodeType.LoopUnitExitLight_MXER:
                case EBLNodeType.LoopUnitExitLight_MXL:
                case EBLNodeType.LoopUnitVisualAlarmDevice4381:
                case EBLNodeType.LoopUnitIO_4460:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Holds the per-pair fault entries that the pair cases of HandleCookie walk and whose
        /// Cookie values they clear. It is set once in the constructor.
        /// </summary>
        private EBLComErrorPairUnitFaults ComUnitErrorPair { get; set; }

        /// <summary>
        /// Pending sensor value requests keyed by method call PK. Each entry holds an empty value
        /// slot per queried node PK and a Count of the values expected.
        /// </summary>
        private Dictionary<int, SensorValueResponseData> SensorValueResponse = new Dictionary<int, SensorValueResponseData>();
        private Dictionary<string, EBLEvent> m_pLastAlarms = new Dictionary<string, EBLEvent>();
        /// <summary>
        /// Creates the pair fault store and the two cause text lists used for block and unblock
        /// commands.
        /// </summary>
        public EBLDevice()
        {
            this.ComUnitErrorPair = new EBLComErrorPairUnitFaults();
            this.m_NodeBlockCauseTexts = new CommandCauseTextList();
            this.m_NodeUnblockCauseTexts = new CommandCauseTextList();
        }
        ~EBLDevice()
        {
            this.ComUnitErrorPair.Clear();
        }

        /// <summary>
        /// Calls GetControlUnits on RootNode on each access.
        /// </summary>
        public IQueryable<Node> ControlUnits
        {
            get { return GetControlUnits(this.RootNode); }
        }

        public EBLNetVersions ProtocolVersion
        {
            get
            {
                return m_eEBLNetVersion;
            }
            set
            {
                m_eEBLNetVersion = value;
            }
        }
        /// <summary>
        /// True for any protocol version ordered below GardTech in EBLNetVersions. HandleVerifySSD
        /// uses the same boundary and does nothing from GardTech upward.
        /// </summary>
        public bool IsG3Version()
        {
            return ProtocolVersion < EBLNetVersions.GardTech;
        }

        /// <summary>
        /// Blocks or unblocks every device of eOutputType without narrowing to a control unit. It
        /// then records the cause text against the method call's node. It returns Success as soon
        /// as the request is handed to m_pProt; the request's outcome isn't checked here.
        /// </summary>
        private MethodResponseStatus DoBlockDeviceType(bool bBlock, EBLG3OutputType eOutputType, MethodCallData<EBLMethod> pData)
        {
            this.m_pProt.BlockDeviceType(bBlock, EBL.Protocol.BlockReason.NotDefined, eOutputType,
                pData.MethodCallPK);

            this.HandeBlockCauseText(bBlock, pData.Node.GetPk(), 7, pData.CauseText);

            return MethodResponseStatus.Success;
        }

        private MethodResponseStatus DoBlockDeviceType(bool bBlock, EBLG3OutputType eOutputType, EBLNodeType eNodeTypeID,
            MethodCallData<EBLMethod> pData)
        {
            // The node for the output type is resolved first. If there is none, the method fails
            // before any request is sent. The cause text is later stored on this node, not on
            // pData.Node.
            var pOutputNode = this.FindDeviceTypeFromOutputType(pData.Node, eOutputType);
            if (pOutputNode == null)
                return MethodResponseStatus.Failed;

            // Only a ControlUnit target narrows the block to that unit's tech id. Any other node
            // type sends the same unscoped request as the three-argument overload.
            if (eNodeTypeID == EBLNodeType.ControlUnit)
            {
                var iCuTechId = this.GetTechId(pData.Node);
                this.m_pProt.BlockDeviceTypeOnControlUnit(bBlock, EBL.Protocol.BlockReason.NotDefined, eOutputType, iCuTechId,
                    pData.MethodCallPK);
            }
            else
            {
                this.m_pProt.BlockDeviceType(bBlock, EBL.Protocol.BlockReason.NotDefined, eOutputType,
                    pData.MethodCallPK);
            }

            this.HandeBlockCauseText(bBlock, pOutputNode.GetPk(), 7, pData.CauseText);

            return MethodResponseStatus.Success;
        }

        /// <summary>
        /// Walks up from pNode itself, so a ControlUnit node returns itself. Running past the top
        /// node returns null.
        /// </summary>
        private Node FindParentControlUnit(Node pNode)
        {
            var pParentNode = pNode;
            while (pParentNode != null)
            {
                if (pParentNode.NodeType.NodeTypeID == (int)EBLNodeType.ControlUnit)
                {
                    return pParentNode;
                }

                pParentNode = pParentNode.Parent;
            }

            return null;
        }

        /// <summary>
        /// pNode is the output, and its parent's type decides which block request is sent and which
        /// tech ids address it. Every path that sends a request returns Success; a parent that
        /// matches no case and fails IsInputOutputLoopUnit throws.
        /// </summary>
        private MethodResponseStatus DoBlockOutput(bool bBlock, Node pNode, int iCookie)
        {
            var pParentNode = pNode.Parent;
            var iOutputTechId = this.GetTechId(pNode);
            var pParentNodeType = this.GetNodeTypeEnum(pParentNode.NodeType);
            switch (pParentNodeType)
            {
                case EBLNodeType.ControlUnit:
                    var iCuTechId = this.GetTechId(pParentNode);
                    // On a control unit, the output's tech id is sent as an EBLControlOutputType
                    // value.
                    this.m_pProt.BlockOutputOnControlUnit(bBlock, EBL.Protocol.BlockReason.NotDefined, iCuTechId,
                        (EBLControlOutputType)iOutputTechId, iCookie);
                    
                    break;
                case EBLNodeType.ExpBoardRE8_1581:
                case EBLNodeType.ExpBoard8REL_4581:
                    // The control unit is found by walking up the tree rather than by a fixed
                    // number of steps, and the node type of the board is converted to the protocol
                    // board type.
                    var iBlockCU = this.GetTechId(this.FindParentControlUnit(pNode));
                    var iExpBoardTechId = this.GetTechId(pParentNode);
                    this.m_pProt.BlockOutputOnExpansionBoard(bBlock, EBL.Protocol.BlockReason.NotDefined, iBlockCU,
                        EBLConvert.GetProtBoardType(pParentNodeType), iExpBoardTechId, iOutputTechId, iCookie);
                    
                    break;
                
                case EBLNodeType.LoopUnitIO_3361_4461_FAN:
                case EBLNodeType.LoopUnitRU4_2265:
                case EBLNodeType.LoopUnitSU4_2262:                    
                    // These loop units are read as sitting directly under a loop that sits
                    // directly under the control unit. The grandparent therefore gives the control
                    // unit id and the parent gives the loop id.
                    var iCuTechId2 = this.GetTechId(pParentNode.Parent.Parent);
                    var iLoopTechId = this.GetTechId(pParentNode.Parent);
                    var iLoopUnitTechId = this.GetTechId(pParentNode);
                    this.m_pProt.BlockOutputOnLoopUnit(bBlock, EBL.Protocol.BlockReason.NotDefined, iCuTechId2, iLoopTechId,
                        iLoopUnitTechId, iOutputTechId, iCookie);
                    
                    break;
                case EBLNodeType.IOMatrixBoard:
                default:
                    // Any other parent is accepted only when IsInputOutputLoopUnit passes it. The
                    // control unit and loop are then found through the TryGet helpers instead of
                    // fixed parent steps.
                    if (IsInputOutputLoopUnit(pParentNode))
                    {
                        var iCuTechId3 = this.GetTechId(TryGetControlUnitNodeFromChildNode(pParentNode));
                        var iLoopTechId2 = this.GetTechId(TryGetLoopIdFromChildNode(pParentNode));
                        var iLoopUnitTechId2 = this.GetTechId(pParentNode);
                        this.m_pProt.BlockOutputOnLoopUnit(bBlock, EBL.Protocol.BlockReason.NotDefined, iCuTechId3,
                            iLoopTechId2, iLoopUnitTechId2, iOutputTechId, iCookie);
                        
                        return MethodResponseStatus.Success;
                    }
                    
                    throw new Exception("Unhandled output parent for block");
            }

            return MethodResponseStatus.Success;
        }

        /// <summary>
        /// After a sync, only the SSD verification runs, and its status is discarded.
        /// </summary>
        private void HandleUpdateAfterSync()
        {
            this.HandleVerifySSD();
        }
        
        private MethodResponseStatus HandleVerifySSD()
        {
            // From GardTech upward, verification is skipped and reported as Success.
            if (m_eEBLNetVersion >= EBLNetVersions.GardTech)
                return MethodResponseStatus.Success;

            // The ProjFileData value of the root properties is what gets sent for verification. An
            // empty value returns Failed without setting any event.
            var strSSDFile = (string)this.RootNode.GetPropertyPageData<RootProperties>(this.MainDB).GetParam(RootProperties.ProjFileData);
            if (strSSDFile.Length > 0)
            {
                // Each non-deleted control unit directly under the root is put into
                // ControlUnitSSDVerifyFault before the verify request is sent. Every such unit
                // therefore shows that status from the moment verification starts.
                foreach (var pCU in this.RootNode.ChildNodes.Where(t => t.NodeType.NodeTypeID == (int)EBLNodeType.ControlUnit).NotDeleted())
                {
                    this.SetEventStatus(new EventStatusParams<EBLEvent>(EBLEvent.ControlUnitSSDVerifyFault, pCU));
                }

                this.m_pProt.VerifySSD(strSSDFile);
                return MethodResponseStatus.Success;
            }

            return MethodResponseStatus.Failed;
        }
        
        /// <summary>
        /// bDoRemotePrepare is set to true only on paths that send a block request. It stays false
        /// on failure and when a LoopNMast parent's loop node is not a Repeater4585.
        /// </summary>
        private MethodResponseStatus DoBlockLoop(bool bBlock, Node pNode, int iCookie, out bool bDoRemotePrepare)
        {
            bDoRemotePrepare = false;
            int iCuTechId = 0;
            // Fails without any request when the node's control unit id can't be resolved.
            if (this.GetControlUnitId(pNode, out iCuTechId) == false) return MethodResponseStatus.Failed;

            var pParentNode = pNode.Parent;
            var iLoopTechId = this.GetTechId(pNode);
            var pParentNodeType = this.GetNodeTypeEnum(pParentNode.NodeType);
            switch (pParentNodeType)
            {
                case EBLNodeType.ControlUnit:
                    this.m_pProt.BlockLoopOnControlUnit(bBlock, EBL.Protocol.BlockReason.NotDefined, iCuTechId,
                        iLoopTechId, iCookie);
                    
                    bDoRemotePrepare = true;
                    break;
                case EBLNodeType.ExpBoardBS4_1584:                    
                    var iBS4TechId = this.GetTechId(pParentNode);
                    // The BS4 board's tech id is converted to a board address before sending. The
                    // 8ZONE and DET8 cases below instead pass the tech id with a fixed
                    // ExpansionBoardType.
                    this.m_pProt.BlockEBL512BS4Loop(bBlock, iCuTechId, EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardBS4_1584, iBS4TechId), iLoopTechId, iCookie);

                    bDoRemotePrepare = true;
                    break;
                case EBLNodeType.ExpBoard8ZONE_4580:
                    var iExpBoardTechId = this.GetTechId(pParentNode);
                    this.m_pProt.BlockLoopOnExpansionBoard(bBlock, EBL.Protocol.BlockReason.NotDefined, iCuTechId,
                        ExpansionBoardType.ZoneLineMonitoringBoard, iExpBoardTechId, iLoopTechId, iCookie);

                    bDoRemotePrepare = true;
                    break;

                case EBLNodeType.ExpBoardDET8_1580:
                    var iExpBoardTechId2 = this.GetTechId(pParentNode);
                    this.m_pProt.BlockLoopOnExpansionBoard(bBlock, EBL.Protocol.BlockReason.NotDefined, iCuTechId,
                        ExpansionBoardType.DetectorPowerSupplyBoard, iExpBoardTechId2, iLoopTechId, iCookie);

                    bDoRemotePrepare = true;
                    break;

                case EBLNodeType.LoopUnitIO_3361:
                case EBLNodeType.LoopUnitIO_4461:
                    int iNmast;
                    // Loops under these I/O loop units also need the NMAST loop id; if it can't be
                    // resolved, the method fails.
                    if (this.GetNMastLoopId(pNode, out iNmast) == false) return MethodResponseStatus.Failed;
                    var iLoopUnitTechId = this.GetTechId(pParentNode);
                    this.m_pProt.BlockLoopOnLoopUnit(bBlock, EBL.Protocol.BlockReason.NotDefined, iCuTechId, iNmast,
                        iLoopUnitTechId, iLoopTechId, iCookie);
                    bDoRemotePrepare = true;
                    break;

                case EBLNodeType.LoopNMast:
                    // Under a LoopNMast parent, only a Repeater4585 node is blocked, addressed by
                    // its SubLoop property. Any other node falls through to Success with nothing
                    // sent.
                    if (GetNodeTypeEnum(pNode.NodeType) == EBLNodeType.LoopUnitRepeater4585)
                    {
                        var iNMASTTechId = this.GetTechId(pParentNode);
                        var iLoopSubLoop = (int)pNode.GetPropertyPageData<LoopUnitProperties>(MainDB)[LoopUnitProperties.SubLoop];

                        this.m_pProt.BlockSubLoopOnLoopUnit(bBlock, iCuTechId, iNMASTTechId, iLoopSubLoop, iCookie);
                        bDoRemotePrepare = true;
                    }

                    break;

                default:
                    
                    throw new Exception("Unhandled loop parent for block");
            }

            return MethodResponseStatus.Success;
        }

        /// <summary>
        /// When bReturnNodeInfoText is false, the node PKs come from the NodePKs property of
        /// SensorValuesParams, and an empty list fails before any response. When it is true, only
        /// the method call's own node is queried.
        /// </summary>
        private MethodResponseStatus DoRequestSensorValues(MethodCallData pData, EBLNodeType eNodeTypeID, bool bReturnNodeInfoText)
        {
            try
            {
                List<int> arrNodePKs;
                if (!bReturnNodeInfoText)
                {
                    arrNodePKs = SerializationTools.DeserializeString<List<int>>((string)pData.GetPropertyPageData<SensorValuesParams>(MainDB)[SensorValuesParams.NodePKs]);
                    if (arrNodePKs.Count == 0)
                    {
                        return MethodResponseStatus.Failed;
                    }
                }
                else
                {
                    arrNodePKs = new List<int>(1);
                    arrNodePKs.Add(pData.Node.Pk);
                }

                // A zero progress response goes out before any sensor request is sent.
                pData.MakeProgressResponse(0);

                // Dictionary.Add throws when a record already exists for this MethodCallPK. The
                // catch below turns that into a canceled response and Failed.
                SensorValueResponse.Add(pData.MethodCallPK, new SensorValueResponseData(pData, bReturnNodeInfoText));
                foreach (var iNodePK in arrNodePKs)
                {
                    // PKs with no matching node are skipped, and the listed node type IDs are
                    // skipped before any slot is reserved.
                    var pNode = MainDB.Nodes.FindEntityById(iNodePK);
                    if (pNode != null)
                    {
                        switch (pNode.NodeType.NodeTypeID)
                        {
                            case 23:
                            case 50:
                            case 66:
                            case 67:
                            case 68:
                                continue;
                            default:
                                break;
                        }

                        // Each queried node gets an empty SensorValue slot and raises Count.
                        // Example: PKs [10, 11, 12], where 11 is a LoopUnitASI_3377 with one child
                        // 40 and 12 is not found, give slots 10, 11 and 40, a Count of 3 and two
                        // requests.
                        SensorValueResponse[pData.MethodCallPK].SensorValuesResponse.SensorValues.Add(pNode.Pk, new SensorValue());
                        SensorValueResponse[pData.MethodCallPK].Count++;
                        if (!bReturnNodeInfoText)
                        {
                            // In list mode only, a LoopUnitASI_3377 with exactly one child also
                            // reserves a slot for that child. No separate request is sent for the
                            // child.
                            if (pNode.NodeType.NodeTypeID == (int)EBLNodeType.LoopUnitASI_3377 && pNode.GetChildCount(MainDB) == 1)
                            {
                                SensorValueResponse[pData.MethodCallPK].SensorValuesResponse.SensorValues.Add(pNode.ChildNodes[0].Pk, new SensorValue());
                                SensorValueResponse[pData.MethodCallPK].Count++;
                            }
                        }
                        DoRequestSensorValues(pNode);
                    }
                }

                return MethodResponseStatus.Success;
            }
            catch (Exception exp)
            {
                // Any exception in the loop, from a lookup or a request, cancels the method call
                // with the exception message and leads to Failed.
                pData.MakeCanceledResponse(exp.Message);
            }

            return MethodResponseStatus.Failed;
        }

        /// <summary>
        /// Builds one sensor value request for a loop unit node from its own tech id and its host
        /// chain. A tech id of -1 sends nothing.
        /// </summary>
        private void DoRequestSensorValues(Node pNode)
        {
            pNode.FindNodeByTreePathIndex(MainDB, 1);
            int iLoopID = this.GetTechId(pNode);
            if (iLoopID == -1)
            {
                return;
            }

            var pHostNode = pNode.Parent;
            var eLoopType = this.GetNodeTypeEnum(pHostNode.NodeType);
            // A Repeater4585 parent is stepped over, so the host becomes the repeater's parent.
            // The rest of the lookup then works as for a unit sitting directly on that host.
            if (eLoopType == EBLNodeType.LoopUnitRepeater4585)
            {
                // Handle Repeater4585 Host
                pHostNode = pNode.Parent.Parent;
                eLoopType = this.GetNodeTypeEnum(pHostNode.NodeType);
            }
            var iHostTechId = this.GetTechId(pHostNode);
            // On a LoopNMast host, the control unit is the host's parent, and the request carries
            // the host and node tech ids.
            if (eLoopType == EBLNodeType.LoopNMast)
            {
                var iCuTechId = this.GetTechId(pHostNode.Parent);
                this.m_pProt.SensorValuesOnControlUnitRequest(iCuTechId, iHostTechId, iLoopID);
            }
            else if (eLoopType == EBLNodeType.LoopAUT)
            {
                // Get Board Node
                var pRemoteNode = pHostNode.Parent;
                // On a LoopAUT host, the board above it supplies the protocol board type and
                // address, and the control unit is the board's parent.
                var eExpBoardType = EBLConvert.GetProtBoardType(GetNodeTypeEnum(pRemoteNode.NodeType));
                var iExpBoardID = EBLConvert.GetProtBoardAddress((EBLNodeType)pRemoteNode.NodeType.NodeTypeID, this.GetTechId(pRemoteNode));
                var iCuTechId = this.GetTechId(pRemoteNode.Parent);
                this.m_pProt.SensorValuesOnExpansionBoardRequest(iCuTechId, eExpBoardType, iExpBoardID, iHostTechId, iLoopID);
            }
            else
            {
                // Unknown parent
                this.DebugLog($"*** ERROR ***: DoRequestSensorValues Unknown Loop host for node: {pNode.Name}, Loop Type: {eLoopType}", Solrovia.Unison.Abstractions.Enums.DebugLevel.Critical);
            }
        }
    }
}
