/*
 * Registers, per EBL node type, the parameters, events and methods the device exposes, and
 * declares small nested types for alarm points, sensor value replies, block priorities and cookie
 * kinds. SetupInput and SetupLoopUnit give a node type its parameters with defaults: -1 for unset
 * numbers and an empty string for text. SetupLoopUnit then uses its two flags and the concrete
 * node type to choose which alarm, block and fault events apply. SetupLoopUnitLedIndicationSupport
 * ties two methods to the two values of one event.
 */
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices;
using WELNETEC.Devices.EBL.G3Import;
using System;
using System.Collections.Generic;
using System.Drawing.Design;

namespace WELNETEC.Devices.EBL
{
    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        #region Transaction Node Base Class Registers
        /// <summary>
        /// Registers only parameters for an input node type, with no events or methods, so callers
        /// must register those separately if needed.
        /// </summary>
        private void SetupInput(EBLNodeType eType)
        {
            // These four block parameters are registered the same way in SetupLoopUnit, so input
            // and loop unit node types carry the same block fields.
            RegisterNodeTypeParamDesc(eType, IdProperties.BlockEventUntilTime, string.Empty);
            RegisterNodeTypeParamDesc(eType, IdProperties.BlockCauseText, string.Empty);
            RegisterNodeTypeParamDesc(eType, IdProperties.BlockSmokeEventUntilTime, string.Empty);
            RegisterNodeTypeParamDesc(eType, IdProperties.BlockExtraCauseText, string.Empty);

            RegisterNodeTypeParamDesc(eType, InputProperties.TechId, -1);
            RegisterNodeTypeParamDesc(eType, InputProperties.Type, -1);
            RegisterNodeTypeParamDesc(eType, InputProperties.ExternalFaultId, -1);
            RegisterNodeTypeParamDesc(eType, InputProperties.TechnicalWarningId, -1);
            RegisterNodeTypeParamDesc(eType, InputProperties.Zone, -1);
            RegisterNodeTypeParamDesc(eType, InputProperties.Point, -1);
            RegisterNodeTypeParamDesc(eType, InputProperties.ZonePoint, string.Empty);
            // Unlike the other numeric parameters here, EBLNetRevision defaults to 0 rather than
            // -1.
            RegisterNodeTypeParamDesc(eType, InputProperties.EBLNetRevision, 0);
        }
        #endregion
        #region Transaction Node Standard Support
        /// <summary>
        /// Both methods watch the same event with EQ: ActivateLoopUnitLed pairs with value 1 and
        /// InactivateLoopUnitLed with value 0.
        /// </summary>
        private void SetupLoopUnitLedIndicationSupport(EBLNodeType eType)
        {
            RegisterNodeTypeEvent(eType, EBLEvent.LoopUnitLedActive);
            RegisterNodeTypeMethod(eType, EBLMethod.ActivateLoopUnitLed, EBLEvent.LoopUnitLedActive, Solrovia.Unison.Abstractions.Enums.TermComparator.EQ, 1);
            RegisterNodeTypeMethod(eType, EBLMethod.InactivateLoopUnitLed, EBLEvent.LoopUnitLedActive, Solrovia.Unison.Abstractions.Enums.TermComparator.EQ, 0);
        }
        /// <summary>
        /// bAlarms picks between the alarm event set and a plain hardware block; bIsAnalog is read
        /// only inside the alarm branch, so it has no effect when bAlarms is false.
        /// </summary>
        private void SetupLoopUnit(EBLNodeType eType, bool bAlarms, bool bIsAnalog)
        {
            RegisterNodeTypeParamDesc(eType, IdProperties.BlockEventUntilTime, string.Empty);
            RegisterNodeTypeParamDesc(eType, IdProperties.BlockCauseText, string.Empty);
            RegisterNodeTypeParamDesc(eType, IdProperties.BlockSmokeEventUntilTime, string.Empty);
            RegisterNodeTypeParamDesc(eType, IdProperties.BlockExtraCauseText, string.Empty);

            RegisterNodeTypeParamDesc(eType, LoopUnitProperties.TechId, -1);
            RegisterNodeTypeParamDesc(eType, LoopUnitProperties.Type, -1);
            RegisterNodeTypeParamDesc(eType, LoopUnitProperties.Zone, -1);
            RegisterNodeTypeParamDesc(eType, LoopUnitProperties.Point, -1);
            RegisterNodeTypeParamDesc(eType, LoopUnitProperties.ZonePoint, string.Empty);
            RegisterNodeTypeParamDesc(eType, LoopUnitProperties.BlockSmokeUntilTime_NU, string.Empty);
            RegisterNodeTypeParamDesc(eType, LoopUnitProperties.SubLoop, -1);
            RegisterNodeTypeParamDesc(eType, LoopUnitProperties.EBLNetVersion, -1);

            // Registered before the flag checks, so every loop unit type gets this event whatever
            // bAlarms and bIsAnalog are.
            RegisterNodeTypeEvent(eType, EBLEvent.ItemBlockedByLoop);
            if (bAlarms)
            {
                // Alarm units use the AH comparator with value 1 and true as the third argument,
                // while the non-alarm branch below uses EQ with false.
                RegisterStandardHWBlock(eType, false, true, Solrovia.Unison.Abstractions.Enums.TermComparator.AH, 1);

                RegisterNodeTypeEvent(eType, EBLEvent.AlarmFire);
                RegisterNodeTypeEvent(eType, EBLEvent.AlarmDependent);
                RegisterNodeTypeEvent(eType, EBLEvent.AlarmAlertAnnouniciation);
                RegisterNodeTypeEvent(eType, EBLEvent.AlarmIsolated);
                RegisterNodeTypeEvent(eType, EBLEvent.AlarmStatus);
                // Only the wireless smoke detector is left without AlarmDelayed.
                if (eType != EBLNodeType.LoopUnitWirelessSmokeDetector)
                {
                    RegisterNodeTypeEvent(eType, EBLEvent.AlarmDelayed);
                }

                // Example: LoopUnitAspectLazeer gets AlarmPrewarning instead of AlarmSmokeWarning,
                // the six listed types get neither, and any other type with alarms gets
                // AlarmSmokeWarning.
                switch (eType)
                {
                    case EBLNodeType.LoopUnitAspectLazeer: RegisterNodeTypeEvent(eType, EBLEvent.AlarmPrewarning); break;
                    case EBLNodeType.LoopUnitAHD_3308:
                    case EBLNodeType.LoopUnitZI1_2821_2226:
                    case EBLNodeType.LoopUnitADB_2330_Master:
                    case EBLNodeType.LoopUnitADB_2330_Slave:
                    case EBLNodeType.LoopUnitWirelessSmokeDetector:
                    case EBLNodeType.LoopUnitAspectNitroGrizzle: break;
                    default: RegisterNodeTypeEvent(eType, EBLEvent.AlarmSmokeWarning); break;
                }

                // New or delayed events registered
                RegisterNodeTypeEvent(eType, EBLEvent.ItemBlockedByEncapsulation);
                RegisterNodeTypeEvent(eType, EBLEvent.ItemBlockedByTimeChannel);
                RegisterNodeTypeEvent(eType, EBLEvent.ZoneInTestMode);
                // Whether a type can be blocked by zone depends on AllowBlockByZone, so
                // ItemBlockedByZone appears only when that returns true.
                if (AllowBlockByZone(eType))
                {
                    RegisterNodeTypeEvent(eType, EBLEvent.ItemBlockedByZone);
                }
                // Analog units also get prewarning and heavy alarm events; ShowSensorValues is
                // registered for every analog type except the AMD_4400_4300_3316 slave.
                if (bIsAnalog)
                {
                    RegisterNodeTypeEvent(eType, EBLEvent.AlarmPrewarning);
                    RegisterNodeTypeEvent(eType, EBLEvent.AlarmHeavy);
                    if (eType != EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave)
                    {
                        RegisterNodeTypeMethod(eType, EBLMethod.ShowSensorValues);
                    }
                }
            }
            else
            {
                RegisterStandardHWBlock(eType, false, false, Solrovia.Unison.Abstractions.Enums.TermComparator.EQ, 1);
            }
            // Runs after both branches, so the no-reply fault depends only on the node type: the
            // two slave types and the three listed Crex, STex and MTex types get none, and all
            // others get LoopUnitNoReplyFault.
            switch(eType)
            {
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave:
                case EBLNodeType.LoopUnitADB_2330_Slave:
                    break;
                case EBLNodeType.LoopUnitCrex_2432:
                case EBLNodeType.LoopUnitSTex_2433:
                case EBLNodeType.LoopUnitMTex_2434:
                    break;
                default:
                    RegisterNodeTypeEvent(eType, EBLEvent.LoopUnitNoReplyFault);
                    break;
            }
        }
        #endregion

        #region Transaction Node GetMethod support
        /// <summary>
        /// Holds one zone and point pair with no validation, so values such as -1 pass through
        /// unchanged.
        /// </summary>
        class AlarmPointInfo
        {
            public int Zone { get; set; }
            public int Point { get; set; }
        }
        /// <summary>
        /// Gathers sensor values for one method call. It starts with an empty result and Count at
        /// zero, and by default does not return node info text.
        /// </summary>
        class SensorValueResponseData
        {
            public MethodCallData MethodCallData { get; private set; }
            public int MethodCallPK { get; private set; }
            public SensorValuesResponse SensorValuesResponse { get; private set; }
            public int Count { get; set; }
            public bool ReturnNodeInfoText { get; set; }

            public SensorValueResponseData(MethodCallData pData) 
                : this(pData, false)
            {
            }

            /// <summary>
            /// pData must not be null, because its MethodCallPK is read right away.
            /// </summary>
            public SensorValueResponseData(MethodCallData pData, bool bReturnNodeInfoText)
            {
                MethodCallData = pData;
                // MethodCallPK is an int, so this keeps a copy taken at construction time.
                MethodCallPK = pData.MethodCallPK;
                SensorValuesResponse = new SensorValuesResponse();
                // The dictionary is created here, so callers can add entries keyed by int without
                // checking for null first.
                SensorValuesResponse.SensorValues = new Dictionary<int, SensorValue>();
                Count = 0;
                ReturnNodeInfoText = bReturnNodeInfoText;
            }
        }
        #endregion

        /// <summary>
        /// Values run from 0 to 5. Level_Top_Blocked has the same value as bpReservedBlock (0), so
        /// the two compare equal, and ToString on 0 may return either name.
        /// </summary>
        public enum BlockEventPrioLevel
        {
            bpReservedBlock = 0,
            bpZone = 1,
            bpTimeChannel = 2,
            bpTimeChannelSmoke = 3,
            bpSmoke = 4,
            bpLoop = 5,
            Level_Top_Blocked = bpReservedBlock
        }

        /// <summary>
        /// Each member has an explicit value, consecutive from 0 to 39, so the stored integer stays
        /// fixed even if members are reordered.
        /// </summary>
        private enum CookieType
        {
            Custom = 0,
            FaultResetControlUnit = 1,
            FaultResetControlUnitPair = 2,
            FaultResetExpansionBoard = 3,
            FaultReset4580ExpansionBoard = 4,
            FaultReset4581ExpansionBoard = 5,
            FaultReset4582ExpansionBoard = 6,
            FaultReset4583ExpansionBoard = 7,
            FaultReset4583ExpansionBoardOutput = 8,
            FaultResetExternal = 9,
            FaultResetFanControl = 10,
            FaultResetFireBrigadePanel = 11,
            FaultResetInterlockingCombination = 12,
            FaultResetKeyCabinet = 13,
            FaultResetLoopOnControlUnit = 14,
            FaultResetLoopOnLoopUnit = 15,
            FaultResetLoopUnitOnControlUnit = 16,
            FaultResetSupervisedOutputOnControlUnit = 17,
            FaultResetSupervisedOutputOnLoopUnit = 18,
            FaultResetSupervisedOutputOnLoopUnitV2 = 19,
            FaultResetSupervisedOutputOnExpansionBoard = 20,
            FaultResetInputOnControlUnit = 21,
            FaultResetDisplayUnit = 22,
            FaultResetDisplayUnitV2 = 23,
            FaultRs232ComError = 24,
            FaultResetInputOnExpansionBoard = 25,
            FaultResetEBL512LoopUnitZoneLineInput = 26,
            FaultResetEBL512FanControlFault = 27,
            FaultResetEBL512External = 28,
            FaultResetEBL512ExpansionBoardZoneInput = 29,
            FaultResetEBL512ExpansionBoard = 30,
            FaultResetEBL512BS4Loop = 31,
            FaultResetEBL512NMASTLoop = 32,
            FaultResetFireBrigadePanel1582 = 33,
            FaultResetDisplayUnit1587 = 34,
            FaultResetLoopUnitBS4OnControlUnit = 35,
            FaultResetTwoAlarmPointsLoopUnitFault = 36,
            FaultResetExternalUnicode = 37,
            FaultResetLoopOnLoopUnitSubLoop = 38,
            FaultResetControlUnitNetworkPair = 39,
        }
    }
}
