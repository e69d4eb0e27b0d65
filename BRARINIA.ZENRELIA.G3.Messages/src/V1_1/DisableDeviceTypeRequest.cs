/*
 * Represents a request to disable the outputs of one device type, either on a single control unit
 * or, when the value is 255, on all of them. When parsing, one control unit byte is read after the
 * base device-type fields, and there is no reason byte. The remaining constructors set the control
 * unit from their argument or leave it at zero. BuildString maps 255 to control unit 0 with
 * general code 1 and labels the event "OUTPUT TYPE DISABLE". EventDescription returns system-wide
 * command texts for 255 and per-unit texts otherwise.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    using System;
    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.DotNetResources;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;

    public class DisableDeviceTypeRequest : DeviceTypeMessage
    {

        /// <summary>
        /// The value 255 is the all-units marker. Other values are taken as a unit number.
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
        /// Exposes the raw byte, so all-units requests report 255 here.
        /// </summary>
        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public DisableDeviceTypeRequest()
            : base((ushort)MessageID.DISABLE_DEVICETYPE_REQUEST)
        {
            _ControlUnit = 0;
        }

        public DisableDeviceTypeRequest(ByteArrayReader theData)
            : base(theData)
        {
            // Directly follows the device-type fields written by the base.
            _ControlUnit = theData.NextByte();
        }

        /// <summary>
        /// Full constructor: origin, timestamp and sync flag go to the base together with the
        /// device type.
        /// </summary>
        public DisableDeviceTypeRequest(byte origin, DateTime dt, bool isSyncMessage, byte controlunit, byte devicetype)
            : base(origin, (ushort)MessageID.DISABLE_DEVICETYPE_REQUEST, dt, isSyncMessage, devicetype)
        {
            _ControlUnit = controlunit;
        }

        /// <summary>
        /// Short constructor: only the message ID and the device type reach the base.
        /// </summary>
        public DisableDeviceTypeRequest(byte controlunit, byte devicetype)
            : base((ushort)MessageID.DISABLE_DEVICETYPE_REQUEST, devicetype)
        {
            _ControlUnit = controlunit;
        }

        protected override string BuildString()
        {
            string text = base.BuildString();
            // For example, 255 gives control unit 0 and general code 1, while 7 gives control unit
            // 7 and general code 0.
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
            BuildStringHelper.SetEvent(ref text, "OUTPUT TYPE DISABLE");
            return text;
        }

        public override string EventDescription
        {
            get
            {
                if (_ControlUnit == 255) //all CU's
                {
                    // The all-units texts are returned as stored, with no formatting. Interlocking
                    // has no case here, so it falls to the default, for example
                    // "DisableDeviceTypeRequest Interlocking".
                    switch (DeviceType)
                    {
                        case BRARINIA.ZENRELIA.Types.eOutputType.Control:
                            return ResManager.EventStringBlockControlCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Ventilation:
                            return ResManager.EventStringBlockVentilationCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Extinguisher:
                            return ResManager.EventStringBlockExtinguisherCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Alarm:
                            return ResManager.EventStringBlockAlarmDevicesCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.ATR:
                            return ResManager.EventStringBlockATRCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.FTR:
                            return ResManager.EventStringBlockFTRCommand;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Neutral:
                            return ResManager.EventStringBlockNeutralCommand;
                        default:
                            return string.Format("DisableDeviceTypeRequest {0}", DeviceType);
                    }
                }
                else
                {
                    string s;
                    // Neutral has no case in this switch, so it takes the default fallback.
                    switch (DeviceType)
                    {
                        case BRARINIA.ZENRELIA.Types.eOutputType.Control:
                            s = Texts.BlockControlCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Ventilation:
                            s = Texts.BlockVentilationCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Extinguisher:
                            s = Texts.BlockExtinguisherCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Alarm:
                            s = Texts.BlockAlarmDevicesCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.ATR:
                            s = Texts.BlockATRCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.FTR:
                            s = Texts.BlockFTRCommandEventString;
                            break;
                        case BRARINIA.ZENRELIA.Types.eOutputType.Interlocking:
                            s = Texts.BlockInterlockingCommandEventString;
                            break;
                        default:
                            // The {0} is appended after formatting so that it survives for the
                            // final Format call, which fills it with an empty string. The result
                            // is, for example, "Disable devicetype Neutral request".
                            s = string.Format("Disable devicetype {0} request", DeviceType) + "{0}";
                            break;
                    }
                    // Each per-unit text is formatted with a single empty argument, so any {0}
                    // slot in it disappears.
                    return string.Format(s, "");
                }
            }
        }
    }
}
