/*
 * Defines the findings a configuration check can report. ValidateResult holds a category, a
 * message, the standard involved, and the offending object with its owner. Each subclass covers
 * one rule: it fixes those values through a base constructor and builds its message from a
 * resource string, formatted with ids, inputs or zone-address values. In this file, every subclass
 * uses SystemError under Standards.None except AlarmPointUseDelayedAlarm, which is a
 * StandardViolation under EN54.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Standard
{
	/// <summary>
	/// One finding from a rule check, with its category, message and the object it concerns.
	/// </summary>
	public class ValidateResult
	{
		/// <summary>
		/// Only SystemError and StandardViolation are raised by the subclasses here; Warning and
		/// Information are left for other callers.
		/// </summary>
		public enum eResult
		{
			SystemError,
			Warning,
			StandardViolation,
			Information
		}
		
		protected		eResult		_ResultCode;
		protected		string		_Message;
		protected		EBLObject	_Offender;
		/// <summary>
		/// Lets a finding name one object while being grouped under another; it equals _Offender
		/// unless the five-argument constructor is used.
		/// </summary>
		protected		EBLObject	_OffenderOwner;
		/// <summary>
		/// Stays Standards.None for rules that are not tied to a published standard.
		/// </summary>
		private         Standards       _Standard;

		/// <summary>
		/// The owner defaults to the offender itself.
		/// </summary>
		public ValidateResult(EBLObject Ob, Standards Std, eResult Code, string Msg)
		{
			_ResultCode			= Code;
			_Message			= Msg;
			_Offender			= Ob;
			_OffenderOwner		= Ob;
			_Standard			= Std;
		}

		/// <summary>
		/// Owner is stored exactly as given, so it may be null or unrelated to Ob.
		/// </summary>
		public ValidateResult(EBLObject Ob, EBLObject Owner, Standards Std, eResult Code, string Msg)
		{
			_ResultCode			= Code;
			_Message			= Msg;
			_Offender			= Ob;
			_OffenderOwner		= Owner;
			_Standard			= Std;
		}

		public eResult Category
		{
			get
			{
				return _ResultCode;
			}
		}

		public string CategoryDesc
		{
			get
			{
				switch (_ResultCode)
				{
				case eResult.Information:
					// StandardViolation is shown with the convention-violation text.
					return DotNetResources.ResManager.ValidateResultInformation;
				case eResult.StandardViolation:
					return DotNetResources.ResManager.ValidateResultConventionViolation;
				case eResult.SystemError:
					return DotNetResources.ResManager.ValidateResultSystemError;
				case eResult.Warning:
					return DotNetResources.ResManager.ValidateResultWarning;
				// Reached only by integer values cast to eResult that match none of the four
				// members.
				default:
					return string.Empty;
				}
			}
		}

		public string Message
		{
			get
			{
				return _Message;
			}
		}

		public EBLObject Offender
		{
			get
			{
				return _Offender;
			}
		}

		public string OffendingObjectDescription
		{
			get
			{
				// Findings raised without an object show an empty description.
				if (Offender == null)
				{
					return string.Empty;
				}
				else
				{
					// HierarchicalIdName is read on each call, so the text follows later renames
					// of the object.
					return Offender.HierarchicalIdName;
				}
			}
		}

		public EBLObject OffenderOwner
		{
			get
			{
				return _OffenderOwner;
			}
		}

		public Standards Standard
		{
			get
			{
				return _Standard;
			}
		}
	}

	public class UserDefinableTextTooLong : ValidateResult
	{
		/// <summary>
		/// Carries no format arguments: the message is the fixed resource text, and the whole
		/// system is the offender.
		/// </summary>
		public UserDefinableTextTooLong(EBLSystem Offender)
			: base(Offender, Standards.None, eResult.SystemError, Resources.ValidateUserDefinableTextTooLong)
		{
		}
	}

	public class LoopWithObsoleteUnitsAndAddressGreaterThan127 : ValidateResult
	{
		/// <summary>
		/// The loop is used only to format the message; the result holds no offender.
		/// Offender.ParentControlUnit must not be null.
		/// </summary>
		public LoopWithObsoleteUnitsAndAddressGreaterThan127(Loop Offender)
			: base(null, Standards.None, eResult.SystemError, string.Format(DotNetResources.ResManager.ValidateLoopObsoleteAndIdGtt127, Offender.Id, Offender.ParentControlUnit.Id))
		{
		}
	}

	public class AlarmPointUseDelayedAlarm : ValidateResult
	{
		/// <summary>
		/// Raised against EN54; the message names the alarm point by its zone-address.
		/// </summary>
		public AlarmPointUseDelayedAlarm(EBLObject Offender, AlarmPoint AP)
			: base(Offender, Standards.EN54, eResult.StandardViolation, string.Format(DotNetResources.ResManager.ValidateAlarmPointUseDelayedAlarm, new ZoneAddress(AP.Zone, AP.Address)))
		{
		}
	}

	public class EvacuateInputAndEvacuateSoftKeyIsNotAllowed : ValidateResult
	{
		/// <summary>
		/// The control unit is both offender and owner, and the message names no object.
		/// </summary>
		public EvacuateInputAndEvacuateSoftKeyIsNotAllowed(ControlUnit CU)
			: base(CU, Standards.None, ValidateResult.eResult.SystemError, DotNetResources.ResManager.ValidateEvacuateInputAndEvacuateSoftKeyIsNotAllowed)
		{
		}
	}

	public class IllegalPrewarningInput : ValidateResult
	{
		public IllegalPrewarningInput(EBLObject Offender, Input I, uint Zone, uint Address)
			: base(Offender, Standards.None, ValidateResult.eResult.SystemError, string.Format(DotNetResources.ResManager.ValidatePrewarningAlarmpointNotDefined, I, new ZoneAddress(Zone, Address)))
		{
		}
	}

	public class PrewarningAndAlarmPointNotOnSameControlUnit : ValidateResult
	{
		/// <summary>
		/// Same arguments as IllegalPrewarningInput, but the message comes from Resources rather
		/// than DotNetResources.ResManager.
		/// </summary>
		public PrewarningAndAlarmPointNotOnSameControlUnit(EBLObject Offender, Input I, uint Zone, uint Address)
			: base(Offender, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidatePrewarningAndAlarmPointNotOnSameControlUnit, I, new ZoneAddress(Zone, Address)))
		{
		}
	}

	public class TwoZoneDependentZoneDoesNotExist : ValidateResult
	{
		/// <summary>
		/// The zone is shown through a ZoneAddress with address 0.
		/// </summary>
		public TwoZoneDependentZoneDoesNotExist(uint Zone, uint Group)
			: base(null, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidateTwoZoneDependentZoneDoesNotExist, new ZoneAddress(Zone, 0), Group))
		{
		}
	}

	public class TwoZoneDependencyGroupHasOnlyOneZone : ValidateResult
	{
		/// <summary>
		/// The group number is the only format argument; with no offender, the finding lists no
		/// object.
		/// </summary>
		public TwoZoneDependencyGroupHasOnlyOneZone(uint Group)
			: base(null, Standards.None, ValidateResult.eResult.SystemError, string.Format(DotNetResources.ResManager.TwoZoneDependencyGroupHasOnlyOneZone, Group))
		{
		}
	}

    public class WirelessSmokeDetectorsNotInConsecutiveOrder : ValidateResult
    {
        /// <summary>
        /// Offender is both stored and formatted into the message; a null Offender formats as empty
        /// text rather than throwing.
        /// </summary>
        public WirelessSmokeDetectorsNotInConsecutiveOrder(EBLObject Offender)
            : base(Offender, Standards.None, ValidateResult.eResult.SystemError, string.Format(Resources.ValidateWirelessSmokeDetectorsNotInConsecutiveOrder, Offender))
        {
        }
    }
	
	public class TooManyWirelessSmokeDetectorsAreAssociatedToBaseStationX : ValidateResult
    {
        /// <summary>
        /// The message gets the offender and the fixed value 16 as its two format arguments.
        /// </summary>
        public TooManyWirelessSmokeDetectorsAreAssociatedToBaseStationX(EBLObject Offender)
			: base(Offender, Standards.None, ValidateResult.eResult.SystemError, string.Format(DotNetResources.ResManager.ValidateTooManyWirelessSmokeDetectorsAreAssociatedToBaseStationX, Offender, 16))
        {
        }
    }

}
