/*
 * Defines the findings a configuration check can report, each as a small subclass of
 * ValidateResult. Nearly all of the work happens in the base-constructor call. Each call passes an
 * offending object (or null when the finding concerns a whole control unit or the system), a
 * Standards value, a severity from eResult, and a message built with String.Format from a
 * localized pattern. The patterns come from either DotNetResources.ResManager or Resources.
 * Zone-level findings wrap plain numbers in Types.ZoneAddress with 0 as the second part, so one
 * address type formats both zones and zone/address pairs. No class declares fields of its own, and
 * none depends on another being created first.
 */
using System;

using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data.Standard
{
	#region Validate results

	/// <summary>
	/// SystemError with no standard attached. The pattern receives the offender and the resource's
	/// default wireless base station name.
	/// </summary>
	public class MissingWirelessBaseStation : ValidateResult
	{
		/// <summary>
		/// Offender is formatted through its ToString, not HierarchicalName, so the text shows
		/// whatever that returns.
		/// </summary>
		public MissingWirelessBaseStation(EBLObject Offender)
			: base(Offender, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateMissingXForY, Offender, DotNetResources.ResManager.DefaultNameWirelessBaseStation))
		{
		}
	} // class MissingWirelessBaseStation : ValidateResult
	public class QuietAlarmPointNotUsedInControlExpression : ValidateResult
	{
		/// <summary>
		/// HierarchicalName is read inside the base initializer, so a null Offender throws
		/// NullReferenceException before the base constructor runs; the same holds for every
		/// constructor here that dereferences its argument.
		/// </summary>
		public QuietAlarmPointNotUsedInControlExpression(EBLObject Offender, AlarmPoint AP)
			: base(Offender, Standards.None, eResult.Warning, String.Format(DotNetResources.ResManager.ValidateQuietAlarmPointNotUsedInControlExpression, Offender.HierarchicalName))
        {
        }
    } // class QuietAlarmPointNotUsedInControlExpression : ValidateResult

    public class QuietAlarmPointNotOnFanControl : ValidateResult
    {
        /// <summary>
        /// Placeholder 0 takes the offender's hierarchical name and placeholder 1 takes the zone
        /// address ZA.
        /// </summary>
        public QuietAlarmPointNotOnFanControl(EBLObject Offender, Types.ZoneAddress ZA)
            : base(Offender, Standards.None, eResult.Warning, String.Format(DotNetResources.ResManager.ValidateQuietAlarmPointNotOnFanControl, Offender.HierarchicalName, ZA))
        {
        }
    } // class QuietAlarmPointNotOnFanControl : ValidateResult

    public class QuietAlarmZoneNotOnFanControl : ValidateResult
    {
        /// <summary>
        /// Same argument layout as QuietAlarmPointNotOnFanControl, with a separate pattern for the
        /// zone case.
        /// </summary>
        public QuietAlarmZoneNotOnFanControl(EBLObject Offender, Types.ZoneAddress ZA)
            : base(Offender, Standards.None, eResult.Warning, String.Format(DotNetResources.ResManager.ValidateQuietAlarmZoneNotOnFanControl, Offender.HierarchicalName, ZA))
        {
        }
    } // class QuietAlarmZoneNotOnFanControl : ValidateResult

    public class AAFZoneDefinedButNotUsed : ValidateResult
    {
        /// <summary>
        /// The int zone is cast to uint and paired with 0, so it prints as a zone-level address. In
        /// the default unchecked context a negative Z wraps, so -1 becomes 4294967295.
        /// </summary>
        public AAFZoneDefinedButNotUsed(EBLObject Offender, int Z)
            : base(Offender, Standards.None, eResult.Warning, String.Format(DotNetResources.ResManager.ValidateAAFZoneDefinedButNotUsed, Offender.HierarchicalName, new Types.ZoneAddress((uint)Z,0)))
        {
        }
    } // class AAFZoneDefinedButNotUsed : ValidateResult

    public class AAFZoneUsedButNotDefined : ValidateResult
    {
		/// <summary>
		/// Takes the same inputs as AAFZoneDefinedButNotUsed, but the order is reversed: the zone
		/// address fills placeholder 0 and the offender's name fills placeholder 1.
		/// </summary>
		public AAFZoneUsedButNotDefined(EBLObject Offender, int Z)
			: base(Offender, Standards.None, eResult.Warning, String.Format(DotNetResources.ResManager.ValidateAAFZoneUsedButNotDefined, new Types.ZoneAddress((uint)Z,0), Offender.HierarchicalName))
        {
        }
    } // class AAFZoneUsedButNotDefined : ValidateResult

	public class AAFZoneAddressDoesNotExist : ValidateResult
	{
		/// <summary>
		/// The interface-typed offender is explicitly cast to EBLObject for the base. The cast
		/// throws InvalidCastException if the implementing type does not derive from EBLObject.
		/// HierarchicalName is read through the interface, and the pattern comes from Resources.
		/// </summary>
		public AAFZoneAddressDoesNotExist(IAlarmAcknowledgeFacilityControl Offender, Types.ZoneAddress ZA)
			: base((EBLObject)Offender, Standards.None, eResult.Warning, String.Format(Resources.ValidateAAFZoneAddressDoesNotExist, Offender.HierarchicalName, ZA))
		{
		}
	}

	public class AAFZoneAddressNotOnSameControlUnitAsAAFC : ValidateResult
	{
		/// <summary>
		/// Same arguments and cast as AAFZoneAddressDoesNotExist, but graded SystemError rather
		/// than Warning, and the pattern comes from DotNetResources.ResManager.
		/// </summary>
		public AAFZoneAddressNotOnSameControlUnitAsAAFC(IAlarmAcknowledgeFacilityControl Offender, Types.ZoneAddress ZA)
			: base ((EBLObject)Offender, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateAAFZoneAddressNotOnSameControlUnitAsAAFC, Offender.HierarchicalName, ZA))
		{
		}
	} // class AAFZoneAddressNotOnSameControlUnitAsAAFC : ValidateResult

	public class ZoneControlZoneDoesNotExist : ValidateResult
	{
		/// <summary>
		/// The offender parameter is typed as IOMatrixBoard, so only that board type can be
		/// reported by this warning; ZA fills placeholder 1.
		/// </summary>
		public ZoneControlZoneDoesNotExist(IOMatrixBoard Offender, Types.ZoneAddress ZA)
			: base(Offender, Standards.None, eResult.Warning, String.Format(DotNetResources.ResManager.ValidateZoneControlZoneDoesNotExist, Offender.HierarchicalName, ZA))
		{
		}
	} // class ZoneControlZoneDoesNotExist : ValidateResult

	public class TooFewSCI : ValidateResult
	{
		/// <summary>
		/// StandardViolation where the caller chooses which standard S applies. Max is formatted
		/// after the offender's name.
		/// </summary>
		public TooFewSCI(EBLObject Offender, Standards S, int Max) :
			base(Offender, S, eResult.StandardViolation, String.Format(DotNetResources.ResManager.ValidateTooFewSCI, Offender.HierarchicalName, Max))
		{
		}
	} //class TooFewSCI : ValidateResult

	public class PrewarningImplicitlyDefined : ValidateResult
	{
		/// <summary>
		/// The message carries three values: the offender's hierarchical name, AP through its
		/// ToString, and LU.Name.
		/// </summary>
		public PrewarningImplicitlyDefined(EBLObject Offender, AlarmPoint AP, LoopUnit LU) :
			base(Offender, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidatePrewarningImplicitlyDefined, Offender.HierarchicalName, AP, LU.Name))
		{
		}
	} // class PrewarningImplicitlyDefined : ValidateResult

	public class TooManyOutputs : ValidateResult
	{
		/// <summary>
		/// The offender itself, not its hierarchical name, fills placeholder 0. Amount and max fill
		/// 1 and 2, so a count of 130 against a limit of 128 quotes both numbers.
		/// </summary>
		public TooManyOutputs(EBLObject Offender, int Amount, int max) :
			base(Offender, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateTooManyProgrammedOutputsOnCU, Offender, Amount, max))
		{
		}
	} // class TooManyOutputs : ValidateResult

	public class TooManyAlarmPoints : ValidateResult
	{
		/// <summary>
		/// Only the offender's hierarchical name reaches the message; no count or limit is
		/// included.
		/// </summary>
		public TooManyAlarmPoints(EBLObject Offender) :
			base(Offender, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateTooManyAlarmPointsOnCU, Offender.HierarchicalName))
		{
		}
	} // class TooManyAlarmPoints : ValidateResult

	public class TooManyInterlockingInSystem : ValidateResult
	{
		/// <summary>
		/// Null is passed as the offender, so the finding points at no single object. amount and
		/// max fill placeholders 0 and 1.
		/// </summary>
		public TooManyInterlockingInSystem(int amount, int max) : 
			base(null, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateTooManyInterlockingCombinationsInSystem, amount, max))
		{
		}
	} // class TooManyInterlockingInSystem : ValidateResult

	public class AlarmZoneNotUnique : ValidateResult
	{
		/// <summary>
		/// Filed under the alarm point's owner, not the point itself. The text names the point and
		/// its zone, paired with 0.
		/// </summary>
		public AlarmZoneNotUnique(EBLObject AlarmPointOwner, AlarmPoint AP) :
			base(AlarmPointOwner, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateAlarmZoneNotUnique, AP.HierarchicalName, new Types.ZoneAddress(AP.Zone,0)))
		{
		}
	} // class AlarmZoneNotUnique : ValidateResult

	public class InconsecutiveShortCircuitIsolators : ValidateResult
	{
		/// <summary>
		/// Accepts only a Loop. It shares the ValidateSCINotConsecutive pattern with
		/// SCISequenceNumbersNotConsequtive, so both give identical text for the same hierarchical
		/// name; only the offender slot differs.
		/// </summary>
		public InconsecutiveShortCircuitIsolators(Loop Offender) :
			base(Offender, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateSCINotConsecutive, Offender.HierarchicalName))
		{
		}
	} // class InconsecutiveShortCircuitIsolators : ValidateResult

	public class OnlyOneLoopUnitIsTwoUnitDependent : ValidateResult
	{
		/// <summary>
		/// theZone is already uint, so no cast precedes building the zone-level address.
		/// </summary>
		public OnlyOneLoopUnitIsTwoUnitDependent(EBLObject OffendingLoopUnit, uint theZone) :  
			base(OffendingLoopUnit, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateOnlyOneLoopUnitIsTwoUnitDependent, OffendingLoopUnit.HierarchicalName, new Types.ZoneAddress(theZone,0)))
		{
		}
	} // class OnlyOneLoopUnitIsTwoUnitDependent : ValidateResult

	public class DependentZoneDoesNotExist : ValidateResult
	{
		/// <summary>
		/// The expansion board is the offender; its hierarchical name and the zone, paired with 0,
		/// go into the text.
		/// </summary>
		public DependentZoneDoesNotExist(EBLObject OffendingExpansionBoard, uint theZone) :
			base(OffendingExpansionBoard, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateDependentZoneDoesNotExist, OffendingExpansionBoard.HierarchicalName, new Types.ZoneAddress(theZone,0)))
		{
		}
	} // class DependentZoneDoesNotExist : ValidateResult

	public class DependentZoneIsTwoUnitDependent : ValidateResult
	{
		/// <summary>
		/// Only the zone number reaches the message, and null is passed as the offender.
		/// </summary>
		public DependentZoneIsTwoUnitDependent(uint theZone) : 
			base(null, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateDependentZoneIsTwoUnitDependent, new Types.ZoneAddress(theZone,0)))
		{
		}
	} // class DependentZoneIsTwoUnitDependent : ValidateResult

	public class MainPowerLossDelayTimeMoreThan30 : ValidateResult
	{
		/// <summary>
		/// StandardViolation under Standards.EN54_2 with the system as offender. The class makes no
		/// comparison itself; it only formats the system's hierarchical name.
		/// </summary>
		public MainPowerLossDelayTimeMoreThan30(EBLSystem System) :
			base(System, Standards.EN54_2, eResult.StandardViolation, String.Format(DotNetResources.ResManager.ValidateMainPowerLossDelayTimeMoreThan30, System.HierarchicalName))
		{
		}
	}

	public class SilenceBuzzerByOpenDoor : ValidateResult
	{
		/// <summary>
		/// Same EN54_2 form as MainPowerLossDelayTimeMoreThan30, with a different pattern.
		/// </summary>
		public SilenceBuzzerByOpenDoor(EBLSystem System) :
			base(System, Standards.EN54_2, eResult.StandardViolation, String.Format(DotNetResources.ResManager.ValidateSilenceBuzzerByOpenDoor, System.HierarchicalName))
		{
		}
	}

	public class SpecialMenuDuringFireAlarm : ValidateResult
	{
		/// <summary>
		/// Same EN54_2 form, but the pattern is read from Resources rather than
		/// DotNetResources.ResManager.
		/// </summary>
		public SpecialMenuDuringFireAlarm(EBLSystem System) :
			base(System, Standards.EN54_2, eResult.StandardViolation, String.Format(Resources.ValidateSpecialMenuDuringFireAlarm, System.HierarchicalName))
		{
		}
	}

	public class TooMany337XLoopUnits : ValidateResult
	{
		/// <summary>
		/// Identifies the source through HierarchicalIdName in the text and passes null as the
		/// offender. Graded Warning, while the other loop-unit count findings that follow are
		/// graded SystemError.
		/// </summary>
		public TooMany337XLoopUnits(EBLObject l, int amount, int max) :
			base(null, Standards.None, eResult.Warning, String.Format(Resources.ValidateTooMany337XLoopUnits, l.HierarchicalIdName, amount, max))
		{
		}
	} // class TooMany337XLoopUnits : ValidateResult

	public class TooMany3361And3364LoopUnits : ValidateResult
	{
		/// <summary>
		/// Names the control unit by cu.Id rather than a hierarchical name. amount and max fill
		/// placeholders 1 and 2.
		/// </summary>
		public TooMany3361And3364LoopUnits(ControlUnit cu, int amount, int max) :
			base(null, Standards.None, eResult.SystemError, String.Format(Resources.ValidateTooMany3361And3364LoopUnits, cu.Id, amount, max))
		{
		}
	}

	public class TooMany3364LoopUnits : ValidateResult
	{
		/// <summary>
		/// Same layout as TooMany3361And3364LoopUnits, with its own pattern.
		/// </summary>
		public TooMany3364LoopUnits(ControlUnit cu, int amount, int max) :
			base(null, Standards.None, eResult.SystemError, String.Format(Resources.ValidateTooMany3364LoopUnits, cu.Id, amount, max))
		{
		}
	} // class TooMany3364LoopUnits : ValidateResult

	public class TooMany4380LoopUnits : ValidateResult
	{
		/// <summary>
		/// Same arguments as TooMany337XLoopUnits, but graded SystemError.
		/// </summary>
		public TooMany4380LoopUnits(EBLObject l, int amount, int max) :
			base(null, Standards.None, eResult.SystemError, String.Format(Resources.ValidateTooMany4380LoopUnits, l.HierarchicalIdName, amount, max))
		{
		}
	} // class TooMany4380LoopUnits : ValidateResult

	public class IllegalOutputSignalPeriodActivationType : ValidateResult
	{
		/// <summary>
		/// The result is filed under Owner, while the text names OutputOrInterlocking through its
		/// ToString, so the entry and its message can refer to different objects.
		/// </summary>
		public IllegalOutputSignalPeriodActivationType(EBLObject Owner, EBLObject OutputOrInterlocking) ://Owner is CU or IOMatrix
			base(Owner, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateIllegalOutputSignalPeriodOnX, OutputOrInterlocking))
		{
		}
	} // class IllegalOutputSignalPeriodActivationType : ValidateResult

	public class AlarmPointAlwaysDisabled : ValidateResult
	{
		/// <summary>
		/// The pattern is passed as the description without formatting, so any braces in it appear
		/// literally.
		/// </summary>
		public AlarmPointAlwaysDisabled(EBLObject O) :
			base(O, Standards.None, eResult.Warning, DotNetResources.ResManager.ValidateAlarmPointAlwaysDisabled)
		{
		}
	}

	public class SubLoopNumberNotConsequtive : ValidateResult
	{
		/// <summary>
		/// The Loop contributes only its hierarchical name to the text; the offender slot is null.
		/// </summary>
		public SubLoopNumberNotConsequtive(Loop L) :
			base(null, Standards.None, eResult.SystemError, 
			String.Format(Resources.ValidateSubLoopsNotConsecutive, L.HierarchicalName))
		{
		}
	} // class SubLoopNumberNotConsequtive : ValidateResult

	public class SCISequenceNumbersNotConsequtive : ValidateResult
	{
		/// <summary>
		/// Accepts any EBLObject and shares its pattern with InconsecutiveShortCircuitIsolators.
		/// </summary>
		public SCISequenceNumbersNotConsequtive(EBLObject L) :
			base(null, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateSCINotConsecutive, L.HierarchicalName))
		{
		}
	} // class SCISequenceNumbersNotConsequtive : ValidateResult

	public class DisplayUnitAdressesNotConsequtive : ValidateResult
	{
		/// <summary>
		/// StartAddress is a plain int placed after the control unit's hierarchical name.
		/// </summary>
		public DisplayUnitAdressesNotConsequtive(ControlUnit CU, int StartAddress) :
			base(null, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateDisplayUnitAddressesNotConsecutive, CU.HierarchicalName, StartAddress))
		{
		}
	} // class DisplayUnitAdressesNotConsequtive : ValidateResult

	public class MoreThanOneInputTypeActivatedAlarmTransmitterInput : ValidateResult
	{
		/// <summary>
		/// A null CU is handled by the conditional, which substitutes 0 for its Id. The message
		/// still formats and then shows control unit 0.
		/// </summary>
		public MoreThanOneInputTypeActivatedAlarmTransmitterInput(ControlUnit CU) :
			base(null, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateMoreThanOneInputTypeActivatedAlarmTransmitterInput, (CU != null ? CU.Id : 0)))
		{
		}
	} // class MoreThanOneInputTypeActivatedAlarmTransmitterInput : ValidateResult

	public class MoreThanOneInputTypeActivatedFaultTransmitterInput : ValidateResult
	{
		/// <summary>
		/// Same null handling as the alarm transmitter variant: a missing control unit prints as 0.
		/// </summary>
		public MoreThanOneInputTypeActivatedFaultTransmitterInput(ControlUnit CU) :
			base(null, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateMoreThanOneInputTypeActivatedFaultTransmitterInput, (CU != null ? CU.Id : 0)))
		{
		}
	} // class MoreThanOneInputTypeActivatedFaultTransmitterInput : ValidateResult

	public class HeatDetectorUsesAlertAnnunciation : ValidateResult
	{
		/// <summary>
		/// StandardViolation under Standards.SBF. O is formatted through ToString into the message.
		/// </summary>
		public HeatDetectorUsesAlertAnnunciation(EBLObject O) :
			base(O, Standards.SBF, eResult.StandardViolation, String.Format(DotNetResources.ResManager.ValidateHeatDetectorUsesAlertAnnunciation, O))
		{
		}
	} // class HeatDetectorUsesAlertAnnunciation : ValidateResult

	public class FDCOnNonControlUnitOutput : ValidateResult
	{
        /// <summary>
        /// Warning whose text is the raw pattern, with no arguments substituted.
        /// </summary>
        public FDCOnNonControlUnitOutput(EBLObject O)
            : base(O, Standards.None, eResult.Warning, DotNetResources.ResManager.ValidateFDCOnNonControlUnitOutput)
		{
		}
	} //class FDCOnNonControlUnitOutput : ValidateResult

	/// <summary>
	/// Information-level notice, the only one in this set, describing a holiday that will be
	/// downloaded.
	/// </summary>
	public class NationalHolidayWillBeDownloaded : ValidateResult
	{
		/// <summary>
		/// Static because it runs inside the base-constructor initializer, where instance members
		/// are not yet available. A null NH throws NullReferenceException at NH.Date.
		/// </summary>
		protected static string GetDescription(NationalHoliday NH)
		{
			// ToShortDateString follows the current culture, so the same holiday prints
			// differently under different regional settings.
			string theDateStr = NH.Date.ToShortDateString();
			// For a recurring holiday, a space and the localized Recurring word are appended to
			// the date text.
			if(NH.Recurring)
			{
                theDateStr += " " + DotNetResources.ResManager.Recurring;
			}
			// The finished date text fills placeholder 0 of the pattern.
			return String.Format(DotNetResources.ResManager.ValidateNationalHolidayWillBeDownloaded, theDateStr);
		}
		
		public NationalHolidayWillBeDownloaded(NationalHoliday NH) :
			base(null, Standards.None, eResult.Information, GetDescription(NH))
		{
		}
	} // class NationalHolidayWillBeDownloaded : ValidateResult

	public class AlarmPointParameterDoesNotExist : ValidateResult
	{
		/// <summary>
		/// Keeps the caller's Address in the ZoneAddress instead of 0, so zone 5, address 12 is
		/// reported as that pair.
		/// </summary>
		public AlarmPointParameterDoesNotExist(EBLObject O, uint Zone, uint Address) :
			base(O, Standards.None, eResult.Warning, String.Format(DotNetResources.ResManager.ValidateAlarmPointParameterDoesNotExist, new Types.ZoneAddress(Zone,Address)))
		{
		}
	} // class AlarmPointParameterDoesNotExist : ValidateResult

	public class SyntaxError : ValidateResult
	{
		/// <summary>
		/// Single-object form: only O reaches the base.
		/// </summary>
		public SyntaxError(EBLObject O) :
			base(O, Standards.None, eResult.SystemError, DotNetResources.ResManager.ValidateSyntaxError)
		{
		}
		/// <summary>
		/// Hands Owner to the five-parameter base constructor alongside O.
		/// </summary>
		public SyntaxError(EBLObject O, EBLObject Owner) :
			base(O, Owner, Standards.None, eResult.SystemError, DotNetResources.ResManager.ValidateSyntaxError)
		{
		}
	} // class SyntaxError : ValidateResult

	public class AlarmZoneParameterDoesNotExist : ValidateResult
	{
		/// <summary>
		/// Zone-only address, with 0 as the second part.
		/// </summary>
		public AlarmZoneParameterDoesNotExist(EBLObject O, uint Zone) :
			base(O, Standards.None, eResult.Warning, 
			String.Format(DotNetResources.ResManager.ValidateAlarmZoneParameterDoesNotExist, new Types.ZoneAddress(Zone,0)))
		{
		}
	} // class AlarmZoneParameterDoesNotExist : ValidateResult

	public class AlarmZoneParameterDoesNotExistInGroup : ValidateResult
	{
		/// <summary>
		/// group is a caller-supplied string placed after the zone address; the pattern comes from
		/// Resources.
		/// </summary>
		public AlarmZoneParameterDoesNotExistInGroup(EBLObject O, uint Zone, string group) :
			base(O, Standards.None, eResult.Warning,
			String.Format(Resources.ValidateAlarmZoneParameterDoesNotExistInGroup, new Types.ZoneAddress(Zone, 0), group))
		{
		}
	}

	public class ControlUnitParameterDoesNotExist : ValidateResult
	{
		/// <summary>
		/// controlunit is formatted as a bare number, not through ControlUnitPatternG3.
		/// </summary>
		public ControlUnitParameterDoesNotExist(EBLObject O, uint controlunit) :
			base(O, Standards.None, eResult.Warning,
			String.Format(Resources.ValidateControlUnitParameterDoesNotExist, controlunit))
		{
		}
	}

	public class InterlockingAreaParameterDoesNotExist : ValidateResult
	{
		/// <summary>
		/// Area is an int formatted as-is, with no ZoneAddress wrapper.
		/// </summary>
		public InterlockingAreaParameterDoesNotExist(EBLObject O, int Area) :
			base(O, Standards.None, eResult.Warning, String.Format(DotNetResources.ResManager.ValidateInterlockingAreaParameterDoesNotExist, Area))
		{
		}
	} // class InterlockingAreaParameterDoesNotExist : ValidateResult

	public class InterlockingAreaPointParameterDoesNotExist : ValidateResult
	{
		/// <summary>
		/// Area and Point are packed into a ZoneAddress, reusing its two-part formatting for an
		/// interlocking area/point pair.
		/// </summary>
		public InterlockingAreaPointParameterDoesNotExist(EBLObject O, uint Area, uint Point) :
			base(O, Standards.None, eResult.Warning, 
			String.Format(DotNetResources.ResManager.ValidateInterlockingAreaPointParameterDoesNotExist, new Types.ZoneAddress(Area, Point)))
		{
		}
	} // class InterlockingAreaPointParameterDoesNotExist : ValidateResult

	public class SingleControlExpressionTooLong : ValidateResult
	{
		/// <summary>
		/// The offender and the over-long output are separate parameters; only O.Name reaches the
		/// message.
		/// </summary>
		public SingleControlExpressionTooLong(EBLObject Offender, Output O) :
			base(Offender, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateControlExpressionTooLong, O.Name))
		{
		}
    }
	public class TotalControlExpressionsTooLong : ValidateResult
	{
		/// <summary>
		/// Control-unit-wide total: null offender, with cu, actual and max filling placeholders 0
		/// to 2.
		/// </summary>
		public TotalControlExpressionsTooLong(uint cu, uint actual, uint max) :
			base(null, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateTooManyControlExpressionTermsOnControlUnit, cu, actual, max))
		{
		}
    }
	public class InterlockingInputNotUsed : ValidateResult
	{
		public InterlockingInputNotUsed(EBLObject Offender)
			: base(Offender, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateInterlockingInputNotUsed, Offender.Name))
        {
			// Runs after the base constructor. A LoopUnit parent replaces _OffenderOwner; any
			// other parent leaves whatever value the base assigned.
			if (Offender.Parent is LoopUnit)
				_OffenderOwner = Offender.Parent;
        }
	} // class InterlockingInputNotUsed : ValidateResult
	public class InterlockingOutputNotUsed : ValidateResult
	{
		public InterlockingOutputNotUsed(EBLObject Offender)
            : base(Offender, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateInterlockingOutputNotUsed, Offender.Name))
        {
			// Same owner rule as InterlockingInputNotUsed: only a LoopUnit parent overrides
			// _OffenderOwner.
			if (Offender.Parent is LoopUnit)
				_OffenderOwner = Offender.Parent;
        }
	} // class InterlockingOutputNotUsed : ValidateResult
	public class DuplicateZoneAddress : ValidateResult
	{
		/// <summary>
		/// Takes no arguments. The pattern is used unformatted and no object is attached.
		/// </summary>
		public DuplicateZoneAddress() :
			base(null, Standards.None, eResult.SystemError, DotNetResources.ResManager.ValidateDuplicateZoneAddress)
		{
		}
	} // class DuplicateZoneAddress : ValidateResult
	public class MissingInputAndOutputInInterlockingCombination : ValidateResult
	{
		/// <summary>
		/// Area and Point are cast to uint before forming the address; negative values wrap in an
		/// unchecked context.
		/// </summary>
		public MissingInputAndOutputInInterlockingCombination(InterlockingCombination Offender) :
			base(Offender, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateMissingInputAndOutputInInterlockingCombination, new Types.ZoneAddress((uint)Offender.Area, (uint)Offender.Point)))
		{
		}
	} // class MissingInputAndOutputInInterlockingCombination : ValidateResult

	public class NumberFaultInConsecutiveControlExpression : ValidateResult
	{
		/// <summary>
		/// Only the offender's hierarchical name is formatted into the message.
		/// </summary>
		public NumberFaultInConsecutiveControlExpression(EBLObject Offender) : base(
			Offender, Standards.None, eResult.SystemError, 
			String.Format(DotNetResources.ResManager.ValidateNumberFaultInConsecutiveControlExpression, Offender.HierarchicalName))
		{
		}
	} // class NumberFaultInConsecutiveControlExpression : ValidateResult

	public class MissingFanControlOnMIOForFanControl : ValidateResult
	{
		/// <summary>
		/// SystemError naming the offender by hierarchical name.
		/// </summary>
		public MissingFanControlOnMIOForFanControl(EBLObject Offender) : base(
			Offender, Standards.None, eResult.SystemError,
			String.Format(DotNetResources.ResManager.ValidateMissingFanControlOnMIOForFanControl, Offender.HierarchicalName))
		{
		}
	} // class MissingFanControlOnMIOForFanControl : ValidateResult

	public class IOMatrixFanControlDoesNotExistForMIOForFanControl : ValidateResult
	{
		/// <summary>
		/// Unlike its neighbours, passes the offender itself, formatted through ToString, rather
		/// than its hierarchical name.
		/// </summary>
		public IOMatrixFanControlDoesNotExistForMIOForFanControl(EBLObject Offender) : base(
			Offender, Standards.None, eResult.SystemError,
			String.Format(DotNetResources.ResManager.ValidateIOMatrixFanControlDoesNotExistForMIOForFanControl, Offender))
		{
		}
	} // class IOMatrixFanControlDoesNotExistForMIOForFanControl : ValidateResult

	public class MissingMIOForFanControlForFanControl : ValidateResult
	{
		/// <summary>
		/// SystemError naming the offender by hierarchical name.
		/// </summary>
		public MissingMIOForFanControlForFanControl(EBLObject Offender) : base(
			Offender, Standards.None, eResult.SystemError,
			String.Format(DotNetResources.ResManager.ValidateMissingMIOForFanControlForFanControl, Offender.HierarchicalName))
		{
		}
	} // class MissingMIOForFanControlForFanControl : ValidateResult

	public class DuplicateZoneAddressText : ValidateResult
	{
		/// <summary>
		/// Passes null to the base, while DuplicateZoneAddressTextFBP passes Offender. Both put
		/// Offender and ZA into the text.
		/// </summary>
		public DuplicateZoneAddressText(EBLObject Offender, Types.ZoneAddress ZA) :
			base(null, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateDuplicateTexts, Offender, ZA))
		{
		}
	} // class DuplicateZoneAddressText : ValidateResult

	public class DuplicateZoneAddressTextFBP : ValidateResult
	{
		/// <summary>
		/// Same text inputs as DuplicateZoneAddressText, but the offender is attached to the
		/// result.
		/// </summary>
		public DuplicateZoneAddressTextFBP(EBLObject Offender, Types.ZoneAddress ZA) :
			base(Offender, Standards.None, eResult.SystemError, String.Format(DotNetResources.ResManager.ValidateDuplicateTextsFBP, Offender, ZA))
		{
		}
	} // class DuplicateZoneAddressTextFBP : ValidateResult

	public class IOMatrixOutputSignalMustBeSteady : ValidateResult
	{
		/// <summary>
		/// Raw pattern with no arguments, attached to the offender.
		/// </summary>
		public IOMatrixOutputSignalMustBeSteady(EBLObject Offender) :
			base(Offender, Standards.None, eResult.SystemError, DotNetResources.ResManager.ValidateIOMatrixOutputSignalMustBeSteady)
		{
		}
	} // class IOMatrixOutputSignalMustBeSteady : ValidateResult

	public class TooManyExternalFaults : ValidateResult
	{
		/// <summary>
		/// Parameters arrive as CU, Max, Actual, but the array orders them CU, Actual, Max. CU 1,
		/// Max 8, Actual 10 therefore fill placeholders 0, 1 and 2 with 1, 10 and 8.
		/// </summary>
		public TooManyExternalFaults(uint CU, uint Max, int Actual) :
			base(null, Standards.None, eResult.SystemError, 
			String.Format(DotNetResources.ResManager.ValidateTooManyExternalFaultInputsPattern, new object[] { CU, Actual, Max }))
		{
		}
	} // class TooManyExternalFaults : ValidateResult

	public class MoreThanOneInputTypeKeyCabinetInput : ValidateResult
	{
		/// <summary>
		/// CU is a bare uint formatted into placeholder 0.
		/// </summary>
		public MoreThanOneInputTypeKeyCabinetInput(uint CU) :
			base(null, Standards.None, eResult.SystemError, 
				String.Format(DotNetResources.ResManager.ValidateTooManyKeyCabinets, CU))
		{
		}
	} // class MoreThanOneInputTypeKeyCabinetInput : ValidateResult

	public class MoreThanOneInputTypeVentilationInput : ValidateResult
	{
		/// <summary>
		/// Same single-number layout as the key cabinet finding.
		/// </summary>
		public MoreThanOneInputTypeVentilationInput(uint CU) :
			base(null, Standards.None, eResult.SystemError, 
				String.Format(DotNetResources.ResManager.ValidateTooManyFireVentilationInputs, CU))
		{
		}
	} // class MoreThanOneInputTypeVentilationInput : ValidateResult

	public class MoreThanOneInputTypeExtinguishingInput : ValidateResult
	{
		/// <summary>
		/// Same single-number layout, with its own pattern.
		/// </summary>
		public MoreThanOneInputTypeExtinguishingInput(uint CU) :
			base(null, Standards.None, eResult.SystemError, 
				String.Format(DotNetResources.ResManager.ValidateTooManyActivatedExtinguishingInputs, CU))
		{
		}
	} // class MoreThanOneInputTypeExtinguishingInput : ValidateResult

	public class MoreThanOneInputTypeExtinguishingSystemFaultInput : ValidateResult
	{
		/// <summary>
		/// Same layout, but the pattern is read from Resources.
		/// </summary>
		public MoreThanOneInputTypeExtinguishingSystemFaultInput(uint CU) :
			base(null, Standards.None, eResult.SystemError,
				String.Format(Resources.ValidateMoreThanOneInputTypeExtinguishingSystemFaultInput, CU))
		{
		}
	}

	public class TooManyGeneralInputs : ValidateResult
	{
		/// <summary>
		/// Parameter order is Max, CU, Actual, and the array reorders them to CU, Actual, Max. Max
		/// 16, CU 2, Actual 20 give 2, 20 and 16.
		/// </summary>
		public TooManyGeneralInputs(uint Max, uint CU, int Actual) :
			base(null, Standards.None, eResult.SystemError, 
			String.Format(DotNetResources.ResManager.ValidateTooManyGeneralInputsPattern, new object[] { CU, Actual, Max }))
		{
		}
	} // class TooManyGeneralInputs : ValidateResult

	public class TooManyInputsOnControlUnit : ValidateResult
	{
		/// <summary>
		/// Parameters already match the array order CU, Actual, Max.
		/// </summary>
		public TooManyInputsOnControlUnit(uint CU, uint Actual, uint Max) :
			base(null, Standards.None, eResult.SystemError, 
			String.Format(DotNetResources.ResManager.ValidateTooManyInputsPattern, new object[] { CU, Actual, Max }))
		{
		}
	} // class TooManyInputsOnControlUnit : ValidateResult

	public class TooManyNZSilenceSwitches : ValidateResult
	{
		/// <summary>
		/// Actual and Max fill placeholders 0 and 1; no control unit is named.
		/// </summary>
		public TooManyNZSilenceSwitches(uint Actual, uint Max) :
			base(null, Standards.None, eResult.SystemError,
			String.Format(DotNetResources.ResManager.ValidateTooManyNZSilenceSwitches, new object[] { Actual, Max }))
		{
		}
	} // class TooManyNZSilenceSwitches : ValidateResult

	public class NZSilenceSwitcheIsUsed : ValidateResult
	{
		/// <summary>
		/// Warning with the raw pattern, attached to the offender.
		/// </summary>
		public NZSilenceSwitcheIsUsed(EBLObject offender) :
			base(offender, Standards.None, eResult.Warning, DotNetResources.ResManager.ValidateNZSilenceSwitcheIsUsed)
		{
		}
	} // class NZSilenceSwitcheIsUsed : ValidateResult

	public class MoreThanOneInputTypeSilenceAlarmIInput : ValidateResult
	{
		/// <summary>
		/// String.Format receives no arguments, so the pattern must contain no numbered
		/// placeholders or FormatException is thrown. Doubled braces collapse to single ones.
		/// </summary>
		public MoreThanOneInputTypeSilenceAlarmIInput() :
			base(null, Standards.None, eResult.SystemError,
				String.Format(DotNetResources.ResManager.ValidateTooManyFireSilenceAlarmInputs))
		{
		}
	} // class MoreThanOneInputTypeSilenceAlarmIInput : ValidateResult

	public class MoreThanOneInputTypeExternalPowerFaultInput : ValidateResult
	{
		/// <summary>
		/// Formatting is nested. CU first goes through ControlUnitPatternG3, and the resulting text
		/// fills placeholder 0 of the outer pattern, so control unit 2 reaches the message already
		/// shaped by that inner pattern.
		/// </summary>
		public MoreThanOneInputTypeExternalPowerFaultInput(uint CU) :
			base(null, Standards.None, eResult.SystemError,
				String.Format(DotNetResources.ResManager.ValidateMoreThanOneInputTypeExternalPowerFaultInput,
				String.Format(DotNetResources.ResManager.ControlUnitPatternG3, CU)))
		{
		}
	} // class MoreThanOneInputTypeExternalPowerFaultInput : ValidateResult

	public class MoreThanOneInputTypeExternalFusesFaultInput : ValidateResult
	{
		/// <summary>
		/// Same nested formatting as the external power fault finding: the control unit text is
		/// built first, then inserted.
		/// </summary>
		public MoreThanOneInputTypeExternalFusesFaultInput(uint CU) :
			base(null, Standards.None, eResult.SystemError,
				String.Format(DotNetResources.ResManager.ValidateMoreThanOneInputTypeExternalFusesFaultInput,
				String.Format(DotNetResources.ResManager.ControlUnitPatternG3, CU)))
		{
		}
	} // class MoreThanOneInputTypeExternalFusesFaultInput : ValidateResult

	#endregion
} // namespace BRARINIA.ZENRELIA.Data.Standard
