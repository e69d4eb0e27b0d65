/*
 * Represents a fault reported for a single loop unit, identified by a technical number and, when
 * it has an alarm point, by that point's zone and address. The fields are filled either by one of
 * the value constructors or by the reader constructor. The reader constructor consumes the bytes
 * in exactly the order Put writes them after the base fault fields. FaultEventDescription first
 * picks a text pattern for the fault type through GetFaultPattern, then fills it with a location
 * string whose shape depends on the same fault type. BuildString and GetEventLogRecord add the
 * same location and type values to the base output.
 */
using System;
using System.Diagnostics;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    using Debug = System.Diagnostics.Debug;
    public class LoopUnitFaultMessage : FaultMessage
    {
        #region Get/Set

        /// <summary>
        /// Identifies the faulty unit; it is the first value serialized after the base fields and
        /// is used in every description branch.
        /// </summary>
        private TechnicalNumber _TechNo;
        [System.ComponentModel.Description("The type of fault.")]
        [System.ComponentModel.Category("Misc")]
        [System.ComponentModel.Browsable(true)]
        private eLoopUnitFaultType _FaultType;

        /// <summary>
        /// Device type bits of the unit; carried through serialization and BuildString but not used
        /// in the description text.
        /// </summary>
        private eOutputTypeFlags _DeviceTypeFlags;

        /// <summary>
        /// In FaultEventDescription a zone of 0 makes the types that print a location show only the
        /// technical number, without the zone-address part.
        /// </summary>
        private UInt16 _Zone;
        private byte _Address;

        public TechnicalNumber TechNo
        {
            set { _TechNo = value; }
            get { return _TechNo; }
        }
        public eLoopUnitFaultType FaultType
        {
            set { _FaultType = value; }
            get { return _FaultType; }
        }
        public eOutputTypeFlags DeviceTypeFlags
        {
            set { _DeviceTypeFlags = value; }
            get { return _DeviceTypeFlags; }
        }
        [System.ComponentModel.Description("If the loop unit has an alarmpoint this is the zone of the alarmpoint.")]
        [System.ComponentModel.Category("Location")]
        [System.ComponentModel.Browsable(true)]
        public ushort Zone
        {
            set { _Zone = value; }
            get { return _Zone; }
        }
        [System.ComponentModel.Description("If the loop unit has an alarmpoint this is the address of the alarmpoint.")]
        [System.ComponentModel.Category("Location")]
        [System.ComponentModel.Browsable(true)]
        public byte Address
        {
            set { _Address = value; }
            get { return _Address; }
        }

        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return _TechNo;
        }
        /// <summary>
        /// The unsigned 16-bit zone widens to int without loss, so values 0 to 65535 come back
        /// unchanged.
        /// </summary>
        public override int GetZoneParameter()
        {
            return _Zone;
        }
        public override int GetAddressParameter()
        {
            return _Address;
        }
        public override eOutputTypeFlags GetDeviceTypeFlagsParameter()
        {
            return _DeviceTypeFlags;
        }
        public override BRARINIA.ZENRELIA.G3.Types.eLoopUnitFaultType GetLoopUnitFaultTypeParameter()
        {
            return _FaultType;
        }

        #endregion

        #region Construction

        /// <summary>
        /// Parameterless form: fault state On, type NoReply, no device type bits, a new technical
        /// number, and zone and address left at 0.
        /// </summary>
        public LoopUnitFaultMessage()
            : base((ushort)MessageId.LoopUnitFault, (byte)FaultState.On)
        {
            _TechNo = new TechnicalNumber();
            _FaultType = eLoopUnitFaultType.NoReply;
            _DeviceTypeFlags = eOutputTypeFlags.None;
        }

        /// <summary>
        /// The base reads its fields first; the rest must follow in this order, matching Put:
        /// technical number, a one-byte fault type, a one-byte flag set, a 16-bit zone and a
        /// one-byte address.
        /// </summary>
        public LoopUnitFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            _TechNo = new TechnicalNumber();
            _TechNo.FromByteArrayReader(theData);
            _FaultType = (eLoopUnitFaultType)theData.NextByte();
            _DeviceTypeFlags = (eOutputTypeFlags)theData.NextByte();
            _Zone = theData.NextWord();
            _Address = theData.NextByte();
        }

        /// <summary>
        /// Stores the given technical number as passed in, and hands the state straight to the
        /// base.
        /// </summary>
        public LoopUnitFaultMessage(TechnicalNumber techno, UInt16 zone, byte address, eOutputTypeFlags devicetypebits, eLoopUnitFaultType theFaultType, byte theState)
            : base((ushort)MessageId.LoopUnitFault, theState)
        {
            _TechNo = techno;
            _FaultType = theFaultType;
            _DeviceTypeFlags = devicetypebits;
            _Zone = zone;
            _Address = address;
        }


        /// <summary>
        /// Builds the technical number from control unit, loop and address; the next overload adds
        /// a board number.
        /// </summary>
        public LoopUnitFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theLoop, byte theNMASTAddress, eLoopUnitFaultType theFaultType, UInt16 theZone, byte theAddress, eOutputTypeFlags deviceTypeFlags, byte theState)
            : base(origin, (ushort)MessageId.LoopUnitFault, dt, isSyncMessage, theState)
        {
            _TechNo = new TechnicalNumber(theControlUnit, theLoop, theNMASTAddress);
            _FaultType = theFaultType;
            _DeviceTypeFlags = deviceTypeFlags;
            _Zone = theZone;
            _Address = theAddress;
        }

        public LoopUnitFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theBoard, byte theLoop, byte theNMASTAddress, eLoopUnitFaultType theFaultType, UInt16 theZone, byte theAddress, eOutputTypeFlags deviceTypeFlags, byte theState)
            : base(origin, (ushort)MessageId.LoopUnitFault, dt, isSyncMessage, theState)
        {
            _TechNo = new TechnicalNumber(theControlUnit, theBoard, theLoop, theNMASTAddress);
            _FaultType = theFaultType;
            _DeviceTypeFlags = deviceTypeFlags;
            _Zone = theZone;
            _Address = theAddress;
        }


        #endregion

        /// <summary>
        /// Write order must mirror the reader constructor; each byte cast keeps only the low eight
        /// bits of its enum value.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            _TechNo.ToByteArrayWriter(B);
            B.NextByte = (byte)_FaultType;
            B.NextByte = (byte)_DeviceTypeFlags;
            B.NextWord = _Zone;
            B.NextByte = _Address;
        }

        /// <summary>
        /// Same fields as the origin-and-time overload but without those values; here the state is
        /// the first argument.
        /// </summary>
        public LoopUnitFaultMessage(byte theState, byte theControlUnit, byte theLoop, byte theNMASTAddress, eLoopUnitFaultType theFaultType, ushort theZone, byte theAddress, eOutputTypeFlags deviceTypeFlags)
            : base((ushort)MessageId.LoopUnitFault, theState)
        {
            _TechNo = new TechnicalNumber(theControlUnit, theLoop, theNMASTAddress);
            _FaultType = theFaultType;
            _DeviceTypeFlags = deviceTypeFlags;
            _Zone = theZone;
            _Address = theAddress;
        }

        /// <summary>
        /// Maps each fault type to its localized text pattern; most come from the Latest text set,
        /// two from EBLG3 and three from EBL512.
        /// </summary>
        private string GetFaultPattern()
        {
            string pattern = string.Empty;

            switch (_FaultType)
            {
                case eLoopUnitFaultType.NoReply:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.NoReplyLoopUnitFaultPattern;
                    break;
                // Both general fault types share one pattern.
                case eLoopUnitFaultType.GeneralFault:
                case eLoopUnitFaultType.GeneralOutputFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.GeneralLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.GeneralSensorFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.GeneralSensorLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.WrongType:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.LoopUnitWrongTypeFaultPattern;
                    break;
                case eLoopUnitFaultType.GeneralInputFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.GeneralInputLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.BatteryFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.BatteryLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.ChargeFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ChargeLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.EarthFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.EarthLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.MainFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.MainsLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.MainFaultOff:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.PowerOutLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.BatteryLowFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.LowVoltageLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.ExPowerSupplyFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ExternalPowerSupplyFaultPattern;
                    break;
                case eLoopUnitFaultType.DetectorRemovedFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DetectorRemovedFaultPattern;
                    break;
                case eLoopUnitFaultType.VADFuseFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.FuseLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.WrongALFAIdFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBL512.EBL512Texts.WrongALFAIdLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.ALFADisplayFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBL512.EBL512Texts.ALFADisplayLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.DoubleAddressFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBL512.EBL512Texts.DoubleAddressFaultPattern;
                    break;
                case eLoopUnitFaultType.AspectCalibrationNecessaryFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AspectNotCalibratedFaultPattern;
                    break;
                case eLoopUnitFaultType.GeneralAspectFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.GeneralAspectFaultPattern;
                    break;
                case eLoopUnitFaultType.BatteryLowCapacityFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.LowBatteryCapacityLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.TemperatureFault:
                    pattern = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.TemperatureLoopUnitFaultPattern;
                    break;

                // For an unlisted type, debug builds stop on the assertion. Otherwise the type is
                // formatted into the prefix first and the five placeholders are appended
                // afterwards, so they stay in the returned pattern.
                default:
                    Debug.Assert(false);
                    return string.Format("Unknown loop unit fault type {0} ", _FaultType) + "{0:00}-{1:00} {2} {3:000} {4}";
            }

            return pattern;

        }

        public override string FaultEventDescription
        {
            get
            {
                // This switch has to list the same fault types as GetFaultPattern; a type added to
                // only one of them falls into a default branch.
                string pattern = GetFaultPattern();

                switch (_FaultType)
                {
                    case eLoopUnitFaultType.NoReply:
                    case eLoopUnitFaultType.WrongType:
                    case eLoopUnitFaultType.GeneralSensorFault:
                    case eLoopUnitFaultType.GeneralInputFault:
                    case eLoopUnitFaultType.GeneralFault:
                    case eLoopUnitFaultType.GeneralOutputFault:
                    case eLoopUnitFaultType.BatteryFault:
                    case eLoopUnitFaultType.MainFault:
                    case eLoopUnitFaultType.DetectorRemovedFault:
                    case eLoopUnitFaultType.AspectCalibrationNecessaryFault:
                    case eLoopUnitFaultType.GeneralAspectFault:
                    case eLoopUnitFaultType.BatteryLowCapacityFault:
                    case eLoopUnitFaultType.TemperatureFault:
                        // For zone 12 and address 3 the first argument is the zone-address
                        // extended text, a comma and a space, then the technical number's extended
                        // text; with zone 0 only the technical number text is used. The empty
                        // second argument fills {1}, and Trim drops whitespace at either end.
                        if (_Zone != 0)
                        {
                            ZoneAddress theAlarmPoint = new ZoneAddress(_Zone, _Address);

                            return string.Format(pattern, theAlarmPoint.ToExtendedString() + ", " + _TechNo.ToExtendedString(), "").Trim();
                        }
                        else
                        {
                            return string.Format(pattern, _TechNo.ToExtendedString(), "").Trim();
                        }
                    // These patterns get the technical number object itself, formatted through its
                    // ToString, rather than its extended text.
                    case eLoopUnitFaultType.VADFuseFault:
                    case eLoopUnitFaultType.ExPowerSupplyFault:
                        return string.Format(pattern, _TechNo).Trim();

                    case eLoopUnitFaultType.ChargeFault:
                    case eLoopUnitFaultType.EarthFault:
                    case eLoopUnitFaultType.MainFaultOff:
                    case eLoopUnitFaultType.BatteryLowFault:
                        // Same technical number argument, plus one empty argument for {1}.
                        return string.Format(pattern, _TechNo, "").Trim();

                    case eLoopUnitFaultType.WrongALFAIdFault:
                    case eLoopUnitFaultType.ALFADisplayFault:
                    case eLoopUnitFaultType.DoubleAddressFault:
                        // Two empty arguments fill {1} and {2}.
                        return string.Format(pattern, _TechNo, "", "").Trim();

                    // Reached only by a type missing from the cases above; debug builds assert,
                    // and the text names the technical number and the raw type.
                    default:
                        Debug.Assert(false);
                        return string.Format("Unknown loop unit fault, techno {0}, fault type {1}", _TechNo, _FaultType).Trim();
                }

            }
        }

        /// <summary>
        /// Starts from the base string and lets each helper set one field in place through ref. The
        /// fault type is reported as the general code, and BuildEvent then tags the result as
        /// LOOPUNIT.
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();

            G3.Messages.V1_1.BuildStringHelper.SetTechnicalNumber(ref s, _TechNo);
            G3.Messages.V1_1.BuildStringHelper.SetZone(ref s, _Zone);
            G3.Messages.V1_1.BuildStringHelper.SetAddress(ref s, _Address);
            G3.Messages.V1_1.BuildStringHelper.SetDeviceType(ref s, (int)_DeviceTypeFlags);
            G3.Messages.V1_1.BuildStringHelper.SetGeneralCode(ref s, (int)_FaultType);

            BuildEvent(ref s, "LOOPUNIT");

            return s;
        }

        /// <summary>
        /// Adds zone and address to the base record; the technical number and fault type are not
        /// set here.
        /// </summary>
        public override EventLogRecord GetEventLogRecord()
        {
            var result = base.GetEventLogRecord();

            result.Zone = _Zone;
            result.Address = _Address;

            return result;
        }

    }
}
