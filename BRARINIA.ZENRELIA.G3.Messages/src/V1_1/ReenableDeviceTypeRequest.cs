/*
 * Represents a request to re-enable the outputs of one device type, either on a single control
 * unit or, when the value is 255, on all of them. When parsing, one control unit byte is read
 * after the base device-type fields. The other constructors set the control unit directly or leave
 * it at zero. BuildString maps 255 to control unit 0 with general code 1 and labels the event
 * "OUTPUT TYPE ENABLE". EventDescription picks system-wide command texts for 255 and per-unit
 * texts otherwise.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    using System;
    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.DotNetResources;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;

    public class ReenableDeviceTypeRequest : DeviceTypeMessage
    {
        /// <summary>
        /// The value 255 selects the all-units branch in both BuildString and EventDescription.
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
        /// Returns the stored byte, so the all-units case reports 255 rather than the 0 shown in
        /// the record text.
        /// </summary>
        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public ReenableDeviceTypeRequest()
            : base((ushort)MessageID.REENABLE_DEVICETYPE_REQUEST)
        {
            _ControlUnit = 0;
        }

        public ReenableDeviceTypeRequest(ByteArrayReader theData)
            : base(theData)
        {
            // Read right after the base device-type fields, and no reason byte comes before it.
            _ControlUnit = theData.NextByte();
        }

        /// <summary>
        /// Full constructor: origin, timestamp, sync flag and device type go to the base.
        /// </summary>
        public ReenableDeviceTypeRequest(byte origin, DateTime dt, bool isSyncMessage, byte controlunit, byte devicetype)
            : base(origin, (ushort)MessageID.REENABLE_DEVICETYPE_REQUEST, dt, isSyncMessage, devicetype)
        {
            _ControlUnit = controlunit;
        }

        /// <summary>
        /// Short constructor: only the message ID and the device type are passed to the base.
        /// </summary>
        public ReenableDeviceTypeRequest(byte controlunit, byte devicetype)
            : base((ushort)MessageID.REENABLE_DEVICETYPE_REQUEST, devicetype)
        {
            _ControlUnit = controlunit;
        }

        protected override string BuildString()
        {
            string text = base.BuildString();
            // For example, 255 gives control unit 0 and general code 1, while 4 gives control unit
            // 4 and general code 0.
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
            BuildStringHelper.SetEvent(ref text, "OUTPUT TYPE ENABLE");
            return text;
        }

        public override string EventDescription
        {
            get
            {
                if (_ControlUnit == 255)//alle CU's
                {
                    // The all-units texts are returned without formatting. Interlocking has no
                    // case here and reaches the default.
                    switch (DeviceType)
                    {
                        case BRARINIA.ZENRELIA.Types.eOutputType.Control:
                            return ResManager.EventStringUnBlockControlCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Ventilation:
                            return ResManager.EventStringUnBlockVentilationCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Extinguisher:
                            return ResManager.EventStringUnBlockExtinguisherCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Alarm:
                            return ResManager.EventStringUnBlockAlarmDevicesCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.ATR:
                            return ResManager.EventStringUnBlockATRCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.FTR:
                            return ResManager.EventStringUnBlockFTRCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Neutral:
                            return ResManager.EventStringUnBlockNeutralCommand;
                        default:
                            return string.Format("DisableDeviceTypeRequest {0}", DeviceType);
                    }
                }
                else
                {
                    string s;
                    // Neutral has no case in this switch and falls to the default text.
                    switch (DeviceType)
                    {
                        case BRARINIA.ZENRELIA.Types.eOutputType.Control:
                            s = Texts.UnBlockControlCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Ventilation:
                            s = Texts.UnBlockVentilationCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Extinguisher:
                            s = Texts.UnBlockExtinguisherCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Alarm:
                            s = Texts.UnBlockAlarmDevicesCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.ATR:
                            s = Texts.UnBlockATRCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.FTR:
                            s = Texts.UnBlockFTRCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Interlocking:
                            s = Texts.UnBlockInterlockingCommandEventString;
                            break;
                        default:
                            // The placeholder is appended after the type name is formatted. The
                            // final Format call then fills it with an empty string, giving for
                            // example "Re-enable devicetype Neutral request".
                            s = string.Format("Re-enable devicetype {0} request", DeviceType) + "{0}";
                            break;
                    }
                    // The single empty argument clears the {0} slot of whichever per-unit text was
                    // chosen.
                    return string.Format(s, "");
                }
            }
        }
    }
}
