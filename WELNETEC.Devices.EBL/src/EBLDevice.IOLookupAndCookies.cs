/*
 * Maps numbers that identify parts of an EBL installation (control unit, input, zone and point,
 * fault id, loop and board) onto nodes of the device tree. It also reads identifiers back from
 * nodes and builds cookie strings. Lookups pass a property key, a value and the allowed node types
 * to FindNodesByPPageData. Most then apply NotDeleted().FirstOrDefault(), log an error through
 * DebugLog when nothing matches, and return null. Scoped lookups first resolve a parent with
 * FindControlUnit or FindLoop. Property values come from GetPropertyPageData against MainDB, with
 * the page type chosen by node type.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

using WELNETEC;
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices.EBL.Protocol;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IO;
using WELNETEC.Support;
using BRARINIA.ZENRELIA.IO.EBLClient;
using Solrovia.Unison.Abstractions.Enums;
using Solrovia.Unison;

namespace WELNETEC.Devices.EBL
{
    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        /// <summary>
        /// Resolves an output on one control unit by matching IdProperties.TechId against the
        /// numeric value of the output type enum, so the enum values must equal the tech ids stored
        /// on the output nodes.
        /// </summary>
        private Node FindOutput(int iControlUnit, EBLControlOutputType eOutputType)
        {
            Node controlUnitNode = FindControlUnit(iControlUnit);
            // A missing control unit returns null without a log entry from this method.
            if (controlUnitNode == null)
                return null;

            // Both VoltageOutput and RelayOutput nodes qualify. The false flag is passed here,
            // where the root-wide searches below pass true. The first match left after
            // NotDeleted() is returned.
            var output = FindNodesByPPageData(controlUnitNode, false, IdProperties.TechId, (int)eOutputType, EBLNodeType.VoltageOutput, EBLNodeType.RelayOutput).NotDeleted().FirstOrDefault();
            if (output == null)
                DebugLog(String.Format("Output {0}:{1} not found", iControlUnit, eOutputType ), DebugLevel.Error);

            return output;
        }

        /// <summary>
        /// Looks for a LoopInput node under the given loop unit whose TechId equals iInput.
        /// pLoopUnit.Name is dereferenced for the log message when nothing is found, so a null loop
        /// unit is not handled here.
        /// </summary>
        private Node FindLoopInput(Node pLoopUnit, int iInput)
        {
            var input = FindNodesByPPageData(pLoopUnit, false, IdProperties.TechId, iInput, EBLNodeType.LoopInput).NotDeleted().FirstOrDefault();
            if (input == null)
                DebugLog(String.Format("Input {0}:{1} not found", pLoopUnit.Name, iInput), DebugLevel.Error);

            return input;
        }

        /// <summary>
        /// Same as FindLoopInput except that only nodes of type Input match, not LoopInput. The log
        /// text is identical, so the two failures cannot be told apart in the log.
        /// </summary>
        private Node FindLoopUnitInput(Node pLoopUnit, int iInput)
        {
            var input = FindNodesByPPageData(pLoopUnit, false, IdProperties.TechId, iInput, EBLNodeType.Input).NotDeleted().FirstOrDefault();
            if (input == null)
                DebugLog(String.Format("Input {0}:{1} not found", pLoopUnit.Name, iInput), DebugLevel.Error);

            return input;
        }

        /// <summary>
        /// Resolves the control unit first, then the Input node under it whose TechId is iInput.
        /// For example, control unit 2 and input 5 log "Input 2:5 not found" when absent.
        /// </summary>
        private Node FindInput(int iControlUnit, int iInput)
        {
            var controlUnitNode = FindControlUnit(iControlUnit);
            if (controlUnitNode == null)
                return null;

            var input = FindNodesByPPageData(controlUnitNode, false, IdProperties.TechId, iInput, EBLNodeType.Input).NotDeleted().FirstOrDefault();
            if (input == null)
                DebugLog(String.Format("Input {0}:{1} not found", iControlUnit, iInput), DebugLevel.Error);

            return input;
        }

        /// <summary>
        /// Returns every Input, LoopInput or LoopDET8 node under RootNode whose ZonePoint equals
        /// the "zone:point" text; zone 12, point 3 gives "12:3". Unlike the single lookups,
        /// NotDeleted() is not applied and nothing is logged, and no match gives an empty list.
        /// </summary>
        private List<Node> FindAlarmInputs(int iZone, int iPoint)
        {
            string zonePoint = String.Format("{0}:{1}", iZone, iPoint);
            return FindNodesByPPageData(RootNode, true, InputProperties.ZonePoint, zonePoint, EBLNodeType.Input, EBLNodeType.LoopInput, EBLNodeType.LoopDET8).ToList();
        }

        /// <summary>
        /// Returns the first candidate with this ZonePoint whose InputProperties.Type is
        /// AlarmPoint. The type check separates it from other inputs sharing the same ZonePoint,
        /// such as the one FindPreWarningInput looks for. Candidates are not passed through
        /// NotDeleted().
        /// </summary>
        private Node FindAlarmInput(int iZone, int iPoint)
        {
            PPageData<InputProperties> inputProps;
            string zonePoint = String.Format("{0}:{1}", iZone, iPoint);
            foreach (Node inputNode in FindNodesByPPageData(RootNode, true, InputProperties.ZonePoint, zonePoint, EBLNodeType.Input, EBLNodeType.LoopInput, EBLNodeType.LoopDET8))
            {
                inputProps = inputNode.GetPropertyPageData<InputProperties>(MainDB);
                // The stored Type value is cast straight to EBLInputType and compared as is, with
                // no range check.
                EBLInputType type = (EBLInputType)inputProps[InputProperties.Type];

                if (type == EBLInputType.AlarmPoint)
                    return inputNode;
            }
            // The log pads the numbers, so zone 12, point 3 is reported as "012-03", while the
            // search string itself is unpadded "12:3".
            DebugLog(String.Format("Alarm Input {0:000}-{1:00} not found", iZone, iPoint), DebugLevel.Error);
            return null;
        }

        /// <summary>
        /// Mirrors FindAlarmInput but accepts only Input and LoopInput nodes, not LoopDET8, and
        /// returns the first whose Type is PreWarning. For zone 12, point 3 it logs "PreWarning
        /// Input 012-03 not found" when none matches.
        /// </summary>
        private Node FindPreWarningInput(int iZone, int iPoint)
        {
            PPageData<InputProperties> inputProps;
            string zonePoint = String.Format("{0}:{1}", iZone, iPoint);
            foreach (Node inputNode in FindNodesByPPageData(RootNode, true, InputProperties.ZonePoint, zonePoint, EBLNodeType.Input, EBLNodeType.LoopInput))
            {
                inputProps = inputNode.GetPropertyPageData<InputProperties>(MainDB);
                EBLInputType type = (EBLInputType)inputProps[InputProperties.Type];

                if (type == EBLInputType.PreWarning)
                    return inputNode;
            }
            DebugLog(String.Format("PreWarning Input {0:000}-{1:00} not found", iZone, iPoint), DebugLevel.Error);
            return null;
        }

        /// <summary>
        /// Searches the whole tree under RootNode for an input whose ExternalFaultId equals
        /// iErrorId. It returns null without a log entry when RootNode is not set.
        /// </summary>
        private Node FindExternalErrorInput(int iErrorId)
        {
            if (RootNode == null)
                return null;

            Node input = FindNodesByPPageData(RootNode, true, InputProperties.ExternalFaultId, iErrorId, EBLNodeType.Input, EBLNodeType.LoopInput, EBLNodeType.LoopDET8).NotDeleted().FirstOrDefault();
            if (input == null)
                DebugLog(String.Format("External Error Input {0} not found", iErrorId), DebugLevel.Error);
            return input;
        }

        /// <summary>
        /// Limits the search to one control unit's subtree, so the same fault id under another
        /// control unit is not matched. The log shows both numbers, e.g. "External Error Input 1:40
        /// not found".
        /// </summary>
        private Node FindExternalErrorInput(int iControlUnit, int iErrorId)
        {
            Node controlUnit = FindControlUnit(iControlUnit);
            if (controlUnit == null)
                return null;

            Node input = FindNodesByPPageData(controlUnit, true, InputProperties.ExternalFaultId, iErrorId, EBLNodeType.Input, EBLNodeType.LoopInput, EBLNodeType.LoopDET8).NotDeleted().FirstOrDefault();
            if (input == null)
                DebugLog(String.Format("External Error Input {0}:{1} not found", iControlUnit, iErrorId), DebugLevel.Error);
            return input;
        }

        /// <summary>
        /// Finds the LoopUnitRepeater4585 node under the given loop whose
        /// LoopUnitProperties.SubLoop equals iSubloop. A missing loop returns null without a log
        /// entry here, while a missing sub loop is logged with all three numbers.
        /// </summary>
        private Node FindLoopUnitSubLoop(int iControlUnit, int iLoop, int iSubloop)
        {
            Node loop = FindLoop(iControlUnit, iLoop);
            if (loop == null)
                return null;

            Node subLoop = FindNodesByPPageData(loop, true, LoopUnitProperties.SubLoop, iSubloop, EBLNodeType.LoopUnitRepeater4585).NotDeleted().FirstOrDefault();
            if (subLoop == null)
                DebugLog(String.Format("WARNING! Sub Loop: Control unit:{0}, Loop:{1}, SubLoop: {2} NOT FOUND ***", iControlUnit, iLoop, iSubloop), DebugLevel.Error);
            return subLoop;
        }

        /// <summary>
        /// Root-wide lookup of an input by TechnicalWarningId that accepts Input, LoopInput and
        /// LoopDET8 nodes. The first match that passes NotDeleted() is returned.
        /// </summary>
        private Node FindTechnicalWarningInput(int iTechnicalWarningId)
        {
            Node input = FindNodesByPPageData(RootNode, true, InputProperties.TechnicalWarningId, iTechnicalWarningId, EBLNodeType.Input, EBLNodeType.LoopInput, EBLNodeType.LoopDET8).NotDeleted().FirstOrDefault();
            if (input == null)
                DebugLog(String.Format("Technical Warning Input in System:{0} not found", iTechnicalWarningId), DebugLevel.Error);
            return input;
        }

        /// <summary>
        /// Interlocking nodes keep their own ZonePoint in InterlockingProperties, in the same
        /// "zone:point" text format the input lookups use, so zone 4, point 2 matches "4:2".
        /// </summary>
        private Node FindInterlocking(int iZone, int iPoint)
        {
            string ZonePoint = String.Format("{0}:{1}", iZone, iPoint);
            Node interlocking = FindNodesByPPageData(RootNode, true, InterlockingProperties.ZonePoint, ZonePoint, EBLNodeType.Interlocking).NotDeleted().FirstOrDefault();
            if (interlocking == null)
                DebugLog(String.Format("Interlocking {0}:{1} not found", iZone, iPoint), DebugLevel.Error);
            return interlocking;
        }

        /// <summary>
        /// Maps a block device output type to an EBL node type through EBLConvert, then returns the
        /// first direct child of pNode with that node type id. Null comes back for a null node, for
        /// an output type with no mapped node type, or when no child matches. Grandchildren are not
        /// searched.
        /// </summary>
        public Node FindDeviceTypeFromOutputType(Node pNode, EBLG3OutputType eBlockDeviceType)
        {
            if (pNode == null)
                return null;
            // A null result from EBLConvert means the output type has no matching node type, so
            // the method stops before scanning any children.
            EBLNodeType? deviceType = EBLConvert.GetWelnetecNodeTypeByBlockDeviceType(eBlockDeviceType);
            if (!deviceType.HasValue)
                return null;

            foreach (Node childNode in pNode.ChildNodes)
            {
                if (childNode.NodeType.NodeTypeID == (int)deviceType.Value)
                    return childNode;
            }
            return null;
        }

        /// <summary>
        /// Finds an IOMatrixBoard node under a loop whose IdTypeProperties.TechId equals iBoard. A
        /// missing loop returns null without a log entry from this method.
        /// </summary>
        private Node FindIOMatrixBoard(int iControlUnit, int iLoop, int iBoard)
        {
            Node loop = FindLoop(iControlUnit, iLoop);
            if (loop == null)
                return null;

            Node IOMatrixBoard = FindNodesByPPageData(loop, false, IdTypeProperties.TechId, iBoard, EBLNodeType.IOMatrixBoard).NotDeleted().FirstOrDefault();
            if (IOMatrixBoard == null)
                DebugLog(String.Format("IOMatrixBoard {0}:{1}:{2} not found", iControlUnit, iLoop, iBoard), DebugLevel.Error);
            return IOMatrixBoard;
        }

        /// <summary>
        /// Same steps as FindIOMatrixBoard, but it searches ExpBoardMatrixIO_4582 nodes, so the two
        /// methods never return the same node. Both write the same log text.
        /// </summary>
        private Node FindIOMatrixBoard4502(int iControlUnit, int iLoop, int iBoard)
        {
            Node loop = FindLoop(iControlUnit, iLoop);
            if (loop == null)
                return null;

            Node IOMatrixBoard = FindNodesByPPageData(loop, false, IdTypeProperties.TechId, iBoard, EBLNodeType.ExpBoardMatrixIO_4582).NotDeleted().FirstOrDefault();
            if (IOMatrixBoard == null)
                DebugLog(String.Format("IOMatrixBoard {0}:{1}:{2} not found", iControlUnit, iLoop, iBoard), DebugLevel.Error);
            return IOMatrixBoard;
        }

        /// <summary>
        /// Reads a node's TechId from the property page that holds it for that node type. Root and
        /// the folder, device-type and transmitter nodes in the last group return -1. Any type not
        /// listed throws, so a new node type must be added to one of these groups before its TechId
        /// is requested.
        /// </summary>
        private int GetTechId(Node pNode)
        {
            switch (GetNodeTypeEnum(pNode.NodeType))
            {
                case EBLNodeType.Zone:
                case EBLNodeType.LoopNMast: 
                case EBLNodeType.LoopAUT:
                case EBLNodeType.FanControl:
                    // Zone nodes keep their number in IdProperties.TechId, the same value
                    // GetAlarmPoint returns as the zone.
                    return (int)pNode.GetPropertyPageData<IdProperties>(MainDB)[IdProperties.TechId];

                case EBLNodeType.LoopDET8:
                case EBLNodeType.LoopInput:
                case EBLNodeType.Input:
                    return (int)pNode.GetPropertyPageData<InputProperties>(MainDB)[InputProperties.TechId];

                case EBLNodeType.ControlUnit:
                case EBLNodeType.ExpBoardDET8_1580:
                case EBLNodeType.ExpBoardRE8_1581:
                case EBLNodeType.ExpBoardFBP_1582:
                case EBLNodeType.ExpBoardGFBP_1583:
                case EBLNodeType.ExpBoardFBP_1587:
                case EBLNodeType.ExpBoardBS4_1584:
                case EBLNodeType.RelayOutput:
                case EBLNodeType.IOMatrixBoard:
                case EBLNodeType.ExpBoard8ZONE_4580:
                case EBLNodeType.ExpBoard8REL_4581:
                case EBLNodeType.ExpBoardMatrixIO_4582:
                case EBLNodeType.ExpBoardIO_4583:
                    return (int)pNode.GetPropertyPageData<IdTypeProperties>(MainDB)[IdTypeProperties.TechId];

                case EBLNodeType.DisplayUnit:
                    return (int)pNode.GetPropertyPageData<DisplayUnitProperties>(MainDB)[DisplayUnitProperties.TechId];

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
                case EBLNodeType.LoopUnitIO_4460:
                    return (int)pNode.GetPropertyPageData<LoopUnitProperties>(MainDB)[LoopUnitProperties.TechId];

                case EBLNodeType.VoltageOutput:
                    return (int)pNode.GetPropertyPageData<VoltageOutputProperties>(MainDB)[VoltageOutputProperties.TechId];

                case EBLNodeType.Interlocking:
                    return (int)pNode.GetPropertyPageData<InterlockingProperties>(MainDB)[InterlockingProperties.TechId];

                // -1 marks a node that carries no TechId but is still a valid node to ask about,
                // unlike the default case, which throws.
                case EBLNodeType.Root:
                case EBLNodeType.AlarmPoint:
                case EBLNodeType.ZoneFolder: 
                case EBLNodeType.DeviceTypeControl:
                case EBLNodeType.DeviceTypeAlarmDevice:
                case EBLNodeType.DeviceTypeExtinguisher:
                case EBLNodeType.DeviceTypeVentilation:
                case EBLNodeType.InterlockingFolder:
                case EBLNodeType.ExpansionBoardFolder: 
                case EBLNodeType.FireBrigadePanel_Folder_Ch0:
                case EBLNodeType.DeviceTypeInterlockings:
                case EBLNodeType.AlertAnnunciationActive:
                case EBLNodeType.FireAlarmTransmitter:
                case EBLNodeType.FaultAlarmTransmitter:
                case EBLNodeType.DeviceTypeAlarmDeviceForEvacuation:
                case EBLNodeType.FireBrigadePanel_Folder_Ch1:
                    return -1;

                default:
                    // Reached for every node type not listed above; the message names the node and
                    // its type.
                    throw new Exception(String.Format("{0} with type {1} does not have a TechId", pNode.Name, pNode.NodeType.Name));
            }
        }

        /// <summary>
        /// Input, LoopInput and LoopDET8 nodes report their stored InputProperties.Type, and every
        /// other node type gives Unused instead of throwing. Here the node type is cast directly
        /// from NodeTypeID rather than through GetNodeTypeEnum.
        /// </summary>
        private EBLInputType GetInputType(Node pNode)
        {
            EBLNodeType nodeType = (EBLNodeType)pNode.NodeType.NodeTypeID;

            switch (nodeType)
            {
                case EBLNodeType.Input:
                case EBLNodeType.LoopInput:
                case EBLNodeType.LoopDET8:
                    {
                        PPageData<InputProperties> inputProps = pNode.GetPropertyPageData<InputProperties>(MainDB);
                        return (EBLInputType)inputProps[InputProperties.Type];
                    }

                default:
                    return EBLInputType.Unused;
            }
        }

        /// <summary>
        /// Returns the zone and point a node belongs to. A Zone node gives its TechId as the zone
        /// and -1 as the point, so zone 7 yields Zone 7, Point -1. Inputs read both from
        /// InputProperties and the listed loop units from LoopUnitProperties.
        /// </summary>
        private AlarmPointInfo GetAlarmPoint(Node pNode)
        {
            switch (GetNodeTypeEnum(pNode.NodeType))
            {
                case EBLNodeType.Zone:
                    {
                        PPageData<IdProperties> zoneProperties = pNode.GetPropertyPageData<IdProperties>(MainDB);
                        return new AlarmPointInfo() { Zone = (int)zoneProperties[IdProperties.TechId], Point = -1 };
                    }

                case EBLNodeType.LoopDET8:
                case EBLNodeType.LoopInput:
                case EBLNodeType.Input:
                    {
                        PPageData<InputProperties> inputProperties = pNode.GetPropertyPageData<InputProperties>(MainDB);
                        // Zone and Point are read as separate fields, not parsed from the
                        // ZonePoint string that the lookups match on.
                        return new AlarmPointInfo() { Zone = (int)inputProperties[InputProperties.Zone], Point = (int)inputProperties[InputProperties.Point] };
                    }

                // This list is shorter than the loop unit list in GetTechId. For example,
                // LoopUnitRepeater4585 and LoopUnitEPS_4466 have a TechId there but fall to the
                // default case here.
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
                case EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418:
                case EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482:
                case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
                case EBLNodeType.LoopUnitASB_4479:
                case EBLNodeType.LoopUnitIO_4461:
                case EBLNodeType.LoopUnitWirelessManualCallPoint:
                case EBLNodeType.LoopUnitVisualAlarmDevice4381:
                    {
                        PPageData<LoopUnitProperties> loopUnitProperties = pNode.GetPropertyPageData<LoopUnitProperties>(MainDB);
                        return new AlarmPointInfo() { Zone = (int)loopUnitProperties[LoopUnitProperties.Zone], Point = (int)loopUnitProperties[LoopUnitProperties.Point] };
                    }

                default:
                    break;
            }
            // Every node type outside these cases returns null, so callers must check the result
            // before reading Zone or Point.
            return null;
        }

        /// <summary>
        /// Picks the fault reset cookie type for the 4580, 4581, 4582 and 4583 expansion boards.
        /// Any other node type throws NotImplementedException rather than getting a default cookie
        /// type.
        /// </summary>
        private CookieType GetCookieTypeFromEBLType(EBLNodeType NodeType)
        {
            switch (NodeType)
            {
                case EBLNodeType.ExpBoard8ZONE_4580:
                    return CookieType.FaultReset4580ExpansionBoard;
                case EBLNodeType.ExpBoard8REL_4581:
                    return CookieType.FaultReset4581ExpansionBoard;
                case EBLNodeType.ExpBoardMatrixIO_4582:
                    return CookieType.FaultReset4582ExpansionBoard;
                case EBLNodeType.ExpBoardIO_4583:
                    return CookieType.FaultReset4583ExpansionBoard;
                default:
                    throw new NotImplementedException(string.Format("GetCookieTypeFromEBLType not implemented for NodeType {0}", NodeType.ToString()));
            }
        }

        /// <summary>
        /// Builds a list whose first element is the cookie type, followed by arParams in call
        /// order. For example, MakeCookie(CookieType.FaultReset4581ExpansionBoard, 3, 1) serializes
        /// [type, 3, 1], and with no extra arguments the list holds only the type. Whatever reads
        /// the cookie back must expect this order.
        /// </summary>
        private string MakeCookie(CookieType eType, params object[] arParams)
        {
            List<object> oList = new List<object>();
            oList.Add(eType);

            foreach (object o in arParams)
            {
                oList.Add(o);
            }

            // The whole list is passed to the SerializeObject extension as one List<object>; no
            // separators or markers are added here.
            return oList.SerializeObject<List<object>>();
        }
    }
}
