namespace Solrovia.Configuration.ConfigurationCommon
{
  using System;

#if OTHER_VERSION // another version of these enums; the copies in their own files are built
  /// <summary>
  /// Members have implicit values from 0 upward, so inserting or reordering one renumbers every
  /// later action.
  /// </summary>
  public enum Macro8001ActionType
  {
    ActivateLed,
    DeactivateLed,
    ActivatePanicAlarm,
    DeactivatePanicAlarm,
    ActivateFireAlarm,
    DeactivateFireAlarm,
    ActivateGeneralAlarm,
    DeactivateGeneralAlarm,
    LockDoor,
    UnlockDoor,
    LockDoorSet,
    UnlockDoorSet,
    UnlockAllDoorsOnController,
    UnlockAllDoorsOnControllerSet,
    DisableDoor,
    EnableDoor,
    AllowExit,
    DisableExit,
    EnableExit,
    LockArea,
    UnlockArea,
    EnablePanicButton,
    DisablePanicButton,
    DisableGeneralAlarmZone,
    EnableGeneralAlarmZone,
    AllowAreaOutputOverrideByPass,
    ClearAreaOutputOverride,
    DeactivateMacrosInBlock,
    ActivateMacrosInBlock,
    TemporarilyDeactivateMacro,
    TemporarilyActivateMacro,
    ActivateUscReaderKeypad,
    ActivateUscReaderMsrs,
    ActivateDismissSystemFaults,
    ActivateResetSystemState,
    ActivateClearReaderFault,
    ActivateCreateTransactionOrAlarm,
    DisableInput,
    EnableInput,
    LockDoorFace,
    UnlockDoorFace,
    LockControllerFace,
    UnlockControllerFace,
    ActivateSensorPulse,
    PulseVendomatCancel,
    PulseVendomatAccept,
    PulseReaderOperationallyDisabled,
    PulseReaderOperationallyEnabled,
    PulseKeypadOperationallyDisabled,
    PulseKeypadOperationallyEnabled,
  }  
#endif
  
  /// <summary>
  /// Parameter is 64-bit, so it can carry a wider value than ActionPointId.
  /// </summary>
  public abstract class Macro8001Action
  {   
    public Macro8001ActionType MacroActionType
    {
      get;
      set;
    }
    
    public Int32 ActionPointId
    {
      get;
      set;
    }
    
    public Int64 Parameter
    {
      get;
      set;
    }

    /// <summary>
    /// Includes the concrete type name so basic and peer-to-peer actions can be told apart in logs.
    /// </summary>
    public override string ToString()
    {
      return String.Format("[MacroActionType={0} ActionPointId={1} Parameter={2}]:{3}", MacroActionType, ActionPointId, Parameter, this.GetType().Name);
    }        
  }
  
  public class Macro8001BasicAction : Macro8001Action
  {
  }

  /// <summary>
  /// RemoteMacroActionType is separate from the inherited MacroActionType and uses the same enum.
  /// </summary>
  public class Macro8001PeerToPeerAction : Macro8001Action
  {
    public Int32 ControllerId
    {
      get;
      set;
    }

    public Boolean IsBroadcast
    {
      get;
      set;
    }

    public Macro8001ActionType RemoteMacroActionType
    {
      get;
      set;
    }
  }

  public enum Macro8001OutputState
  {
    Off = 0,
    On = 1
  }

#if OTHER_VERSION // another version of these enums; the copies in their own files are built
  /// <summary>
  /// Values are explicit, so reordering members does not change stored numbers.
  /// </summary>
  public enum Macro8001ConditionOperator
  {
    And = 0,
    Or = 1,
    Xor = 2,
    Become = 3,
    Cease = 4,
    Always = 5,
    Timer = 6
  }

  /// <summary>
  /// Values 5 to 8 are kept under Unused names so later values keep their numbers.
  /// </summary>
  public enum Macro8001ConditionType
  {
    BasicCondition = 0,
    AnalogCondition = 1,
    AdvancedCondition = 2,
    CardReadAttemptCondition = 3,
    CardReadAttemptWithLimitedResponseCondition = 4,
    UnusedForSWMigrationCardDeniedCondition = 5,
    UnusedForSWMigrationCardDeniedWithLimitedResponseCondition = 6,
    UnusedForSWMigrationAccessCondition = 7,
    UnusedForSWMigrationAccessWithLimitedResponseCondition = 8,
    CardReadRejectionCondition = 9,
    CardReadAcceptCondition = 10,
    PositiveIdentificationCondition = 11,
    DoorRequestToExitCondition = 12
  }

  /// <summary>
  /// Both comparisons include equality, so a reading equal to Level satisfies either.
  /// </summary>
  public enum Macro8001ConditionComparator
  {
    GreaterThanEqualTo = 0,
    LessThanEqualTo = 1,
  }
#endif
  
  /// <summary>
  /// Implicit values from 0; Generic must stay first to keep the value 0.
  /// </summary>
  public enum Macro8001CardReadAttemptLimitedResponseCondition
  {
    Generic,
    CrCardNotPresent,
    CrCardNotInSystem,
    CrCardExpired,
    CrAntiPassbackViolation,
    CrCardNotAuthorised,
    CrScheduleViolation,
    CrInvalidFacilityCode,
    CrSecurityLock,
    CrIncorrectPIN,
    CrInvalidPIN,
    CrInvalidCheckSum,
    CrInvalidValueForParity,
    CrNoLeadingZeros,
    CrSecondCardRequired,
    CrThirdCardRequired,
    CrFirstCardInvalid,
    CrFirstCardWrongTimeZone,
    CrFirstCardExpired,
    CrSecondCardInvalid,
    CrThirdCardInvalid,
    CrCountdownTimerActive,
    CrTimedAntipassbackActive,
    CrTimedAccessModeActive,
    CrCombinedAccessDenied
  }
  
  public enum Macro8001CardReadAttemptCondition
  {
    Accept = 0,
    Denied = 1,
    EmptyStringOrTimeout = 2,
    RequestToExit = 3
  }

  /// <summary>
  /// ConditionType is set independently of the subclass; nothing here ties the two together.
  /// </summary>
  public abstract class Macro8001Condition
  {
    public Macro8001ConditionType ConditionType
    {
      get;
      set;
    }

    public Macro8001ConditionOperator MacroOperation
    {
      get;
      set;
    }

    public Boolean NegateCondition
    {
      get;
      set;
    }

    public override string ToString()
    {
      return String.Format("[ConditionType={0} MacroOperation={1} NegateCondition={2}]:{3}", ConditionType, MacroOperation, NegateCondition, this.GetType().Name);
    }
  }
  
  public class Macro8001BasicCondition : Macro8001Condition
  {
    public Int32 ConditionParameter
    {
      get;
      set;
    }
    
    public override string ToString()
    {
      return String.Format("[ConditionType={0} MacroOperation={1} NegateCondition={2} ConditionParameter={3}]:{4}", ConditionType, MacroOperation, NegateCondition, ConditionParameter, this.GetType().Name);
    }        
  }
  
  /// <summary>
  /// Does not override ToString, so InputId, ComparisonType and Level do not appear in its text.
  /// </summary>
  public class Macro8001AnalogInputCondition : Macro8001Condition
  {
    public Int32 InputId
    {
      get;
      set;
    }
    
    public Macro8001ConditionComparator ComparisonType
    {
      get;
      set;
    }
    
    public Int32 Level
    {
      get;
      set;
    }
  }
  
  public class Macro8001AdvancedCondition : Macro8001Condition
  {
    
    public Macro8001AdvancedConditionType AdvancedType
    {
      get;
      set;
    }
    
    public Int32 ConditionPointId
    {
      get;
      set;
    }

    public override string ToString()
    {
      return String.Format("[ConditionType={0} MacroOperation={1} NegateCondition={2} AdvancedType={3} ConditionPointId={4}]:{5}", ConditionType, MacroOperation, NegateCondition, AdvancedType, ConditionPointId, this.GetType().Name);
    }        
  }
}
