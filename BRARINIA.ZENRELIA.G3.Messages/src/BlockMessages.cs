/*
 * Defines the messages that ask for, or report, the disabling and re-enabling of a whole device
 * type, either on one control unit or on all of them. Reader constructors let the
 * DeviceTypeMessage base consume its part first and then read their own bytes. The Put overrides
 * call base.Put first and then append their fields in that same order. BuildString overrides
 * reshape the base's legacy V1_1 text through BuildStringHelper, and EventDescription picks a
 * localized text from Texts.Latest keyed by DeviceType. A control unit value of 0xff selects the
 * all-units form in several classes, while the global messages add an extended origin, a
 * not-all-succeeded flag and an optional reason.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    /// DisableDeviceTypeRequest
    /// </summary>
    public class DisableDeviceTypeRequest : DeviceTypeMessage
    {
        /// <summary>
        /// Target control unit as one raw byte; 0xff switches BuildString and EventDescription to
        /// their all-units branches, and any other value is shown as a unit number.
        /// </summary>
        private byte _ControlUnit;

        /// <summary>
        /// ControlUnit
        /// </summary>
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
        /// GetControlUnitParameter
        /// </summary>
        /// <returns></returns>
        public override int GetControlUnitParameter()
        {
            // Widens the byte to int with no translation, so the all-units value comes back as 255
            // here although BuildString writes 0 for it.
            return _ControlUnit;
        }

        /// <summary>
        /// DisableDeviceTypeRequest
        /// </summary>
        public DisableDeviceTypeRequest()
            : base(1174)
        {
            // Message id 1174 is fixed in the base; the unit starts at 0, which is treated as a
            // concrete unit, not as the all-units form.
            _ControlUnit = 0;
        }

        /// <summary>
        /// DisableDeviceTypeRequest
        /// </summary>
        /// <param name="theData"></param>
        public DisableDeviceTypeRequest(ByteArrayReader theData)
            : base(theData)
        {
            // The base reads its header and device type before this line, so the control unit is
            // the next byte; this order must stay in step with Put, which appends the same byte
            // after base.Put.
            _ControlUnit = theData.NextByte();
        }

        /// <summary>
        /// DisableDeviceTypeRequest
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="controlunit"></param>
        /// <param name="devicetype"></param>
        public DisableDeviceTypeRequest(byte origin, DateTime dt, bool isSyncMessage, byte controlunit, byte devicetype)
            : base(origin, 1174, dt, isSyncMessage, devicetype)
        {
            // Origin, time and sync flag go to the base with id 1174; the unit is stored
            // unchecked, so 0xff here produces the all-units form.
            _ControlUnit = controlunit;
        }

        /// <summary>
        /// DisableDeviceTypeRequest
        /// </summary>
        /// <param name="controlunit"></param>
        /// <param name="devicetype"></param>
        public DisableDeviceTypeRequest(byte controlunit, byte devicetype)
            : base(1174, devicetype)
        {
            // Short form for building a request locally: only the id and device type go to the
            // base, and the unit is stored unchecked.
            _ControlUnit = controlunit;
        }

        /// <summary>
        /// BuildString
        /// </summary>
        /// <returns></returns>
        protected override string BuildString()
        {
            // The base builds the full legacy string and the helpers overwrite fields in it by
            // reference; for example, unit 0xff gives control unit 0 with general code 1, while
            // unit 4 gives control unit 4 with general code 0.
            string s = base.BuildString();

            // Hijack the Controlunit Field if it contains the 'All Controlunits' flag
            if (_ControlUnit == 0xff)
            {
                Messages.V1_1.BuildStringHelper.SetControlUnit(ref s, 0);
                Messages.V1_1.BuildStringHelper.SetGeneralCode(ref s, 0x01);
            }
            else
            {
                Messages.V1_1.BuildStringHelper.SetControlUnit(ref s, _ControlUnit);
                Messages.V1_1.BuildStringHelper.SetGeneralCode(ref s, 0x00);
            }
            // The event label is the same in both branches and is written after the unit and code
            // fields.
            Messages.V1_1.BuildStringHelper.SetEvent(ref s, "OUTPUT TYPE DISABLE");
            return s;
        }
        /// <summary>
        /// EventDescription
        /// </summary>
        public override string EventDescription
        {
            get
            {

                // All-units branch: the text is returned as is, without formatting, because there
                // is no single unit number to insert.
                if (_ControlUnit == 0xff)
                {
                    switch (DeviceType)
                    {
                        case DeviceTypes.CONTROL:
                            return Texts.Latest.Texts.BlockControlCommandEventString;
                        case DeviceTypes.FIRE_VENTILATION:
                            return Texts.Latest.Texts.BlockVentilationCommandEventString;
                        case DeviceTypes.EXTINGUISHER:
                            return Texts.Latest.Texts.BlockExtinguisherCommandEventString;
                        case DeviceTypes.ALARM_DEVICES:
                            return Texts.Latest.Texts.BlockAlarmDevicesCommandEventString;
                        case DeviceTypes.FIRE_ALARM_TRANSMITTER:
                            return Texts.Latest.Texts.BlockATRCommandEventString;
                        case DeviceTypes.FAULT_ALARM_TRANSMITTER:
                            return Texts.Latest.Texts.BlockFTRCommandEventString;
                        case DeviceTypes.INTERLOCKING:
                            return Texts.Latest.Texts.BlockInterlockingCommandEventString;
                        default:
                            // Unlisted device types fall back to a fixed English text naming only
                            // the device type.
                            return string.Format("DisableDeviceTypeRequest {0}", DeviceType);
                    }
                }

                // Per-unit branch: s is used as a format string, and the unit number fills its {0}
                // slot.
                string s;
                switch (DeviceType)
                {
                    case DeviceTypes.CONTROL:
                        s = Texts.Latest.Texts.BlockCUControlCommandEventString;
                        break;
                    case DeviceTypes.FIRE_VENTILATION:
                        s = Texts.Latest.Texts.BlockCUVentilationCommandEventString;
                        break;
                    case DeviceTypes.EXTINGUISHER:
                        s = Texts.Latest.Texts.BlockCUExtinguisherCommandEventString;
                        break;
                    case DeviceTypes.ALARM_DEVICES:
                        s = Texts.Latest.Texts.BlockCUAlarmDevicesCommandEventString;
                        break;
                    case DeviceTypes.FIRE_ALARM_TRANSMITTER:
                        s = Texts.Latest.Texts.BlockCUATRCommandEventString;
                        break;
                    case DeviceTypes.FAULT_ALARM_TRANSMITTER:
                        s = Texts.Latest.Texts.BlockCUFTRCommandEventString;
                        break;
                    case DeviceTypes.INTERLOCKING:
                        s = Texts.Latest.Texts.BlockCUInterlockingCommandEventString;
                        break;
                    default:
                        // "{0}" is appended after the type is formatted in, so the later Format
                        // call puts the unit right at the end; device type X with unit 5 gives
                        // "Disable devicetype X request5".
                        s = string.Format("Disable devicetype {0} request", DeviceType)+"{0}";
                        break;
                }

                // String.Format ignores the argument if the chosen text has no {0}, so in that
                // case the unit number is silently left out.
                return String.Format(s, this._ControlUnit);
            }
        }

        /// <summary>
        /// Put
        /// </summary>
        /// <param name="B"></param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // The control unit byte goes after everything base.Put writes, which matches the
            // reader constructor.
            B.NextByte = _ControlUnit;
        }

    }

    /// <summary>
    /// ReenableDeviceTypeRequest
    /// </summary>
    public class ReenableDeviceTypeRequest : DeviceTypeMessage
    {
        /// <summary>
        /// Same role and 0xff rule as in DisableDeviceTypeRequest; only the message id (1175) and
        /// the texts differ.
        /// </summary>
        private byte _ControlUnit;

        /// <summary>
        /// ControlUnit
        /// </summary>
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
        /// GetControlUnitParameter
        /// </summary>
        /// <returns></returns>
        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        /// <summary>
        /// ReenableDeviceTypeRequest
        /// </summary>
        public ReenableDeviceTypeRequest()
            : base(1175)
        {
            // Id 1175 is fixed here; the unit defaults to 0, a concrete unit.
            _ControlUnit = 0;
        }

        /// <summary>
        /// ReenableDeviceTypeRequest
        /// </summary>
        /// <param name="theData"></param>
        public ReenableDeviceTypeRequest(ByteArrayReader theData)
            : base(theData)
        {
            // Read after the base fields, in the order Put writes it.
            _ControlUnit = theData.NextByte();
        }

        /// <summary>
        /// ReenableDeviceTypeRequest
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="controlunit"></param>
        /// <param name="devicetype"></param>
        public ReenableDeviceTypeRequest(byte origin, DateTime dt, bool isSyncMessage, byte controlunit, byte devicetype)
            : base(origin, 1175, dt, isSyncMessage, devicetype)
        {
            _ControlUnit = controlunit;
        }

        /// <summary>
        /// ReenableDeviceTypeRequest
        /// </summary>
        /// <param name="controlunit"></param>
        /// <param name="devicetype"></param>
        public ReenableDeviceTypeRequest(byte controlunit, byte devicetype)
            : base(1175, devicetype)
        {
            _ControlUnit = controlunit;
        }

        /// <summary>
        /// BuildString
        /// </summary>
        /// <returns></returns>
        protected override string BuildString()
        {
            // Same field rewriting as the disable request; for example, unit 0xff gives control
            // unit 0 with general code 1, while unit 2 gives 2 with code 0.
            string s = base.BuildString();

            // Hijack the Controlunit Field if it contains the 'All Controlunits' flag
            if (_ControlUnit == 0xff)
            {
                Messages.V1_1.BuildStringHelper.SetControlUnit(ref s, 0);
                Messages.V1_1.BuildStringHelper.SetGeneralCode(ref s, 0x01);
            }
            else
            {
                Messages.V1_1.BuildStringHelper.SetControlUnit(ref s, _ControlUnit);
                Messages.V1_1.BuildStringHelper.SetGeneralCode(ref s, 0x00);
            }
            // Only the event label differs from the disable request.
            Messages.V1_1.BuildStringHelper.SetEvent(ref s, "OUTPUT TYPE ENABLE");
            return s;
        }
        /// <summary>
        /// EventDescription
        /// </summary>
        public override string EventDescription
        {
            get
            {
                // For all units, the unblock text is returned unformatted; the per-unit texts
                // below receive the unit through {0}.
                if (_ControlUnit == 0xff)
                {
                    switch (DeviceType)
                    {
                        case DeviceTypes.CONTROL:
                            return Texts.Latest.Texts.UnBlockControlCommandEventString;
                        case DeviceTypes.FIRE_VENTILATION:
                            return Texts.Latest.Texts.UnBlockVentilationCommandEventString;
                        case DeviceTypes.EXTINGUISHER:
                            return Texts.Latest.Texts.UnBlockExtinguisherCommandEventString;
                        case DeviceTypes.ALARM_DEVICES:
                            return Texts.Latest.Texts.UnBlockAlarmDevicesCommandEventString;
                        case DeviceTypes.FIRE_ALARM_TRANSMITTER:
                            return Texts.Latest.Texts.UnBlockATRCommandEventString;
                        case DeviceTypes.FAULT_ALARM_TRANSMITTER:
                            return Texts.Latest.Texts.UnBlockFTRCommandEventString;
                        case DeviceTypes.INTERLOCKING:
                            return Texts.Latest.Texts.UnBlockInterlockingCommandEventString;
                        default:
                            return string.Format("ReenableDeviceTypeRequest {0}", DeviceType);
                    }
                }

                string s;
                switch (DeviceType)
                {
                    case DeviceTypes.CONTROL:
                        s = Texts.Latest.Texts.UnBlockCUControlCommandEventString;
                        break;
                    case DeviceTypes.FIRE_VENTILATION:
                        s = Texts.Latest.Texts.UnBlockCUVentilationCommandEventString;
                        break;
                    case DeviceTypes.EXTINGUISHER:
                        s = Texts.Latest.Texts.UnBlockCUExtinguisherCommandEventString;
                        break;
                    case DeviceTypes.ALARM_DEVICES:
                        s = Texts.Latest.Texts.UnBlockCUAlarmDevicesCommandEventString;
                        break;
                    case DeviceTypes.FIRE_ALARM_TRANSMITTER:
                        s = Texts.Latest.Texts.UnBlockCUATRCommandEventString;
                        break;
                    case DeviceTypes.FAULT_ALARM_TRANSMITTER:
                        s = Texts.Latest.Texts.UnBlockCUFTRCommandEventString;
                        break;
                    case DeviceTypes.INTERLOCKING:
                        s = Texts.Latest.Texts.UnBlockCUInterlockingCommandEventString;
                        break;
                    default:
                        // Fallback: the English text plus "{0}", so unit 3 with device type X
                        // becomes "Reenable devicetype X request3".
                        s = string.Format("Reenable devicetype {0} request", DeviceType) + "{0}";
                        break;
                }

                // The unit number is inserted into whichever text was chosen; a text without {0}
                // drops it.
                return String.Format(s, this._ControlUnit);
            }
        }
        
        /// <summary>
        /// Put
        /// </summary>
        /// <param name="B"></param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // Appends the unit byte after the base fields, mirroring the reader constructor.
            B.NextByte = _ControlUnit;
        }
    }

    /// <summary>
    /// DeviceTypeWithReasonMessage
    /// </summary>
    public class DeviceTypeWithReasonMessage : DeviceTypeMessage
    {
        /// <summary>
        /// Disable reason held as its raw byte; the Reason property casts it to and from
        /// eDisableReason.
        /// </summary>
        private byte _Reason;

        /// <summary>
        /// BlockReasonToByte
        /// </summary>
        /// <param name="BlockReason"></param>
        /// <returns></returns>
        private byte BlockReasonToByte(eDisableReason BlockReason)
        {
            // A plain enum cast with no range check; values outside the byte range are truncated
            // by the cast.
            return (byte)BlockReason;
        }

        /// <summary>
        /// ByteToBlockReason
        /// </summary>
        /// <param name="BlockReason"></param>
        /// <returns></returns>
        private eDisableReason ByteToBlockReason(byte BlockReason)
        {
            // Any byte converts, even one that matches no named eDisableReason member, so decoded
            // values are not validated.
            return (eDisableReason)BlockReason;
        }

        /// <summary>
        /// Reason
        /// </summary>
        public eDisableReason Reason
        {
            get
            {
                // Stored as a byte, so any reason set through this property must fit in a byte to
                // read back unchanged.
                return ByteToBlockReason(_Reason);
            }
            set
            {
                _Reason = BlockReasonToByte(value);
            }
        }

        /// <summary>
        /// GetDisableReasonParameter
        /// </summary>
        /// <returns></returns>
        public override eDisableReason GetDisableReasonParameter()
        {
            // Gives the base-class parameter accessor the decoded reason, so callers get the same
            // value as the Reason property.
            return Reason;
        }

        /// <summary>
        /// DeviceTypeWithReasonMessage
        /// </summary>
        /// <param name="MessageId"></param>
        public DeviceTypeWithReasonMessage(ushort MessageId)
            : base(MessageId)
        {
            // Subclasses pass their own message id; the reason starts as raw 0.
            _Reason = 0;
        }

        /// <summary>
        /// DeviceTypeWithReasonMessage
        /// </summary>
        /// <param name="theData"></param>
        public DeviceTypeWithReasonMessage(ByteArrayReader theData)
            : base(theData)
        {
            // The reason is the first byte after the base fields, so subclasses that read more,
            // such as a control unit, read it after this byte.
            _Reason = theData.NextByte();
        }

        /// <summary>
        /// DeviceTypeWithReasonMessage
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="msgid"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="devicetype"></param>
        /// <param name="reason"></param>
        public DeviceTypeWithReasonMessage(byte origin, ushort msgid, DateTime dt, bool isSyncMessage, byte devicetype, byte reason)
            : base(origin, msgid, dt, isSyncMessage, devicetype)
        {
            _Reason = reason;
        }

        /// <summary>
        /// BuildString
        /// </summary>
        /// <returns></returns>
        protected override string BuildString()
        {
            string s = base.BuildString();
            // Writes the raw reason byte into the base string; subclasses then change the unit,
            // code and event fields.
            Messages.V1_1.BuildStringHelper.SetReason(ref s, _Reason);
            return s;
        }

        /// <summary>
        /// Put
        /// </summary>
        /// <param name="B"></param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // The reason byte follows the base fields, in the order the reader constructor reads
            // it.
            B.NextByte = _Reason;
        }

    }

    /// <summary>
    /// DeviceTypeDisabledMessage
    /// </summary>
    public class DeviceTypeDisabledMessage : DeviceTypeWithReasonMessage
    {
        /// <summary>
        /// Unit the report concerns; 0xff selects the all-units fields in BuildString, but
        /// EventDescription does not treat it specially.
        /// </summary>
        private byte _ControlUnit;

        /// <summary>
        /// ControlUnit
        /// </summary>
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
        /// GetControlUnitParameter
        /// </summary>
        /// <returns></returns>
        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        /// <summary>
        /// DeviceTypeDisabledMessage
        /// </summary>
        public DeviceTypeDisabledMessage()
            : base(1038)
        {
            // Id 1038 is fixed, with the reason at raw 0 from the base and the unit at 0.
            _ControlUnit = 0;
        }

        /// <summary>
        /// DeviceTypeDisabledMessage
        /// </summary>
        /// <param name="theData"></param>
        public DeviceTypeDisabledMessage(ByteArrayReader theData)
            : base(theData)
        {
            // The base has already read its fields and the reason byte, so the control unit is the
            // byte after the reason.
            _ControlUnit = theData.NextByte();
        }

        /// <summary>
        /// DeviceTypeDisabledMessage
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="controlunit"></param>
        /// <param name="devicetype"></param>
        /// <param name="reason"></param>
        public DeviceTypeDisabledMessage(byte origin, DateTime dt, bool isSyncMessage, byte controlunit, byte devicetype, byte reason)
            : base(origin,
            1038,
            dt,
            isSyncMessage,
            devicetype,
            reason)
        {
            // The reason goes to DeviceTypeWithReasonMessage as a raw byte, while the unit is
            // stored unchecked.
            _ControlUnit = controlunit;
        }

        /// <summary>
        /// BuildString
        /// </summary>
        /// <returns></returns>
        protected override string BuildString()
        {
            // The base string already carries the reason; this rewrites the unit and code the same
            // way as the requests, so unit 0xff gives 0 with code 1.
            string s = base.BuildString();

            // Hijack the Controlunit Field if it contains the 'All Controlunits' flag
            if (_ControlUnit == 0xff)
            {
                Messages.V1_1.BuildStringHelper.SetControlUnit(ref s, 0);
                Messages.V1_1.BuildStringHelper.SetGeneralCode(ref s, 0x01);
            }
            else
            {
                Messages.V1_1.BuildStringHelper.SetControlUnit(ref s, _ControlUnit);
                Messages.V1_1.BuildStringHelper.SetGeneralCode(ref s, 0x00);
            }
            Messages.V1_1.BuildStringHelper.SetEvent(ref s, "OUTPUT TYPE DISABLED");
            return s;
        }
        /// <summary>
        /// EventDescription
        /// </summary>
        public override string EventDescription
        {
            get
            {
                string s;

                // The texts are formatted at once with the unit; there is no 0xff branch, so the
                // all-units value appears as 255.
                switch (DeviceType)
                {
                    case DeviceTypes.CONTROL:
                        // ControlUnit is a byte, so Format shows it in decimal; for example, unit
                        // 7 fills {0} with "7".
                        s = string.Format(Texts.Latest.Texts.ControlBlockedCUEventString, ControlUnit);
                        break;
                    case DeviceTypes.FIRE_VENTILATION:
                        s = string.Format(Texts.Latest.Texts.VentilationBlockedCUEventString, ControlUnit);
                        break;
                    case DeviceTypes.EXTINGUISHER:
                        s = string.Format(Texts.Latest.Texts.ExtinguisherBlockedCUEventString, ControlUnit);
                        break;
                    case DeviceTypes.ALARM_DEVICES:
                        s = string.Format(Texts.Latest.Texts.AlarmDevicesBlockedCUEventString, ControlUnit);
                        break;
                    case DeviceTypes.INTERLOCKING:
                        s = string.Format(Texts.Latest.Texts.AllInterlockingOutputBlockedEventPattern, ControlUnit);
                        break;
                    default:
                        // Device types without a case here, fire and fault alarm transmitters
                        // included, get an English text that ends with "by " so the reason text
                        // can follow.
                        s = string.Format("Devicetype {0} disabled by ", DeviceType.ToString());
                        break;
                }

                // The reason text from TextHelper is always appended, so every branch above must
                // leave s ready to be followed by it.
                return s + TextHelper.GetDisableReasonText(this.Reason);
            }
        }

    }

    /// <summary>
    /// DeviceTypeReenabledMessage
    /// </summary>
    public class DeviceTypeReenabledMessage : DeviceTypeWithReasonMessage
    {
        /// <summary>
        /// Same role as in DeviceTypeDisabledMessage; the message id is 1039.
        /// </summary>
        private byte _ControlUnit;

        /// <summary>
        /// ControlUnit
        /// </summary>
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
        /// GetControlUnitParameter
        /// </summary>
        /// <returns></returns>
        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        /// <summary>
        /// DeviceTypeReenabledMessage
        /// </summary>
        public DeviceTypeReenabledMessage()
            : base(1039)
        {
            _ControlUnit = 0;
        }

        /// <summary>
        /// DeviceTypeReenabledMessage
        /// </summary>
        /// <param name="theData"></param>
        public DeviceTypeReenabledMessage(ByteArrayReader theData)
            : base(theData)
        {
            // Read after the base fields and the reason byte.
            _ControlUnit = theData.NextByte();
        }

        /// <summary>
        /// DeviceTypeReenabledMessage
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="controlunit"></param>
        /// <param name="devicetype"></param>
        /// <param name="reason"></param>
        public DeviceTypeReenabledMessage(byte origin, DateTime dt, bool isSyncMessage, byte controlunit, byte devicetype, byte reason)
            : base(origin,
            1039,
            dt,
            isSyncMessage,
            devicetype,
            reason)
        {
            _ControlUnit = controlunit;
        }

        /// <summary>
        /// BuildString
        /// </summary>
        /// <returns></returns>
        protected override string BuildString()
        {
            // The unit and code rewrite matches the disabled report; only the event label differs.
            string s = base.BuildString();

            // Hijack the Controlunit Field if it contains the 'All Controlunits' flag
            if (_ControlUnit == 0xff)
            {
                Messages.V1_1.BuildStringHelper.SetControlUnit(ref s, 0);
                Messages.V1_1.BuildStringHelper.SetGeneralCode(ref s, 0x01);
            }
            else
            {
                Messages.V1_1.BuildStringHelper.SetControlUnit(ref s, _ControlUnit);
                Messages.V1_1.BuildStringHelper.SetGeneralCode(ref s, 0x00);
            }
            Messages.V1_1.BuildStringHelper.SetEvent(ref s, "OUTPUT TYPE ENABLED");
            return s;
        }
        /// <summary>
        /// EventDescription
        /// </summary>
        public override string EventDescription
        {
            get
            {
                string s;

                // The per-unit texts take the unit as {0}; a value of 0xff is shown as 255, since
                // there is no all-units branch.
                switch (DeviceType)
                {
                    case DeviceTypes.CONTROL:
                        s = string.Format(Texts.Latest.Texts.ControlUnBlockedCUEventString, ControlUnit);
                        break;
                    case DeviceTypes.FIRE_VENTILATION:
                        s = string.Format(Texts.Latest.Texts.VentilationUnBlockedCUEventString, ControlUnit);
                        break;
                    case DeviceTypes.EXTINGUISHER:
                        s = string.Format(Texts.Latest.Texts.ExtinguisherUnBlockedCUEventString, ControlUnit);
                        break;
                    case DeviceTypes.ALARM_DEVICES:
                        s = string.Format(Texts.Latest.Texts.AlarmDevicesUnBlockedCUEventString, ControlUnit);
                        break;
                    case DeviceTypes.INTERLOCKING:
                        s = string.Format(Texts.Latest.Texts.AllInterlockingOutputUnBlockedEventPattern, ControlUnit);
                        break;
                    default:
                        // Fallback ends with "by " so the reason text appended below reads on from
                        // it.
                        s = string.Format("Devicetype {0} enabled by ", DeviceType.ToString());
                        break;
                }

                // The reason text is appended in every case, as in the disabled report.
                return s + TextHelper.GetDisableReasonText(this.Reason);
            }
        }
    }

    /// <summary>
    /// GlobalDeviceTypeDisabledMessage
    /// </summary>
    public class GlobalDeviceTypeDisabledMessage : DeviceTypeMessage
    {
        /// <summary>
        /// Extra origin value carried as a long word after the base fields.
        /// </summary>
        private uint _ExtendedOrigin;
        /// <summary>
        /// True when the operation did not succeed for every output; it selects the NotAll texts
        /// and inverts GetAllSucceededFlag.
        /// </summary>
        private bool _NotAllSucceeded;
        /// <summary>
        /// Reason is optional on the wire; when it is absent, SYS is used.
        /// </summary>
        private eDisableReason _Reason;

        /// <summary>
        /// ExtendedOrigin
        /// </summary>
        public uint ExtendedOrigin
        {
            get
            {
                return _ExtendedOrigin;
            }
            set
            {
                _ExtendedOrigin = value;
            }
        }

        /// <summary>
        /// NotAllSucceeded
        /// </summary>
        public bool NotAllSucceeded
        {
            get
            {
                return _NotAllSucceeded;
            }
            set
            {
                _NotAllSucceeded = value;
            }
        }

        /// <summary>
        /// Reason
        /// </summary>
        public eDisableReason Reason
        {
            get
            {
                return _Reason;
            }
            set
            {
                _Reason = value;
            }
        }

        /// <summary>
        /// GetDisableReasonParameter
        /// </summary>
        /// <returns></returns>
        public override eDisableReason GetDisableReasonParameter()
        {
            // Returns the enum field directly, with no byte conversion, unlike
            // DeviceTypeWithReasonMessage.
            return _Reason;
        }

        /// <summary>
        /// GlobalDeviceTypeDisabledMessage
        /// </summary>
        public GlobalDeviceTypeDisabledMessage()
            : base(1042)
        {
            _ExtendedOrigin = 0;
            _NotAllSucceeded = false;
            // Every constructor that takes no reason sets SYS, the same value used for short
            // incoming messages.
            _Reason = eDisableReason.SYS;
        }

        /// <summary>
        /// GlobalDeviceTypeDisabledMessage
        /// </summary>
        /// <param name="theData"></param>
        public GlobalDeviceTypeDisabledMessage(ByteArrayReader theData)
            : base(theData)
        {
            // Read directly after the base fields.
            _ExtendedOrigin = theData.NextLongWord();
            // Only exactly 1 means not all succeeded; 0 or any other byte reads as false, while
            // Put itself only writes 1 or 0.
            if (theData.NextByte() == 1)
                _NotAllSucceeded = true;
            else
                _NotAllSucceeded = false;

            // A Length of 13 or less means no reason bytes follow, so SYS is assumed; above 13,
            // two more bytes are read.
            if (Length > 13)
            {
                // The discarded byte matches the zero pad that Put writes before the reason.
                theData.NextByte(); // Just match, .NET message parser will catch empty byte value
                // Cast without a check, so an unknown byte becomes an unnamed eDisableReason
                // value.
                _Reason = (eDisableReason)theData.NextByte();
            }
            else
            {
                _Reason = eDisableReason.SYS;
            }
        }

        /// <summary>
        /// GlobalDeviceTypeDisabledMessage
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="extendedorigin"></param>
        /// <param name="devicetype"></param>
        /// <param name="notallsucceeded"></param>
        public GlobalDeviceTypeDisabledMessage(byte origin, DateTime dt, bool isSyncMessage, uint extendedorigin, byte devicetype, bool notallsucceeded)
            : base(origin,
            1042,
            dt,
            isSyncMessage,
            devicetype)
        {
            // The origin, time and sync flag go to the base with id 1042; the reason cannot be
            // passed here and stays SYS unless the Reason property is set.
            _ExtendedOrigin = extendedorigin;
            _NotAllSucceeded = notallsucceeded;
            _Reason = eDisableReason.SYS;
        }

        /// <summary>
        /// GlobalDeviceTypeDisabledMessage
        /// </summary>
        /// <param name="devicetype"></param>
        /// <param name="extendedorigin"></param>
        /// <param name="notallsucceeded"></param>
        public GlobalDeviceTypeDisabledMessage(byte devicetype, uint extendedorigin, bool notallsucceeded)
            : base(1042, devicetype)
        {
            // The local short form also uses SYS as its reason.
            _ExtendedOrigin = extendedorigin;
            _NotAllSucceeded = notallsucceeded;
            _Reason = eDisableReason.SYS;
        }

        /// <summary>
        /// BuildString
        /// </summary>
        /// <returns></returns>
        protected override string BuildString()
        {
            // The control unit is always 0 with general code 1, the same fields the per-unit
            // classes write for 0xff, because this message covers all units.
            string s = base.BuildString();
            Messages.V1_1.BuildStringHelper.SetControlUnit(ref s, 0);
            Messages.V1_1.BuildStringHelper.SetGeneralCode(ref s, 0x01);
            Messages.V1_1.BuildStringHelper.SetEvent(ref s, "OUTPUT TYPE DISABLED");
            return s;
        }
        /// <summary>
        /// EventDescription
        /// </summary>
        public override string EventDescription
        {
            get
            {
                // The flag picks between the "not all" and the full-success texts, which are
                // returned unformatted.
                if (NotAllSucceeded)
                {
                    switch (DeviceType)
                    {
                        case DeviceTypes.CONTROL:
                            return Texts.Latest.Texts.DisabledAllControlOutputsNotAllPattern;
                        case DeviceTypes.FIRE_VENTILATION:
                            return Texts.Latest.Texts.DisabledAllFireVentilationOutputsNotAllPattern;
                        case DeviceTypes.EXTINGUISHER:
                            return Texts.Latest.Texts.DisabledAllExtinguisherOutputsNotAllPattern;
                        case DeviceTypes.ALARM_DEVICES:
                            return Texts.Latest.Texts.DisabledAllAlarmDevicesNotAllPattern;
                        case DeviceTypes.FIRE_ALARM_TRANSMITTER:
                            return Texts.Latest.Texts.DisabledAllFireAlarmTransmittersNotAllPattern;
                        case DeviceTypes.FAULT_ALARM_TRANSMITTER:
                            return Texts.Latest.Texts.DisabledAllFaultAlarmTransmittersNotAllPattern;
                        case DeviceTypes.INTERLOCKING:
                            return Texts.Latest.Texts.DisabledAllInterlockingOutputsNotAllPattern;
                        default:
                            // Fallback for unlisted types, built with DeviceType.ToString().
                            return string.Format("Not All Devicetype {0} disabled", DeviceType.ToString());
                    }
                }
                else
                {
                    switch (DeviceType)
                    {
                        case DeviceTypes.CONTROL:
                            return Texts.Latest.Texts.DisabledAllControlOutputsPattern;
                        case DeviceTypes.FIRE_VENTILATION:
                            return Texts.Latest.Texts.DisabledAllFireVentilationOutputsPattern;
                        case DeviceTypes.EXTINGUISHER:
                            return Texts.Latest.Texts.DisabledAllExtinguisherOutputsPattern;
                        case DeviceTypes.ALARM_DEVICES:
                            return Texts.Latest.Texts.DisabledAllAlarmDevicesPattern;
                        case DeviceTypes.FIRE_ALARM_TRANSMITTER:
                            return Texts.Latest.Texts.DisabledAllFireAlarmTransmittersPattern;
                        case DeviceTypes.FAULT_ALARM_TRANSMITTER:
                            return Texts.Latest.Texts.DisabledAllFaultAlarmTransmittersPattern;
                        case DeviceTypes.INTERLOCKING:
                            return Texts.Latest.Texts.DisabledAllInterlockingOutputsPattern;
                        default:
                            return string.Format("All Devicetype {0}  disabled", DeviceType.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// GetAllSucceededFlag
        /// </summary>
        /// <returns></returns>
        public override bool GetAllSucceededFlag()
        {
            // Reports success as the inverse of the stored flag, so a decoded flag byte of 0
            // yields true.
            return !NotAllSucceeded;
        }

        /// <summary>
        /// Put
        /// </summary>
        /// <param name="B"></param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            // Set before base.Put so the header it writes carries 127; the assignment remains on
            // this instance after Put returns.
            OriginId = 127; // Legacy Requester may still look for specific index (127)
            base.Put(B);
            // The field order is extended origin, flag, pad and reason, which is exactly what the
            // reader constructor expects when Length exceeds 13.
            B.NextLongWord = _ExtendedOrigin;
            // Encodes the flag as 1 or 0, matching the reader's test for exactly 1.
            B.NextByte = (byte)(_NotAllSucceeded ? 1 : 0);
            B.NextByte = 0; //Alignment
            // The enum is narrowed to a byte; any value above 255 loses its high bits.
            B.NextByte = (byte)_Reason;
        }
    }

    /// <summary>
    /// GlobalDeviceTypeReenabledMessage
    /// </summary>
    public class GlobalDeviceTypeReenabledMessage : DeviceTypeMessage
    {
        /// <summary>
        /// Same layout and rules as GlobalDeviceTypeDisabledMessage; the message id is 1043.
        /// </summary>
        private uint _ExtendedOrigin;
        private bool _NotAllSucceeded;
        private eDisableReason _Reason;

        /// <summary>
        /// ExtendedOrigin
        /// </summary>
        public uint ExtendedOrigin
        {
            get
            {
                return _ExtendedOrigin;
            }
            set
            {
                _ExtendedOrigin = value;
            }
        }

        /// <summary>
        /// NotAllSucceeded
        /// </summary>
        public bool NotAllSucceeded
        {
            get
            {
                return _NotAllSucceeded;
            }
            set
            {
                _NotAllSucceeded = value;
            }
        }

        /// <summary>
        /// Reason
        /// </summary>
        public eDisableReason Reason
        {
            get
            {
                return _Reason;
            }
            set
            {
                _Reason = value;
            }
        }

        /// <summary>
        /// GetDisableReasonParameter
        /// </summary>
        /// <returns></returns>
        public override eDisableReason GetDisableReasonParameter()
        {
            return _Reason;
        }
        /// <summary>
        /// GlobalDeviceTypeReenabledMessage
        /// </summary>
        public GlobalDeviceTypeReenabledMessage()
            : base(1043)
        {
            _ExtendedOrigin = 0;
            _NotAllSucceeded = false;
            _Reason = eDisableReason.SYS;
        }

        /// <summary>
        /// GlobalDeviceTypeReenabledMessage
        /// </summary>
        /// <param name="theData"></param>
        public GlobalDeviceTypeReenabledMessage(ByteArrayReader theData)
            : base(theData)
        {
            // The parsing mirrors the disabled global message: long word, flag byte, then optional
            // pad and reason.
            _ExtendedOrigin = theData.NextLongWord();
            if (theData.NextByte() == 1)
                _NotAllSucceeded = true;
            else
                _NotAllSucceeded = false;

            // Length 13 or less leaves the reason at SYS; above that, a pad byte and a reason byte
            // follow.
            if (Length > 13)
            {
                theData.NextByte(); // Just match, .NET message parser will catch empty byte value
                _Reason = (eDisableReason)theData.NextByte();
            }
            else
            {
                _Reason = eDisableReason.SYS;
            }
        }

        /// <summary>
        /// GlobalDeviceTypeReenabledMessage
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="extendedorigin"></param>
        /// <param name="devicetype"></param>
        /// <param name="notallsucceeded"></param>
        public GlobalDeviceTypeReenabledMessage(byte origin, DateTime dt, bool isSyncMessage, uint extendedorigin, byte devicetype, bool notallsucceeded)
            : base(origin, 1043, dt, isSyncMessage, devicetype)
        {
            _ExtendedOrigin = extendedorigin;
            _NotAllSucceeded = notallsucceeded;
            _Reason = eDisableReason.SYS;
        }

        /// <summary>
        /// GlobalDeviceTypeReenabledMessage
        /// </summary>
        /// <param name="devicetype"></param>
        /// <param name="extendedorigin"></param>
        /// <param name="notallsucceeded"></param>
        public GlobalDeviceTypeReenabledMessage(byte devicetype, uint extendedorigin, bool notallsucceeded)
            : base(1043, devicetype)
        {
            _ExtendedOrigin = extendedorigin;
            _NotAllSucceeded = notallsucceeded;
            _Reason = eDisableReason.SYS;
        }

        /// <summary>
        /// BuildString
        /// </summary>
        /// <returns></returns>
        protected override string BuildString()
        {
            // Covers all units, so the unit is fixed at 0 with general code 1.
            string s = base.BuildString();
            Messages.V1_1.BuildStringHelper.SetControlUnit(ref s, 0);
            Messages.V1_1.BuildStringHelper.SetGeneralCode(ref s, 0x01);
            Messages.V1_1.BuildStringHelper.SetEvent(ref s, "OUTPUT TYPE ENABLED");
            return s;
        }

        /// <summary>
        /// EventDescription
        /// </summary>
        public override string EventDescription
        {
            get
            {
                string s;
                // Chooses the "not all" texts when the flag is set, otherwise the full-success
                // texts.
                if (NotAllSucceeded)
                {
                    switch (DeviceType)
                    {
                        case DeviceTypes.CONTROL:
                            // Format is called with no arguments, so each text passes through with
                            // no value inserted.
                            s = string.Format(Texts.Latest.Texts.ReenabledAllControlOutputsNotAllPattern);
                            break;
                        case DeviceTypes.FIRE_VENTILATION:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllFireVentilationOutputsNotAllPattern);
                            break;
                        case DeviceTypes.EXTINGUISHER:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllExtinguisherOutputsNotAllPattern);
                            break;
                        case DeviceTypes.ALARM_DEVICES:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllAlarmDevicesNotAllPattern);
                            break;
                        case DeviceTypes.FIRE_ALARM_TRANSMITTER:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllFireAlarmTransmittersNotAllPattern);
                            break;
                        case DeviceTypes.FAULT_ALARM_TRANSMITTER:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllFaultAlarmTransmittersNotAllPattern);
                            break;
                        case DeviceTypes.INTERLOCKING:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllInterlockingOutputsNotAllPattern);
                            break;
                        default:
                            s = string.Format("Not All Devicetype {0} enabled", DeviceType.ToString());
                            break;
                    }
                }
                else
                {
                    switch (DeviceType)
                    {
                        case DeviceTypes.CONTROL:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllControlOutputsPattern);
                            break;
                        case DeviceTypes.FIRE_VENTILATION:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllFireVentilationOutputsPattern);
                            break;
                        case DeviceTypes.EXTINGUISHER:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllExtinguisherOutputsPattern);
                            break;
                        case DeviceTypes.ALARM_DEVICES:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllAlarmDevicesPattern);
                            break;
                        case DeviceTypes.FIRE_ALARM_TRANSMITTER:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllFireAlarmTransmittersPattern);
                            break;
                        case DeviceTypes.FAULT_ALARM_TRANSMITTER:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllFaultAlarmTransmittersPattern);
                            break;
                        case DeviceTypes.INTERLOCKING:
                            s = string.Format(Texts.Latest.Texts.ReenabledAllInterlockingOutputsPattern);
                            break;
                        default:
                            s = string.Format("All Devicetype {0}  enabled", DeviceType.ToString());
                            break;
                    }
                }
                // A single return covers both branches; every path assigns s.
                return s;
            }
        }

        /// <summary>
        /// GetAllSucceededFlag
        /// </summary>
        /// <returns></returns>
        public override bool GetAllSucceededFlag()
        {
            return !NotAllSucceeded;
        }

        /// <summary>
        /// Put
        /// </summary>
        /// <param name="B"></param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            // Same header override and field order as the disabled global message, so both decode
            // with the same reader logic.
            OriginId = 127; // Legacy Requester may still look for specific index (127)
            base.Put(B);
            B.NextLongWord = _ExtendedOrigin;
            B.NextByte = (byte)(_NotAllSucceeded ? 1 : 0);
            B.NextByte = 0; //Alignment
            B.NextByte = (byte)_Reason;
        }
    }

    /// <summary>
    /// GlobalDeviceTypeBlockedFeedbackEvent
    /// </summary>
    public class GlobalDeviceTypeBlockedFeedbackEvent : DeviceTypeMessage
    {

        /// <summary>
        /// GlobalDeviceTypeBlockedFeedbackEvent
        /// </summary>
        public GlobalDeviceTypeBlockedFeedbackEvent()
            : base(1044)
        {
        }

        /// <summary>
        /// GlobalDeviceTypeBlockedFeedbackEvent
        /// </summary>
        /// <param name="theData"></param>
        public GlobalDeviceTypeBlockedFeedbackEvent(ByteArrayReader theData)
            : base(theData)
        {
        }

        /// <summary>
        /// GlobalDeviceTypeBlockedFeedbackEvent
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="devicetype"></param>
        public GlobalDeviceTypeBlockedFeedbackEvent(byte origin, DateTime dt, bool isSyncMessage, byte devicetype)
            : base(origin,
            1044,
            dt,
            isSyncMessage,
            devicetype)
        {
        }

        /// <summary>
        /// EventDescription
        /// </summary>
        public override string EventDescription
        {
            get
            {
                // A fixed English text naming only the device type; there are no localized texts
                // or extra fields.
                return string.Format("All Devicetype {0}  disabled feedback", DeviceType.ToString());
            }
        }

        /// <summary>
        /// IsLoggedByFireAlarm
        /// </summary>
        public override bool IsLoggedByFireAlarm
        {
            get
            {
                // This event opts out of fire alarm logging, while the other classes keep whatever
                // the base returns.
                return false;
            }
        }
    }
}
