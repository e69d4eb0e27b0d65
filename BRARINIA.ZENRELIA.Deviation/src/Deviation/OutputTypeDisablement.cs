/*
 * Describes the disabling of one class of outputs, either across the whole system or on a single
 * control unit. Which constructor is used decides the scope, ToString turns the type and scope
 * into display text, and equality and hashing look only at output type, control unit and the
 * global flag.
 */
using System;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Deviation
{
    public class OutputTypeDisablement : Disablement
    {
        /// <summary>
        /// Both constructors that take arguments pass this reason to the base class, so those
        /// disablements are always recorded as manual.
        /// </summary>
        protected const eDisableReason _DefaultReason = eDisableReason.Manual;

        private eOutputType _Type;
        private int _ControlUnit;
        private bool _IsGlobal;

        public eOutputType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public int ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        public bool IsGlobal
        {
            get { return _IsGlobal; }
            set { _IsGlobal = value; }
        }

        /// <summary>
        /// Leaves _IsGlobal false and _ControlUnit 0, so such an object takes the per-control-unit
        /// branch of ToString and, for Undefined, falls to its default text ending in "control unit
        /// 00".
        /// </summary>
        public OutputTypeDisablement()
        {
            _Type = eOutputType.Undefined;
        }

        /// <summary>
        /// The control unit is fixed at 0 here, so any two global disablements of the same output
        /// type compare equal.
        /// </summary>
        public OutputTypeDisablement(int origin, DateTime dt, eOutputType type)
            : base(origin, dt, _DefaultReason)
        {
            _Type = type;
            _ControlUnit = 0;
            _IsGlobal = true;
        }

        /// <summary>
        /// A control unit of 0 passed here still differs from a global disablement, because Equals
        /// also compares IsGlobal.
        /// </summary>
        public OutputTypeDisablement(int origin, DateTime dt, eOutputType type, int controlunit)
            : base(origin, dt, _DefaultReason)
        {
            _Type = type;
            _ControlUnit = controlunit;
            _IsGlobal = false;
        }

        public override string ToString()
        {
            // Global texts are returned as they are, with no format arguments.
            if (_IsGlobal)
            {
                switch (_Type)
                {
                    case eOutputType.Device: return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllAlarmDevicesPattern;
                    case eOutputType.ATR: return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFireAlarmTransmittersPattern;
                    case eOutputType.Control: return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllControlOutputsPattern;
                    case eOutputType.Extinguisher: return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllExtinguisherOutputsPattern;
                    case eOutputType.FTR: return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFaultAlarmTransmittersPattern;
                    case eOutputType.Interlocking: return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllInterlockingOutputsPattern;
                    case eOutputType.Ventilation: return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFireVentilationOutputsPattern;
                    default: return string.Format("Unknown/illegal output type {0} disablement", _Type);
                }
            }
            else
            {
                // Each per-unit pattern gets the control unit number as its only format argument.
                switch (_Type)
                {
                    case eOutputType.Device: return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledCUAlarmDevicesPattern, _ControlUnit);
                    case eOutputType.ATR: return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledCUATRPattern, _ControlUnit);
                    case eOutputType.Control: return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledCUControlOutputsPattern, _ControlUnit);
                    case eOutputType.Extinguisher: return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledCUExtinguisherOutputsPattern, _ControlUnit);
                    case eOutputType.FTR: return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledCUFTRPattern, _ControlUnit);
                    case eOutputType.Interlocking: return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledCUInterlockingPattern, _ControlUnit);
                    case eOutputType.Ventilation: return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledCUFireVentilationOutputsPattern, _ControlUnit);
                    // The "00" format pads the control unit to two digits, so unit 7 prints as
                    // "07".
                    default: return string.Format("Unknown/illegal output type {0} disablement control unit {1:00}", _Type, _ControlUnit);
                }
            }
        }

        /// <summary>
        /// Origin, timestamp and reason are not compared, so two disablements made at different
        /// times for the same target count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // if the passed object is null, return False
            if (obj == null)
                return false;

            // if the passed object is not an OutputTypeDisablement, return False
            OutputTypeDisablement Other = obj as OutputTypeDisablement;
            if (Other == null)
                return false;

            // compare type and control unit and global
            return _Type == Other.Type && _ControlUnit == Other.ControlUnit && _IsGlobal == Other.IsGlobal;
        }

        /// <summary>
        /// Casting to object before the null test keeps the check a plain reference comparison; the
        /// rule matches the object overload.
        /// </summary>
        public bool Equals(OutputTypeDisablement F)
        {
            // if the passed object is null, return False
            if ((object)F == null)
                return false;

            // if here, then the passed object is a non-null
            // compare type and control unit and global
            return _Type == F.Type && _ControlUnit == F.ControlUnit && _IsGlobal == F.IsGlobal;
        }

        public override int GetHashCode()
        {
            // Built from the same three fields Equals compares, so equal objects hash alike; for
            // example, a global disablement on unit 3 gives 3 ^ type ^ 1. Collisions are allowed
            // because Equals makes the final decision.
            return _ControlUnit ^ (int)_Type ^ (_IsGlobal ? 1 : 0);
        }
    }
}
