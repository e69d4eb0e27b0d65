/*
 * Represents a loop unit fault event. Its technical number, fault type, device type flags, zone,
 * address and log category are read from or written to a byte stream after the FaultMessage base
 * fields, and the Get…Parameter overrides expose them. FaultEventDescription picks a text pattern
 * for the fault type through GetFaultPattern. It fills that pattern with the technical number and,
 * for some types, a zone-address pair. GetEventLogRecord copies zone and address into the base
 * record. Only the reader constructor sets LogCategory2; every other constructor sets it to zero.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Messages.V2_8;
using BRARINIA.ZENRELIA.Types;
using System;
using System.ComponentModel;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_7
{
    public class LoopUnitFaultMessage : FaultMessage
    {
        #region Properties
        /// <summary>
        /// Every constructor assigns this. It is the first field serialized after the base fields.
        /// </summary>
        public TechnicalNumber TechNo { get; set; }

        [Description("The type of fault.")]
        [Category("Misc")]
        [Browsable(true)]
        public eLoopUnitFaultType FaultType { get; set; }

        /// <summary>
        /// Stored and written as a single byte by Put, so only the low eight bits take part in
        /// serialization.
        /// </summary>
        public eOutputTypeFlags DeviceTypeFlags { get; set; }

        /// <summary>
        /// A zone of 0 makes FaultEventDescription leave out the zone-address part. This value is
        /// written as a two-byte word.
        /// </summary>
        [Description("If the loop unit has an alarmpoint this is the zone of the alarmpoint.")]
        [Category("Location")]
        [Browsable(true)]
        public ushort Zone { get; set; }

        [Description("If the loop unit has an alarmpoint this is the address of the alarmpoint.")]
        [Category("Location")]
        [Browsable(true)]
        public byte Address { get; set; }

        [Description("EMEX log category.")]
        [Category("Log")]
        [Browsable(true)]
        public eLogCategory2 LogCategory2 { get; set; }
        #endregion

        #region ILoopUnitFaultMessage Members

        /// <summary>
        /// These overrides let code that holds only the FaultMessage base read the decoded fields.
        /// </summary>
        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return TechNo;
        }

        public override int GetZoneParameter()
        {
            return Zone;
        }

        public override int GetAddressParameter()
        {
            return Address;
        }

        public override eOutputTypeFlags GetDeviceTypeFlagsParameter()
        {
            return DeviceTypeFlags;
        }

        public override eLoopUnitFaultType GetLoopUnitFaultTypeParameter()
        {
            return FaultType;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Builds an empty message with the LoopUnitFaultMessage id, the FaultState.Set state, the
        /// NO_REPLY type and zero flags and category. Zone and Address keep their default 0, so the
        /// description omits the zone part.
        /// </summary>
        public LoopUnitFaultMessage()
            : base((ushort)Message_V2_8.eMessageId.LoopUnitFaultMessage, (byte)FaultState.Set)
        {
            TechNo = new TechnicalNumber();
            FaultType = eLoopUnitFaultType.NO_REPLY;
            DeviceTypeFlags = (eOutputTypeFlags)0;
            LogCategory2 = (eLogCategory2)0;
        }

        /// <summary>
        /// After the base fields this reads, in a fixed order, the TechNo bytes, then six more
        /// bytes: fault type (1), flags (1), zone (2), address (1) and log category (1). Put writes
        /// the same order, so changing one side means changing the other.
        /// </summary>
        public LoopUnitFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            TechNo = new TechnicalNumber();
            TechNo.FromByteArrayReader(theData);
            FaultType = (eLoopUnitFaultType)theData.NextByte();
            DeviceTypeFlags = (eOutputTypeFlags)theData.NextByte();
            Zone = theData.NextWord();
            Address = theData.NextByte();
            LogCategory2 = (eLogCategory2)theData.NextByte();
        }

        /// <summary>
        /// The state arrives as a raw byte. LogCategory2 is set to zero because there is no stream
        /// to take it from.
        /// </summary>
        public LoopUnitFaultMessage(
            TechnicalNumber techno,
            ushort zone,
            byte address,
            eOutputTypeFlags devicetypebits,
            eLoopUnitFaultType theFaultType,
            byte theState)
            : base((ushort)Message_V2_8.eMessageId.LoopUnitFaultMessage, theState)
        {
            TechNo = techno;
            FaultType = theFaultType;
            DeviceTypeFlags = devicetypebits;
            Zone = zone;
            Address = address;
            LogCategory2 = (eLogCategory2)0;
        }

        /// <summary>
        /// Builds a three-part TechNo from control unit, loop and address. It passes origin,
        /// timestamp and sync flag to the base.
        /// </summary>
        public LoopUnitFaultMessage(
            byte origin,
            DateTime dt,
            bool isSyncMessage,
            byte theControlUnit,
            byte theLoop,
            byte theNMASTAddress,
            eLoopUnitFaultType theFaultType,
            ushort theZone,
            byte theAddress,
            eOutputTypeFlags deviceTypeFlags,
            byte theState)
            : base(origin, (ushort)Message_V2_8.eMessageId.LoopUnitFaultMessage, dt, isSyncMessage, theState)
        {
            TechNo = new TechnicalNumber(theControlUnit, theLoop, theNMASTAddress);
            FaultType = theFaultType;
            DeviceTypeFlags = deviceTypeFlags;
            Zone = theZone;
            Address = theAddress;
            LogCategory2 = (eLogCategory2)0;
        }

        /// <summary>
        /// Same as the overload above, except that a board number gives a four-part TechNo.
        /// </summary>
        public LoopUnitFaultMessage(
            byte origin,
            DateTime dt,
            bool isSyncMessage,
            byte theControlUnit,
            byte theBoard,
            byte theLoop,
            byte theNMASTAddress,
            eLoopUnitFaultType theFaultType,
            ushort theZone,
            byte theAddress,
            eOutputTypeFlags deviceTypeFlags,
            byte theState)
            : base(origin, (ushort)Message_V2_8.eMessageId.LoopUnitFaultMessage, dt, isSyncMessage, theState)
        {
            TechNo = new TechnicalNumber(theControlUnit, theBoard, theLoop, theNMASTAddress);
            FaultType = theFaultType;
            DeviceTypeFlags = deviceTypeFlags;
            Zone = theZone;
            Address = theAddress;
            LogCategory2 = (eLogCategory2)0;
        }

        /// <summary>
        /// Writes the base fields first, then the same fields in the same order and widths as the
        /// reader constructor.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            TechNo.ToByteArrayWriter(B);
            B.NextByte = (byte)FaultType;
            B.NextByte = (byte)(DeviceTypeFlags);
            B.NextWord = Zone;
            B.NextByte = Address;
            B.NextByte = (byte)LogCategory2;
        }

        /// <summary>
        /// State comes first in this overload. No origin or timestamp is given, so the base uses
        /// its id-and-state constructor.
        /// </summary>
        public LoopUnitFaultMessage(
            byte theState,
            byte theControlUnit,
            byte theLoop,
            byte theNMASTAddress,
            eLoopUnitFaultType theFaultType,
            ushort theZone,
            byte theAddress,
            eOutputTypeFlags deviceTypeFlags
            )
            : base((ushort)Message_V2_8.eMessageId.LoopUnitFaultMessage, theState)
        {
            TechNo = new TechnicalNumber(theControlUnit, theLoop, theNMASTAddress);
            FaultType = theFaultType;
            DeviceTypeFlags = deviceTypeFlags;
            Zone = theZone;
            Address = theAddress;
            LogCategory2 = (eLogCategory2)0;
        }
        #endregion

        /// <summary>
        /// Maps each known fault type to one pattern from the control unit text sets. Most come
        /// from Latest; EXT_PSU_FAULT and FUSE_FAULT use EBLG3; the ALFA and double-address types
        /// use EBL512.
        /// </summary>
        private string GetFaultPattern()
        {
            string faultPattern = String.Empty;

            switch (FaultType)
            {
                case eLoopUnitFaultType.NO_REPLY:
                    faultPattern = ControlUnitTexts.Latest.Texts.NoReplyLoopUnitFaultPattern;
                    break;

                // Both communication types share one pattern, so their descriptions come out
                // identical.
                case eLoopUnitFaultType.COMM_MISSING:
                case eLoopUnitFaultType.COMM_ERROR:
                    faultPattern = ControlUnitTexts.Latest.Texts.GeneralLoopUnitFaultPattern;
                    break;

                case eLoopUnitFaultType.SENSFAULT:
                    faultPattern = ControlUnitTexts.Latest.Texts.GeneralSensorLoopUnitFaultPattern;
                    break;

                case eLoopUnitFaultType.WRONG_TYPE:
                    faultPattern = ControlUnitTexts.Latest.Texts.LoopUnitWrongTypeFaultPattern;
                    break;

                case eLoopUnitFaultType.INPUT_FAULT:
                    faultPattern = ControlUnitTexts.Latest.Texts.GeneralInputLoopUnitFaultPattern;
                    break;

                case eLoopUnitFaultType.BATTERY_FAULT:
                    faultPattern = ControlUnitTexts.Latest.Texts.BatteryLoopUnitFaultPattern;
                    break;

                case eLoopUnitFaultType.CHARGE_FAULT:
                    faultPattern = ControlUnitTexts.Latest.Texts.ChargeLoopUnitFaultPattern;
                    break;

                case eLoopUnitFaultType.EARTH_FAULT:
                    faultPattern = ControlUnitTexts.Latest.Texts.EarthLoopUnitFaultPattern;
                    break;

                case eLoopUnitFaultType.MAINS_FAULT:
                    faultPattern = ControlUnitTexts.Latest.Texts.MainsLoopUnitFaultPattern;
                    break;

                case eLoopUnitFaultType.POWEROUT_FAULT:
                    faultPattern = ControlUnitTexts.Latest.Texts.PowerOutLoopUnitFaultPattern;
                    break;

                case eLoopUnitFaultType.LOW_VOLTAGE_FAULT:
                    faultPattern = ControlUnitTexts.Latest.Texts.LowVoltageLoopUnitFaultPattern;
                    break;

                case eLoopUnitFaultType.EXT_PSU_FAULT:
                    faultPattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ExternalPowerSupplyFaultPattern;
                    break;

                case eLoopUnitFaultType.DETECTOR_REMOVED:
                    faultPattern = ControlUnitTexts.Latest.Texts.DetectorRemovedFaultPattern;
                    break;
                case eLoopUnitFaultType.FUSE_FAULT:
                    faultPattern = ControlUnitTexts.EBLG3.Texts.FuseLoopUnitFaultPattern;
                    break;

                case eLoopUnitFaultType.wrngALFAID:
                    faultPattern = ControlUnitTexts.EBL512.EBL512Texts.WrongALFAIdLoopUnitFaultPattern;
                    break;

                case eLoopUnitFaultType.ALFADisplayFault:
                    faultPattern = ControlUnitTexts.EBL512.EBL512Texts.ALFADisplayLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.doubleAddress:
                    faultPattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBL512.EBL512Texts.DoubleAddressFaultPattern;
                    break;

                case eLoopUnitFaultType.ASPECT_NOT_CALIBRERATED:
                    faultPattern = ControlUnitTexts.Latest.Texts.AspectNotCalibratedFaultPattern;
                    break;

                case eLoopUnitFaultType.ASPECTFAULT:
                    faultPattern = ControlUnitTexts.Latest.Texts.GeneralAspectFaultPattern;
                    break;

                case eLoopUnitFaultType.LOW_BATTERYCAPACITY_FAULT:
                    faultPattern = ControlUnitTexts.Latest.Texts.LowBatteryCapacityLoopUnitFaultPattern;
                    break;
                case eLoopUnitFaultType.TEMPETRATURE_FAULT:
                    faultPattern = ControlUnitTexts.Latest.Texts.TemperatureLoopUnitFaultPattern;
                    break;

                default:
                    // For an unlisted type the returned text starts with the raw fault type value,
                    // followed by a fixed format pattern.
                    return string.Format("Unknown loop unit fault type {0} ", FaultType) + "{0:00}-{1:00} {2} {3:000} {4}";
            }

            return faultPattern;
        }

        #region IFault Members
        /// <summary>
        /// Groups fault types by the arguments passed to their pattern. String.Format ignores
        /// surplus arguments. Trim removes any whitespace an empty trailing argument leaves behind.
        /// </summary>
        public override string FaultEventDescription
        {
            get
            {
                string faultPattern = GetFaultPattern();

                switch (FaultType)
                {
                    case eLoopUnitFaultType.NO_REPLY:
                    case eLoopUnitFaultType.WRONG_TYPE:
                    case eLoopUnitFaultType.SENSFAULT:
                    case eLoopUnitFaultType.INPUT_FAULT:
                    case eLoopUnitFaultType.COMM_MISSING:
                    case eLoopUnitFaultType.BATTERY_FAULT:
                    case eLoopUnitFaultType.COMM_ERROR:
                    case eLoopUnitFaultType.MAINS_FAULT:
                    case eLoopUnitFaultType.DETECTOR_REMOVED:
                    case eLoopUnitFaultType.ASPECT_NOT_CALIBRERATED:
                    case eLoopUnitFaultType.ASPECTFAULT:
                    case eLoopUnitFaultType.LOW_BATTERYCAPACITY_FAULT:
                    case eLoopUnitFaultType.TEMPETRATURE_FAULT:
                        // Argument 0 becomes the zone-address extended string plus ", " plus the
                        // technical number's extended string when Zone is non-zero. When Zone is 0
                        // it is only the technical number's extended string.
                        if (Zone != 0)
                        {
                            ZoneAddress zoneAddress = new ZoneAddress((int)Zone, (int)Address);
                            return String.Format(faultPattern, zoneAddress.ToExtendedString() + ", " + TechNo.ToExtendedString(), "").Trim();
                        }
                        else
                        {
                            return String.Format(faultPattern, TechNo.ToExtendedString(), "").Trim();
                        }

                    case eLoopUnitFaultType.FUSE_FAULT:
                    case eLoopUnitFaultType.EXT_PSU_FAULT:
                        // These pass TechNo itself, so its default string formatting is used
                        // rather than ToExtendedString.
                        return String.Format(faultPattern, TechNo).Trim();

                    case eLoopUnitFaultType.CHARGE_FAULT:
                    case eLoopUnitFaultType.EARTH_FAULT:

                    case eLoopUnitFaultType.LOW_VOLTAGE_FAULT:
                    case eLoopUnitFaultType.POWEROUT_FAULT:
                        // One empty argument follows TechNo for these four power-related types.
                        return String.Format(faultPattern, TechNo, "").Trim();

                    case eLoopUnitFaultType.wrngALFAID:
                    case eLoopUnitFaultType.ALFADisplayFault:
                    case eLoopUnitFaultType.doubleAddress:
                        // Two empty arguments follow TechNo for the ALFA and double-address types.
                        return String.Format(faultPattern, TechNo, "", "").Trim();
                    default:
                        // A type without a case gets a fixed text naming the technical number and
                        // the raw fault type, with no pattern involved.
                        return string.Format("Unknown loop unit fault, techno {0}, fault type {1}", TechNo, FaultType).Trim();
                }
            }
        }
        #endregion

        #region EventLogRecord
        /// <summary>
        /// Takes the base record and overwrites its Zone and Address with this message's values.
        /// </summary>
        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord el = base.GetEventLogRecord();

            el.Zone = this.Zone;
            el.Address = this.Address;
            return el;
        }
        #endregion
    }
}
