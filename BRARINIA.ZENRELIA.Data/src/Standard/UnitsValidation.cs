using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Standard
{
  /// <summary>
  /// Shall be used to indicate that more than one input of type LossOfMainsPowerToExternalPowerSuppoly 
  /// exists for the selected CU.
  /// </summary>
  public class MoreThanOneInputTypeExternalPowerSupplyDelayedMainsFaultInput : ValidateResult
  {
    /// <summary>
    /// Passes null as the offender, so this result is tied to no object and only the control unit
    /// number in the message shows where the duplicate is. The CU number goes through
    /// ControlUnitPatternG3 before it is inserted into the outer message.
    /// </summary>
    public MoreThanOneInputTypeExternalPowerSupplyDelayedMainsFaultInput(uint CU)
      : base(null, Standards.None, eResult.SystemError, string.Format(ResManager.ValidateMoreThanOneInputTypeLossOfMainPowerSourceToExternalPowerSupplyInput, string.Format(ResManager.ControlUnitPatternG3, CU)))
    { }
  }

  /// <summary>
  ///  Shall be used to indicate that more than one input of type LossOfBatteryChargerToExternalPowerSuppoly 
  ///  exists for the selected CU.
  /// </summary>
  public class MoreThanOneInputTypeExternalPowerSupplyDelayedBatteryFaultInput : ValidateResult
  {
    /// <summary>
    /// Same shape as the mains fault check: no offending object, and the control unit appears only
    /// as formatted text in the message.
    /// </summary>
    public MoreThanOneInputTypeExternalPowerSupplyDelayedBatteryFaultInput(uint CU)
      : base(null, Standards.None, eResult.SystemError, string.Format(ResManager.ValidateMoreThanOneInputTypeLossOfBatteryChargerToExternalPowerSupplyInput, string.Format(ResManager.ControlUnitPatternG3, CU)))
    { }
  }

  /// <summary>
  /// Raised when a control unit has more than one input of the evacuate type. It is a system error
  /// with no standard attached.
  /// </summary>
  public class MoreThanOneInputTypeEvacuateInput : ValidateResult
  {
    /// <summary>
    /// The offender is null, so a handler that selects or navigates to the offending object gets
    /// nothing here and must use the message text.
    /// </summary>
    public MoreThanOneInputTypeEvacuateInput(uint CU)
      : base(null, Standards.None, eResult.SystemError, string.Format(ResManager.ValidateMoreThanOneInputTypeEvacuateInput, string.Format(ResManager.ControlUnitPatternG3, CU)))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that an input has been configured to go into Activation that points to  
  /// an output that does not exist.
  /// </summary>
  public class ActivationOutputDoesNotExist : ValidateResult
  {
    /// <summary>
    /// Offender must be non-null and have a non-null Parent, because both are dereferenced while
    /// the base arguments are built. A null throws before the result exists.
    /// </summary>
    public ActivationOutputDoesNotExist(EBLObject Offender, uint CU)
      : base(Offender, Standards.None, eResult.SystemError, string.Format(ResManager.ValidateActivationOutputDoesNotExist, Offender.Parent.ToString(), Offender.ToString(), string.Format(ResManager.ControlUnitPatternG3, CU)))
    { }
  }

  /// <summary>
  /// Raised when an alarm transmitter output carries a control expression that the fire brigade TX
  /// indication message describes.
  /// </summary>
  public class AlarmTransmitterOutputWithFireBrigadeTxActivatedControlExpression : ValidateResult
  {
    /// <summary>
    /// Takes its text from Resources, not ResManager, and formats it from Offender.Parent and
    /// Offender. Both must be non-null.
    /// </summary>
    public AlarmTransmitterOutputWithFireBrigadeTxActivatedControlExpression(EBLObject Offender)
      : base(Offender, Standards.None, eResult.SystemError, string.Format(Resources.ValidateFireBrigadeTX_LED_Indication, Offender.Parent.ToString(), Offender.ToString()))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that an alarm point parameter is reference on a different CU but 
  /// the requirement is specified for the same CU.
  /// </summary>
  public class AlarmPointParameterMustExistInSameControlUnit : ValidateResult
  {
    /// <summary>
    /// Zone and Address are formatted with ZoneAddress.ZoneAddressPattern, so the message shows the
    /// same zone/address notation used elsewhere.
    /// </summary>
    public AlarmPointParameterMustExistInSameControlUnit(EBLObject Offender, uint Zone, uint Address, uint CU)
      : base(Offender, Standards.None, eResult.SystemError, string.Format(ResManager.ValidateZoneAddressInControlExpressionOnSameControlUnit, string.Format(ZoneAddress.ZoneAddressPattern, Zone, Address), string.Format(ResManager.ControlUnitPatternG3, CU)))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that the acknowledge time is too long
  /// </summary>
  public class AlertAnnunciationAcknowledgeTimeTooLong : ValidateResult
  {
    /// <summary>
    /// The limit of 60 is fixed into the message here, not taken from a parameter. If the checked
    /// limit changes, this text has to change with it. Filed under SBF, not EN54_2.
    /// </summary>
    public AlertAnnunciationAcknowledgeTimeTooLong(EBLObject Offender)
      : base(Offender, Standards.SBF, eResult.StandardViolation, string.Format(ResManager.ValidateAlertAnnunciationAcknowledgeTime, 60))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that the acknowledge time is too long
  /// </summary>
  public class AlertAnnunciationInvestigationPlusAcknowledgeTimeTooLong : ValidateResult
  {
    /// <summary>
    /// Max is only shown in the message, and the caller decides what it is. No comparison happens
    /// here.
    /// </summary>
    public AlertAnnunciationInvestigationPlusAcknowledgeTimeTooLong(EBLObject Offender, uint Max)
      : base(Offender, Standards.EN54_2, eResult.StandardViolation, string.Format(ResManager.ValidateAlertAnnunciationInvestigationPlusAcknowledgeTime, Max))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that to internal timer channels been used for Alert Annunciation
  /// </summary>
  public class InternalTimeChannelsUsedForAlertAnnunciation : ValidateResult
  {
    /// <summary>
    /// Needs a LoopUnit, not a general EBLObject, because the message uses HierarchicalName.
    /// </summary>
    public InternalTimeChannelsUsedForAlertAnnunciation(LoopUnit Offender)
      : base(Offender, Standards.EN54_2, eResult.StandardViolation, string.Format(ResManager.ValidateAlertAnnunciationUsesInternalTimeChannel, Offender.HierarchicalName))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that an AAF had same double Addresses
  /// </summary>
  public class AAFZoneAddressesDouble : ValidateResult
  {
    /// <summary>
    /// The offender is cast straight to EBLObject, so an IAlarmAcknowledgeFacilityControl
    /// implementation that is not an EBLObject throws InvalidCastException. The message names both
    /// facilities that claim the same zone/address.
    /// </summary>
    public AAFZoneAddressesDouble(IAlarmAcknowledgeFacilityControl Offender, ZoneAddress ZA, IAlarmAcknowledgeFacilityControl ExistingAAF)
      : base((EBLObject)Offender, Standards.None, eResult.SystemError, string.Format(ResManager.ValidateAAFZoneAddressesDouble, ZA, Offender.HierarchicalName, ExistingAAF.HierarchicalName))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that an AAF has an alarm point that is two unit dependent or alert annunciated
  /// </summary>
  public class AAFZoneAddressTwoUnitDependentOrAlertAnnunciated : ValidateResult
  {
    /// <summary>
    /// Same cast rule as the other AAF results. AP goes into the message through its ToString.
    /// </summary>
    public AAFZoneAddressTwoUnitDependentOrAlertAnnunciated(IAlarmAcknowledgeFacilityControl Offender, AlarmPoint AP)
      : base((EBLObject)Offender, Standards.None, eResult.SystemError, string.Format(ResManager.ValidateAAFZoneAddressTwoUnitDependentOrAlertAnnunciated, AP, Offender.HierarchicalName))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that an AAF has fire alarm point that is not recognised in the panel as "Smoke detector"
  /// </summary>
  public class AAFZoneAddressIsNotSmokeDetector : ValidateResult
  {
    /// <summary>
    /// The resource key mentions conventional heat or one-address multi detectors, while the class
    /// name speaks of a smoke detector. The message shown is whatever that key holds.
    /// </summary>
    public AAFZoneAddressIsNotSmokeDetector(IAlarmAcknowledgeFacilityControl Offender, AlarmPoint AP)
      : base((EBLObject)Offender, Standards.None, eResult.SystemError, string.Format(ResManager.ValidateAAFZoneAddressNotConventionalHeatOrOneAddressMultiDetector, AP, Offender.HierarchicalName))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that an algorithm has been changed for smoke detector to decrease sensitivity.
  /// </summary>
  public class AlgorithmSmokeAlarmOffsetDecreased : ValidateResult
  {
    /// <summary>
    /// All algorithm results below share one shape: EN54_2 violation, with the algorithm name and
    /// its loop unit type turned into a string by LoopUnitTypeToLoopUnitString.
    /// </summary>
    public AlgorithmSmokeAlarmOffsetDecreased(Algorithm Offender)
      : base(Offender, Standards.EN54_2, eResult.StandardViolation, string.Format(ResManager.ValidateAlgorithmSmokeAlarmOffsetDecreased, Offender.Name, LoopUnit.LoopUnitTypeToLoopUnitString(Offender.LoopUnitType)))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that an algorithm has been changed for heat detector to decrease sensitivity.
  /// </summary>
  public class AlgorithmHeatStepDownDecreased : ValidateResult
  {
    /// <summary>
    /// Reported when the heat step-down was lowered. Only the resource key differs from its
    /// siblings.
    /// </summary>
    public AlgorithmHeatStepDownDecreased(Algorithm Offender)
      : base(Offender, Standards.EN54_2, eResult.StandardViolation, string.Format(ResManager.ValidateAlgorithmHeatStepDownDecreased, Offender.Name, LoopUnit.LoopUnitTypeToLoopUnitString(Offender.LoopUnitType)))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that an algorithm has been changed for smoke detector to decrease sensitivity.
  /// </summary>
  public class AlgorithmSmokeStepValueDecreased : ValidateResult
  {
    /// <summary>
    /// Reported when the smoke step value was lowered.
    /// </summary>
    public AlgorithmSmokeStepValueDecreased(Algorithm Offender)
      : base(Offender, Standards.EN54_2, eResult.StandardViolation, string.Format(ResManager.ValidateAlgorithmSmokeStepValueDecreased, Offender.Name, LoopUnit.LoopUnitTypeToLoopUnitString(Offender.LoopUnitType)))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that an algorithm has been changed for heat detector to decrease sensitivity.
  /// </summary>
  public class AlgorithmHeatAlarmLevelIncreased : ValidateResult
  {
    /// <summary>
    /// For heat detectors the warning covers an increase, since a higher alarm level or a longer
    /// time means less sensitivity.
    /// </summary>
    public AlgorithmHeatAlarmLevelIncreased(Algorithm Offender)
      : base(Offender, Standards.EN54_2, eResult.StandardViolation, string.Format(ResManager.ValidateAlgorithmHeatAlarmLevelIncreased, Offender.Name, LoopUnit.LoopUnitTypeToLoopUnitString(Offender.LoopUnitType)))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that an algorithm has been changed for heat detector to decrease sensitivity.
  /// </summary>
  public class AlgorithmHeatMinimumTimeIncreased : ValidateResult
  {
    /// <summary>
    /// Reported when the heat minimum time was increased.
    /// </summary>
    public AlgorithmHeatMinimumTimeIncreased(Algorithm Offender)
      : base(Offender, Standards.EN54_2, eResult.StandardViolation, string.Format(ResManager.ValidateAlgorithmHeatMinimumTimeIncreased, Offender.Name, LoopUnit.LoopUnitTypeToLoopUnitString(Offender.LoopUnitType)))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that an algorithm has been changed for heat detector to decrease sensitivity.
  /// </summary>
  public class AlgorithmHeatRiseTimeIncreased : ValidateResult
  {
    /// <summary>
    /// Reported when the heat rise time was increased.
    /// </summary>
    public AlgorithmHeatRiseTimeIncreased(Algorithm Offender)
      : base(Offender, Standards.EN54_2, eResult.StandardViolation, string.Format(ResManager.ValidateAlgorithmHeatRiseTimeIncreased, Offender.Name, LoopUnit.LoopUnitTypeToLoopUnitString(Offender.LoopUnitType)))
    { }
  }

  /// <summary>
  /// Shall be used to indicate that backup data can be to large causing a system failure the mext time the user writes and reads from to memory.
  /// </summary>
  public class BackupDataTooLarge : ValidateResult
  {
    /// <summary>
    /// A warning only, not an error. Offender is used only for its Id, and the result itself
    /// carries a null object.
    /// </summary>
    public BackupDataTooLarge(ControlUnit Offender)
      : base(null, Standards.None, eResult.Warning, string.Format(ResManager.ValidateBackupDataTooLarge, string.Format(ResManager.ControlUnitPatternG3, Offender.Id)))
    { }

  }

  /// <summary>
  /// Warning raised per control unit. The unit appears only as formatted text, not as the attached
  /// object.
  /// </summary>
  public class ValidateAlarmsNotPresented : ValidateResult
  {
    public ValidateAlarmsNotPresented(ControlUnit Offender)
      : base(null, Standards.None, eResult.Warning, string.Format(ResManager.ValidateAlarmsNotPresented, string.Format(ResManager.ControlUnitPatternG3, Offender.Id)))
    { }
  }

  /// <summary>
  /// Filed as an EN54_2 violation, unlike the plain warning above, and still carries no offending
  /// object.
  /// </summary>
  public class ValidateDoNotPresentOwnFireAlarmsAndNotRedundantTLON : ValidateResult
  {
    public ValidateDoNotPresentOwnFireAlarmsAndNotRedundantTLON(ControlUnit Offender)
      : base(null, Standards.EN54_2, eResult.StandardViolation, string.Format(ResManager.ValidateDoNotPresentOwnFireAlarmsAndNotRedundantTLON, string.Format(ResManager.ControlUnitPatternG3, Offender.Id)))
    { }
  }

  /// <summary>
  /// A system-wide result: no parameters, and the resource string goes through unformatted.
  /// </summary>
  public class ValidateControlUnitsWithoutMMIAndNotRedundantTLON : ValidateResult
  {
    public ValidateControlUnitsWithoutMMIAndNotRedundantTLON()
      : base(null, Standards.EN54_2, eResult.StandardViolation, ResManager.ValidateControlUnitsWithoutMMIAndNotRedundantTLON)
    { }
  }

  public class LoopDisabledAtStartup : ValidateResult
  {
    /// <summary>
    /// Offender.ParentControlUnit must be non-null, because its Id is read while the message is
    /// built.
    /// </summary>
    public LoopDisabledAtStartup(Loop Offender)
      : base(Offender, Standards.None, eResult.Warning, string.Format(Resources.ValidateLoopDisabledAtStartup, Offender.Id, Offender.ParentControlUnit.Id))
    { }
  }

  public class OutputForAlarmDeviceNotSupervised : ValidateResult
  {
    /// <summary>
    /// The message names the output O, while the attached object is Offender, which may be a
    /// different object.
    /// </summary>
    public OutputForAlarmDeviceNotSupervised(EBLObject Offender, Output O)
      : base(Offender, Standards.None, eResult.Warning, string.Format(Resources.ValidateOutputForAlarmDeviceNotSupervised, O.Name))
    { }
  }

  public class CurrentConsumptionQuiescentTooHighForControlUnit : ValidateResult
  {
    /// <summary>
    /// Both current results reuse one "too high" text and add the consumption state in parentheses,
    /// for example "...(normal)", so the two cases read apart. max is shown exactly as given.
    /// </summary>
    public CurrentConsumptionQuiescentTooHighForControlUnit(EBLObject Offender, float max)
      : base(Offender, Standards.None, eResult.SystemError, string.Format("{0} ({1})", string.Format(Resources.CurrentConsumptionIsTooHigh, max), Resources.ConsumptionNormal))
    { }
  }

  public class CurrentConsumptionActiveTooHighForControlUnit : ValidateResult
  {
    /// <summary>
    /// Same format as the quiescent case, with the activated-state label in the parentheses.
    /// </summary>
    public CurrentConsumptionActiveTooHighForControlUnit(EBLObject Offender, float max)
      : base(Offender, Standards.None, eResult.SystemError, string.Format("{0} ({1})", string.Format(Resources.CurrentConsumptionIsTooHigh, max), Resources.ConsumptionActivated))
    { }
  }

  public class CurrentConsumptionTooHighForLoop : ValidateResult
  {
    /// <summary>
    /// Loop variant: no state suffix.
    /// </summary>
    public CurrentConsumptionTooHighForLoop(EBLObject Offender, float max)
      : base(Offender, Standards.None, eResult.SystemError, string.Format(Resources.CurrentConsumptionIsTooHigh, max))
    { }
  }

  public class UsingManualMaxCurrentConsumptionCalculation : ValidateResult
  {
    /// <summary>
    /// A warning, so a user-entered maximum is allowed, and both the manual and the calculated
    /// figures are shown so they can be compared.
    /// </summary>
    public UsingManualMaxCurrentConsumptionCalculation(EBLObject Offender, float manualValue, float calculatedValue)
      : base(Offender, Standards.None, eResult.Warning, string.Format(Resources.MaxCurrentValueByUserValidation, manualValue, calculatedValue))
    { }
  }

  public class EN54CurrentConsumptionToHighFor4464 : ValidateResult
  {
    /// <summary>
    /// Per-output EN54 violation. OutputNo identifies which output went over max.
    /// </summary>
    public EN54CurrentConsumptionToHighFor4464(EBLObject Offender, float max, int OutputNo)
      : base(Offender, Standards.EN54, eResult.StandardViolation, string.Format(Resources.EN54CurrentConsumptionToHighFor4464, max, OutputNo))
    { }
  }

  public class SumOfCurrentToHighFor4464 : ValidateResult
  {
    /// <summary>
    /// Attached to the EN54 standard, but the severity is SystemError, not StandardViolation.
    /// </summary>
    public SumOfCurrentToHighFor4464(EBLObject Offender, float max)
      : base(Offender, Standards.EN54, eResult.SystemError, string.Format(Resources.SumOfCurrentToHighFor4464, max))
    { }
  }

  public class CurrentConsumptionTooHighForDUSupply : ValidateResult
  {
    /// <summary>
    /// channel comes before max here, matching the order of this resource's placeholders.
    /// </summary>
    public CurrentConsumptionTooHighForDUSupply(EBLObject Offender, int channel, float max)
      : base(Offender, Standards.None, eResult.SystemError, string.Format(Resources.CurrentConsumptionIsTooHighDisplayUnitPowerSupply, channel, max))
    { }
  }

  public class CurrentConsumptionTooHighForF19_F18_F8 : ValidateResult
  {
    public CurrentConsumptionTooHighForF19_F18_F8(EBLObject Offender, float max)
      : base(Offender, Standards.None, eResult.SystemError, string.Format(Resources.CurrentConsumptionIsTooHigh_F19_F18_F8, max))
    { }
  }

  public class CurrentConsumptionTooHighForF9_F10 : ValidateResult
  {
    public CurrentConsumptionTooHighForF9_F10(EBLObject Offender, float max)
      : base(Offender, Standards.None, eResult.SystemError, string.Format(Resources.CurrentConsumptionIsTooHigh_F9_F10, max))
    { }
  }

  public class CurrentConsumptionEmptyForVoltageOutput : ValidateResult
  {
    /// <summary>
    /// String.Format is called with no arguments, so any braces in the resource text would throw.
    /// </summary>
    public CurrentConsumptionEmptyForVoltageOutput(EBLObject Offender)
      : base(Offender, Standards.None, eResult.Warning, string.Format(Resources.CurrentConsumptionIsEmptyforOutputInUse))
    { }
  }

  //
  // Display unit 5054
  //
  public class DU5054DefaultImageFileSize : ValidateResult
  {
    /// <summary>
    /// These display-unit image checks attach the whole system as the offender, since the default
    /// image is a system-level setting.
    /// </summary>
    public DU5054DefaultImageFileSize(EBLSystem System)
      : base(System, Standards.None, eResult.SystemError, String.Format(Resources.ValidateDU5054DefaultImageFileSize, System.HierarchicalName))
    { }
  }

  public class DU5054DefaultImageSize : ValidateResult
  {
    public DU5054DefaultImageSize(EBLSystem System)
      : base(System, Standards.None, eResult.SystemError, String.Format(Resources.ValidateDU5054DefaultImageSize, System.HierarchicalName))
    { }
  }

  public class DU5054DefaultImageFormat : ValidateResult
  {
    public DU5054DefaultImageFormat(EBLSystem System)
      : base(System, Standards.None, eResult.SystemError, String.Format(Resources.ValidateDU5054DefaultImageFormat, System.HierarchicalName))
    { }
  }

  public class DU5054DefaultImageCannotFindFile : ValidateResult
  {
    /// <summary>
    /// Reports the path that could not be found, not the system name.
    /// </summary>
    public DU5054DefaultImageCannotFindFile(EBLSystem System, string FilePath)
      : base(System, Standards.None, eResult.SystemError, String.Format(Resources.ValidateDU5054CannotFindDefaultImage, FilePath))
    { }
  }

  public class TooMany5054DisplayUnits : ValidateResult
  {
    /// <summary>
    /// Amount is the count found and max the permitted limit, both shown in the message.
    /// </summary>
    public TooMany5054DisplayUnits(EBLObject Offender, int Amount, int max)
      : base(Offender, Standards.None, eResult.SystemError, String.Format(Resources.ValidateTooManyDisplayUnits, Amount, max))
    { }
  }
}
