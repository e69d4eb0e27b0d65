/*
 * Reports that the outputs of one device type were re-enabled, either for a single control unit
 * or, when the value is 255, for all of them. The device type and reason are parsed by the base
 * classes, and then one control unit byte is read. The full constructor forwards the device type
 * and reason to the base and keeps the control unit here. The value 255 switches BuildString to
 * control unit 0 with general code 1. It also switches EventDescription from the per-unit texts to
 * the system-wide resource patterns.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    using BRARINIA.ZENRELIA.Common.Tools;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.DotNetResources;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;

    public class DeviceTypeReenabledMessage : DeviceTypeWithReasonMessage
    {

        /// <summary>
        /// The value 255 means all control units in both BuildString and EventDescription. Any
        /// other value is used as a unit number.
        /// </summary>
        private byte _ControlUnit;
        public byte ControlUnit
        {
            get
            {
                return _ControlUnit;
            }
            set
            {
                _ControlUnit = value;
            }
        }

        /// <summary>
        /// Returns the stored byte unchanged, so the all-units case reports 255 here even though
        /// the built string shows 0.
        /// </summary>
        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public DeviceTypeReenabledMessage()
            : base((ushort)MessageID.DEVICETYPE_REENABLED)
        {
            _ControlUnit = 0;
        }

        public DeviceTypeReenabledMessage(ByteArrayReader theData)
            : base(theData)
        {
            // The control unit is the last byte, read after the reason byte that the base
            // constructor consumes.
            _ControlUnit = theData.NextByte();
        }

        /// <summary>
        /// controlunit is listed first but is stored last. devicetype and reason go to the base in
        /// that order.
        /// </summary>
        public DeviceTypeReenabledMessage(byte origin, System.DateTime dt, bool isSyncMessage, byte controlunit, byte devicetype, byte reason)
            : base(origin, (ushort)MessageID.DEVICETYPE_REENABLED, dt, isSyncMessage, devicetype, reason)
        {
            _ControlUnit = controlunit;
        }

        protected override string BuildString()
        {
            string text = base.BuildString();
            // For example, 255 gives control unit 0 with general code 1, while 12 gives control
            // unit 12 with general code 0.
            if (_ControlUnit == 255)
            {
                BuildStringHelper.SetControlUnit(ref text, 0);
                BuildStringHelper.SetGeneralCode(ref text, 1);
            }
            else
            {
                BuildStringHelper.SetControlUnit(ref text, _ControlUnit);
                BuildStringHelper.SetGeneralCode(ref text, 0);
            }
            BuildStringHelper.SetEvent(ref text, "OUTPUT TYPE ENABLED");
            return text;
        }

        public override string EventDescription
        {
            get
            {
                if (_ControlUnit == 255) //all CU's
                {
                    // Each pattern is formatted with the reason text alone. Device types without a
                    // case produce an empty string.
                    switch (DeviceType)
                    {
                        case eOutputType.Control:
                            return string.Format(ResManager.EventPatternControlUnBlocked, ReasonDescription);
                        case eOutputType.Ventilation:
                            return string.Format(ResManager.EventPatternVentilationUnBlocked, ReasonDescription);
                        case eOutputType.Extinguisher:
                            return string.Format(ResManager.EventPatternExtinguisherUnBlocked, ReasonDescription);
                        case eOutputType.Alarm:
                            return string.Format(ResManager.EventPatternAlarmDevicesUnBlocked, ReasonDescription);
                        case eOutputType.ATR:
                            return string.Format(ResManager.EventPatternATRUnBlocked, ReasonDescription);
                        case eOutputType.Neutral:
                            return string.Format(ResManager.EventPatternNeutralUnBlocked, ReasonDescription);
                        case eOutputType.FTR:
                            return string.Format(ResManager.EventPatternFTRUnBlocked, ReasonDescription);
                        case eOutputType.Interlocking:
                            return string.Format(ResManager.EventPatternInterlockingUnBlocked, ReasonDescription);
                        default:
                            return string.Empty;
                    }
                }
                else
                {
                    string s;
                    switch (DeviceType)
                    {
                        case eOutputType.Control:
                            s = Texts.ControlUnBlockedEventString;
                            break;
                        case eOutputType.Ventilation:
                            s = Texts.VentilationUnBlockedEventString;
                            break;
                        case eOutputType.Extinguisher:
                            s = Texts.ExtinguisherUnBlockedEventString;
                            break;
                        case eOutputType.Alarm:
                            s = Texts.AlarmDevicesUnBlockedEventString;
                            break;
                        case eOutputType.ATR:
                            s = Texts.ATRUnBlockedEventString;
                            break;
                        case eOutputType.Neutral:
                            s = Texts.NeutralUnBlockedEventString;
                            break;
                        case eOutputType.FTR:
                            s = Texts.FTRUnBlockedEventString;
                            break;
                        case eOutputType.Interlocking:
                            s = Texts.InterlockingUnBlockedEventString;
                            break;
                        default:
                            // The device type name is substituted first and the {0} {1}
                            // placeholders are appended after it. Otherwise the extra {1} would
                            // make the first Format call throw. The text becomes "Devicetype
                            // <name> re-enabled by <reason> ", ending in a space.
                            s = string.Format("Devicetype {0} re-enabled by ", DeviceType.ToString()) + "{0} {1}";
                            break;
                    }
                    // The reason text fills {0}, and the empty second argument fills any {1} in
                    // the per-unit texts.
                    return string.Format(s, ReasonDescription, "");
                }
            }
        }
    }
}
