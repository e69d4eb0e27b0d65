/*
 * Carries a fault reported for a single loop unit. It holds the unit's technical number, a fault
 * kind, output-type flags and, when the unit has an alarm point, that point's zone and address.
 * After the base header the wire layout is the technical number in its own encoding, a fault-kind
 * byte, a flags byte, a zone word and an address byte, and the reading constructor and Put must
 * keep this order in step. FaultEventDescription picks a localized pattern for each fault kind and
 * shows the location either as zone/address text plus the technical number or as the plain numeric
 * technical number. BuildString exposes every field in an event string tagged LOOPUNIT.
 */
using System;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using FSTypes = BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.G3.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class LoopUnitFaultMessage : FaultMessage
	{
		private const ushort MESSAGE_TYPE = 1710;

		private FSTypes.TechnicalNumber _TechNo;

        [Description("The type of fault.")]
        [Category("Misc")]
        [Browsable(true)]
        private eLoopUnitFaultType _FaultType;

        private FSTypes.eOutputTypeFlags _DeviceTypeFlags;
		
		/// <summary>
		/// Zone and address start at 0, so constructors that do not set them, such as the default
		/// one, leave them zero. A zero zone also suppresses the zone/address text in
		/// FaultEventDescription.
		/// </summary>
		private ushort _Zone = 0;

		
		private byte _Address = 0;

        #region Public Properties

        public FSTypes.TechnicalNumber TechNo
		{
			get { return _TechNo; }
			set { _TechNo = value; }
		}

        public eLoopUnitFaultType FaultType
		{
			get { return _FaultType; }
			set { _FaultType = value; }
		}

        public FSTypes.eOutputTypeFlags DeviceTypeFlags
		{
			get { return _DeviceTypeFlags; }
			set { _DeviceTypeFlags = value; }
		}

        [Description("If the loop unit has an alarmpoint this is the zone of the alarmpoint.")]
        [Category("Location")]
        [Browsable(true)]
		public ushort Zone
		{
			get { return _Zone; }
			set { _Zone = value; }
		}

        [Description("If the loop unit has an alarmpoint this is the address of the alarmpoint.")]
        [Category("Location")]
        [Browsable(true)]
		public byte Address
		{
			get { return _Address; }
			set { _Address = value; }
		}
        #endregion

        #region Query implementations

        public override FSTypes.TechnicalNumber GetTechnicalNumberParameter()
        {
            return _TechNo;
        }

        public override int GetZoneParameter()
        {
            return _Zone;
        }
        public override int GetAddressParameter()
        {
            return _Address;
        }
        public override BRARINIA.ZENRELIA.Types.eOutputTypeFlags GetDeviceTypeFlagsParameter()
        {
            return _DeviceTypeFlags;
        }
        public override eLoopUnitFaultType GetLoopUnitFaultTypeParameter()
        {
            return _FaultType;
        }
        #endregion
        /// <summary>
        /// Default instance with state 0, an empty technical number, and zero fault kind and flags.
        /// </summary>
        public LoopUnitFaultMessage() : base(MESSAGE_TYPE, 0)
        {
            _TechNo = new FSTypes.TechnicalNumber();
            _FaultType = 0;
            _DeviceTypeFlags = 0;
        }

		/// <summary>
		/// The field order here must mirror Put: technical number, fault kind, flags, two-byte
		/// zone, then address.
		/// </summary>
		public LoopUnitFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
		{
			_TechNo = new FSTypes.TechnicalNumber();
			_TechNo.FromByteArrayReader(theData);
            _FaultType = (eLoopUnitFaultType)theData.NextByte();
            // The flags occupy a single byte on the wire, so only flag values that fit in one byte
            // survive a round trip.
            _DeviceTypeFlags = (FSTypes.eOutputTypeFlags)theData.NextByte();
			_Zone = theData.NextWord();
			_Address = theData.NextByte();
		}

        public LoopUnitFaultMessage(FSTypes.TechnicalNumber techno,
                                    ushort zone, byte address, FSTypes.eOutputTypeFlags devicetypebits,
                                    eLoopUnitFaultType theFaultType, byte theState) : base(MESSAGE_TYPE, theState)
		{
			_TechNo = techno;
            _FaultType = theFaultType;
            _DeviceTypeFlags = devicetypebits;
			_Zone = zone;
			_Address = address;
		}

        /// <summary>
        /// Builds the technical number from control unit, loop and NMAST address without a board.
        /// The overload below adds the board.
        /// </summary>
        public LoopUnitFaultMessage(byte origin, DateTime dt, bool isSyncMessage,
		                            byte theControlUnit, byte theLoop, byte theNMASTAddress,
									eLoopUnitFaultType theFaultType,
									ushort theZone, byte theAddress, FSTypes.eOutputTypeFlags deviceTypeFlags,
	                                byte theState) : base(origin, MESSAGE_TYPE, dt, isSyncMessage, theState)
		{
			_TechNo = new FSTypes.TechnicalNumber(theControlUnit, theLoop, theNMASTAddress);
            _FaultType = theFaultType;
            _DeviceTypeFlags = deviceTypeFlags;
			_Zone = theZone;
			_Address = theAddress;
		}
		
		public LoopUnitFaultMessage(byte origin, DateTime dt, bool isSyncMessage,
		                            byte theControlUnit, byte theBoard,
		                            byte theLoop, byte theNMASTAddress,
									eLoopUnitFaultType theFaultType,
									ushort theZone, byte theAddress, FSTypes.eOutputTypeFlags deviceTypeFlags,
	                                byte theState) : base(origin, MESSAGE_TYPE, dt, isSyncMessage, theState)
		{
			_TechNo = new FSTypes.TechnicalNumber(theControlUnit, theBoard, theLoop, theNMASTAddress);
            _FaultType = theFaultType;
            _DeviceTypeFlags = deviceTypeFlags;
			_Zone = theZone;
			_Address = theAddress;
		}
		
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
		/// Takes the same fields as the timestamped overload without a board, but uses the base
		/// constructor that takes only the message type and state.
		/// </summary>
		public LoopUnitFaultMessage(byte theState, byte theControlUnit, byte theLoop, byte theNMASTAddress,
							     eLoopUnitFaultType theFaultType,ushort theZone, byte theAddress,
								 FSTypes.eOutputTypeFlags deviceTypeFlags):
			base(MESSAGE_TYPE, theState)
		{
			_TechNo = new FSTypes.TechnicalNumber(theControlUnit, theLoop, theNMASTAddress);
            _FaultType = theFaultType;
            _DeviceTypeFlags = deviceTypeFlags;
			_Zone = theZone;
			_Address = theAddress;
		}
			
		public override string FaultEventDescription
		{
			get
			{
				string pattern = string.Empty;
                // Only these six kinds format their pattern with a zone/address string plus the
                // technical number. Every other kind gets the technical number as an integer.
                // WRONGTYPE shares the general pattern below but is not in this list, so it takes
                // the integer form.
                bool useZoneAndAdress = (_FaultType == eLoopUnitFaultType.GENERALREPLYFAULT ||
                                        _FaultType == eLoopUnitFaultType.WRONGLOOPUNITTYPE ||
                                        _FaultType == eLoopUnitFaultType.GENERALLOOPUNITFAULT ||
                                        _FaultType == eLoopUnitFaultType.GENERALINPUTFAULT ||
                                        _FaultType == eLoopUnitFaultType.BATTERY ||
                                        _FaultType == eLoopUnitFaultType.FAULTDELIVERINGLOOPUNIT);

				switch (_FaultType)
				{
                    case eLoopUnitFaultType.GENERALREPLYFAULT:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin.EBLWinTexts.NoReplyLoopUnitFaultPattern;
                        break;

                    case eLoopUnitFaultType.GENERALLOOPUNITFAULT:
                    case eLoopUnitFaultType.WRONGTYPE:
                    case eLoopUnitFaultType.FAULTDELIVERINGLOOPUNIT:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin.EBLWinTexts.GeneralLoopUnitFaultPattern;
                        break;
                        
                    case eLoopUnitFaultType.WRONGLOOPUNITTYPE:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin.EBLWinTexts.LoopUnitWrongTypeFaultPattern;
                        break;

                    case eLoopUnitFaultType.GENERALINPUTFAULT:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin.EBLWinTexts.GeneralInputLoopUnitFaultPattern;
                        break;

                    case eLoopUnitFaultType.BATTERY:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin.EBLWinTexts.BatteryLoopUnitFaultPattern;
                        break;

                    case eLoopUnitFaultType.CHARGE:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin.EBLWinTexts.ChargeLoopUnitFaultPattern;
                        break;

                    case eLoopUnitFaultType.EARTH_PROC_SENSOR:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin.EBLWinTexts.EarthLoopUnitFaultPattern;
                        break;

                    case eLoopUnitFaultType.AC_SUPPLY:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin.EBLWinTexts.MainsLoopUnitFaultPattern;
                        break;
                    case eLoopUnitFaultType.POWER_OUT_OF_RANGE:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin.EBLWinTexts.PowerOutLoopUnitFaultPattern;
                        break;
                    case eLoopUnitFaultType.SENSOR_VOLTAGE_TOO_LOW:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin.EBLWinTexts.LowVoltageLoopUnitFaultPattern;
                        break;

                    case eLoopUnitFaultType.EXTERN_POWER_SUPPLY:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ExternalPowerSupplyFaultPattern;
                        break;

                    case eLoopUnitFaultType.OPEN_DETECTOR:
                    case eLoopUnitFaultType.WRONG_POLARITY:
                    case eLoopUnitFaultType.SID:
                    case eLoopUnitFaultType.SICC:
                    case eLoopUnitFaultType.SHORT_CIRCUIT:
                        pattern = BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.DetectorRemovedFaultPattern;
                        break;
					// Unlisted kinds return at once and skip the location formatting below. The
					// technical number is padded to six digits, so 10203 becomes 010203.
					default: 
						return string.Format("Unknown loop unit fault type {0}, tech. no. {1:000000}", 
						                     _FaultType, _TechNo.ToInt());
				}

                if (useZoneAndAdress)
                {
                    string zoneAndAddress = string.Empty;
                    
                    // With zone 0 no zone/address text is built, so the argument is just three
                    // spaces followed by the technical number's string form.
                    if (Zone != 0)
                    {
                        zoneAndAddress = string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin.EBLWinTexts.ZoneAddressPattern,
                                            _Zone, _Address);
                    }
                    // Fills {0} with the location text. {1} receives an empty string, so a pattern
                    // that also contains {1} shows nothing there.
                    return string.Format(pattern, (zoneAndAddress + "   " + _TechNo.ToString()), string.Empty);
                }
                else
                {
                    // Here {0} is the technical number as an integer, produced by ToInt rather
                    // than by its ToString text.
                    return string.Format(pattern, _TechNo.ToInt(), string.Empty);
                }
			}
		}

        protected override string BuildString()
		{
			string buildStr = base.BuildString();
			
			BuildStringHelper.SetTechnicalNumber(ref buildStr, _TechNo);
			BuildStringHelper.SetZone(ref buildStr, _Zone);
			BuildStringHelper.SetAddress(ref buildStr, _Address);
            BuildStringHelper.SetDeviceType(ref buildStr, (int)_DeviceTypeFlags);
            // The fault kind goes into the general-code slot as its number, next to the location
            // and device-type fields set above.
            BuildStringHelper.SetGeneralCode(ref buildStr, (int)_FaultType);
			
			BuildEvent(ref buildStr, "LOOPUNIT");
			return buildStr;
		}
		
	}
}
