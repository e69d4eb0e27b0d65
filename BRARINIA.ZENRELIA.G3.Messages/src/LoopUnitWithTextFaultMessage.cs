/*
 * Carries a loop-unit fault event that is read from and written to a byte stream, and turns it
 * into a readable fault line. After the base fields, the reader constructor and Put walk the same
 * order: technical number, fault-type byte, device-type byte, zone word, address byte, then 82
 * text bytes, so a change to one must be mirrored in the other. FaultEventDescription first picks
 * a text pattern from the fault type through GetFaultPattern, then fills it with arguments chosen
 * again by fault type. The Get...Parameter overrides and GetEventLogRecord hand the location
 * fields to the shared FaultMessage code.
 */
namespace BRARINIA.ZENRELIA.G3.Messages
{
	using System.ComponentModel;
	using BRARINIA.ZENRELIA.Common.Tools;
	using BRARINIA.ZENRELIA.ControlUnitTexts;
	using BRARINIA.ZENRELIA.G3.Types;
	using BRARINIA.ZENRELIA.IMsgDev;
	using BRARINIA.ZENRELIA.Types;

	public class LoopUnitWithTextFaultMessage : FaultMessage
	{
		private TechnicalNumber _TechNo;

		public TechnicalNumber TechNo
		{
			get
			{
				return this._TechNo;
			}
			set
			{
				this._TechNo = value;
			}
		}

		[Description("The type of fault.")]
		[Category("Misc")]
		[Browsable(true)]
		private eLoopUnitFaultType _FaultType;

		public eLoopUnitFaultType FaultType
		{
			get
			{
				return this._FaultType;
			}
			set
			{
				this._FaultType = value;
			}
		}

		private eOutputTypeFlags _DeviceTypeFlags;

		public eOutputTypeFlags DeviceTypeFlags
		{
			get
			{
				return this._DeviceTypeFlags;
			}
			set
			{
				this._DeviceTypeFlags = value;
			}
		}

		/// <summary>
		/// FaultEventDescription reads a zone of 0 as the unit having no alarm point, so then only
		/// the technical number is shown.
		/// </summary>
		private ushort _Zone;

		[Description("If the loop unit has an alarmpoint this is the zone of the alarmpoint.")]
		[Category("Location")]
		[Browsable(true)]
		public ushort Zone
		{
			get
			{
				return this._Zone;
			}
			set
			{
				this._Zone = value;
			}
		}

		private byte _Address;

		[Description("If the loop unit has an alarmpoint this is the address of the alarmpoint.")]
		[Category("Location")]
		[Browsable(true)]
		public byte Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				this._Address = value;
			}
		}

		private const int textdatalength = 82;

		/// <summary>
		/// Must stay 82 bytes long, because Put writes exactly 82 entries from it and a shorter
		/// array would throw IndexOutOfRangeException.
		/// </summary>
		private byte[] textdata;

		public override TechnicalNumber GetTechnicalNumberParameter()
		{
			return this._TechNo;
		}

		public override int GetZoneParameter()
		{
			return this._Zone;
		}

		public override int GetAddressParameter()
		{
			return this._Address;
		}

		public override eOutputTypeFlags GetDeviceTypeFlagsParameter()
		{
			return this._DeviceTypeFlags;
		}

		public override eLoopUnitFaultType GetLoopUnitFaultTypeParameter()
		{
			return this._FaultType;
		}

		/// <summary>
		/// Builds an empty message with id 1713 and state 0; the fault type defaults to NoReply,
		/// the zone and address stay 0 and the text is 82 zero bytes.
		/// </summary>
		public LoopUnitWithTextFaultMessage()
			: base(1713, 0)
		{
			this._TechNo = new TechnicalNumber();
			this._FaultType = eLoopUnitFaultType.NoReply;
			this._DeviceTypeFlags = eOutputTypeFlags.E03_Undefined;
			this.textdata = new byte[82];
		}

		/// <summary>
		/// The base constructor consumes its own part of theData first; each Next call then
		/// advances the reader, so these reads must follow Put's write order exactly.
		/// </summary>
		public LoopUnitWithTextFaultMessage(ByteArrayReader theData, FaultState theState)
			: base(theData, theState)
		{
			this._TechNo = new TechnicalNumber();
			this._TechNo.FromByteArrayReader(theData);
			this._FaultType = (eLoopUnitFaultType)theData.NextByte();
			byte b = theData.NextByte();
			this._DeviceTypeFlags = (eOutputTypeFlags)b;
			this._Zone = theData.NextWord();
			this._Address = theData.NextByte();
			this.textdata = new byte[82];
			// The text block is always 82 bytes whatever it holds, so every message of this kind
			// ends at the same position in the stream.
			for (int i = 0; i < 82; i++)
			{
				this.textdata[i] = theData.NextByte();
			}
		}

		/// <summary>
		/// Creates a message with id 1713 for sending; the text block is left as 82 zero bytes.
		/// </summary>
		public LoopUnitWithTextFaultMessage(TechnicalNumber techno, ushort zone, byte address, eOutputTypeFlags devicetypebits, eLoopUnitFaultType theFaultType, byte theState)
			: base(1713, theState)
		{
			this._TechNo = techno;
			this._FaultType = theFaultType;
			this._DeviceTypeFlags = devicetypebits;
			this._Zone = zone;
			this._Address = address;
			this.textdata = new byte[82];
		}

		/// <summary>
		/// The fault type and device flags are each cut to one byte here, matching the single
		/// NextByte reads in the reader constructor.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			this._TechNo.ToByteArrayWriter(B);
			B.NextByte = (byte)this._FaultType;
			B.NextByte = (byte)this._DeviceTypeFlags;
			B.NextWord = this._Zone;
			B.NextByte = this._Address;
			for (int i = 0; i < 82; i++)
			{
				B.NextByte = this.textdata[i];
			}
		}

		/// <summary>
		/// Several fault types share one pattern, such as ExternalPowerFail and MimicDiagram, and
		/// patterns are drawn from three different text sets.
		/// </summary>
		private string GetFaultPattern()
		{
			string int_msg = string.Empty;
			switch (this._FaultType)
			{
				case eLoopUnitFaultType.NoReply:
					int_msg = Latest.Texts.NoReplyLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.ExternalPowerFail:
				case eLoopUnitFaultType.MimicDiagram:
					int_msg = Latest.Texts.GeneralLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.Sensor:
					int_msg = Latest.Texts.GeneralSensorLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.WrongType:
					int_msg = Latest.Texts.LoopUnitWrongTypeFaultPattern;
					break;
				case eLoopUnitFaultType.Input:
					int_msg = Latest.Texts.GeneralInputLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.Battery:
					int_msg = Latest.Texts.BatteryLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.Charge:
					int_msg = Latest.Texts.ChargeLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.Earth:
					int_msg = Latest.Texts.EarthLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.Mains:
					int_msg = Latest.Texts.MainsLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.PowerOutput:
					int_msg = Latest.Texts.PowerOutLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.CircuitVoltage:
					int_msg = Latest.Texts.LowVoltageLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.External24VPower:
					int_msg = EBLG3.Texts.ExternalPowerSupplyFaultPattern;
					break;
				case eLoopUnitFaultType.DetectorRemoved:
					int_msg = Latest.Texts.DetectorRemovedFaultPattern;
					break;
				case eLoopUnitFaultType.Fuse:
					int_msg = EBLG3.Texts.FuseLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.WrongALFAId:
					int_msg = EBL512.EBL512Texts.WrongALFAIdLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.ALFADisplay:
					int_msg = EBL512.EBL512Texts.ALFADisplayLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.DoubleAddress:
					int_msg = EBL512.EBL512Texts.DoubleAddressFaultPattern;
					break;
				case eLoopUnitFaultType.AspectNotCalibrated:
					int_msg = Latest.Texts.AspectNotCalibratedFaultPattern;
					break;
				case eLoopUnitFaultType.Aspect:
					int_msg = Latest.Texts.GeneralAspectFaultPattern;
					break;
				case eLoopUnitFaultType.LowBatteryCapacity:
					int_msg = Latest.Texts.LowBatteryCapacityLoopUnitFaultPattern;
					break;
				case eLoopUnitFaultType.TemperatureFault:
					int_msg = Latest.Texts.TemperatureLoopUnitFaultPattern;
					break;
				default:
					// The placeholder part is concatenated after string.Format, so its braces
					// survive for a later format call; fault type value 99 gives "Unknown loop
					// unit fault type 99 {0:00}-{1:00} {2} {3:000} {4}".
					return string.Format("Unknown loop unit fault type {0} ", this._FaultType) + "{0:00}-{1:00} {2} {3:000} {4}";
			}
			return int_msg;
		}

		/// <summary>
		/// string.Format throws FormatException when a pattern refers to an argument index that was
		/// not supplied, so the trailing empty strings in each group must cover the highest
		/// placeholder in that group's patterns; Trim then drops spacing left where empty arguments
		/// landed.
		/// </summary>
		public override string FaultEventDescription
		{
			get
			{
				string faultPattern = this.GetFaultPattern();
				switch (this._FaultType)
				{
				case eLoopUnitFaultType.NoReply:
				case eLoopUnitFaultType.WrongType:
				case eLoopUnitFaultType.Sensor:
				case eLoopUnitFaultType.Input:
				case eLoopUnitFaultType.Aspect:
				case eLoopUnitFaultType.Battery:
				case eLoopUnitFaultType.MimicDiagram:
				case eLoopUnitFaultType.Mains:
				case eLoopUnitFaultType.AspectNotCalibrated:
				case eLoopUnitFaultType.ExternalPowerFail:
				case eLoopUnitFaultType.DetectorRemoved:
				case eLoopUnitFaultType.LowBatteryCapacity:
				case eLoopUnitFaultType.TemperatureFault:
				{
					// With zone 12 and address 3, the first argument becomes the extended
					// zone-address text, then ", ", then the extended technical number; with zone
					// 0, the address is ignored entirely.
					if (this._Zone != 0)
					{
						ZoneAddress zoneAddress = new ZoneAddress((int)this._Zone, (int)this._Address);
						return string.Format(faultPattern, zoneAddress.ToExtendedString() + ", " + this._TechNo.ToExtendedString(), "").Trim();
					}
					return string.Format(faultPattern, this._TechNo.ToExtendedString(), "").Trim();
				}
				case eLoopUnitFaultType.Fuse:
				case eLoopUnitFaultType.External24VPower:
					// Passing the TechnicalNumber object itself, not its extended string, makes
					// string.Format use its ToString form.
					return string.Format(faultPattern, this._TechNo).Trim();
				case eLoopUnitFaultType.Charge:
				case eLoopUnitFaultType.Earth:
				case eLoopUnitFaultType.PowerOutput:
				case eLoopUnitFaultType.CircuitVoltage:
					return string.Format(faultPattern, this._TechNo, "").Trim();
				case eLoopUnitFaultType.WrongALFAId:
				case eLoopUnitFaultType.ALFADisplay:
				case eLoopUnitFaultType.DoubleAddress:
					return string.Format(faultPattern, this._TechNo, "", "").Trim();
				default:
					return string.Format("Unknown loop unit fault, techno {0}, fault type {1}", this._TechNo, this._FaultType).Trim();
				}
			}
		}

		/// <summary>
		/// Adds zone and address to the record built by the base class so the log entry carries the
		/// alarm-point location.
		/// </summary>
		public override EventLogRecord GetEventLogRecord()
		{
			EventLogRecord eventLogRecord = base.GetEventLogRecord();
			eventLogRecord.Zone = this._Zone;
			eventLogRecord.Address = this._Address;
			return eventLogRecord;
		}
	}
}
