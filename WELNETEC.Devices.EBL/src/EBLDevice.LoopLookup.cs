/*
 * Looks up nodes in the EBL device's node tree from numeric addresses: control unit, loop, unit,
 * input, output, expansion board, and zone/point. Most finders chain: an outer lookup resolves a
 * parent node (control unit, loop, unit or board), and the method returns null at once if that
 * parent is null. Otherwise FindNodesByPPageData matches a tech id or zone/point property on a
 * fixed set of child node types, NotDeleted drops deleted nodes, and FirstOrDefault takes the
 * first match. Most finders write a miss at their last step to the debug log at Detail level.
 * Other helpers walk upward from a node to its enclosing loop or control unit, or return whole
 * sets of unit, alarm or input nodes.
 */
using System;
using System.Linq;
using WELNETEC.DataAccessLayer;
using Solrovia.Unison.Abstractions.Enums;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using Solrovia.Unison;
using WELNETEC.Devices.EBL.Protocol;

namespace WELNETEC.Devices.EBL
{
    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        /// <summary>
        /// Returns the LoopNMast node under control unit iControlUnit whose IdProperties.TechId
        /// equals iLoop, or null. A missing control unit returns null with no log line here. A
        /// missing loop is logged, e.g. "Loop 1:3 not found" for control unit 1, loop 3.
        /// </summary>
        private Node FindLoop(int iControlUnit, int iLoop)
        {
            Node control_unit = FindControlUnit(iControlUnit);

            if (control_unit == null)
            {
                return null;
            }
            // Deleted nodes are removed before FirstOrDefault, so a deleted loop with the same
            // tech id cannot shadow a live one. If several live loops share the id, the first one
            // returned wins.
            Node loop = FindNodesByPPageData(control_unit, false, IdProperties.TechId, iLoop, EBLNodeType.LoopNMast).NotDeleted().FirstOrDefault();
            if (loop == null)
            {
                DebugLog(string.Format("Loop {0}:{1} not found", iControlUnit, iLoop), DebugLevel.Detail);
            }

            return loop;
        }

        /*
         * Get the parent LoopN of the given node.
         */
        private bool GetNMastLoopId(Node pNode, out int loopId)
        {
            // loopId stays -1 whenever false is returned, so callers must check the return value
            // before using it.
            loopId = -1;

            // The walk starts at the parent, so a LoopNMast passed in as pNode is not reported as
            // its own loop. pNode must not be null, or reading Parent throws
            // NullReferenceException.
            Node current = pNode.Parent;
            // The climb stops at the first Ebl512System ancestor or at a null Parent, so nothing
            // at or above the system node is examined. Example: for an input under a unit under a
            // LoopNMast with tech id 2, the unit is passed over, the loop is found next, and the
            // method returns true with loopId 2.
            while (current != null && current.NodeType.NodeTypeID != (int)EBLNodeType.Ebl512System)
            {
                if (current.NodeType.NodeTypeID == (int)EBLNodeType.LoopNMast)
                {
                    loopId = GetTechId(current);
                    return true;
                }
                else
                {
                    current = current.Parent;
                }
            }

            return false;
        }

        /*
         * Get the ControlUnitID of the given node.
         */
        private bool GetControlUnitId(Node node, out int controlUnitId)
        {
            // Uses the same upward walk as GetNMastLoopId but stops at the first ControlUnit
            // ancestor. controlUnitId stays -1 when false is returned, which includes reaching
            // Ebl512System first. pNode itself is never tested, and a null node throws on reading
            // Parent.
            controlUnitId = -1;

            Node current = node.Parent;
            while (current != null && current.NodeType.NodeTypeID != (int)EBLNodeType.Ebl512System)
            {
                if (current.NodeType.NodeTypeID == (int)EBLNodeType.ControlUnit)
                {
                    controlUnitId = GetTechId(current);
                    return true;
                }
                else
                {
                    current = current.Parent;
                }
            }

            return false;
        }

        /*
         * Returns the parent ControlUnit node.
         */
        private Node GetParentControlUnit(Node pNode)
        {
            // Returns the ControlUnit node itself rather than its id. Because it runs the same
            // walk as GetControlUnitId, both pick the same ancestor. Null means no control unit
            // was found below the Ebl512System node.
            Node current = pNode.Parent;
            while (current != null && current.NodeType.NodeTypeID != (int)EBLNodeType.Ebl512System)
            {
                if (current.NodeType.NodeTypeID == (int)EBLNodeType.ControlUnit)
                {
                    return current;
                }
                else
                {
                    current = current.Parent;
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves the board by control unit, board type and board number. The loop node type to
        /// search for is then chosen from the board node's own type, not from boardType.
        /// </summary>
        private Node FindExpansionLoop(int iControlUnit, ExpansionBoardType boardType, int iBoard, int iLoop)
        {
            Node board = FindExpBoard(iControlUnit, boardType, iBoard);

            // A missing board returns null with no log line from this method.
            if (board == null)
            {
                return null;
            }

            // Different if it is DET8 or AUT.
            Node loop = null;
            // ExpansionBoard and ExpansionBoardDET8 both search for LoopDET8, and
            // ExpansionBoardAUT searches for LoopAUT. Any other board type falls back to
            // LoopInput. Every branch matches IdProperties.TechId against iLoop.
            switch ((EBLNodeType)board.NodeType.NodeTypeID)
            {
                case EBLNodeType.ExpansionBoard: // DET8
                case EBLNodeType.ExpansionBoardDET8:
                    loop = FindNodesByPPageData(board, false, IdProperties.TechId, iLoop, EBLNodeType.LoopDET8).NotDeleted().FirstOrDefault();
                    break;
                case EBLNodeType.ExpansionBoardAUT:
                    loop = FindNodesByPPageData(board, false, IdProperties.TechId, iLoop, EBLNodeType.LoopAUT).NotDeleted().FirstOrDefault();
                    break;
                default:
                    loop = FindNodesByPPageData(board, false, IdProperties.TechId, iLoop, EBLNodeType.LoopInput).NotDeleted().FirstOrDefault();
                    break;
            }

            if (loop == null)
            {
                // boardType is not in this message, so it reads the same as the other overload's
                // message, e.g. "Loop 1:2:4 not found" for control unit 1, board 2, loop 4.
                DebugLog(string.Format("Loop {0}:{1}:{2} not found", iControlUnit, iBoard, iLoop), DebugLevel.Detail);
            }

            return loop;
        }

        /// <summary>
        /// Works like the overload above, except the board is found by control unit and board
        /// number only. The two switches choose loop types identically, so a change to one has to
        /// be made to both to keep their results consistent.
        /// </summary>
        private Node FindExpansionLoop(int iControlUnit, int iBoard, int iLoop)
        {
            Node board = FindExpBoard(iControlUnit, iBoard);

            if (board == null)
            {
                return null;
            }

            // Different if it is DET8 or AUT.
            Node loop = null;
            switch ((EBLNodeType)board.NodeType.NodeTypeID)
            {
                case EBLNodeType.ExpansionBoard: // DET8
                case EBLNodeType.ExpansionBoardDET8:
                    loop = FindNodesByPPageData(board, false, IdProperties.TechId, iLoop, EBLNodeType.LoopDET8).NotDeleted().FirstOrDefault();
                    break;
                case EBLNodeType.ExpansionBoardAUT:
                    loop = FindNodesByPPageData(board, false, IdProperties.TechId, iLoop, EBLNodeType.LoopAUT).NotDeleted().FirstOrDefault();
                    break;
                default:
                    loop = FindNodesByPPageData(board, false, IdProperties.TechId, iLoop, EBLNodeType.LoopInput).NotDeleted().FirstOrDefault();
                    break;
            }

            if (loop == null)
            {
                DebugLog(string.Format("Loop {0}:{1}:{2} not found", iControlUnit, iBoard, iLoop), DebugLevel.Detail);
            }

            return loop;
        }

        /// <summary>
        /// Returns a LoopInput node, not a loop: the input with InputProperties.TechId 0 under unit
        /// iUnit on loop iLoop. A missing unit returns null here, and FindLoopUnit has already
        /// logged that miss.
        /// </summary>
        private Node FindLoop(int iControlUnit, int iLoop, int iUnit)
        {
            Node loop = FindLoopUnit(iControlUnit, iLoop, iUnit);

            if (loop == null)
            {
                return null;
            }
            // The input number is fixed at 0 here. FindLoopInput runs the same search for any
            // input number.
            Node node = FindNodesByPPageData(loop, false, InputProperties.TechId, 0, EBLNodeType.LoopInput).NotDeleted().FirstOrDefault();
            if (node == null)
            {
                DebugLog(string.Format("Loop Input {0}:{1}:{2}:(0) not found", iControlUnit, iLoop, iUnit), DebugLevel.Detail);
            }

            return node;
        }

        /// <summary>Finds a loop unit on the bus</summary>
        private Node FindLoopUnit(int iZone, int iPoint)
        {
            // Zone and point are joined with a colon, e.g. zone 12, point 3 gives "12:3". That
            // text is the value matched against each candidate's LoopUnitProperties.ZonePoint.
            string zone_point = string.Format("{0}:{1}", iZone, iPoint);

            // The search starts at RootNode, and a miss is not logged. Its type list differs from
            // the one in FindLoopUnit by control unit, loop and unit. The ASB, ASI, EPS, IO, SCI,
            // beacon, siren and exit-light units are absent, so those units are never found by
            // zone/point. The three AUT unit types are present here but absent there.
            return FindNodesByPPageData(
                RootNode,
                true,
                LoopUnitProperties.ZonePoint, zone_point,
                EBLNodeType.LoopUnitAAFC,
                EBLNodeType.LoopUnitWireLessLAAU_4645,
                EBLNodeType.LoopUnitION_2210_Master,
                EBLNodeType.LoopUnitION_2210_Slave,
                EBLNodeType.LoopUnitOPT_2210_Master,
                EBLNodeType.LoopUnitOPT_2210_Slave,
                EBLNodeType.LoopUnitADB_2330_Master,
                EBLNodeType.LoopUnitADB_2330_Slave,
                EBLNodeType.LoopUnitAHD_2340_2341,
                EBLNodeType.LoopUnitAHD_3308,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Master,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled,
                EBLNodeType.LoopUnitAOU_4464_4364_3364,
                EBLNodeType.LoopUnitAUT_MCP,                        // AUT Input
                EBLNodeType.LoopUnitAUT_Sensor,                     // AUT Input
                EBLNodeType.LoopUnitAUT_ZI,                         // AUT Input
                EBLNodeType.LoopUnitDU_2235,
                EBLNodeType.LoopUnitION_2300,
                EBLNodeType.LoopUnitMCP_2333,
                EBLNodeType.LoopUnitMCP_3333,
                EBLNodeType.LoopUnitWirelessManualCallPoint,
                EBLNodeType.LoopUnitOPT_2304,
                EBLNodeType.LoopUnitOPT_4401_4301_3304,
                EBLNodeType.LoopUnitRU4_2265,
                EBLNodeType.LoopUnitSU4_2262,
                EBLNodeType.LoopUnitUPI_2276,
                EBLNodeType.LoopUnitZI1_2821_2226,
                EBLNodeType.LoopUnitWirelessSmokeDetector,
                EBLNodeType.LoopUnitGeneralDetector,
                EBLNodeType.LoopUnitMCPWithIsolator4433,
                EBLNodeType.LoopUnitCODetector4402,
                EBLNodeType.LoopUnitAspectLazeer,
                EBLNodeType.LoopUnitAspectNitroGrizzle,
                EBLNodeType.LoopUnitRepeater4585,
                EBLNodeType.LoopUnitAspectNitroGrizzle_Slave
            ).NotDeleted().FirstOrDefault();
        }

        /// <summary>
        /// Returns NodeType objects for the same unit types, in the same order, that
        /// GetAllAlarmNodes queries. The two lists are written out separately, so adding a type to
        /// only one makes the returned types and the returned nodes disagree. A new array is built,
        /// with GetNodeType called for each entry, on every call.
        /// </summary>
        private NodeType[] GetAllAlarmNodeTypes()
        {
            return new NodeType[]
                {
                    GetNodeType(EBLNodeType.LoopUnitAAFC),
                    GetNodeType(EBLNodeType.LoopUnitWireLessLAAU_4645),
                    GetNodeType(EBLNodeType.LoopUnitION_2210_Master),
                    GetNodeType(EBLNodeType.LoopUnitION_2210_Slave),
                    GetNodeType(EBLNodeType.LoopUnitOPT_2210_Master),
                    GetNodeType(EBLNodeType.LoopUnitOPT_2210_Slave),
                    GetNodeType(EBLNodeType.LoopUnitADB_2330_Master),
                    GetNodeType(EBLNodeType.LoopUnitADB_2330_Slave),
                    GetNodeType(EBLNodeType.LoopUnitAHD_2340_2341),
                    GetNodeType(EBLNodeType.LoopUnitAHD_3308),
                    GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Master),
                    GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave),
                    GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled),
                    GetNodeType(EBLNodeType.LoopUnitAOU_4464_4364_3364),
                    GetNodeType(EBLNodeType.LoopUnitASB_3378_3379),
                    GetNodeType(EBLNodeType.LoopUnitASB_4479),
                    GetNodeType(EBLNodeType.LoopUnitASI_3377),
                    GetNodeType(EBLNodeType.LoopUnitAUT_MCP),
                    GetNodeType(EBLNodeType.LoopUnitAUT_Sensor),
                    GetNodeType(EBLNodeType.LoopUnitAUT_ZI),
                    GetNodeType(EBLNodeType.LoopUnitDU_2235),
                    GetNodeType(EBLNodeType.LoopUnitEPS_3366),
                    GetNodeType(EBLNodeType.LoopUnitEPS_4466),
                    GetNodeType(EBLNodeType.LoopUnitIO_3361),
                    GetNodeType(EBLNodeType.LoopUnitIO_4461),
                    GetNodeType(EBLNodeType.LoopUnitIO_3361_4461_FAN),
                    GetNodeType(EBLNodeType.LoopUnitIO_InputsWithIsolator4462),
                    GetNodeType(EBLNodeType.LoopUnitION_2300),
                    GetNodeType(EBLNodeType.LoopUnitMCP_2333),
                    GetNodeType(EBLNodeType.LoopUnitMCP_3333),
                    GetNodeType(EBLNodeType.LoopUnitWirelessManualCallPoint),
                    GetNodeType(EBLNodeType.LoopUnitOPT_2304),
                    GetNodeType(EBLNodeType.LoopUnitOPT_4401_4301_3304),
                    GetNodeType(EBLNodeType.LoopUnitRU4_2265),
                    GetNodeType(EBLNodeType.LoopUnitSCI_4313_4370_2370),
                    GetNodeType(EBLNodeType.LoopUnitSU4_2262),
                    GetNodeType(EBLNodeType.LoopUnitUPI_2276),
                    GetNodeType(EBLNodeType.LoopUnitZI1_2821_2226),
                    GetNodeType(EBLNodeType.LoopUnitWirelessSmokeDetector),
                    GetNodeType(EBLNodeType.LoopUnitGeneralDetector),
                    GetNodeType(EBLNodeType.LoopUnitMCPWithIsolator4433),
                    GetNodeType(EBLNodeType.LoopUnitCODetector4402),
                    GetNodeType(EBLNodeType.LoopUnitAspectLazeer),
                    GetNodeType(EBLNodeType.LoopUnitAspectNitroGrizzle),
                    GetNodeType(EBLNodeType.LoopUnitAspectNitroGrizzle_Slave),
                };
        }

        /// <summary>
        /// Queries from RootNode for the listed unit types. Unlike GetAllInputs, it returns the
        /// query without the NotDeleted filter. Types such as the beacons, sirens, exit lights,
        /// IO_4460, the voltage output, the repeater and the wireless base station are not in this
        /// list, though GetAllLoopUnits includes them.
        /// </summary>
        private IQueryable<Node> GetAllAlarmNodes()
        {
            return FindChildrenByTypes(
                RootNode,
                true,
                EBLNodeType.LoopUnitAAFC,
                EBLNodeType.LoopUnitWireLessLAAU_4645,
                EBLNodeType.LoopUnitION_2210_Master,
                EBLNodeType.LoopUnitION_2210_Slave,
                EBLNodeType.LoopUnitOPT_2210_Master,
                EBLNodeType.LoopUnitOPT_2210_Slave,
                EBLNodeType.LoopUnitADB_2330_Master,
                EBLNodeType.LoopUnitADB_2330_Slave,
                EBLNodeType.LoopUnitAHD_2340_2341,
                EBLNodeType.LoopUnitAHD_3308,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Master,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled,
                EBLNodeType.LoopUnitAOU_4464_4364_3364,
                EBLNodeType.LoopUnitASB_3378_3379,
                EBLNodeType.LoopUnitASB_4479,
                EBLNodeType.LoopUnitASI_3377,
                EBLNodeType.LoopUnitAUT_MCP,                        // AUT Input
                EBLNodeType.LoopUnitAUT_Sensor,                     // AUT Input
                EBLNodeType.LoopUnitAUT_ZI,                         // AUT Input
                EBLNodeType.LoopUnitDU_2235,
                EBLNodeType.LoopUnitEPS_3366,
                EBLNodeType.LoopUnitEPS_4466,
                EBLNodeType.LoopUnitIO_3361,
                EBLNodeType.LoopUnitIO_4461,
                EBLNodeType.LoopUnitIO_3361_4461_FAN,
                EBLNodeType.LoopUnitIO_InputsWithIsolator4462,
                EBLNodeType.LoopUnitION_2300,
                EBLNodeType.LoopUnitMCP_2333,
                EBLNodeType.LoopUnitMCP_3333,
                EBLNodeType.LoopUnitWirelessManualCallPoint,
                EBLNodeType.LoopUnitOPT_2304,
                EBLNodeType.LoopUnitOPT_4401_4301_3304,
                EBLNodeType.LoopUnitRU4_2265,
                EBLNodeType.LoopUnitSCI_4313_4370_2370,
                EBLNodeType.LoopUnitSU4_2262,
                EBLNodeType.LoopUnitUPI_2276,
                EBLNodeType.LoopUnitZI1_2821_2226,
                EBLNodeType.LoopUnitWirelessSmokeDetector,
                EBLNodeType.LoopUnitGeneralDetector,
                EBLNodeType.LoopUnitMCPWithIsolator4433,
                EBLNodeType.LoopUnitCODetector4402,
                EBLNodeType.LoopUnitAspectLazeer,
                EBLNodeType.LoopUnitAspectNitroGrizzle,
                EBLNodeType.LoopUnitAspectNitroGrizzle_Slave
            );
        }

        /// <summary>
        /// Collects the listed unit types below pNode, again without NotDeleted. The list covers
        /// every type searched by FindLoopUnit by control unit, loop and unit, plus the three AUT
        /// unit types that overload leaves out.
        /// </summary>
        private IQueryable<Node> GetAllLoopUnits(Node pNode)
        {
            return FindChildrenByTypes(
                pNode,
                true,
                EBLNodeType.LoopUnitAAFC,
                EBLNodeType.LoopUnitWireLessLAAU_4645,
                EBLNodeType.LoopUnitADB_2330_Master,
                EBLNodeType.LoopUnitADB_2330_Slave,
                EBLNodeType.LoopUnitAddressableBeacon4380_4480,
                EBLNodeType.LoopUnitVisualAlarmDevice4381,
                EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482,
                EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487,
                EBLNodeType.LoopUnitAHD_2340_2341,
                EBLNodeType.LoopUnitAHD_3308,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Master,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled,
                EBLNodeType.LoopUnitAOU_4464_4364_3364,
                EBLNodeType.LoopUnitASB_3378_3379,
                EBLNodeType.LoopUnitASB_4479,
                EBLNodeType.LoopUnitASI_3377,
                EBLNodeType.LoopUnitAspectLazeer,
                EBLNodeType.LoopUnitAspectNitroGrizzle,
                EBLNodeType.LoopUnitAspectNitroGrizzle_Slave,
                EBLNodeType.LoopUnitAUT_MCP,                        // AUT Input
                EBLNodeType.LoopUnitAUT_Sensor,                     // AUT Input
                EBLNodeType.LoopUnitAUT_ZI,                         // AUT Input
                EBLNodeType.LoopUnitCODetector4402,
                EBLNodeType.LoopUnitDU_2235,
                EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418,
                EBLNodeType.LoopUnitEPS_3366,
                EBLNodeType.LoopUnitEPS_4466,
                EBLNodeType.LoopUnitExitLight_MXE,
                EBLNodeType.LoopUnitExitLight_MXER,
                EBLNodeType.LoopUnitExitLight_MXL,
                EBLNodeType.LoopUnitGeneralDetector,
                EBLNodeType.LoopUnitION_2210_Master,
                EBLNodeType.LoopUnitION_2210_Slave,
                EBLNodeType.LoopUnitION_2300,
                EBLNodeType.LoopUnitIO_3361,
                EBLNodeType.LoopUnitIO_3361_4461_FAN,
                EBLNodeType.LoopUnitIO_4460,
                EBLNodeType.LoopUnitIO_4461,
                EBLNodeType.LoopUnitIO_InputsWithIsolator4462,
                EBLNodeType.LoopUnitMCPWithIsolator4433,
                EBLNodeType.LoopUnitMCP_2333,
                EBLNodeType.LoopUnitMCP_3333,
                EBLNodeType.LoopUnitOPT_2210_Master,
                EBLNodeType.LoopUnitOPT_2210_Slave,
                EBLNodeType.LoopUnitOPT_2304,
                EBLNodeType.LoopUnitOPT_4401_4301_3304,
                EBLNodeType.LoopUnitRepeater4585,
                EBLNodeType.LoopUnitRU4_2265,
                EBLNodeType.LoopUnitSCI_4313_4370_2370,
                EBLNodeType.LoopUnitSU4_2262,
                EBLNodeType.LoopUnitUPI_2276,
                EBLNodeType.LoopUnitWirelessBaseStation,
                EBLNodeType.LoopUnitWirelessManualCallPoint,
                EBLNodeType.LoopUnitWirelessSmokeDetector,
                EBLNodeType.LoopUnitZI1_2821_2226,
                EBLNodeType.LoopUnit_AddressableVoltageOutput_4471
            );
        }

        /// <summary>Returns all the inputs of the given node</summary>
        private IQueryable<Node> GetAllInputs(Node pNode)
        {
            // Unlike the unit queries above, deleted inputs are filtered out here. LoopDET8 is
            // counted as an input alongside Input and LoopInput, although FindExpansionLoop treats
            // it as a loop type under DET8 boards.
            return FindChildrenByTypes(pNode, true, EBLNodeType.Input, EBLNodeType.LoopInput, EBLNodeType.LoopDET8).NotDeleted();
        }

        /// <summary>
        /// Resolves a zone/address pair to a node. With bPreWarning false, a loop unit with that
        /// zone/point is tried first. Otherwise, or if no such unit exists, the inputs from
        /// FindAlarmInputs are scanned in order, and the first input of an accepted type is
        /// returned, or null if none qualifies.
        /// </summary>
        private Node FindZoneAddressNode(int iZone, int iAddress, bool bPreWarning = false)
        {
            // Try and find the loop unit.
            if (bPreWarning == false)
            {
                // Skipped when bPreWarning is true, so pre-warning lookups only ever return
                // inputs.
                Node node = FindLoopUnit(iZone, iAddress);

                if (node != null)
                {
                    return node;
                }
            }
            foreach (Node input in FindAlarmInputs(iZone, iAddress))
            {
                var pdInput = input.GetPropertyPageData<InputProperties>(MainDB);
                // Each input's Type property, read from its InputProperties page, decides whether
                // it qualifies.
                EBLInputType inputType = (EBLInputType)pdInput[InputProperties.Type];

                // In pre-warning mode only a PreWarning input is returned, and every other input
                // is skipped by continue. The alarm-type test below is therefore never reached in
                // that mode.
                if (bPreWarning == true)
                {
                    if (inputType != EBLInputType.PreWarning)
                    {
                        continue;
                    }

                    return input;
                }

                // In normal mode, KeyCabinetAlarm, AlarmPoint and ExtinguishingAlarm inputs
                // qualify. Example: for inputs typed PreWarning then AlarmPoint, the first is
                // skipped and the second is returned.
                if (inputType == EBLInputType.KeyCabinetAlarm || inputType == EBLInputType.AlarmPoint || inputType == EBLInputType.ExtinguishingAlarm)
                {
                    return input;
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves the unit through FindLoopUnit(control unit, loop, unit). It then searches that
        /// unit, with the flag false as FindLoop by unit does, for a LoopInput whose
        /// InputProperties.TechId equals iInput. A miss logs e.g. "Input/Loop 1:2:15:3 not found".
        /// </summary>
        private Node FindLoopInput(int iControlUnit, int iLoop, int iUnit, int iInput)
        {
            Node unit_node = FindLoopUnit(iControlUnit, iLoop, iUnit);

            if (unit_node == null)
            {
                return null;
            }
            Node node = FindNodesByPPageData(unit_node, false, InputProperties.TechId, iInput, EBLNodeType.LoopInput).NotDeleted().FirstOrDefault();
            if (node == null)
            {
                DebugLog(string.Format("Input/Loop {0}:{1}:{2}:{3} not found", iControlUnit, iLoop, iUnit, iInput), DebugLevel.Detail);
            }

            return node;
        }

        /// <summary>
        /// Starts at the control unit node with no loop number, matching IdTypeProperties.TechId
        /// against iUnit on LoopUnitIO_3361_4461_FAN nodes only. If fan units on different loops
        /// share a tech id, the first one returned wins. A miss returns null with no log line.
        /// </summary>
        private Node FindFanControl(int iControlUnit, int iUnit)
        {
            Node control_unit = FindControlUnit(iControlUnit);

            if (control_unit == null)
            {
                return null;
            }
            return FindNodesByPPageData(control_unit, true, IdTypeProperties.TechId, iUnit, EBLNodeType.LoopUnitIO_3361_4461_FAN).NotDeleted().FirstOrDefault();
        }

        /// <summary>Finds a loop unit on the bus</summary>
        private Node FindLoopUnit(int iControlUnit, int iLoop, int iUnit)
        {

            // A missing control unit or loop returns null. FindLoop has already logged a missing
            // loop.
            Node loop = FindLoop(iControlUnit, iLoop);

            if (loop == null)
            {
                return null;
            }
            // Matches LoopUnitProperties.TechId against iUnit under the loop; on a miss, control
            // unit 1, loop 2, unit 15 logs "Loop Unit 1:2:15 not found". The AUT unit types are
            // not listed, so AUT units are only found through the expansion-board overload.
            Node node = FindNodesByPPageData(
                loop,
                true,
                LoopUnitProperties.TechId, iUnit,
                EBLNodeType.LoopUnitAAFC,
                EBLNodeType.LoopUnitWireLessLAAU_4645,
                EBLNodeType.LoopUnitION_2210_Master,
                EBLNodeType.LoopUnitION_2210_Slave,
                EBLNodeType.LoopUnitOPT_2210_Master,
                EBLNodeType.LoopUnitOPT_2210_Slave,
                EBLNodeType.LoopUnitADB_2330_Master,
                EBLNodeType.LoopUnitADB_2330_Slave,
                EBLNodeType.LoopUnitAHD_2340_2341,
                EBLNodeType.LoopUnitAHD_3308,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Master,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled,
                EBLNodeType.LoopUnitAOU_4464_4364_3364,
                EBLNodeType.LoopUnitASB_3378_3379,
                EBLNodeType.LoopUnitASB_4479,
                EBLNodeType.LoopUnitASI_3377,
                EBLNodeType.LoopUnitDU_2235,
                EBLNodeType.LoopUnitEPS_3366,
                EBLNodeType.LoopUnitEPS_4466,
                EBLNodeType.LoopUnitIO_3361,
                EBLNodeType.LoopUnitIO_4460,
                EBLNodeType.LoopUnitIO_4461,
                EBLNodeType.LoopUnitIO_3361_4461_FAN,
                EBLNodeType.LoopUnitIO_InputsWithIsolator4462,
                EBLNodeType.LoopUnitION_2300,
                EBLNodeType.LoopUnitMCP_2333,
                EBLNodeType.LoopUnitMCP_3333,
                EBLNodeType.LoopUnitWirelessManualCallPoint,
                EBLNodeType.LoopUnitMCPWithIsolator4433,
                EBLNodeType.LoopUnitOPT_2304,
                EBLNodeType.LoopUnitOPT_4401_4301_3304,
                EBLNodeType.LoopUnitRU4_2265,
                EBLNodeType.LoopUnitSCI_4313_4370_2370,
                EBLNodeType.LoopUnitSU4_2262,
                EBLNodeType.LoopUnitUPI_2276,
                EBLNodeType.LoopUnitZI1_2821_2226,
                EBLNodeType.LoopUnitAddressableBeacon4380_4480,
                EBLNodeType.LoopUnitVisualAlarmDevice4381,
                EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482,
                EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418,
                EBLNodeType.LoopUnitWirelessBaseStation,
                EBLNodeType.LoopUnitWirelessSmokeDetector,
                EBLNodeType.LoopUnitGeneralDetector,
                EBLNodeType.LoopUnitCODetector4402,
                EBLNodeType.LoopUnitAspectLazeer,
                EBLNodeType.LoopUnitAspectNitroGrizzle,
                EBLNodeType.LoopUnitAspectNitroGrizzle_Slave,
                EBLNodeType.LoopUnitExitLight_MXE,
                EBLNodeType.LoopUnitExitLight_MXER,
                EBLNodeType.LoopUnitExitLight_MXL,
                EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487,
                EBLNodeType.LoopUnit_AddressableVoltageOutput_4471,
                EBLNodeType.LoopUnitRepeater4585
            ).NotDeleted().FirstOrDefault();

            if (node == null)
            {
                DebugLog(string.Format("Loop Unit {0}:{1}:{2} not found", iControlUnit, iLoop, iUnit), DebugLevel.Detail);
            }

            return node;

        }

        /// <summary>
        /// Finds an AUT unit on an expansion loop. eBoardType appears only in the log message. The
        /// loop is found by control unit, board and loop numbers alone.
        /// </summary>
        private Node FindLoopUnit(int iControlUnit, ExpansionBoardType eBoardType, int iBoard, int iLoop, int iUnit)
        {
            Node loop = FindExpansionLoop(iControlUnit, iBoard, iLoop);

            if (loop == null)
            {
                return null;
            }

            // A loop whose parent board is not ExpansionBoardAUT returns null with no log line.
            // Callers therefore see the same result as for a loop that does not exist.
            if (loop.Parent.NodeType.NodeTypeID != (int)EBLNodeType.ExpansionBoardAUT)
            {
                return null;
            }

            // Only AUT_MCP, AUT_Sensor and AUT_ZI nodes are searched, matched by
            // LoopUnitProperties.TechId against iUnit.
            Node node = FindNodesByPPageData(loop, false, LoopUnitProperties.TechId, iUnit,EBLNodeType.LoopUnitAUT_MCP, EBLNodeType.LoopUnitAUT_Sensor, EBLNodeType.LoopUnitAUT_ZI).NotDeleted().FirstOrDefault();
            if (node == null)
            {
                DebugLog(string.Format("Loop Unit {0}:{1}:{2}:{3}:{4} not found", iControlUnit, eBoardType, iBoard, iLoop, iUnit), DebugLevel.Detail);
            }

            return node;
        }

        /// <summary>
        /// Standard numbers go to the control unit/loop/unit overload. Every other TechnicalNumber
        /// type is treated as an AUT expansion address, which also uses Board. Fields are cast to
        /// int, so a Standard number with ControlUnit 1, Loop 2, Address 15 becomes FindLoopUnit(1,
        /// 2, 15).
        /// </summary>
        private Node FindLoopUnit(TechnicalNumber techno)
        {
            if (techno.Type == TechnicalNumber.eType.Standard)
                return FindLoopUnit((int)techno.ControlUnit, (int)techno.Loop, (int)techno.Address);
            else
                return FindLoopUnit((int)techno.ControlUnit, ExpansionBoardType.Aut, (int)techno.Board, (int)techno.Loop, (int)techno.Address);
        }

        /// <summary>
        /// Resolves the unit first; the local named loop holds that unit node. It then searches for
        /// a VoltageOutput or RelayOutput whose IdProperties.TechId equals iOutput. Unlike the
        /// board-based finders, a miss at this step is not logged.
        /// </summary>
        private Node FindOutput(int iControlUnit, int iLoop, int iUnit, int iOutput)
        {
            Node loop = FindLoopUnit(iControlUnit, iLoop, iUnit);

            if (loop == null)
            {
                return null;
            }
            return FindNodesByPPageData(loop, false, IdProperties.TechId, iOutput, EBLNodeType.VoltageOutput, EBLNodeType.RelayOutput).NotDeleted().FirstOrDefault();
        }

        /// <summary>
        /// The board is found with its ExpansionBoardType, and then its VoltageOutput or
        /// RelayOutput child with a matching IdProperties.TechId. The log line includes the enum
        /// name, e.g. "Output 1:Aut:2:5 not found".
        /// </summary>
        private Node FindOutput(int iControlUnit, ExpansionBoardType eBoardType, int iBoard, int iOutput)
        {
            Node board = FindExpBoard(iControlUnit, eBoardType, iBoard);

            if (board == null)
            {
                return null;
            }
            Node output = FindNodesByPPageData(board, false, IdProperties.TechId, iOutput, EBLNodeType.VoltageOutput, EBLNodeType.RelayOutput).NotDeleted().FirstOrDefault();
            if (output == null)
            {
                DebugLog(string.Format("Output {0}:{1}:{2}:{3} not found", iControlUnit, eBoardType, iBoard, iOutput), DebugLevel.Detail);
            }

            return output;
        }

        /// <summary>
        /// Works like the board-type overload of FindOutput, except the board is found by control
        /// unit and board number only. It uses the same FindExpBoard call as the untyped
        /// FindExpansionLoop. Misses are logged with an "ExtBoard-Output" prefix.
        /// </summary>
        private Node FindOutputByBoardAddress(int iControlUnit, int iBoard, int iOutput)
        {
            Node board = FindExpBoard(iControlUnit, iBoard);

            if (board == null)
            {
                return null;
            }

            Node output = FindNodesByPPageData(board, false, IdProperties.TechId, iOutput, EBLNodeType.VoltageOutput, EBLNodeType.RelayOutput).NotDeleted().FirstOrDefault();
            if (output == null)
            {
                DebugLog(string.Format("ExtBoard-Output {0}:{1}:{2} not found", iControlUnit, iBoard, iOutput), DebugLevel.Detail);
            }

            return output;
        }
    }
}
