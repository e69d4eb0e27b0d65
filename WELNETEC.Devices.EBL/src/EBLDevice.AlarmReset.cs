/*
 * Turns an alarm-reset call on a device-tree node into the matching panel command, and decides
 * whether an output type may be blocked under the connected protocol version. HandleAlarmReset
 * finds the node's alarm point and builds a zone key or a zone:point key by node type. It sends a
 * command only when the event being reset equals the last alarm stored under that key in
 * m_pLastAlarms. The command is a stop, encapsulate or acknowledge sent through m_pProt, chosen by
 * m_eAlarmResetMode and the per-event send flags. CanBlockOutput answers from ProtocolVersion and
 * the output type alone.
 */
using System;
using System.Resources;
using WELNETEC.Devices.EBL;
using WELNETEC.Devices.EBL.Protocol;
using WELNETEC.Devices.Reserved;

namespace WELNETEC.Devices.EBL
{
    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        #region Private Methods

        /// <summary>
        /// eEvent must equal the alarm recorded for the node's key, so a reset for a different or
        /// already replaced alarm sends nothing. Node types not listed in any case also fall out of
        /// the switch silently, so a new EBLNodeType value sends nothing until it is added to a
        /// case.
        /// </summary>
        private void HandleAlarmReset(MethodCallData<ReservedMethod> pData, EBLNodeType eType, EBLEvent eEvent)
        {
            // This lookup only serves as the early-exit guard; each case fetches the alarm point
            // again before using it.
            AlarmPointInfo info = GetAlarmPoint(pData.Node);

            if (info == null)
            {
                // A node that does not map to an alarm point sends nothing. The type-specific
                // commands below apply only to nodes with alarm point information.
                return;
            }

            switch (eType)
            {
                case EBLNodeType.Zone:
                    {
                        AlarmPointInfo zoneInfo = GetAlarmPoint(pData.Node);
                        if (zoneInfo != null)
                        {
                            // A zone key is the zone number alone, e.g. zone 5 gives "5". Point
                            // keys below always contain a colon ("5:3"), so zone and point entries
                            // share m_pLastAlarms without colliding.
                            String sZKey = String.Format("{0}", zoneInfo.Zone);
                            // ContainsKey is checked before the indexer because the Dictionary
                            // indexer throws KeyNotFoundException when no alarm was recorded for
                            // the zone.
                            if (m_pLastAlarms.ContainsKey(sZKey) && m_pLastAlarms[sZKey] == eEvent)
                            {
                                // Only the Normal and WithEncapsulation modes send a zone command;
                                // any other ResetMode value leaves the zone untouched.
                                if (m_eAlarmResetMode == ResetMode.Normal)
                                {
                                    m_pProt.ControlZone(EBLAlarmControl.AC_StopAlarm, zoneInfo.Zone);
                                }
                                else if (m_eAlarmResetMode == ResetMode.WithEncapsulation)
                                {
                                    m_pProt.ControlZone(EBLAlarmControl.AC_EncapsulateAlarm, zoneInfo.Zone);
                                }
                            }
                        }
                    }
                    break;
                case EBLNodeType.LoopDET8:
                case EBLNodeType.LoopInput:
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
                case EBLNodeType.Input:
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
                case EBLNodeType.LoopUnitASB_4479:
                case EBLNodeType.LoopUnitWirelessManualCallPoint:
                case EBLNodeType.LoopUnitRepeater4585:
                case EBLNodeType.LoopUnitEPS_4466:
                case EBLNodeType.LoopUnitVisualAlarmDevice4381:
                    {
                        // Fetched again here so the point branch does not depend on the guard
                        // variable above.
                        AlarmPointInfo info2 = GetAlarmPoint(pData.Node);
                        if (info2 != null)
                        {


                            // The point key joins zone and point with a colon, e.g. zone 12, point
                            // 4 gives "12:4". It must be built the same way wherever m_pLastAlarms
                            // is filled, or the lookup below never matches.
                            String sPKey = String.Format("{0}:{1}", info2.Zone, info2.Point);
                            if (m_pLastAlarms.ContainsKey(sPKey) && m_pLastAlarms[sPKey] == eEvent)
                            {
                                // The four fire events share the default branch, so any event not
                                // named in the Dependent, warning or alert-annunciation cases is
                                // also treated as a fire alarm. In that branch, Normal mode sends
                                // StopAlarm, WithEncapsulation sends EncapsulateAlarm, and any
                                // other mode sends nothing.
                                switch (eEvent)
                                {
                                    case EBLEvent.AlarmFire:
                                    case EBLEvent.AlarmHeavy:
                                    case EBLEvent.AlarmFire1:
                                    case EBLEvent.AlarmFire2:
                                    default:
                                        {
                                            if (m_eAlarmResetMode == ResetMode.Normal)
                                            {
                                                m_pProt.ControlAlarmPoint(EBLAlarmControl.AC_StopAlarm, info2.Zone, info2.Point);
                                            }
                                            else if (m_eAlarmResetMode == ResetMode.WithEncapsulation)
                                            {
                                                m_pProt.ControlAlarmPoint(EBLAlarmControl.AC_EncapsulateAlarm, info2.Zone, info2.Point);
                                            }

                                            // Runs after the command, and only for nodes whose
                                            // input type is ExtinguishingAlarm. For such a node
                                            // the stored alarm is removed in every mode except
                                            // Normal. That includes modes for which no command was
                                            // sent above.
                                            if (GetInputType(pData.Node) == EBLInputType.ExtinguishingAlarm)
                                            {
                                                if (m_eAlarmResetMode != ResetMode.Normal)
                                                {
                                                    RemoveAlarm(pData.Node, info2.Zone, info2.Point);
                                                }
                                            }
                                        }
                                        break;
                                    // Dependent alarms are reset only when m_bSendDependentReset
                                    // is set. Here every mode other than WithEncapsulation sends
                                    // StopAlarm, including modes that send nothing in the default
                                    // branch.
                                    case EBLEvent.AlarmDependent:
                                        {
                                            if (m_bSendDependentReset)
                                            {
                                                if (m_eAlarmResetMode == ResetMode.WithEncapsulation)
                                                {
                                                    m_pProt.ControlAlarmPoint(EBLAlarmControl.AC_EncapsulateAlarm, info2.Zone, info2.Point);
                                                }
                                                else
                                                {
                                                    m_pProt.ControlAlarmPoint(EBLAlarmControl.AC_StopAlarm, info2.Zone, info2.Point);
                                                }
                                            }
                                        }
                                        break;
                                    // Pre-warning and fire-warning events follow the same rule as
                                    // dependent alarms, but m_bSendFireWarningReset controls them
                                    // instead.
                                    case EBLEvent.AlarmPrewarning:
                                    case EBLEvent.AlarmFireWarning1:
                                    case EBLEvent.AlarmFireWarning2:
                                        {
                                            if (m_bSendFireWarningReset)
                                            {
                                                if (m_eAlarmResetMode == ResetMode.WithEncapsulation)
                                                {
                                                    m_pProt.ControlAlarmPoint(EBLAlarmControl.AC_EncapsulateAlarm, info2.Zone, info2.Point);
                                                }
                                                else
                                                {
                                                    m_pProt.ControlAlarmPoint(EBLAlarmControl.AC_StopAlarm, info2.Zone, info2.Point);
                                                }
                                            }
                                        }
                                        break;
                                    // Alert annunciation is acknowledged rather than stopped or
                                    // encapsulated, and the reset mode plays no part. When
                                    // m_bSendAlertAnnunciatonAckReset is false, nothing is sent.
                                    case EBLEvent.AlarmAlertAnnouniciation:
                                        {
                                            if (m_bSendAlertAnnunciatonAckReset)
                                            {
                                                m_pProt.ControlAlarmPoint(EBLAlarmControl.AC_Acknowledge, info2.Zone, info2.Point);
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    break;
                // Outputs, expansion boards, folders and other non-alarming nodes get no
                // type-specific command, so nothing is sent for them.
                case EBLNodeType.LoopNMast:
                case EBLNodeType.LoopAUT:
                case EBLNodeType.ExpBoardDET8_1580:
                case EBLNodeType.ExpBoardRE8_1581:
                case EBLNodeType.ExpBoardFBP_1582:
                case EBLNodeType.ExpBoardGFBP_1583:
                case EBLNodeType.ExpBoardFBP_1587:
                case EBLNodeType.ExpBoardBS4_1584:
                case EBLNodeType.LoopUnitIO_3361:
                case EBLNodeType.LoopUnitIO_3361_4461_FAN:
                case EBLNodeType.RelayOutput:
                case EBLNodeType.VoltageOutput:
                case EBLNodeType.Interlocking:
                case EBLNodeType.IOMatrixBoard:
                case EBLNodeType.FanControl:
                case EBLNodeType.DisplayUnit:
                case EBLNodeType.DeviceTypeControl:
                case EBLNodeType.DeviceTypeAlarmDevice:
                case EBLNodeType.DeviceTypeExtinguisher:
                case EBLNodeType.DeviceTypeVentilation:
                case EBLNodeType.ExpBoard8ZONE_4580:
                case EBLNodeType.ExpBoard8REL_4581:
                case EBLNodeType.ExpBoardMatrixIO_4582:
                case EBLNodeType.ExpBoardIO_4583:
                case EBLNodeType.InterlockingFolder:
                case EBLNodeType.ExpansionBoardFolder:
                case EBLNodeType.FireBrigadePanel_Folder_Ch0:
                case EBLNodeType.DeviceTypeInterlockings:
                case EBLNodeType.AlertAnnunciationActive:
                case EBLNodeType.FireAlarmTransmitter:
                case EBLNodeType.FaultAlarmTransmitter:
                case EBLNodeType.DeviceTypeAlarmDeviceForEvacuation:
                case EBLNodeType.LoopUnitExitLight_MXE:
                case EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487:
                case EBLNodeType.LoopUnit_AddressableVoltageOutput_4471:
                case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
                case EBLNodeType.LoopUnitIO_4461:
                case EBLNodeType.LoopUnitExitLight_MXER:
                case EBLNodeType.LoopUnitExitLight_MXL:
                    {
                        break;
                    }

            }
        }

        /// <summary>
        /// Returns false only for an AlarmDevice output under a version named in either group. Any
        /// other output type, and any version not listed, gives true. For example, G3_2_5 with
        /// AlarmDevice gives false; G3_2_5 with any other type breaks out and reaches the final
        /// true.
        /// </summary>
        private Boolean CanBlockOutput(EBLG3OutputType outputType)
        {
            switch (ProtocolVersion)
            {
                case EBLNetVersions.EBLNET_United_2_7:
                case EBLNetVersions.EBLNET_G3_2_8:
                case EBLNetVersions.EBLNET_G3_2_9:
                case EBLNetVersions.EBLNET_G3_2_10:
                case EBLNetVersions.EBLNET_G3_3_0:
                case EBLNetVersions.EBLNET_G3_3_1:
                case EBLNetVersions.EBLNET_G3_3_2:
                    {
                        // For these versions the result is decided in one expression: alarm
                        // devices cannot be blocked, and every other output type can.
                        return outputType != EBLG3OutputType.AlarmDevice;
                    }
                case EBLNetVersions.EBLNET_G3_1_1:
                case EBLNetVersions.EBLNET_G3_2_0:
                case EBLNetVersions.EBLNET_G3_2_1:
                case EBLNetVersions.EBLNET_G3_2_2:
                case EBLNetVersions.EBLNET_G3_2_3:
                case EBLNetVersions.EBLNET_G3_2_4:
                case EBLNetVersions.EBLNET_G3_2_5:
                case EBLNetVersions.EBLNET_G3_2_6:
                    {
                        // For these versions the result matches the first group, but only the
                        // AlarmDevice case returns here; other types leave through the break.
                        if (outputType == EBLG3OutputType.AlarmDevice)
                        {
                            return false;
                        }
                        break;
                    }

            }

            // Reached by non-alarm outputs from the second group and by every output type under a
            // version missing from both groups. Adding a version that must refuse alarm devices
            // therefore needs a new case label, or it silently allows blocking.
            return true;
        }

        #endregion
    }
}
