/*
 * Translates EBL panel protocol values into this program's events, node types, alarm status
 * values, board addresses and display strings, and maps expansion boards back again. The text
 * lookups for restart causes, alarm states, alarm sources, event names and block reasons are
 * switch statements. Each of them falls back to an empty string, an unknown-value resource string,
 * or a formatted number. The fault, LED, board-type and G3 alarm-status lookups instead read
 * static dictionaries that InitConvert fills once, so InitConvert must run before any of those
 * calls. Board addresses move between per-type numbering and one shared range through fixed
 * offsets per board type. Panel network version codes map onto eVersion, with the last listed
 * version as the fallback.
 */
using System;
using System.Collections.Generic;
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices.EBL.Properties;
using WELNETEC.Devices.EBL.Protocol;
using BRARINIA.ZENRELIA.IO.EBLClient;
#nullable disable
namespace WELNETEC.Devices.EBL
{
  /// <summary>
  /// Every member is static, and the dictionaries below are the only state. Once InitConvert has
  /// built them, they are only read.
  /// </summary>
  internal static class EBLConvert
  {
    /// <summary>
    /// Expansion board type to node type, as ten one-to-one pairs. A non-null value here also marks
    /// the tables as built. Both board-type directions read it: the indexer for the forward lookup
    /// and a scan of its values for the reverse.
    /// </summary>
    private static Dictionary<ExpansionBoardType, EBLNodeType> s_BoardTypes;
    /// <summary>
    /// LED status flag to event, with twenty flags and one event for each. The dictionary needs an
    /// exact key, so a value that combines several flags is not found and the lookup throws.
    /// </summary>
    private static Dictionary<LEDStatusFlags, EBLEvent> s_LEDs;
    /// <summary>
    /// Loop unit fault code to event. LU_CL gives ChargeFault, the same event the control unit
    /// table uses for CU_CL, so ChargeFault alone does not show which kind of unit reported it.
    /// </summary>
    private static Dictionary<EBLLoopUnitFaultType, EBLEvent> s_LoopUnits;
    /// <summary>
    /// Fault codes of two-alarm-point loop units. They map onto the same events as the single loop
    /// unit table, so the event does not tell the two unit kinds apart.
    /// </summary>
    private static Dictionary<EBLTwoAlarmPointsLoopUnitFaultType, EBLEvent> s_TwoAlarmPointLoopUnits;
    /// <summary>
    /// Loop faults of the older loop fault enum. Of the two loop tables, only this one has a
    /// high-resistance entry.
    /// </summary>
    private static Dictionary<EBLLoopFaultType, EBLEvent> s_EBLLoopFaults;
    /// <summary>
    /// Loop faults of the EBL512 enum. It reuses the events of s_EBLLoopFaults and adds alarm
    /// input, input, general and isolator short-circuit faults.
    /// </summary>
    private static Dictionary<EBL512LoopFaultType, EBLEvent> s_EBL512LoopFaults;
    /// <summary>
    /// Fire brigade panel faults. These reuse a display unit communication event, the display unit
    /// SSD event and a fan control event instead of having events of their own.
    /// </summary>
    private static Dictionary<FireBrigadePanelFault, EBLEvent> s_FireBrigadePanels;
    /// <summary>
    /// Expansion board faults of the older enum, five codes with one distinct event each.
    /// </summary>
    private static Dictionary<EBLExpansionBoardFault, EBLEvent> s_ExpBoards;
    /// <summary>
    /// Faults of NMAST expansion boards, keyed by their own enum.
    /// </summary>
    private static Dictionary<EBLNMASTExpansionBoardFaultType, EBLEvent> s_NMASTExpBoards;
    /// <summary>
    /// Control unit fault code to event, the largest table.
    /// </summary>
    private static Dictionary<EBLControlUnitFaultType, EBLEvent> s_ControlUnits;
    /// <summary>
    /// IO matrix board faults, with three codes and three events used by no other table.
    /// </summary>
    private static Dictionary<EBLIOMatrixBoardFaultType, EBLEvent> s_IOMatrixes;
    /// <summary>
    /// G3 alarm state to the coarser AlarmStatusValue. Unlike the other tables, it yields a status,
    /// not an EBLEvent.
    /// </summary>
    private static Dictionary<EBLG3AlarmState, AlarmStatusValue> s_AlarmG3StatusValues;
    /// <summary>
    /// Display unit fault codes of several panel groups, folded onto a small set of shared display
    /// unit events.
    /// </summary>
    private static Dictionary<EBLDUFaultType, EBLEvent> s_DisplayUnitFaults;
    /// <summary>
    /// Display unit faults of the 1587 enum, three codes for each of three panel groups.
    /// </summary>
    private static Dictionary<EBL1587DUFaultType, EBLEvent> s_1587DisplayUnitFaults;
    /// <summary>
    /// EBL512 expansion board fault codes, which carry both a board identity and a fault kind in
    /// one value.
    /// </summary>
    private static Dictionary<EBL512ExpansionBoardFaultType, EBLEvent> s_EBL512ExpansionBoardFaults;

    /// <summary>
    /// Returns localized text for a restart cause. Each cause exists twice, once plain and once
    /// with an MMI_ prefix, and each of the two has its own resource string, so the text shows
    /// which processor restarted.
    /// </summary>
    public static string GetRestartCause(EBLRestartCause eRestartCause)
    {
      switch (eRestartCause)
      {
        case EBLRestartCause.PowerOnReset:
          return Resources.S_PowerOnReset;
        case EBLRestartCause.WatchdogReset:
          return Resources.S_WatchdogReset;
        case EBLRestartCause.AccidentalJump:
          return Resources.S_AccidentalJumpToResetVector;
        case EBLRestartCause.ExternalReset:
          return Resources.S_ExternalResetCausedByExternalWatchdogOrUser;
        case EBLRestartCause.NonMaskableInterrupt:
          return Resources.S_NonMaskableInterrupt;
        case EBLRestartCause.StackOverflow:
          return Resources.S_StackOverflow;
        case EBLRestartCause.StackUnderflow:
          return Resources.S_StackUnderflow;
        case EBLRestartCause.UndefinedOpcode:
          return Resources.S_UndefinedOpcode;
        case EBLRestartCause.ProtectedInstructionFault:
          return Resources.S_ProtectedInstructionFault;
        case EBLRestartCause.IllegalWord:
          return Resources.S_IllegalWordOperandAccess;
        case EBLRestartCause.IllegalInstruction:
          return Resources.S_IllegalInstructionAccess;
        case EBLRestartCause.IllegalBus:
          return Resources.S_IllegalExternalBusAccess;
        case EBLRestartCause.ProgramMemory:
          return Resources.S_ProgramMemoryAccessError;
        case EBLRestartCause.SoftwareWatchdog:
          return Resources.S_SoftwareWatchdog;
        case EBLRestartCause.OsciWatchdog:
          return Resources.S_OscillatorWatchdog;
        case EBLRestartCause.MMI_PowerOnReset:
          return Resources.S_MMI_PowerOnReset;
        case EBLRestartCause.MMI_WatchdogReset:
          return Resources.S_MMI_WatchdogReset;
        case EBLRestartCause.MMI_AccidentalJump:
          return Resources.S_MMI_AccidentalJumpToResetVector;
        case EBLRestartCause.MMI_ExternalReset:
          return Resources.S_MMI_ExternalResetCausedByExternalWatchdogOrUser;
        case EBLRestartCause.MMI_NonMaskableInterrupt:
          return Resources.S_MMI_NonMaskableInterrupt;
        case EBLRestartCause.MMI_StackOverflow:
          return Resources.S_MMI_StackOverflow;
        case EBLRestartCause.MMI_StackUnderflow:
          return Resources.S_MMI_StackUnderflow;
        case EBLRestartCause.MMI_UndefinedOpcode:
          return Resources.S_MMI_UndefinedOpcode;
        case EBLRestartCause.MMI_ProtectedInstructionFault:
          return Resources.S_MMI_ProtectedInstructionFault;
        case EBLRestartCause.MMI_IllegalWord:
          return Resources.S_MMI_IllegalWordOperandAccess;
        case EBLRestartCause.MMI_IllegalInstruction:
          return Resources.S_MMI_IllegalInstructionAccess;
        case EBLRestartCause.MMI_IllegalBus:
          return Resources.S_MMI_IllegalExternalBusAccess;
        case EBLRestartCause.MMI_ProgramMemory:
          return Resources.S_MMI_ProgramMemoryAccessError;
        case EBLRestartCause.MMI_SoftwareWatchdog:
          return Resources.S_MMI_SoftwareWatchdog;
        case EBLRestartCause.MMI_OsciWatchdog:
          return Resources.S_MMI_OscillatorWatchdog;
        // Any value without a case lands here instead of producing an empty string.
        default:
          // The enum is boxed and converted to int, so an unlisted cause is shown by its numeric
          // value inside the S_UnknownRestartCause text rather than being dropped.
          return string.Format(Resources.S_UnknownRestartCause, (object) Convert.ToInt32((object) eRestartCause));
      }
    }

    /// <summary>
    /// Maps an alarm state to display text. Some resource strings are shared with
    /// GetG3AlarmStatusName and GetEventName; E_AlarmFire, for example, is used by all three, so
    /// rewording one string changes every caller.
    /// </summary>
    public static string GetAlarmStatusName(EBLAlarmState eAlarmState)
    {
      switch (eAlarmState)
      {
        case EBLAlarmState.Normal:
          return Resources.EBLAlarmState_Normal;
        case EBLAlarmState.Prewarning:
          return Resources.E_AlarmPrewarning;
        case EBLAlarmState.Fire:
          return Resources.E_AlarmFire;
        case EBLAlarmState.HeavyFire:
          return Resources.E_AlarmMuchFire;
        case EBLAlarmState.Dependant:
          return Resources.E_AlarmDependent;
        case EBLAlarmState.AlertAnnunciation:
          return Resources.E_AlarmAlertAnnunciation;
        case EBLAlarmState.AcknowledgedAlertAnnunciation:
          return Resources.EBLAlarmState_AcknowledgedAlertAnnunciation;
        case EBLAlarmState.TestAlarm:
          return Resources.E_AlarmTest;
        case EBLAlarmState.TestAlarmFromMenu:
          return Resources.EBLAlarmState_TestOfAlarmByMenu;
        case EBLAlarmState.ResetAll:
          return Resources.EBLAlarmState_ResetAll;
        case EBLAlarmState.AlertAnnunciationAcknowledge:
          return Resources.EBLAlarmState_AlertAnnunciationAcknowledge;
        // An unlisted state gives an empty string, not an unknown marker. GetEventName behaves
        // differently and returns IDS_UnknownEvent.
        default:
          return "";
      }
    }

    /// <summary>
    /// Display text for the G3 alarm state enum. This switch has cases for HeavySmoke, HighHeat,
    /// Delayed, Quiet and Isolated, and none for Normal or ResetAll.
    /// </summary>
    public static string GetG3AlarmStatusName(EBLG3AlarmState eAlarmState)
    {
      switch (eAlarmState)
      {
        case EBLG3AlarmState.Fire:
          return Resources.E_AlarmFire;
        case EBLG3AlarmState.Preansation:
          return Resources.E_AlarmPrewarning;
        case EBLG3AlarmState.HeavySmoke:
          return Resources.E_AlarmHeavySmoke;
        case EBLG3AlarmState.HighHeat:
          return Resources.E_AlarmHighHeat;
        case EBLG3AlarmState.Dependant:
          return Resources.EBLAlarmState_Dependent;
        case EBLG3AlarmState.AlertAnnunciationAcknowledge:
          return Resources.EBLAlarmState_AlertAnnunciationAcknowledge;
        case EBLG3AlarmState.AlertAnnunciation:
          return Resources.EBLAlarmState_AlertAnnunciation;
        case EBLG3AlarmState.TestAlarmFromMenu:
          return Resources.EBLAlarmState_TestOfAlarmByMenu;
        case EBLG3AlarmState.TestAlarm:
          return Resources.E_AlarmTest;
        case EBLG3AlarmState.Delayed:
          return Resources.E_AlarmState_Delayed;
        case EBLG3AlarmState.Quiet:
          return Resources.E_AlarmState_Quiet;
        case EBLG3AlarmState.Isolated:
          return Resources.E_AlarmState_Isolated;
        // An unlisted state gives an empty string here, whereas GetAlarmG3StatusValue throws for a
        // state that is missing from its table.
        default:
          return "";
      }
    }

    /// <summary>
    /// Text for the kind of device that raised an alarm. Six sources are named.
    /// </summary>
    public static string GetAlarmSourceString(EBLAlarmSource source)
    {
      switch (source)
      {
        case EBLAlarmSource.MCP:
          return Resources.S_ALRM_SRC_MCP;
        case EBLAlarmSource.Heat:
          return Resources.S_ALRM_SRC_Heat;
        case EBLAlarmSource.Smoke:
          return Resources.S_ALRM_SRC_Smoke;
        case EBLAlarmSource.Extinguisher:
          return Resources.S_ALRM_SRC_Extinguisher;
        case EBLAlarmSource.MultiSensor:
          return Resources.S_ALRM_SRC_Multi;
        case EBLAlarmSource.OtherB:
          return Resources.S_ALRM_SRC_OtherB;
        // Any other source gives string.Empty, so callers can treat an empty result as "no known
        // source".
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// Names only the alarm-type events; every other EBLEvent falls through to the default.
    /// </summary>
    public static string GetEventName(EBLEvent eEvent)
    {
      switch (eEvent)
      {
        case EBLEvent.AlarmPrewarning:
          return Resources.E_AlarmPrewarning;
        case EBLEvent.AlarmFire:
          return Resources.E_AlarmFire;
        case EBLEvent.AlarmHeavy:
          return Resources.E_AlarmMuchFire;
        case EBLEvent.AlarmDependent:
          return Resources.E_AlarmDependent;
        case EBLEvent.AlarmAlertAnnouniciation:
          return Resources.E_AlarmAlertAnnunciation;
        case EBLEvent.AlarmIsolated:
          return Resources.E_AlarmIsolated;
        case EBLEvent.AlarmSmokeWarning:
          return Resources.E_AlarmSmokeWarning;
        case EBLEvent.AlarmDelayed:
          return Resources.E_AlarmDelayed;
        // This includes every fault and LED event that the InitConvert tables produce, so those
        // events need text from somewhere else.
        default:
          return Resources.IDS_UnknownEvent;
      }
    }

    /// <summary>
    /// Builds every lookup table once. The null check on s_BoardTypes is the only guard, so
    /// s_BoardTypes must stay the first table assigned. Nothing here locks, so concurrent first
    /// calls can each build the tables. Every GetWelnetec*, GetAlarmG3StatusValue and GetProtBoardType
    /// call depends on this having run first; otherwise the table is null and the lookup throws.
    /// </summary>
    public static void InitConvert()
    {
      if (EBLConvert.s_BoardTypes != null)
        return;
      // Collection initializers call Add, so a duplicated key in any table below throws
      // ArgumentException. s_BoardTypes is already assigned by then, so later calls return early
      // and every table after the failing one stays null.
      EBLConvert.s_BoardTypes = new Dictionary<ExpansionBoardType, EBLNodeType>()
      {
        {
          ExpansionBoardType.DET8,
          EBLNodeType.ExpBoardDET8_1580
        },
        {
          ExpansionBoardType.RE8,
          EBLNodeType.ExpBoardRE8_1581
        },
        {
          ExpansionBoardType.FBP,
          EBLNodeType.ExpBoardFBP_1582
        },
        {
          ExpansionBoardType.GFBP,
          EBLNodeType.ExpBoardGFBP_1583
        },
        {
          ExpansionBoardType.BS4,
          EBLNodeType.ExpBoardBS4_1584
        },
        {
          ExpansionBoardType.AT15_87,
          EBLNodeType.ExpBoardFBP_1587
        },
        {
          ExpansionBoardType.SINGLE_INPUT_GROUPED_OUTPUT,
          EBLNodeType.ExpBoard8ZONE_4580
        },
        {
          ExpansionBoardType.SINGLE_INPUT_PER_ZONE,
          EBLNodeType.ExpBoard8REL_4581
        },
        {
          ExpansionBoardType.IO8_8580,
          EBLNodeType.ExpBoardMatrixIO_4582
        },
        {
          ExpansionBoardType.IO16_16582,
          EBLNodeType.ExpBoardIO_4583
        }
      };
      // To add an LED, put one entry here with a new EBLEvent; GetWelnetecLED needs no other
      // change.
      EBLConvert.s_LEDs = new Dictionary<LEDStatusFlags, EBLEvent>()
      {
        {
          LEDStatusFlags.Ventilation,
          EBLEvent.LEDVentilationActive
        },
        {
          LEDStatusFlags.Extinguisher,
          EBLEvent.LEDExtinguisherActive
        },
        {
          LEDStatusFlags.ExtinguisherDisabled,
          EBLEvent.LEDExtinguisherDisabled
        },
        {
          LEDStatusFlags.ATR,
          EBLEvent.LEDATRActive
        },
        {
          LEDStatusFlags.ATRDisabled,
          EBLEvent.LEDATRDisabled
        },
        {
          LEDStatusFlags.FTR_Disabled,
          EBLEvent.LEDFTRDisabled
        },
        {
          LEDStatusFlags.GeneralFault,
          EBLEvent.LEDGeneralFault
        },
        {
          LEDStatusFlags.PowerSupplyFault,
          EBLEvent.LEDPowerSupplyFault
        },
        {
          LEDStatusFlags.FaultSignal,
          EBLEvent.LEDFaultSignal
        },
        {
          LEDStatusFlags.AlarmDevicesFault,
          EBLEvent.LEDAlarmDevicesFault
        },
        {
          LEDStatusFlags.AlarmDevices_Disabled,
          EBLEvent.LEDAlarmDevicesDisabled
        },
        {
          LEDStatusFlags.AlarmDevicesOff,
          EBLEvent.LEDAlarmDevicesOff
        },
        {
          LEDStatusFlags.Fire,
          EBLEvent.LEDFire
        },
        {
          LEDStatusFlags.AlarmsQueued,
          EBLEvent.LEDAlarmsQueued
        },
        {
          LEDStatusFlags.EncapsulatedAlarm,
          EBLEvent.LEDEncapsulatedAlarm
        },
        {
          LEDStatusFlags.GeneralDisabled,
          EBLEvent.LEDGeneralDisabled
        },
        {
          LEDStatusFlags.TestMode,
          EBLEvent.LEDTestMode
        },
        {
          LEDStatusFlags.Door_Open,
          EBLEvent.LEDDoorOpen
        },
        {
          LEDStatusFlags.ServiceSignal,
          EBLEvent.LEDServiceSignal
        },
        {
          LEDStatusFlags.AlertAnnunciation,
          EBLEvent.LEDAlertAnnunciation
        }
      };
      // Codes may share events here. The no-reply, wrong-type, general and aspect events are also
      // the targets of the two-alarm-point table below.
      EBLConvert.s_LoopUnits = new Dictionary<EBLLoopUnitFaultType, EBLEvent>()
      {
        {
          EBLLoopUnitFaultType.LU_NANLU,
          EBLEvent.LoopUnitAlarmInputFault
        },
        {
          EBLLoopUnitFaultType.LU_2235ID,
          EBLEvent.LoopUnit2235IdFault
        },
        {
          EBLLoopUnitFaultType.LU_NANO,
          EBLEvent.LoopUnitAspectNotCalibratedFault
        },
        {
          EBLLoopUnitFaultType.LU_BL,
          EBLEvent.LoopUnitBatteryFault
        },
        {
          EBLLoopUnitFaultType.LU_CL,
          EBLEvent.ChargeFault
        },
        {
          EBLLoopUnitFaultType.LU_NAGOLU,
          EBLEvent.LoopUnitDetectorRemovedFault
        },
        {
          EBLLoopUnitFaultType.LU_DAL,
          EBLEvent.LoopUnitDoubleAddressFault
        },
        {
          EBLLoopUnitFaultType.LU_EL,
          EBLEvent.LoopUnitEarthFault
        },
        {
          EBLLoopUnitFaultType.LU_FL,
          EBLEvent.LoopUnitFuseFault
        },
        {
          EBLLoopUnitFaultType.LU_GAL,
          EBLEvent.LoopUnitGeneralAspectFault
        },
        {
          EBLLoopUnitFaultType.LU_GGI,
          EBLEvent.LoopUnitGeneralInputLoopUnitFault
        },
        {
          EBLLoopUnitFaultType.LU_GFLU,
          EBLEvent.LoopUnitGeneralFault
        },
        {
          EBLLoopUnitFaultType.LU_GFLUOLD,
          EBLEvent.LoopUnitGeneralFault
        },
        {
          EBLLoopUnitFaultType.LU_TLU,
          EBLEvent.LoopUnitWrongTypeFault
        },
        {
          EBLLoopUnitFaultType.LU_LVLU,
          EBLEvent.LoopUnitLowVoltageFault
        },
        {
          EBLLoopUnitFaultType.LU_ML,
          EBLEvent.LoopUnitMainsFault
        },
        {
          EBLLoopUnitFaultType.LU_NRLU,
          EBLEvent.LoopUnitNoReplyFault
        },
        {
          EBLLoopUnitFaultType.LU_GGO,
          EBLEvent.LoopUnitOutputLoopUnitFault
        },
        {
          EBLLoopUnitFaultType.LU_OC,
          EBLEvent.LoopUnitPowerOutFault
        },
        {
          EBLLoopUnitFaultType.LU_WIJLU,
          EBLEvent.LoopUnitWrongALFAIdLoopUnitFault
        },
        {
          EBLLoopUnitFaultType.LU_LBC,
          EBLEvent.LoopUnitLowBatteryCapacityFault
        },
        {
          EBLLoopUnitFaultType.LU_TempComp,
          EBLEvent.LoopUnitTemperatureLoopUnitFault
        }
      };
      EBLConvert.s_TwoAlarmPointLoopUnits = new Dictionary<EBLTwoAlarmPointsLoopUnitFaultType, EBLEvent>()
      {
        {
          EBLTwoAlarmPointsLoopUnitFaultType.LU_NoReply,
          EBLEvent.LoopUnitNoReplyFault
        },
        {
          EBLTwoAlarmPointsLoopUnitFaultType.LU_WrongType,
          EBLEvent.LoopUnitWrongTypeFault
        },
        {
          EBLTwoAlarmPointsLoopUnitFaultType.LU_GeneralFault,
          EBLEvent.LoopUnitGeneralFault
        },
        {
          EBLTwoAlarmPointsLoopUnitFaultType.LU_GeneralAspectFault,
          EBLEvent.LoopUnitGeneralAspectFault
        },
        {
          EBLTwoAlarmPointsLoopUnitFaultType.LU_AspectNotCalibrated,
          EBLEvent.LoopUnitAspectNotCalibratedFault
        }
      };
      // Both loop tables must list the same code names with the same events, so that the two panel
      // generations report a shared loop fault the same way.
      EBLConvert.s_EBLLoopFaults = new Dictionary<EBLLoopFaultType, EBLEvent>()
      {
        {
          EBLLoopFaultType.LoopLCMixed,
          EBLEvent.LoopLCMixedFault
        },
        {
          EBLLoopFaultType.LoopFuse,
          EBLEvent.LoopFuseFault
        },
        {
          EBLLoopFaultType.LoopCutOff,
          EBLEvent.LoopCutOffFault
        },
        {
          EBLLoopFaultType.LoopSeveral,
          EBLEvent.LoopSeveralFault
        },
        {
          EBLLoopFaultType.LoopShortCircuit,
          EBLEvent.LoopShortCircuitFault
        },
        {
          EBLLoopFaultType.LoopShortCircuitInternal,
          EBLEvent.LoopShortCircuitInternalFault
        },
        {
          EBLLoopFaultType.LoopHighCurrent,
          EBLEvent.LoopHighCurrentFault
        },
        {
          EBLLoopFaultType.LoopHighResistant,
          EBLEvent.LoopHighResistantFault
        }
      };
      EBLConvert.s_EBL512LoopFaults = new Dictionary<EBL512LoopFaultType, EBLEvent>()
      {
        {
          EBL512LoopFaultType.LoopAlarmInput,
          EBLEvent.LoopAlarmInputFault
        },
        {
          EBL512LoopFaultType.LoopLCMixed,
          EBLEvent.LoopLCMixedFault
        },
        {
          EBL512LoopFaultType.LoopInputFault,
          EBLEvent.InputFault
        },
        {
          EBL512LoopFaultType.LoopFuse,
          EBLEvent.LoopFuseFault
        },
        {
          EBL512LoopFaultType.LoopGeneralFault,
          EBLEvent.LoopGeneralFault
        },
        {
          EBL512LoopFaultType.LoopHighCurrent,
          EBLEvent.LoopHighCurrentFault
        },
        {
          EBL512LoopFaultType.LoopSeveral,
          EBLEvent.LoopSeveralFault
        },
        {
          EBL512LoopFaultType.LoopCutOff,
          EBLEvent.LoopCutOffFault
        },
        {
          EBL512LoopFaultType.LoopShortCircuit,
          EBLEvent.LoopShortCircuitFault
        },
        {
          EBL512LoopFaultType.LoopShortCircuitInternal,
          EBLEvent.LoopShortCircuitInternalFault
        },
        {
          EBL512LoopFaultType.LoopShortCircuitIsolator,
          EBLEvent.LoopShortCircuitIsolatorFault
        }
      };
      // FBP_CommErr and FBP_SSDError produce the same events as the display unit communication and
      // SSD faults in s_DisplayUnitFaults.
      EBLConvert.s_FireBrigadePanels = new Dictionary<FireBrigadePanelFault, EBLEvent>()
      {
        {
          FireBrigadePanelFault.FBP_CommErr,
          EBLEvent.DisplayUnitCommFault
        },
        {
          FireBrigadePanelFault.FBP_FCError,
          EBLEvent.FanControlGeneralFault
        },
        {
          FireBrigadePanelFault.FBP_SSDError,
          EBLEvent.DisplayUnitSSDFault
        }
      };
      // The EBL512 expansion board table at the end reuses all five of these events.
      EBLConvert.s_ExpBoards = new Dictionary<EBLExpansionBoardFault, EBLEvent>()
      {
        {
          EBLExpansionBoardFault.EB_Ext,
          EBLEvent.ExpBoardExtinguisherFault
        },
        {
          EBLExpansionBoardFault.EB_ExtW,
          EBLEvent.ExpBoardExtinguisherWireFault
        },
        {
          EBLExpansionBoardFault.EB_FL,
          EBLEvent.ExpBoardFuseFault
        },
        {
          EBLExpansionBoardFault.EB_GF,
          EBLEvent.ExpBoardGeneralFault
        },
        {
          EBLExpansionBoardFault.EB_HV,
          EBLEvent.ExpBoardHighVoltageFault
        }
      };
      // The NMAST general fault shares ExpBoardGeneralFault with the other expansion board tables.
      // No-reply and wrong-type have NMAST-specific events.
      EBLConvert.s_NMASTExpBoards = new Dictionary<EBLNMASTExpansionBoardFaultType, EBLEvent>()
      {
        {
          EBLNMASTExpansionBoardFaultType.EB_GeneralFault,
          EBLEvent.ExpBoardGeneralFault
        },
        {
          EBLNMASTExpansionBoardFaultType.EB_NRLU,
          EBLEvent.NMASTExpansionBoardNoReplyFault
        },
        {
          EBLNMASTExpansionBoardFaultType.EB_TLU,
          EBLEvent.NMASTExpansionBoardWrongTypeFault
        }
      };
      // CU_EXT and CU_FL both give ControlUnitExternalFuseFault, and CU_CL gives the shared
      // ChargeFault. Every other control unit code has its own event.
      EBLConvert.s_ControlUnits = new Dictionary<EBLControlUnitFaultType, EBLEvent>()
      {
        {
          EBLControlUnitFaultType.CU_ATRFL,
          EBLEvent.ControlUnitATRFuseFault
        },
        {
          EBLControlUnitFaultType.CU_BAT,
          EBLEvent.ControlUnitNoBattery
        },
        {
          EBLControlUnitFaultType.CU_Board1590,
          EBLEvent.ControlUnitBoard1590Fault
        },
        {
          EBLControlUnitFaultType.CU_CL,
          EBLEvent.ChargeFault
        },
        {
          EBLControlUnitFaultType.CU_EBP,
          EBLEvent.ControlUnitEarthPlusFault
        },
        {
          EBLControlUnitFaultType.CU_EBN,
          EBLEvent.ControlUnitEarthMinusFault
        },
        {
          EBLControlUnitFaultType.CU_EXT,
          EBLEvent.ControlUnitExternalFuseFault
        },
        {
          EBLControlUnitFaultType.CU_EXTBatDelSup,
          EBLEvent.ControlUnitExternalPowerSupplyDelayedBatteryFaultInput
        },
        {
          EBLControlUnitFaultType.CU_EXTMainsDelSup,
          EBLEvent.ControlUnitExternalPowerSupplyDelayedMainsFaultInput
        },
        {
          EBLControlUnitFaultType.CU_EXTPWS,
          EBLEvent.ControlUnitExternalPWSFault
        },
        {
          EBLControlUnitFaultType.CU_FL,
          EBLEvent.ControlUnitExternalFuseFault
        },
        {
          EBLControlUnitFaultType.CU_ExtSys,
          EBLEvent.ControlUnitExtinguishingSystemFault
        },
        {
          EBLControlUnitFaultType.CU_FWRE,
          EBLEvent.ControlUnitFaultWarningRoutingEquipmentFault
        },
        {
          EBLControlUnitFaultType.CU_FBS,
          EBLEvent.ControlUnitFBSilenceSwitchFault
        },
        {
          EBLControlUnitFaultType.CU_HCur,
          EBLEvent.ControlUnitHighCurrentFault
        },
        {
          EBLControlUnitFaultType.CU_LBC,
          EBLEvent.ControlUnitLowBatteryCapacityFault
        },
        {
          EBLControlUnitFaultType.CU_LMP,
          EBLEvent.ControlUnitLowMainPWSFault
        },
        {
          EBLControlUnitFaultType.CU_LSV,
          EBLEvent.ControlUnitLowSystemVoltage
        },
        {
          EBLControlUnitFaultType.CU_ML,
          EBLEvent.ControlUnitMainsFault
        },
        {
          EBLControlUnitFaultType.CU_MMICRC,
          EBLEvent.ControlUnitMMICRCFault
        },
        {
          EBLControlUnitFaultType.CU_NCEBT,
          EBLEvent.ControlUnitNoConnectionWithEBLTalkFault
        },
        {
          EBLControlUnitFaultType.CU_NCMMI,
          EBLEvent.ControlUnitNoConnectionWithMMIFault
        },
        {
          EBLControlUnitFaultType.CU_PChk,
          EBLEvent.ControlUnitPoolChecksumFault
        },
        {
          EBLControlUnitFaultType.CU_PRN,
          EBLEvent.ControlUnitPrinterFault
        },
        {
          EBLControlUnitFaultType.CU_PSSD,
          EBLEvent.ControlUnitProductionSSDFault
        },
        {
          EBLControlUnitFaultType.CU_ProgDamage,
          EBLEvent.ControlUnitProgramFault
        },
        {
          EBLControlUnitFaultType.CU_RFL,
          EBLEvent.ControlUnitRestartFault
        },
        {
          EBLControlUnitFaultType.CU_RTCRAM,
          EBLEvent.ControlUnitRTCRAMFault
        },
        {
          EBLControlUnitFaultType.CU_Board1590II,
          EBLEvent.ControlUnitSecondBoard1590Fault
        },
        {
          EBLControlUnitFaultType.CU_SSDRAM,
          EBLEvent.ControlUnitSSDRAMFault
        },
        {
          EBLControlUnitFaultType.CU_SSDROM,
          EBLEvent.ControlUnitSSDROMFault
        },
        {
          EBLControlUnitFaultType.CU_TempS,
          EBLEvent.ControlUnitTemperatureSensorFault
        },
        {
          EBLControlUnitFaultType.CU_TLON,
          EBLEvent.ControlUnitTLONAckFault
        },
        {
          EBLControlUnitFaultType.CU_NetworkCablesMixed,
          EBLEvent.ControlUnitNetworkCablesMixedFault
        },
        {
          EBLControlUnitFaultType.CU_DuCablesMixed,
          EBLEvent.ControlUnitDisplayUnitCablesMixedFault
        },
        {
          EBLControlUnitFaultType.CU_PriLowPerformance,
          EBLEvent.ControlUnitLowPerformancePrimaryNetwork
        },
        {
          EBLControlUnitFaultType.CU_SecLowPerformance,
          EBLEvent.ControlUnitLowPerformanceSecondaryNetwork
        },
        {
          EBLControlUnitFaultType.CU_PrimaryJumpedWrongContacts,
          EBLEvent.ControlUnitWrongPrimaryNetworkConnections
        },
        {
          EBLControlUnitFaultType.CU_SecondaryJumpedWrongContacts,
          EBLEvent.ControlUnitWrongSecondaryNetworkConnections
        }
      };
      // Unlike the NMAST table, the IO matrix general fault has its own event and does not reuse
      // ExpBoardGeneralFault.
      EBLConvert.s_IOMatrixes = new Dictionary<EBLIOMatrixBoardFaultType, EBLEvent>()
      {
        {
          EBLIOMatrixBoardFaultType.IO_GeneralFault,
          EBLEvent.IOMatrixGeneralFault
        },
        {
          EBLIOMatrixBoardFaultType.IO_NRLU,
          EBLEvent.IOMatrixNoReplyFault
        },
        {
          EBLIOMatrixBoardFaultType.IO_TLU,
          EBLEvent.IOMatrixWrongTypeFault
        }
      };
      // Only Fire, Preansation, HighHeat and HeavySmoke give a status other than Normal, and
      // HighHeat and HeavySmoke both give HeavyAlarm. Test, delayed, quiet, isolated, dependant
      // and annunciation states all count as Normal, even though GetG3AlarmStatusName gives each
      // of them its own text.
      EBLConvert.s_AlarmG3StatusValues = new Dictionary<EBLG3AlarmState, AlarmStatusValue>()
      {
        {
          EBLG3AlarmState.Fire,
          AlarmStatusValue.Alarm
        },
        {
          EBLG3AlarmState.Preansation,
          AlarmStatusValue.PreWarning
        },
        {
          EBLG3AlarmState.HighHeat,
          AlarmStatusValue.HeavyAlarm
        },
        {
          EBLG3AlarmState.Dependant,
          AlarmStatusValue.Normal
        },
        {
          EBLG3AlarmState.AlertAnnunciationAcknowledge,
          AlarmStatusValue.Normal
        },
        {
          EBLG3AlarmState.AlertAnnunciation,
          AlarmStatusValue.Normal
        },
        {
          EBLG3AlarmState.TestAlarmFromMenu,
          AlarmStatusValue.Normal
        },
        {
          EBLG3AlarmState.TestAlarm,
          AlarmStatusValue.Normal
        },
        {
          EBLG3AlarmState.Delayed,
          AlarmStatusValue.Normal
        },
        {
          EBLG3AlarmState.Quiet,
          AlarmStatusValue.Normal
        },
        {
          EBLG3AlarmState.Isolated,
          AlarmStatusValue.Normal
        },
        {
          EBLG3AlarmState.HeavySmoke,
          AlarmStatusValue.HeavyAlarm
        }
      };
      // Codes come in groups: the unsuffixed codes and the 12, 23 and 79 groups. Each group folds
      // onto the same seven events, which are communication, communication primary, communication
      // secondary, general, SSD, supply primary and supply secondary. In the 79 group, DU_K10 and
      // DU_SSDError_79 both give the SSD event, and battery and mains map to supply primary and
      // supply secondary.
      EBLConvert.s_DisplayUnitFaults = new Dictionary<EBLDUFaultType, EBLEvent>()
      {
        {
          EBLDUFaultType.DU_WrongMode1,
          EBLEvent.DisplayUnitCommFault
        },
        {
          EBLDUFaultType.DU_WrongMode456CommPri,
          EBLEvent.DisplayUnitCommPriFault
        },
        {
          EBLDUFaultType.DU_WrongMode456CommSec,
          EBLEvent.DisplayUnitCommSecFault
        },
        {
          EBLDUFaultType.DU_WrongType1,
          EBLEvent.DisplayUnitGeneralFault
        },
        {
          EBLDUFaultType.DU_SSD_Panel0,
          EBLEvent.DisplayUnitSSDFault
        },
        {
          EBLDUFaultType.DU_SupplyPrimary,
          EBLEvent.DisplayUnitSupplyPriFault
        },
        {
          EBLDUFaultType.DU_SupplySecondary,
          EBLEvent.DisplayUnitSupplySecFault
        },
        {
          EBLDUFaultType.DU_Comm_Error_12,
          EBLEvent.DisplayUnitCommFault
        },
        {
          EBLDUFaultType.DU_WrongMode12Comm_Pri,
          EBLEvent.DisplayUnitCommPriFault
        },
        {
          EBLDUFaultType.DU_WrongMode12Comm_Sec,
          EBLEvent.DisplayUnitCommSecFault
        },
        {
          EBLDUFaultType.DU_WrongType12,
          EBLEvent.DisplayUnitGeneralFault
        },
        {
          EBLDUFaultType.DU_SSD_Panel,
          EBLEvent.DisplayUnitSSDFault
        },
        {
          EBLDUFaultType.DU_Supply_Panel12_Pri,
          EBLEvent.DisplayUnitSupplyPriFault
        },
        {
          EBLDUFaultType.DU_Supply_Panel12_Sec,
          EBLEvent.DisplayUnitSupplySecFault
        },
        {
          EBLDUFaultType.DU_Comm_Error_23,
          EBLEvent.DisplayUnitCommFault
        },
        {
          EBLDUFaultType.DU_WrongMode23Comm_Pri,
          EBLEvent.DisplayUnitCommPriFault
        },
        {
          EBLDUFaultType.DU_WrongMode23Comm_Sec,
          EBLEvent.DisplayUnitCommSecFault
        },
        {
          EBLDUFaultType.DU_WrongType3,
          EBLEvent.DisplayUnitGeneralFault
        },
        {
          EBLDUFaultType.DU_SSD_Panel_23,
          EBLEvent.DisplayUnitSSDFault
        },
        {
          EBLDUFaultType.DU_Supply_Panel23_Pri,
          EBLEvent.DisplayUnitSupplyPriFault
        },
        {
          EBLDUFaultType.DU_Supply_Panel23_Sec,
          EBLEvent.DisplayUnitSupplySecFault
        },
        {
          EBLDUFaultType.DU_Comm_Error_79,
          EBLEvent.DisplayUnitCommFault
        },
        {
          EBLDUFaultType.DU_WrongMode456_Comm_Error_79,
          EBLEvent.DisplayUnitCommPriFault
        },
        {
          EBLDUFaultType.DU_WrongMode456_Comm_Error_79_Sec,
          EBLEvent.DisplayUnitCommSecFault
        },
        {
          EBLDUFaultType.DU_WrongType_79,
          EBLEvent.DisplayUnitGeneralFault
        },
        {
          EBLDUFaultType.DU_K10,
          EBLEvent.DisplayUnitSSDFault
        },
        {
          EBLDUFaultType.DU_SSDError_79,
          EBLEvent.DisplayUnitSSDFault
        },
        {
          EBLDUFaultType.DU_SupplyBattery_79,
          EBLEvent.DisplayUnitSupplyPriFault
        },
        {
          EBLDUFaultType.DU_SupplyMains_79,
          EBLEvent.DisplayUnitSupplySecFault
        }
      };
      // Nine codes reduced to three events. The other display unit table has a primary/secondary
      // split for communication and supply, and this one has no such split.
      EBLConvert.s_1587DisplayUnitFaults = new Dictionary<EBL1587DUFaultType, EBLEvent>()
      {
        {
          EBL1587DUFaultType.DU_WrongMode123,
          EBLEvent.DisplayUnitCommFault
        },
        {
          EBL1587DUFaultType.DU_WrongType123,
          EBLEvent.DisplayUnitGeneralFault
        },
        {
          EBL1587DUFaultType.DU_SSD_Panel123,
          EBLEvent.DisplayUnitSSDFault
        },
        {
          EBL1587DUFaultType.DU_WrongMode456,
          EBLEvent.DisplayUnitCommFault
        },
        {
          EBL1587DUFaultType.DU_WrongType456,
          EBLEvent.DisplayUnitGeneralFault
        },
        {
          EBL1587DUFaultType.DU_SSD_Panel456,
          EBLEvent.DisplayUnitSSDFault
        },
        {
          EBL1587DUFaultType.DU_WrongMode789,
          EBLEvent.DisplayUnitCommFault
        },
        {
          EBL1587DUFaultType.DU_WrongType789,
          EBLEvent.DisplayUnitGeneralFault
        },
        {
          EBL1587DUFaultType.DU_SSD_Panel789,
          EBLEvent.DisplayUnitSSDFault
        }
      };
      // Thirteen codes reduced to five events, so the event no longer says which fuse or which
      // board raised the fault. GetBoardTypeFromFaultType recovers the board type from the same
      // code.
      EBLConvert.s_EBL512ExpansionBoardFaults = new Dictionary<EBL512ExpansionBoardFaultType, EBLEvent>()
      {
        {
          EBL512ExpansionBoardFaultType.BS4_Fuse1Fault,
          EBLEvent.ExpBoardFuseFault
        },
        {
          EBL512ExpansionBoardFaultType.BS4_GeneralFault,
          EBLEvent.ExpBoardGeneralFault
        },
        {
          EBL512ExpansionBoardFaultType.Board1582_1583_HighVoltageFault,
          EBLEvent.ExpBoardHighVoltageFault
        },
        {
          EBL512ExpansionBoardFaultType.Board1580_1581_Fuse1Fault,
          EBLEvent.ExpBoardFuseFault
        },
        {
          EBL512ExpansionBoardFaultType.Board1580_1581_GeneralFault,
          EBLEvent.ExpBoardGeneralFault
        },
        {
          EBL512ExpansionBoardFaultType.Board1582_1583_Fuse1Fault,
          EBLEvent.ExpBoardFuseFault
        },
        {
          EBL512ExpansionBoardFaultType.Board1582_1583_GeneralFault,
          EBLEvent.ExpBoardGeneralFault
        },
        {
          EBL512ExpansionBoardFaultType.Board1582_1583_Fuse2Fault,
          EBLEvent.ExpBoardFuseFault
        },
        {
          EBL512ExpansionBoardFaultType.Board1582_1583_PowerInFault,
          EBLEvent.ExpBoardGeneralFault
        },
        {
          EBL512ExpansionBoardFaultType.w192Ext_Fuse1Fault,
          EBLEvent.ExpBoardExtinguisherFault
        },
        {
          EBL512ExpansionBoardFaultType.w192Ext_Fuse2Fault,
          EBLEvent.ExpBoardExtinguisherWireFault
        },
        {
          EBL512ExpansionBoardFaultType.w192Ext_WiringFault,
          EBLEvent.ExpBoardGeneralFault
        },
        {
          EBL512ExpansionBoardFaultType.w192Ext_GeneralFault,
          EBLEvent.ExpBoardGeneralFault
        }
      };
    }

    /// <summary>
    /// Uses the indexer, so a state that is missing from s_AlarmG3StatusValues throws
    /// KeyNotFoundException. For example, HeavySmoke gives HeavyAlarm and Quiet gives Normal.
    /// </summary>
    public static AlarmStatusValue GetAlarmG3StatusValue(EBLG3AlarmState eAlarmState) => EBLConvert.s_AlarmG3StatusValues[eAlarmState];

    /// <summary>
    /// Turns a board's address within its own type into one shared range by adding a fixed offset:
    /// DET8 0, RE8 8, GFBP 16, FBP 24, BS4 32, AT15_87 40. For example, FBP board 5 becomes 29 and
    /// GFBP board 5 becomes 21, because FBP lies above GFBP even though it comes first in the
    /// switch. No range is checked.
    /// </summary>
    public static int GetWelnetecBoardAddress(
      ExpansionBoardType eProtType,
      int iAddress)
    {
      switch (eProtType)
      {
        case ExpansionBoardType.DET8:
          return iAddress;
        case ExpansionBoardType.RE8:
          return iAddress + 8;
        case ExpansionBoardType.FBP:
          return iAddress + 24;
        case ExpansionBoardType.GFBP:
          return iAddress + 16;
        case ExpansionBoardType.BS4:
          return iAddress + 32;
        case ExpansionBoardType.AT15_87:
          return iAddress + 40;
        // The two SINGLE_INPUT types and both IO types take this branch and keep their address.
        // This matches GetProtBoardAddress, which returns the address unchanged for their node
        // types.
        default:
          return iAddress;
      }
    }

    /// <summary>
    /// This is the inverse of GetWelnetecBoardAddress, and the offsets must stay equal pairwise: RE8 8,
    /// GFBP 16, FBP 24, BS4 32, 1587 40. For example, node address 34 on a BS4_1584 node gives
    /// panel address 2. Nothing checks the range, so an address below the offset yields a negative
    /// result.
    /// </summary>
    public static int GetProtBoardAddress(
      EBLNodeType eProtType,
      int iAddress)
    {
      switch (eProtType)
      {
        case EBLNodeType.ExpBoardDET8_1580:
        case EBLNodeType.ExpBoard8ZONE_4580:
        case EBLNodeType.ExpBoard8REL_4581:
        case EBLNodeType.ExpBoardIO_4583:
        case EBLNodeType.ExpBoardMatrixIO_4582:
          return iAddress;
        case EBLNodeType.ExpBoardRE8_1581:
          return iAddress - 8;
        case EBLNodeType.ExpBoardFBP_1582:
          return iAddress - 24;
        case EBLNodeType.ExpBoardGFBP_1583:
          return iAddress - 16;
        case EBLNodeType.ExpBoardBS4_1584:
          return iAddress - 32;
        case EBLNodeType.ExpBoardFBP_1587:
          return iAddress - 40;
        // Node types that are not expansion boards also come back unchanged, so passing a device
        // node type never throws here.
        default:
          return iAddress;
      }
    }

    /// <summary>
    /// Each of the ten ExpansionBoardType keys added in InitConvert resolves; any other value
    /// throws KeyNotFoundException.
    /// </summary>
    public static EBLNodeType GetWelnetecBoardType(ExpansionBoardType eProtType) => EBLConvert.s_BoardTypes[eProtType];

    /// <summary>
    /// Reverse of GetWelnetecBoardType, done by a linear scan of the ten pairs. The values are all
    /// distinct, so the first match is the only one and the dictionary's enumeration order cannot
    /// change the result.
    /// </summary>
    public static ExpansionBoardType GetProtBoardType(EBLNodeType eWelnetecType)
    {
      // If InitConvert has not run, enumerating the null table throws NullReferenceException
      // before any comparison is made.
      foreach (KeyValuePair<ExpansionBoardType, EBLNodeType> sBoardType in EBLConvert.s_BoardTypes)
      {
        if (sBoardType.Value == eWelnetecType)
          return sBoardType.Key;
      }
      // Reached for every node type that is not one of the ten board node types. The plain
      // Exception message does not include the value that failed.
      throw new Exception("Unhandled BoardType");
    }

    /// <summary>
    /// Gives the board type that belongs to an EBL512 expansion board fault code. It covers the
    /// same thirteen codes as s_EBL512ExpansionBoardFaults, so every code that has an event also
    /// has a board type. For example, w192Ext_GeneralFault gives RE8, which GetWelnetecBoardType
    /// turns into ExpBoardRE8_1581 and GetWelnetecBoardAddress offsets by 8.
    /// </summary>
    public static ExpansionBoardType GetBoardTypeFromFaultType(
      EBL512ExpansionBoardFaultType eFault)
    {
      switch (eFault)
      {
        case EBL512ExpansionBoardFaultType.BS4_GeneralFault:
        case EBL512ExpansionBoardFaultType.BS4_Fuse1Fault:
        case EBL512ExpansionBoardFaultType.Board1582_1583_HighVoltageFault:
          return ExpansionBoardType.BS4;
        case EBL512ExpansionBoardFaultType.Board1580_1581_Fuse1Fault:
        case EBL512ExpansionBoardFaultType.Board1580_1581_GeneralFault:
          return ExpansionBoardType.DET8;
        case EBL512ExpansionBoardFaultType.Board1582_1583_GeneralFault:
        case EBL512ExpansionBoardFaultType.Board1582_1583_Fuse1Fault:
          return ExpansionBoardType.FBP;
        case EBL512ExpansionBoardFaultType.Board1582_1583_PowerInFault:
        case EBL512ExpansionBoardFaultType.Board1582_1583_Fuse2Fault:
          return ExpansionBoardType.AT15_87;
        case EBL512ExpansionBoardFaultType.w192Ext_WiringFault:
        case EBL512ExpansionBoardFaultType.w192Ext_Fuse1Fault:
        case EBL512ExpansionBoardFaultType.w192Ext_Fuse2Fault:
          return ExpansionBoardType.GFBP;
        case EBL512ExpansionBoardFaultType.w192Ext_GeneralFault:
          return ExpansionBoardType.RE8;
        // An unlisted code throws a plain Exception rather than falling back to a board type.
        default:
          throw new Exception("Unhandled EBL512ExpansionBoardFaultType to BoardType");
      }
    }

    /// <summary>
    /// Each GetWelnetecFault overload indexes its table directly, so a code not listed in InitConvert
    /// throws KeyNotFoundException instead of falling back to a default. New protocol codes need a
    /// table entry. Several codes may share one event, for example both general-fault codes of the
    /// loop-unit table.
    /// </summary>
    public static EBLEvent GetWelnetecFault(EBL512ExpansionBoardFaultType eFault) => EBLConvert.s_EBL512ExpansionBoardFaults[eFault];

    /// <summary>
    /// Display unit codes from every panel group resolve to one of the seven shared display unit
    /// events.
    /// </summary>
    public static EBLEvent GetWelnetecFault(EBLDUFaultType eFault) => EBLConvert.s_DisplayUnitFaults[eFault];

    public static EBLEvent GetWelnetecFault(EBL1587DUFaultType eFault) => EBLConvert.s_1587DisplayUnitFaults[eFault];

    /// <summary>
    /// The caller must split combined LED bits into single flags before this lookup.
    /// </summary>
    public static EBLEvent GetWelnetecLED(LEDStatusFlags eStatus) => EBLConvert.s_LEDs[eStatus];

    public static EBLEvent GetWelnetecFault(EBLLoopUnitFaultType eFault) => EBLConvert.s_LoopUnits[eFault];

    /// <summary>
    /// Returns the same events as the loop unit overload, so a caller that needs to know the unit
    /// kind must keep the fault code.
    /// </summary>
    public static EBLEvent GetWelnetecFault(EBLTwoAlarmPointsLoopUnitFaultType eFault) => EBLConvert.s_TwoAlarmPointLoopUnits[eFault];

    public static EBLEvent GetWelnetecFault(EBLIOMatrixBoardFaultType eFault) => EBLConvert.s_IOMatrixes[eFault];

    public static EBLEvent GetWelnetecFault(EBL512LoopFaultType eLoopFault) => EBLConvert.s_EBL512LoopFaults[eLoopFault];

    public static EBLEvent GetWelnetecFault(EBLLoopFaultType eLoopFault) => EBLConvert.s_EBLLoopFaults[eLoopFault];

    public static EBLEvent GetWelnetecFault(FireBrigadePanelFault eFault) => EBLConvert.s_FireBrigadePanels[eFault];

    public static EBLEvent GetWelnetecFault(EBLExpansionBoardFault eFault) => EBLConvert.s_ExpBoards[eFault];

    public static EBLEvent GetWelnetecFault(EBLNMASTExpansionBoardFaultType eFault) => EBLConvert.s_NMASTExpBoards[eFault];

    public static EBLEvent GetWelnetecFault(EBLControlUnitFaultType eFault) => EBLConvert.s_ControlUnits[eFault];

    /// <summary>
    /// Maps a disabled output type to its event. ControlNeutral has no case here, so it throws,
    /// unlike GetWelnetecNodeTypeByBlockDeviceType.
    /// </summary>
    public static EBLEvent GetWelnetecEvent(EBLG3OutputType eDeviceType)
    {
      switch (eDeviceType)
      {
        case EBLG3OutputType.AlarmDevice:
          return EBLEvent.HasAlarmDevicesDisabled;
        case EBLG3OutputType.FireAlarmTransmitter:
          return EBLEvent.HasATRsDisabled;
        case EBLG3OutputType.Control:
          return EBLEvent.HasControlsDisabled;
        case EBLG3OutputType.Extinguishing:
          return EBLEvent.HasExtinguishersDisabled;
        case EBLG3OutputType.FaultlAlarmTransmitter:
          return EBLEvent.HasFTRsDisabled;
        case EBLG3OutputType.Interlocking:
          return EBLEvent.HasInterlockingsDisabled;
        case EBLG3OutputType.FireVentilation:
          return EBLEvent.HasVentilationsDisabled;
        case EBLG3OutputType.AlarmDeviceForEvacuation:
          return EBLEvent.HasAlarmDeviceForEvacuationDisabled;
        default:
          throw new Exception("Unhandled BlockDeviceType");
      }
    }

    /// <summary>
    /// Returns the node type for an output type, or null for ControlNeutral, which has no node
    /// type. Callers must check HasValue before they use the result; values that are not listed
    /// throw.
    /// </summary>
    public static EBLNodeType? GetWelnetecNodeTypeByBlockDeviceType(EBLG3OutputType eDeviceType)
    {
      switch (eDeviceType)
      {
        case EBLG3OutputType.AlarmDevice:
          return new EBLNodeType?(EBLNodeType.DeviceTypeAlarmDevice);
        case EBLG3OutputType.FireAlarmTransmitter:
          return new EBLNodeType?(EBLNodeType.FireAlarmTransmitter);
        case EBLG3OutputType.Control:
          return new EBLNodeType?(EBLNodeType.DeviceTypeControl);
        case EBLG3OutputType.Extinguishing:
          return new EBLNodeType?(EBLNodeType.DeviceTypeExtinguisher);
        case EBLG3OutputType.FaultlAlarmTransmitter:
          return new EBLNodeType?(EBLNodeType.FaultAlarmTransmitter);
        case EBLG3OutputType.Interlocking:
          return new EBLNodeType?(EBLNodeType.DeviceTypeInterlockings);
        case EBLG3OutputType.ControlNeutral:
          return new EBLNodeType?();
        case EBLG3OutputType.FireVentilation:
          return new EBLNodeType?(EBLNodeType.DeviceTypeVentilation);
        case EBLG3OutputType.AlarmDeviceForEvacuation:
          return new EBLNodeType?(EBLNodeType.DeviceTypeAlarmDeviceForEvacuation);
        default:
          throw new Exception("Unhandled BlockDeviceType");
      }
    }

    /// <summary>
    /// Ranks a fault state: FS_OK is 2, FS_Disabled is 1 and every other state is 0, so a larger
    /// number means a healthier state.
    /// </summary>
    public static int GetValue(FaultState eState)
    {
      switch (eState)
      {
        case FaultState.FS_OK:
          return 2;
        case FaultState.FS_Disabled:
          return 1;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Same ranking for service signals: SSS_OK is 2, SSS_Active is 1 and any other state is 0.
    /// </summary>
    public static int GetValue(ServiceSignalState eState)
    {
      switch (eState)
      {
        case ServiceSignalState.SSS_OK:
          return 2;
        case ServiceSignalState.SSS_Active:
          return 1;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Only the two door-switch reasons produce text, and both give the same BlockReasonDoorSwitch
    /// string. Every other reason, listed or not, returns an empty string.
    /// </summary>
    public static string GetBlockName(EBLDisableReason eReason)
    {
      switch (eReason)
      {
        case EBLDisableReason.DevGroupDoorSwitchOpenBlockReason:
          return Resources.BlockReasonDoorSwitch;
        case EBLDisableReason.DoorSwitchOpen:
          return Resources.BlockReasonDoorSwitch;
        case EBLDisableReason.Test:
          return "";
        case EBLDisableReason.ManuallyDisabled:
          return "";
        case EBLDisableReason.ManuallyDisabledTypeB:
          return "";
        case EBLDisableReason.DeviceGroup:
          return "";
        case EBLDisableReason.ManuallyDisabledIEC82:
          return "";
        case EBLDisableReason.ControlCommandKey:
          return "";
        case EBLDisableReason.EvacuationCommand:
          return "";
        default:
          return "";
      }
    }

    /// <summary>
    /// Gives the same result as GetBlockName(EBLDisableReason) for every reason. string.Empty and
    /// "" are equal strings.
    /// </summary>
    public static string GetBlockName(Node pNode, EBLDisableReason eReason)
    {
      switch (eReason)
      {
        case EBLDisableReason.DevGroupDoorSwitchOpenBlockReason:
          return Resources.BlockReasonDoorSwitch;
        case EBLDisableReason.DoorSwitchOpen:
          return Resources.BlockReasonDoorSwitch;
        case EBLDisableReason.Test:
          return string.Empty;
        case EBLDisableReason.ManuallyDisabled:
          return string.Empty;
        case EBLDisableReason.ManuallyDisabledTypeB:
          return string.Empty;
        case EBLDisableReason.DeviceGroup:
          return string.Empty;
        case EBLDisableReason.ManuallyDisabledIEC82:
          return string.Empty;
        case EBLDisableReason.ControlCommandKey:
          return string.Empty;
        case EBLDisableReason.EvacuationCommand:
          return string.Empty;
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// Maps a panel network version code to eVersion one to one for each listed code.
    /// </summary>
    public static eVersion GetEblVersion(EBLNetVersions eblDotNetVersion)
    {
      switch (eblDotNetVersion)
      {
        case EBLNetVersions.EBLNET_United_2_7:
          return eVersion.United_2_7;
        case EBLNetVersions.EBLNET_G3_1_1:
          return eVersion.G3_1_1;
        case EBLNetVersions.EBLNET_G3_2_0:
          return eVersion.G3_2_0;
        case EBLNetVersions.EBLNET_G3_2_1:
          return eVersion.G3_2_1;
        case EBLNetVersions.EBLNET_G3_2_2:
          return eVersion.G3_2_2;
        case EBLNetVersions.EBLNET_G3_2_3:
          return eVersion.G3_2_3;
        case EBLNetVersions.EBLNET_G3_2_4:
          return eVersion.G3_2_4;
        case EBLNetVersions.EBLNET_G3_2_5:
          return eVersion.G3_2_5;
        case EBLNetVersions.EBLNET_G3_2_6:
          return eVersion.G3_2_6;
        case EBLNetVersions.EBLNET_G3_2_8:
          return eVersion.G3_2_8;
        case EBLNetVersions.EBLNET_G3_2_9:
          return eVersion.G3_2_9;
        case EBLNetVersions.EBLNET_G3_2_10:
          return eVersion.G3_2_10;
        case EBLNetVersions.EBLNET_G3_2_11:
          return eVersion.G3_2_11;
        case EBLNetVersions.EBLNET_G3_3_0:
          return eVersion.G3_3_0;
        case EBLNetVersions.EBLNET_G3_3_1:
          return eVersion.G3_3_1;
        case EBLNetVersions.EBLNET_G3_3_2:
          return eVersion.G3_3_2;
        case EBLNetVersions.EBLNET_G3_3_3:
          return eVersion.G3_3_3;
        case EBLNetVersions.EBLNET_G3_3_4:
          return eVersion.G3_3_4;
        case EBLNetVersions.EBLNET_G3_3_5:
          return eVersion.G3_3_5;
        case EBLNetVersions.EBLNET_G3_3_6:
          return eVersion.G3_3_6;
        case EBLNetVersions.EBLNET_G3_3_7:
          return eVersion.G3_3_7;
        // Any code that is not listed is treated as G3_3_7, the last version in the list, so
        // callers cannot tell an unrecognised code apart from a real G3_3_7.
        default:
          return eVersion.G3_3_7;
      }
    }
  }
}
