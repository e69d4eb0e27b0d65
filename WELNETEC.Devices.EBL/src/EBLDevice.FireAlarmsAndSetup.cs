/*
 * Handles fire-alarm, alarm-reset and sensor-value callbacks from the EBL protocol object, and
 * holds the device's entry point and type setup. An incoming alarm state is turned into an
 * EBLEvent and matched to a loop unit or an alarm input in the node tree. It is then raised as
 * event statuses, or reported on the root node when no node matches, and recorded in m_pLastAlarms
 * under a "zone:address" key. The reset handlers return nodes to normal through RemoveAlarm, which
 * also drops that key, while the reset-all handler clears the whole map at once. The sensor-value
 * handlers find the reporting unit and format its readings into display strings, and
 * SetupDeviceType registers icons before the events, methods, node types and default alarm types.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;


using BRARINIA.ZENRELIA.IO.EBLClient;
using BRARINIA.ZENRELIA.Types;

using Solrovia.Unison;
using Solrovia.Unison.Abstractions;
using Solrovia.Unison.Abstractions.Enums;

using WELNETEC.DataAccessLayer;
using WELNETEC.Devices.EBL.Protocol;
using WELNETEC.Devices.EBL.Properties;
using WELNETEC.Threading;

namespace WELNETEC.Devices.EBL
{
    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        /// <summary>
        /// Raises an alarm for one zone/address point. It maps the alarm state to an event, finds
        /// the matching node, raises the events, and then records the event in m_pLastAlarms. The
        /// dt, loop, loopAddress, control and algorithm arguments are not read here. Only zone and
        /// address take part in the node lookup and in the map key.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnFireAlarm(
            DateTime dt, 
            bool bSync,
            int zone, 
            int address, 
            int control, 
            int loop, 
            int loopAddress, 
            EBLG3AlarmState state, 
            EBLAlarmSource source,
            int algorithm)
        {
            EBLEvent pEvent = EBLEvent.UnknownNodeFireAlarm;

            // The source text is built before the state is checked, so it is also computed for
            // states that end up returning early. Only SendAlarmEvent uses it.
            var strSource = EBLConvert.GetAlarmSourceString(source);

            // Several states share one event. HeavyFirePreWarning reports as AlarmHeavy.
            // FireVerification and BackupControlFireAlarm report as plain AlarmFire. FireAlert and
            // AnnouniciationAlarm share AlarmAlertAnnouniciation.
            switch(state)
            {
                case EBLG3AlarmState.FirePreWarning: // 1
                    pEvent = EBLEvent.AlarmPrewarning;
                    break;

                case EBLG3AlarmState.FireAlarm: // 0
                    pEvent = EBLEvent.AlarmFire;
                    break;

                case EBLG3AlarmState.HeavyFireAlarm: // 2
                    pEvent = EBLEvent.AlarmHeavy;
                    break;

                case EBLG3AlarmState.HeavyFirePreWarning: // 3
                    pEvent = EBLEvent.AlarmHeavy;
                    break;

                case EBLG3AlarmState.DependentFireAlarm: // 4
                    pEvent = EBLEvent.AlarmDependent;
                    break;

                case EBLG3AlarmState.FireAlert: // 5
                case EBLG3AlarmState.AnnouniciationAlarm: // 6
                    pEvent = EBLEvent.AlarmAlertAnnouniciation;
                    break;

                case EBLG3AlarmState.FireVerification: // 7
                case EBLG3AlarmState.BackupControlFireAlarm: // 8
                    pEvent = EBLEvent.AlarmFire;
                    break;

                case EBLG3AlarmState.FireAlertRetarded: // 9
                    pEvent = EBLEvent.AlarmDelayed;
                    break;

                case EBLG3AlarmState.FireAlarmIsolated: // 11
                    pEvent = EBLEvent.AlarmIsolated;
                    break;

                case EBLG3AlarmState.SmokeWarning: // 10
                    pEvent = EBLEvent.AlarmSmokeWarning;
                    break;

                // Any state not listed above leaves the method here: no node lookup is done, no
                // event is raised and m_pLastAlarms keeps its previous entry for the point.
                default:
                    return;
            }

            // Find the alarm object.
            var pNode = FindLoopUnit(zone, address);
            // When no loop unit sits at this zone/address, the alarm may come from a configured
            // alarm input on the same point, so those are searched next.
            if (pNode == null)
            {
                // Maybe it is an Alarm input object.                
                var inputs = FindAlarmInputs(zone, address);
                // The loop never breaks, so every input that passes the filter overwrites pNode
                // and the last accepted one wins. For example, inputs [AlarmPoint,
                // KeyCabinetAlarm] at one point leave pNode on the KeyCabinetAlarm input. If no
                // input passes, pNode stays null and the unknown-node path below runs.
                foreach (var input in inputs)
                {
                    // The input's configured type is read from its property page in MainDB; it is
                    // not stored on the node object itself.
                    PPageData<InputProperties> inputProperty = input.GetPropertyPageData<InputProperties>(MainDB);

                    var type = (EBLInputType)inputProperty[InputProperties.Type];
                    // The filter depends on whether the mapped event compares unequal to the
                    // enum's zero value. Only the first branch limits which input types may carry
                    // the alarm.
                    if (pEvent != 0)
                    {
                        // Only key-cabinet, alarm-point and extinguishing inputs are accepted
                        // here. Inputs of any other type are skipped and cannot become the alarm
                        // node.
                        if (type != EBLInputType.KeyCabinetAlarm &&
                            type != EBLInputType.AlarmPoint &&
                            type != EBLInputType.ExtinguishingAlarm)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // A PreWarning input is skipped only when exactly two inputs share the
                        // point. With one input, or three or more, a PreWarning input is still
                        // accepted.
                        if (inputs.Count == 2 && type == EBLInputType.PreWarning)
                            continue;
                    }

                    pNode = input;
                }
            }

            // Neither a loop unit nor an accepted input matched. The alarm is then reported on the
            // root node with the event name, zone and address in the text.
            if (pNode == null)
            {
                // The two states that map to AlarmFire without being a plain FireAlarm are flagged
                // through the fourth constructor argument. All other states pass false.
                bool asMinor = (state == EBLG3AlarmState.FireVerification) || (state == EBLG3AlarmState.BackupControlFireAlarm);

                // The unknown-node event is set and then immediately cleared with an empty text.
                // As a result it leaves a logged occurrence, but the root node does not stay in
                // that event afterwards.
                SetEventStatus(new EventStatusParams<EBLEvent>(
                                       EBLEvent.UnknownNodeFireAlarm,
                                       RootNode,
                                       true,
                                       asMinor,
                                       String.Format(Resources.IDS_UnknownNodeAlarmInfo,
                                                     EBLConvert.GetEventName(pEvent),
                                                     zone,
                                                     address)
                                   ));
 
                // reset event.
                SetEventStatus(new EventStatusParams<EBLEvent>(
                                       EBLEvent.UnknownNodeFireAlarm,
                                       RootNode,
                                       false,
                                       asMinor,
                                       ""
                                   ));
 
            }
            else
            {
                // The node receives the mapped event together with the raw state, the source text,
                // the sync flag and the point's zone and address.
                SendAlarmEvent(pNode, pEvent, state, strSource, bSync, zone, address);   

                // AlarmStatus carries the state as a numeric value through GetAlarmG3StatusValue,
                // with its display name as text. This is separate from the alarm event sent just
                // before.
                SetEventStatus(new EventStatusParams<EBLEvent>(
                                       EBLEvent.AlarmStatus,
                                       pNode,
                                       (int) EBLConvert.GetAlarmG3StatusValue(state),
                                       false,
                                       EBLConvert.GetG3AlarmStatusName(state)
                                   )
                              );
            }

            // The key is "zone:address". For example, zone 3 and address 12 give "3:12".
            // RemoveAlarm builds the same format, so both must change together.
            var name = string.Format("{0}:{1}", zone, address);
            // A repeated alarm on the same point replaces the stored event. For example, a
            // prewarning followed by a fire alarm on "3:12" leaves AlarmFire stored. The map is
            // written even when the alarm went to the root node as unknown.
            if( m_pLastAlarms.ContainsKey(name) )
            {
                m_pLastAlarms[name] = pEvent;
            }
            else
            {
                m_pLastAlarms.Add(name, pEvent);
            }
        }

        /// <summary>
        /// Puts one node back to its normal event status and forgets the last alarm stored for the
        /// given zone/address. The key comes from the arguments, not from the node, so callers must
        /// pass the point the alarm was recorded under.
        /// </summary>
        private void RemoveAlarm(Node pNode, int iZone, int iAddress)
        {
            SetToNormalEventStatus(pNode);

            // When the key is absent, for example after a reset-all or a second reset of the same
            // point, only the node status is changed.
            var name = string.Format("{0}:{1}", iZone, iAddress);
            if( m_pLastAlarms.ContainsKey(name) )
            {
                m_pLastAlarms.Remove(name);
            }
        }


        /// <summary>
        /// Resets one alarm point. Both lookup variants are tried and each node found is reset, so
        /// two nodes can be returned to normal for one point.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnFireAlarmPointReset(
            DateTime dt, 
            int zone, 
            int address)
        {
            var pNode = FindZoneAddressNode(zone, address, false);
            if (pNode != null)
            {
                RemoveAlarm(pNode, zone, address);
            }

            // The second RemoveAlarm for the same zone/address finds the map key already gone and
            // only resets the node's status.
            pNode = FindZoneAddressNode(zone, address, true);
            if (pNode != null)
            {
                RemoveAlarm(pNode, zone, address);
            }
        }


        /// <summary>
        /// The two lookups are independent, so nodes from both can be reset. When zoneAddress
        /// equals address, the second RemoveAlarm only resets the node because the key was already
        /// removed.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnAlarmPointNormal(
            DateTime dt, 
            int zone, 
            int zoneAddress, 
            int control, 
            int loop, 
            int address)
        {
            // The first lookup uses zoneAddress and the second uses address, and each
            // RemoveAlarm call keys the map with the address used for its lookup.
            var pNode = FindZoneAddressNode(zone, zoneAddress, false);
            if (pNode != null)
            {
                RemoveAlarm(pNode, zone, zoneAddress);
            }

            pNode = FindZoneAddressNode(zone, address, true);
            if (pNode != null)
            {
                RemoveAlarm(pNode, zone, address);
            }
        }

        /// <summary>
        /// Resets every alarm point of a zone. If no zone node exists, it falls back to a single
        /// node at address 0 of that zone.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnFireAlarmZoneReset(
            DateTime dt, 
            int zone)
        {
            var pZone = FindZone(zone);
            if (pZone == null)
            {
                // Fallback for a zone without its own node. Only the node at address 0 is reset,
                // and the key removed is "zone:0"; for zone 5 that is "5:0".
                var node = FindZoneAddressNode(zone, 0, false);
                if (node != null)
                {
                    RemoveAlarm(node, zone, 0);
                }

                return;
            }

            // Each child's zone and point come from its own alarm-point info rather than from the
            // zone argument. That way the removed keys match what OnFireAlarm stored for that
            // child.
            foreach (Node child in pZone.ChildNodes)
            {
                // Children without alarm-point info are skipped and keep their current status.
                AlarmPointInfo info = GetAlarmPoint(child);
                if (info == null)
                    continue;

                RemoveAlarm(child, info.Zone, info.Point);
            }
        }

        /// <summary>
        /// Same per-child reset as the plain zone reset, but a zone with no zone node is ignored
        /// instead of falling back to address 0.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnFireAlarmZoneEncapsulatedReset(
            DateTime dt, 
            int zone)
        {
            var pZone = FindZone(zone);
            if (pZone == null)
            {
                return;
            }

            foreach (Node child in pZone.ChildNodes)
            {
                AlarmPointInfo info = GetAlarmPoint(child);
                if (info == null)
                    continue;

                RemoveAlarm(child, info.Zone, info.Point);
            }
        }


        /// <summary>
        /// Resets every alarm in the system. The whole last-alarm map is cleared, and then each
        /// node of the listed types gets a reset-all event.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnFireAlarmResetAll(DateTime dt)
        {
            DebugLog("OnFireAlarmResetAll", DebugLevel.Verbose);

            // The map is cleared before any node is touched. It ends up empty even when no
            // matching nodes are found.
            m_pLastAlarms.Clear();

            // NOTE: An alarm reset on a single object will cause the device event status to
            // be changed just like any other event status change. This can be expensive if all
            // alarm objects on the system are reset. Instead just set the status of objects in
            // database for now.
            var pNodes = FindChildrenByTypes(
                RootNode,
                true,
                EBLNodeType.LoopUnitOPT_4401_4301_3304,
                EBLNodeType.LoopUnitAHD_3308,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Master,
                EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave,
                EBLNodeType.LoopUnitMCP_3333,
                EBLNodeType.LoopUnitWirelessManualCallPoint,
                EBLNodeType.LoopUnitOPT_2304,
                EBLNodeType.LoopUnitION_2300,
                EBLNodeType.LoopUnitZI1_2821_2226,
                EBLNodeType.LoopUnitMCP_2333,
                EBLNodeType.LoopUnitMCPWithIsolator4433,
                EBLNodeType.LoopUnitAHD_2340_2341,
                EBLNodeType.LoopUnitADB_2330_Master,
                EBLNodeType.LoopUnitADB_2330_Slave,
                EBLNodeType.LoopUnitOPT_2210_Master,
                EBLNodeType.LoopUnitOPT_2210_Slave,
                EBLNodeType.LoopUnitION_2210_Master,
                EBLNodeType.LoopUnitION_2210_Slave,
                EBLNodeType.LoopUnitAUT_Sensor,
                EBLNodeType.LoopUnitAUT_ZI,
                EBLNodeType.LoopUnitAUT_MCP,
                EBLNodeType.LoopUnitWirelessSmokeDetector,
                EBLNodeType.LoopUnitGeneralDetector,
                EBLNodeType.LoopDET8,
                EBLNodeType.LoopInput,
                EBLNodeType.Input,
                EBLNodeType.LoopUnitCODetector4402,
                EBLNodeType.LoopUnitAspectLazeer,
                EBLNodeType.LoopUnitAspectNitroGrizzle,
                EBLNodeType.LoopUnitAspectNitroGrizzle_Slave,
                EBLNodeType.LoopUnitRepeater4585
            );

            // Only nodes whose type appears in the list above receive the reset. A node of any
            // other type keeps its alarm status through this handler.
            foreach (var node in pNodes)
            {
                SendResetAllNodeAlarmEvents(node);
            }
        }


        /// <summary>
        /// Unlike OnFireAlarmPointReset, only one node is reset here. The node found by the first
        /// lookup is preferred, the second lookup is used only when the first finds nothing, and if
        /// neither finds a node nothing changes, not even the map.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnFireAlarmPointEncapsulatedReset(
            DateTime dt, 
            int zone, 
            int address)
        {
            var pNode = FindZoneAddressNode(zone, address, false);
            if (pNode == null)
            {
                pNode = FindZoneAddressNode(zone, address, true);
                if (pNode == null)
                {
                    return;
                }
            }

            RemoveAlarm(pNode, zone, address);
        }

        /// <summary>
        /// Handles a sensor reading from a unit on an expansion board. The unit is located by
        /// control unit, board type, board address, loop and address, and the values are handed to
        /// CalculateSensorValues.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnSensorValueOnExpansionBoard(
            bool bTimeout,
            string strTechNo,
            int ControlUnit,
            ExpansionBoardType Boardtype,
            int BoardAddress,
            int LoopId,
            int Address,
            float MomentaryValueSmokeInPercentPerMeter,
            float WeeklyAverageSmokeInPercentPerMeter,
            float PerformanceFactorSmokePercentPerMeter,
            float MinValueSmokePercentPerMeter,
            float MaxValueSmokePercentPerMeter,
            int CurrentAlgorithmSmoke,
            float MomentaryValueHeatCelcius,
            float MinValueHeatCelcius,
            float MaxValueHeatCelcius,
            int HeatCurrentAlgorithm)
        {
            // The board address from the protocol is passed through GetWelnetecBoardAddress,
            // together with the board type, before the lookup. A reading for a unit not in the
            // tree is dropped silently.
            var pNode = FindLoopUnit(
                ControlUnit,
                Boardtype,
                EBLConvert.GetWelnetecBoardAddress(Boardtype, BoardAddress),
                LoopId,
                Address
            );

            if (pNode == null)
                return;

            // This callback carries no CO readings, so the three CO arguments are filled with -1.
            // CalculateSensorValues reads them only for LoopUnitCODetector4402 nodes.
            CalculateSensorValues(
                bTimeout,
                strTechNo,
                pNode,
                MomentaryValueSmokeInPercentPerMeter,
                WeeklyAverageSmokeInPercentPerMeter,
                PerformanceFactorSmokePercentPerMeter,
                MinValueSmokePercentPerMeter,
                MaxValueSmokePercentPerMeter,
                CurrentAlgorithmSmoke,
                MomentaryValueHeatCelcius,
                MinValueHeatCelcius,
                MaxValueHeatCelcius,
                HeatCurrentAlgorithm,
                -1f,
                -1f,
                -1
            );

        }

        /// <summary>
        /// Handles a sensor reading from a unit on a control unit loop. It is located by control
        /// unit, loop and address, and all values including CO are passed on.
        /// </summary>
        [RunInLocalThread]
        private void m_pProt_OnSensorValueOnControlUnit(
            bool bTimeout,
            string strTechNo,
            int ControlUnit,
            int LoopId,
            int Address,
            float MomentaryValueSmokeInPercentPerMeter,
            float WeeklyAverageSmokeInPercentPerMeter,
            float PerformanceFactorSmokePercentPerMeter,
            float MinValueSmokePercentPerMeter,
            float MaxValueSmokePercentPerMeter,
            int CurrentAlgorithmSmoke,
            float MomentaryValueHeatCelcius,
            float MinValueHeatCelcius,
            float MaxValueHeatCelcius,
            int HeatCurrentAlgorithm,
            float MomentaryValueCOInPPM,
            float WeeklyAverageCOInPPM,
            int NumberOfMonthsLeftCO
        )
        {
            var pNode = FindLoopUnit(ControlUnit, LoopId, Address);
            // A reading for a unit that is not in the node tree is ignored.
            if (pNode == null)
                return;
            CalculateSensorValues(
                bTimeout,
                strTechNo,
                pNode,
                MomentaryValueSmokeInPercentPerMeter,
                WeeklyAverageSmokeInPercentPerMeter,
                PerformanceFactorSmokePercentPerMeter,
                MinValueSmokePercentPerMeter,
                MaxValueSmokePercentPerMeter,
                CurrentAlgorithmSmoke,
                MomentaryValueHeatCelcius,
                MinValueHeatCelcius,
                MaxValueHeatCelcius,
                HeatCurrentAlgorithm,
                MomentaryValueCOInPPM,
                WeeklyAverageCOInPPM,
                NumberOfMonthsLeftCO
            );
        }

        /// <summary>
        /// Formats raw sensor values into display strings for one node and passes them to
        /// HandleSensorValuesResponse. The order is five primary fields, then three heat fields,
        /// two CO fields and a months-left field. The formatting is chosen by the node's type.
        /// </summary>
        private void CalculateSensorValues(
            bool bTimeout,
            string strTechNo,
            Node pNode,
            float MomentaryValueSmokeInPercentPerMeter,
            float WeeklyAverageSmokeInPercentPerMeter,
            float PerformanceFactorSmokePercentPerMeter,
            float MinValueSmokePercentPerMeter,
            float MaxValueSmokePercentPerMeter,
            int CurrentAlgorithmSmoke,
            float MomentaryValueHeatCelcius,
            float MinValueHeatCelcius,
            float MaxValueHeatCelcius,
            int HeatCurrentAlgorithm,
            float MomentaryValueCOInPPM,
            float WeeklyAverageCOInPPM,
            int NumberOfMonthsLeftCO
        )
        {
            var NodeType = (EBLNodeType)pNode.NodeType.NodeTypeID;

            // On timeout every primary field shows "-" and the rest stay empty. A node with
            // exactly one child, such as a master with its paired unit, has the child blanked the
            // same way.
            if (bTimeout)
            {
                HandleSensorValuesResponse(bTimeout, strTechNo, pNode, "-", "-", "-", "-", "-", "", "", "", "", "", "");

                //Two nodes in unison, both should be set to '-'
                if (pNode.GetChildCount(MainDB) == 1)
                {
                    HandleSensorValuesResponse(bTimeout, strTechNo, pNode.ChildNodes[0], "-", "-", "-", "-", "-", "", "", "", "", "", "");
                }

                return;
            }
            switch (NodeType)
            {
                // Smoke values use one decimal with "%/m", and the performance factor uses two.
                // For example, 2.35 gives "2.4%/m" and 0.126 gives "0.13%/m".
                case EBLNodeType.LoopUnitOPT_4401_4301_3304:
                    HandleSensorValuesResponse(
                        bTimeout,
                        strTechNo,
                        pNode,
                        //Meant to always round to one decimal
                        Convert.ToDouble(MomentaryValueSmokeInPercentPerMeter).ToString("F1") + "%/m",
                        Convert.ToDouble(WeeklyAverageSmokeInPercentPerMeter).ToString("F1") + "%/m",
                        Convert.ToDouble(MinValueSmokePercentPerMeter).ToString("F1") + "%/m",
                        Convert.ToDouble(MaxValueSmokePercentPerMeter).ToString("F1") + "%/m",
                        Convert.ToDouble(PerformanceFactorSmokePercentPerMeter).ToString("F2") + "%/m",
                        "", "", "", "", "", "");
                    break;
                // Heat-only unit: the momentary, minimum and maximum temperatures fill the first,
                // third and fourth fields. The weekly-average and performance slots show "-".
                case EBLNodeType.LoopUnitAHD_3308:
                    HandleSensorValuesResponse(
                        bTimeout,
                        strTechNo,
                        pNode,
                        //Meant to always round to one decimal
                        Convert.ToDouble(MomentaryValueHeatCelcius).ToString("F1") + "°C",
                        "-",
                        Convert.ToDouble(MinValueHeatCelcius).ToString("F1") + "°C",
                        Convert.ToDouble(MaxValueHeatCelcius).ToString("F1") + "°C",
                        "-",
                        "", "", "", "", "", "");
                    break;
                // The child count decides the layout. With no child the node shows smoke only.
                // With one child the master also shows heat and the child shows the heat readings.
                // With two or more children nothing is sent at all.
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Master:
                case EBLNodeType.LoopUnitAspectNitroGrizzle:
                    if (pNode.GetChildCount(MainDB) == 0)
                        //AMD without combisensor
                        HandleSensorValuesResponse(
                            bTimeout,
                            strTechNo,
                            pNode,
                        //Meant to always round to one decimal
                            Convert.ToDouble(MomentaryValueSmokeInPercentPerMeter).ToString("F1") + "%/m",
                            Convert.ToDouble(WeeklyAverageSmokeInPercentPerMeter).ToString("F1") + "%/m",
                            Convert.ToDouble(MinValueSmokePercentPerMeter).ToString("F1") + "%/m",
                            Convert.ToDouble(MaxValueSmokePercentPerMeter).ToString("F1") + "%/m",
                            Convert.ToDouble(PerformanceFactorSmokePercentPerMeter).ToString("F2") + "%/m",
                            "", "", "", "", "", "");
                    else
                        if (pNode.GetChildCount(MainDB) == 1)
                        {
                            // The heat fields here use the float's default ToString with no fixed
                            // decimals, so their text follows the current culture and the value's
                            // own precision, for example "21.5°C".
                            HandleSensorValuesResponse(
                                bTimeout,
                                strTechNo,
                                pNode,
                        //Meant to always round to one decimal
                                Convert.ToDouble(MomentaryValueSmokeInPercentPerMeter).ToString("F1") + "%/m",
                                Convert.ToDouble(WeeklyAverageSmokeInPercentPerMeter).ToString("F1") + "%/m",
                                Convert.ToDouble(MinValueSmokePercentPerMeter).ToString("F1") + "%/m",
                                Convert.ToDouble(MaxValueSmokePercentPerMeter).ToString("F1") + "%/m",
                                Convert.ToDouble(PerformanceFactorSmokePercentPerMeter).ToString("F2") + "%/m",
                                MomentaryValueHeatCelcius.ToString() + "°C",
                                MinValueHeatCelcius.ToString() + "°C",
                                MaxValueHeatCelcius.ToString() + "°C",
                                "", "", "");

                            // The child unit shows heat in the primary slots, with "-" where a
                            // weekly average and performance factor would go.
                            HandleSensorValuesResponse(
                                bTimeout,
                                strTechNo,
                                pNode.ChildNodes[0],
                                MomentaryValueHeatCelcius.ToString() + "°C",
                                "-",
                                MinValueHeatCelcius.ToString() + "°C",
                                MaxValueHeatCelcius.ToString() + "°C",
                                "-",
                                "", "", "", "", "", "");
                        }
                    break;
                // These types get the raw smoke values with no unit suffix and no fixed decimals.
                // Minimum, maximum and performance show "-".
                case EBLNodeType.LoopUnitOPT_2210_Master:
                case EBLNodeType.LoopUnitOPT_2304:
                case EBLNodeType.LoopUnitION_2210_Master:
                case EBLNodeType.LoopUnitION_2300:
                case EBLNodeType.LoopUnitAUT_Sensor:
                case EBLNodeType.LoopUnitAUT_ZI:
                    HandleSensorValuesResponse(
                        bTimeout,
                        strTechNo,
                        pNode,
                        MomentaryValueSmokeInPercentPerMeter.ToString(),
                        WeeklyAverageSmokeInPercentPerMeter.ToString(),
                        "-",
                        "-",
                        "-",
                        "", "", "", "", "", "");
                    break;
                // Only this type fills all eleven fields. CO values use the "00" format, which
                // rounds to whole numbers with at least two digits, so 7.6 gives "08" and 123.4
                // gives "123". The months count is followed by a resource text.
                case EBLNodeType.LoopUnitCODetector4402:
                    HandleSensorValuesResponse(
                        bTimeout,
                        strTechNo,
                        pNode,
                    // Meant to always round to one decimal
                        Convert.ToDouble(MomentaryValueSmokeInPercentPerMeter).ToString("F1") + "%/m",
                        Convert.ToDouble(WeeklyAverageSmokeInPercentPerMeter).ToString("F1") + "%/m",
                        Convert.ToDouble(MinValueSmokePercentPerMeter).ToString("F1") + "%/m",
                        Convert.ToDouble(MaxValueSmokePercentPerMeter).ToString("F1") + "%/m",
                        Convert.ToDouble(PerformanceFactorSmokePercentPerMeter).ToString("F2") + "%/m",
                        MomentaryValueHeatCelcius.ToString() + "°C",
                        MinValueHeatCelcius.ToString() + "°C",
                        MaxValueHeatCelcius.ToString() + "°C",
                        Convert.ToDouble(MomentaryValueCOInPPM).ToString("00") + " ppm",
                        Convert.ToDouble(WeeklyAverageCOInPPM).ToString("00") + " ppm",
                        Convert.ToInt32(NumberOfMonthsLeftCO).ToString() + Resources.S_COMothLeft);
                    break;
                // Any other node type gets "-" in every primary field, so readings for unhandled
                // types are still answered.
                default:
                    HandleSensorValuesResponse(
                        bTimeout,
                        strTechNo,
                        pNode,
                        "-",
                        "-",
                        "-",
                        "-",
                        "-",
                        "", "", "", "", "", "");
                    break;
            }
        }
        /// <summary>
        /// Device Entry Point
        /// </summary>
        private static int Main(string[] args)
        {
            // Returns whatever LaunchDeviceHandler returns as the process exit code, passing it
            // the device type ID and the command-line arguments.
            return LaunchDeviceHandler<EBLDevice>(EBLConstants.DeviceTypeID, args);
        }

        /// <summary>
        /// The device type's display name comes from the localized resources.
        /// </summary>
        protected override string GetDeviceTypeName()
        {
            return Resources.NT_Root;
        }
        /// <summary>
        /// Registers icons first, then events, methods, node types and default event alarm types,
        /// always in this fixed order.
        /// </summary>
        protected override void SetupDeviceType()
        {
            SetupIcons();
            SetupEvents();
            SetupMethods();
            SetupNodeTypes();
            SetupDefaultEventAlarmTypes();
        }

        private void SetupIcons()
        {
            // The analog input unit icon may already exist in the database marked as deleted. In
            // that case its row is restored with a direct SQL update before registration.
            var pIcon = MainDB.Icons.GetIconByID(DeviceTypeObject, EBLIcon.AnalogInputUnit4462);
            if (pIcon != null && pIcon.IsDeleted)
            {
                MainDB.ExecuteCommand("UPDATE Icon SET IsDeleted = 0 WHERE IconID = {0}", EBLIcon.AnalogInputUnit4462);
            }

            // Each icon enum value is paired with an image resource. Several pairs share or cross
            // names, as noted below.
            RegisterIcon(EBLIcon.AddressBus, Resources.Icon_AddressBus);
            RegisterIcon(EBLIcon.AddressUnit, Resources.Icon_AddressUnit);
            RegisterIcon(EBLIcon.AlarmButton, Resources.Icon_AlarmButton);
            RegisterIcon(EBLIcon.AlarmButtonWireLess, Resources.Icon_AlarmButtonWireLess);
            RegisterIcon(EBLIcon.AlarmStorage, Resources.Icon_AlarmStorage);
            RegisterIcon(EBLIcon.AlarmStorageWireless, Resources.Icon_AlarmStorageWireless);
            RegisterIcon(EBLIcon.ControlUnit, Resources.Icon_ControlUnit);
            RegisterIcon(EBLIcon.EventAlarm, Resources.Icon_Event_Alarm);
            RegisterIcon(EBLIcon.EventError, Resources.Icon_Event_Error);
            RegisterIcon(EBLIcon.EventInformation, Resources.Icon_Event_Information);
            RegisterIcon(EBLIcon.ExpansionBoard, Resources.Icon_ExpansionBoard);
            RegisterIcon(EBLIcon.FanIO, Resources.Icon_FanIO);
            RegisterIcon(EBLIcon.GenericIO, Resources.Icon_GenericIO);
            RegisterIcon(EBLIcon.RelayOutputLoopUnit, Resources.Icon_RelayOutputLoopUnit);
            RegisterIcon(EBLIcon.HeatSensor, Resources.Icon_HeatSensor);
            RegisterIcon(EBLIcon.Input, Resources.Icon_Input);
            RegisterIcon(EBLIcon.Inputs, Resources.Icon_Inputs);
            RegisterIcon(EBLIcon.Interlocking, Resources.Icon_Interlocking);
            RegisterIcon(EBLIcon.IOCard, Resources.Icon_IOCard);
            RegisterIcon(EBLIcon.Loop, Resources.Icon_Loop);
            RegisterIcon(EBLIcon.MethodGeneral, Resources.Icon_Method_General);
            RegisterIcon(EBLIcon.MethodOff, Resources.Icon_Method_Off);
            RegisterIcon(EBLIcon.MethodOn, Resources.Icon_Method_On);
            RegisterIcon(EBLIcon.MethodPnP, Resources.Icon_Method_PnP);
            RegisterIcon(EBLIcon.MultiSensor, Resources.Icon_MultiSensor);
            // The heat-disabled multisensor icon is registered with the Icon_MultiSensorHeat
            // image.
            RegisterIcon(EBLIcon.MultiSensorHeatDisabled, Resources.Icon_MultiSensorHeat);
            RegisterIcon(EBLIcon.Output, Resources.Icon_Output);
            RegisterIcon(EBLIcon.PowerUnit, Resources.Icon_PowerUnit);
            RegisterIcon(EBLIcon.PresentationPanel, Resources.Icon_PresentationPanel);
            RegisterIcon(EBLIcon.DisplayUnit, Resources.Icon_DisplayUnit);
            RegisterIcon(EBLIcon.RelayOutputs, Resources.Icon_RelayOutputs);
            RegisterIcon(EBLIcon.Root, Resources.Icon_Root);
            RegisterIcon(EBLIcon.ShortCircuitIsolator, Resources.Icon_ShortCircuitIsolator);
            RegisterIcon(EBLIcon.SounderBus, Resources.Icon_SounderBus);
            RegisterIcon(EBLIcon.SounderOutput, Resources.Icon_SounderOutput);
            RegisterIcon(EBLIcon.SounderOutput4487, Resources.Icon_SounderOutput4487);
            RegisterIcon(EBLIcon.VoltageOutputs, Resources.Icon_VoltageOutputs);
            RegisterIcon(EBLIcon.AnalogOutputUnit, Resources.Icon_AnalogOutputUnit);

            RegisterIcon(EBLIcon.ZoneFolder, Resources.icon_ZonesFolder);
            RegisterIcon(EBLIcon.Zone, Resources.Icon_Zone);
            RegisterIcon(EBLIcon.AlarmPoint, Resources.Icon_AlarmPoint);

            RegisterIcon(EBLIcon.LoopInput, Resources.Icon_LoopInput);
            RegisterIcon(EBLIcon.SmokeSensor, Resources.Icon_SmokeSensor);
            RegisterIcon(EBLIcon.AddressableBeacon, Resources.Icon_AddressableBeacon);
            RegisterIcon(EBLIcon.AddressableBeacon4480, Resources.Icon_AddressableBeacon4480);
            RegisterIcon(EBLIcon.AddressableBeacon4482, Resources.Icon_AddressableBeacon4482);
            RegisterIcon(EBLIcon.WirelessBaseStation_4620, Resources.Icon_WirelessBaseStation);
            RegisterIcon(EBLIcon.WirelessSmokeDetector_4611, Resources.Icon_WirelessSmokeDetector);
            RegisterIcon(EBLIcon.GeneralDetector, Resources.Icon_GeneralDetector);
            RegisterIcon(EBLIcon.CODetector4402, Resources.Icon_CODetector4402);
            RegisterIcon(EBLIcon.AspectLazeer, Resources.Icon_AspectLazeer);
            RegisterIcon(EBLIcon.ExitLight_MXE, Resources.Icon_ExitLight);
            RegisterIcon(EBLIcon.ExitLight_MXER, Resources.Icon_ExitLightMXER);            
            RegisterIcon(EBLIcon.ExitLight_MXL, Resources.Icon_ExitLightMXL);           

            RegisterIcon(EBLIcon.AnalogInputUnit4462, Resources.Icon_AnalogInputUnit);          

            // MethodBlock here and EventDisabled below both use the same Icon_Blocked image.
            RegisterIcon(EBLIcon.MethodBlock, Resources.Icon_Blocked);
            RegisterIcon(EBLIcon.MethodEnableBlock, Resources.Icon_Deblock);
            RegisterIcon(EBLIcon.MethodTimeBlock, Resources.Icon_BlockedTime);

            RegisterIcon(EBLIcon.EventDisabled, Resources.Icon_Blocked);

            RegisterIcon(EBLIcon.EBLSum, Resources.Icon_EBLSum );

            RegisterIcon(EBLIcon.ExpansionCardsFolder, Resources.Icon_Folder_ExpansionCards );
            RegisterIcon(EBLIcon.InterlockingsFolder, Resources.Icon_Folder_Interlockings );
            RegisterIcon(EBLIcon.PanelsFolder, Resources.Icon_Folder_Panels );

            RegisterIcon(EBLIcon.AlarmTransmitter, Resources.Icon_AlarmTransmitter );
            RegisterIcon(EBLIcon.FaultTransmitter, Resources.Icon_FaultTransmitter );

            // The downloading-event icon is registered last.
            RegisterIcon(EBLIcon.EventDownloading, Resources.Icon_EventDownloading);
        }
    }
}
