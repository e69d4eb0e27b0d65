/*
 * Defines request and event messages for single alarm points and whole alarm zones: acknowledge,
 * reset, test mode, block and unblock, plus a base class for zone messages and a request to reset
 * selected alarms. Most classes fix their message number through a base constructor. A reader
 * constructor first lets the base consume its fields, then reads the class's own fields in a fixed
 * order, and any Put override writes them in that same order after base.Put. EventDescription
 * formats text from the EBL128 or EBLG3 text tables. BuildString starts from the base string,
 * changes it through BuildStringHelper and usually ends by setting an event keyword.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.DotNetResources;

using EBL128Texts = BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts;
using EBLG3Texts = BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts;



namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// A request with no fields of its own; the parameterless constructor passes message number
	/// 1035 to Message.
	/// </summary>
	public class IsolateAllAlarmsRequest : Message
	{
		public IsolateAllAlarmsRequest() : base(1035) {}

		public IsolateAllAlarmsRequest(Tools.ByteArrayReader theData) : base(theData) {}

		public override String EventDescription	{
			get	{
				return String.Format(EBL128Texts.IsolateAllAlarmsCommandEventString, @"");
			}
		}
	}

	/// <summary>
	/// An acknowledge request for one alarm point with no extra payload; the Byte zone widens to
	/// the base zone type, and the parameterless constructor gives zone 0 and address 0.
	/// </summary>
	public class AcknowledgeAlarmPointRequest : AlarmPointMessage
	{
		public AcknowledgeAlarmPointRequest() : base(1036,0,0,false,false) 
		{}

		public AcknowledgeAlarmPointRequest(Byte theZone, Byte theAddress) : base(1036,theZone,theAddress,false,false) 
		{}

		public AcknowledgeAlarmPointRequest(Tools.ByteArrayReader theData) : base(theData) 
		{}

		public override String EventDescription
		{
			get
			{
				String s = String.Empty;
				// Address text is added only when the zone is not 1000 and the address is 1 to 99.
				// For example, Zone 3 and Address 12 format AddressPattern with 12, while Address
				// 0, Address 150 or Zone 1000 leave s empty, so the pattern gets only the zone.
				if (this.Zone != 1000 && this.Address>0 && this.Address<100)
				{
					s = String.Format(EBL128Texts.AddressPattern, this.Address);
				}
				return String.Format(EBL128Texts.AcknowledgeAlarmCommandEventPattern, this.Zone, s, @"");
			}
		}
	}

	public class ResetAlarmPointRequest : AlarmPointMessage
	{
		/// <summary>
		/// Defaults to a fresh instance from the field initializer, so TechNo is never null unless
		/// a caller assigns null.
		/// </summary>
		public ZENRELIA.Types.TechnicalNumber TechNo
		{
			get { return _TechNo; }
			set { _TechNo = value; }
		}
		private ZENRELIA.Types.TechnicalNumber _TechNo=new ZENRELIA.Types.TechnicalNumber();

		public ResetAlarmPointRequest() : base(1003,0,0,false,false) 
		{}

		/// <summary>
		/// Origin, timestamp and sync flag go straight to the base together with number 1003;
		/// TechNo keeps its default instance.
		/// </summary>
		public ResetAlarmPointRequest(byte origin, DateTime dt, bool isSyncMessage, ushort theZone, Byte theAddress) : base(origin, dt, isSyncMessage, 1003,theZone,theAddress,false,false) 
		{}

		public ResetAlarmPointRequest(UInt16 theZone, Byte theAddress) : base(1003,theZone,theAddress,false,false) 
		{}

        public ResetAlarmPointRequest(UInt16 theZone, Byte theAddress, ZENRELIA.Types.TechnicalNumber tnr) : base(1003, theZone, theAddress, false, false) 
		{
			_TechNo=tnr;
		}

		public ResetAlarmPointRequest(Tools.ByteArrayReader theData) : base(theData) 
		{
			// The technical number is read right after the base fields, into the instance created
			// by the field initializer.
			_TechNo.FromByteArrayReader(theData);
		}

		public override String EventDescription
		{
			get
			{
				String s = String.Empty;
				if (this.Zone != 1000 && this.Address>0 && this.Address<100)
				{
					s = String.Format(EBL128Texts.AddressPattern, this.Address);
				}
				return String.Format(EBL128Texts.ResetAlarmPointEventPattern, this.Zone, s, @"");
			}
		}

		/// <summary>
		/// Builds one of two string layouts, chosen by the zone value.
		/// </summary>
		protected override string BuildString()
		{
			string s=string.Empty;
			// For zone 1000 the string is started by InitString instead of base.BuildString, and
			// Address fills the control unit slot; no zone, loop or technical number is written in
			// this branch.
			if (this.Zone==1000)
			{
				s=BuildStringHelper.InitString(this);
				BuildStringHelper.SetControlUnit(ref s,this.Address);
				BuildStringHelper.SetEvent(ref s,"FIRE CABINET RESET");
			}
			else
			{
				// In every other case the base string gets the zone and address, then the three
				// parts of TechNo as control unit, loop and NMAST address.
				s = base.BuildString();
				BuildStringHelper.SetZone(ref s, this.Zone);
				BuildStringHelper.SetAddress(ref s, this.Address);
				BuildStringHelper.SetControlUnit(ref s, this._TechNo.ControlUnit);
				BuildStringHelper.SetLoop(ref s, this._TechNo.Loop);
				BuildStringHelper.SetNMASTAddress(ref s, this._TechNo.Address);
				BuildStringHelper.SetEvent(ref s,"FIRE RESET");
			}
			return s;
		}

	}

	/// <summary>
	/// A reset request whose binary form carries a technical number after the alarm point fields.
	/// </summary>
	public class EncapsulatedResetRequest : AlarmPointMessage
	{
		private ZENRELIA.Types.TechnicalNumber _TechNo=new ZENRELIA.Types.TechnicalNumber();
		public ZENRELIA.Types.TechnicalNumber TechNo
		{
			get { return _TechNo; }
			set { _TechNo = value; }
		}

		public EncapsulatedResetRequest(UInt16 theZone, Byte theAddress) : base(1002,theZone,theAddress,false,false) 
		{
			// Gets a fresh default technical number, which replaces the one from the field
			// initializer.
			_TechNo=new ZENRELIA.Types.TechnicalNumber();
		}

		public EncapsulatedResetRequest(UInt16 theZone, Byte theAddress, ZENRELIA.Types.TechnicalNumber techno) : base(1002,theZone,theAddress,false,false) 
		{
			_TechNo=techno;
		}

        public EncapsulatedResetRequest(byte origin, DateTime dt, bool isSyncMessage, ushort theZone, Byte theAddress, ZENRELIA.Types.TechnicalNumber techno) : base(origin, dt, isSyncMessage, 1002, theZone, theAddress, false, false) 
		{
			_TechNo=techno;
		}


		public EncapsulatedResetRequest() : base(1002,0,0,false,false) 
		{}


		public EncapsulatedResetRequest(Tools.ByteArrayReader theData) : base(theData) 
		{
			// _TechNo is created by its field initializer, so the technical number is read into
			// that instance.
			_TechNo.FromByteArrayReader(theData);
		}
		/// <summary>
		/// The write order must match the reader constructor: base fields first, then the technical
		/// number. If the order changes, every later field is read from the wrong offset.
		/// </summary>
		protected override void Put(Tools.ExpandableByteArrayWriter B)
		{
			base.Put (B);
			_TechNo.ToByteArrayWriter(B);
		}	
		public override String EventDescription
		{
			get
			{
				// An address from 1 to 99 selects the point pattern with zone and address. Any
				// other address, such as 0, selects the zone pattern with the zone alone. Unlike
				// the other reset request, there is no zone 1000 check here.
				if (this.Address >0 && this.Address < 100)
				{
					return String.Format(EBLG3Texts.EncapsulatedResetAlarmPointEventPattern, this.Zone, this.Address);
				}
				else
				{
					return String.Format(EBLG3Texts.EncapsulatedResetAlarmZoneEventPattern, this.Zone);
				}
			}
		}

		protected override string BuildString()
		{
			string s = base.BuildString();
			// Writes the whole technical number in one call rather than setting control unit, loop
			// and address one by one.
			BuildStringHelper.SetTechnicalNumber(ref s,this._TechNo);
			BuildStringHelper.SetEvent(ref s,"FIRE ENCAPS RESET");
			return s;
		}

	}

	/// <summary>
	/// A test mode request for one point with no extra payload.
	/// </summary>
	public class ActivateTestModeAlarmPointRequest : AlarmPointMessage
	{
		public ActivateTestModeAlarmPointRequest() : base(1026,0,0,false,false) 
		{}

		public ActivateTestModeAlarmPointRequest(UInt16 theZone, Byte theAddress) : base(1026,theZone,theAddress,false,false) 
		{}


		public ActivateTestModeAlarmPointRequest(Tools.ByteArrayReader theData) : base(theData) 
		{}

		public override String EventDescription
		{
			get
			{
				// Zone and address are both always formatted, with no range check on the address.
				return String.Format(EBLG3Texts.ActivateRealTestModeCommandEventPattern,this.Zone, this.Address);
			}
		}

		protected override string BuildString()
		{
			string s=base.BuildString();
			BuildStringHelper.SetEvent(ref s,"FIRE TEST");
			return s;
		}

	}

	/// <summary>
	/// A block request that adds three bytes after the alarm point fields: a timed re-enable flag,
	/// then hour, then minute.
	/// </summary>
	public class BlockAlarmPointRequest : AlarmPointMessage
	{
		private Boolean _UseTimedReenable;
		private Byte _Hour;
		private Byte _Minute;

		/// <summary>
		/// Has a getter only, so the flag can be set only through a constructor or the byte reader.
		/// </summary>
		public Boolean UseTimedReenable
		{
			get{return _UseTimedReenable;}
		}

		public Byte ReenableHour
		{
			get{return _Hour;}
			set {_Hour=value;}
		}

		public Byte ReenableMinute
		{
			get{return _Minute;}
			set {_Minute=value;}
		}

		public BlockAlarmPointRequest() : base(1009,0,0,false,false) 
		{
			_UseTimedReenable=false;
			_Hour=0;
			_Minute=0;
		}

		public BlockAlarmPointRequest(Tools.ByteArrayReader theData) : base(theData) 
		{
			// Any nonzero byte counts as true. Hour and minute are stored as read, with no range
			// check.
			_UseTimedReenable=(theData.NextByte() > 0);
			_Hour=theData.NextByte();
			_Minute=theData.NextByte();
		}

		/// <summary>
		/// This is the only constructor here that passes the dependent and alert annunciation flags
		/// to the base; the others pass false for both.
		/// </summary>
		public BlockAlarmPointRequest(UInt16 theZone, Byte theAddress, Boolean fDependent, Boolean fAlertAnnunciation, Boolean fUseTimedReEnable, Byte Hour, Byte Minute): base(1009,theZone,theAddress,fDependent, fAlertAnnunciation) 
		{
			_UseTimedReenable=fUseTimedReEnable;
			_Hour=Hour;
			_Minute=Minute;
		}

        public BlockAlarmPointRequest(byte origin, DateTime dt, bool isSyncMessage, ushort zone, byte address, Boolean useTimedReenable, byte hour, byte minute) : base(origin, dt, isSyncMessage, 1009, zone, address, false, false)
        {
            _UseTimedReenable = useTimedReenable;
            _Hour = hour;
            _Minute = minute;
        }
		/// <summary>
		/// Example: timed re-enable at 14:30 appends the bytes 1, 14, 30 after the base fields,
		/// which is the order the reader constructor consumes them.
		/// </summary>
		protected override void Put(Tools.ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextByte=(Byte)((_UseTimedReenable) ? 1 : 0);
			B.NextByte=_Hour;
			B.NextByte=_Minute;
		}		


		public override String EventDescription
		{
			get
			{
				return String.Format(EBL128Texts.BlockAlarmPointCommandEventPattern, this.Zone, this.Address, @"");
			}
		}

		/// <summary>
		/// The general code is 1 or 0 to match the flag. The time is 00:00:00 when the flag is
		/// false, whatever hour and minute are stored, so a stale 14:30 does not show.
		/// </summary>
		protected override string BuildString()
		{
			string s=base.BuildString();
			BuildStringHelper.SetGeneralCode(ref s,(this._UseTimedReenable?1:0));
			if (this._UseTimedReenable)
			{
				BuildStringHelper.SetTime(ref s, this._Hour,this._Minute,0);
			}
			else
			{
				BuildStringHelper.SetTime(ref s, 0,0,0);
			}
			BuildStringHelper.SetEvent(ref s,"FIRE DISABLE");
			return s;
		}
	}


	/// <summary>
	/// An event message for a blocked point. Its reader constructor goes on past the timed
	/// re-enable bytes to read an alarm source byte and a technical number.
	/// </summary>
	public class AlarmPointBlockedMessage : AlarmPointMessage
	{
		private Boolean _UseTimedReenable;
		private Byte _Hour;
		private Byte _Minute;
		private ZENRELIA.Types.eAlarmSource _AlarmSource;

		public Boolean UseTimedReenable
		{
			get{return _UseTimedReenable;}
		}

		public Byte ReenableHour
		{
			get{return _Hour;}
			set {_Hour=value;}
		}

		public Byte ReenableMinute
		{
			get{return _Minute;}
			set {_Minute=value;}
		}

		public ZENRELIA.Types.eAlarmSource AlarmSource
		{
			get{return _AlarmSource;}
			set {_AlarmSource=value;}
		}

		public ZENRELIA.Types.TechnicalNumber TechNo
		{
			get { return _TechNo; }
			set { _TechNo = value; }
		}

		/// <summary>
		/// These overrides expose the re-enable values through the base Get*Parameter members, so
		/// code that holds only the base type can read them.
		/// </summary>
		public override bool GetUseTimedReenableParameter ()
		{
			return _UseTimedReenable;
		}
		public override int GetReenableHourParameter()
		{
			return _Hour;
		}
		public override int GetReenableMinuteParameter()
		{
			return _Minute;
		}
		/// <summary>
		/// The disable reason is fixed at Operator; the trend control variants below return
		/// TrendControl instead.
		/// </summary>
		public override BRARINIA.ZENRELIA.Types.eDisableReason GetDisableReasonParameter()
		{
			return BRARINIA.ZENRELIA.Types.eDisableReason.Operator;
		}

		/// <summary>
		/// Although declared below the overrides, this initializer runs before every constructor
		/// body, so the default constructor can set the parts of _TechNo.
		/// </summary>
		private ZENRELIA.Types.TechnicalNumber _TechNo=new ZENRELIA.Types.TechnicalNumber();
		public AlarmPointBlockedMessage() : base(1010,0,0,false,false) 
		{
			_UseTimedReenable=false;
			_Hour=0;
			_Minute=0;
			_AlarmSource=ZENRELIA.Types.eAlarmSource.Unknown;
			_TechNo.ControlUnit=0;
			_TechNo.Loop=0;
			_TechNo.Address=0;
		}

		/// <summary>
		/// Reads the flag, hour, minute, one alarm source byte cast straight to the enum, and then
		/// the technical number, in that order.
		/// </summary>
		public AlarmPointBlockedMessage(Tools.ByteArrayReader theData) : base(theData) 
		{
			_TechNo=new ZENRELIA.Types.TechnicalNumber();
			_UseTimedReenable=(theData.NextByte() > 0);
			_Hour=theData.NextByte();
			_Minute=theData.NextByte();
			_AlarmSource=(ZENRELIA.Types.eAlarmSource) theData.NextByte();
			_TechNo.FromByteArrayReader(theData);

		}

        public AlarmPointBlockedMessage(byte origin, DateTime dt, bool isSyncMessage, ushort zone, Byte address, ZENRELIA.Types.TechnicalNumber techno, ZENRELIA.Types.eAlarmSource alarmsource, Boolean useTimedReenable, byte hour, byte minute) : base(origin, dt, isSyncMessage, 1010, zone, address, false, false)
        {
            _TechNo = techno;
            _UseTimedReenable = useTimedReenable;
            _Hour = hour;
            _Minute = minute;
            _AlarmSource = alarmsource;
        }

		public override String EventDescription
		{
			get
			{
				return String.Format(EBLG3Texts.AlarmPointBlockedEventPattern, this.Zone, this.Address);
			}
		}

		/// <summary>
		/// The technical number and alarm source are set first, then general code and time as in
		/// the block request, then the event keyword.
		/// </summary>
		protected override string BuildString()
		{
			string s=base.BuildString();
			BuildStringHelper.SetTechnicalNumber(ref s,this._TechNo);
			BuildStringHelper.SetAlarmSource(ref s,this._AlarmSource);
			BuildStringHelper.SetGeneralCode(ref s,(this._UseTimedReenable?1:0));
			if (this._UseTimedReenable)
			{
				BuildStringHelper.SetTime(ref s, this._Hour,this._Minute,0);
			}
			else
			{
				BuildStringHelper.SetTime(ref s, 0,0,0);
			}
			BuildStringHelper.SetEvent(ref s,"FIRE DISABLED");
			return s;
		}
	}



	public class UnBlockAlarmPointRequest : AlarmPointMessage
	{
		public UnBlockAlarmPointRequest() : base(1011,0,0,false,false) 
		{}

		public UnBlockAlarmPointRequest(Tools.ByteArrayReader theData) : base(theData) 
		{}

		public UnBlockAlarmPointRequest(UInt16 theZone, Byte theAddress) : base(1011,theZone,theAddress,false,false) 
		{
		}

		public override String EventDescription
		{
			get
			{
				return String.Format(EBL128Texts.UnBlockAlarmPointCommandEventPattern, this.Zone, this.Address, @"");
			}
		}

		/// <summary>
		/// Writes zone and address onto the base string before setting the event keyword.
		/// </summary>
		protected override string BuildString()
		{
			string s=base.BuildString();
			BuildStringHelper.SetZone(ref s, this.Zone);
			BuildStringHelper.SetAddress(ref s, this.Address);
			BuildStringHelper.SetEvent(ref s,"FIRE ENABLE");
			return s;
		}
	}

	/// <summary>
	/// An event message for an unblocked point. Its reader constructor reads an alarm source byte
	/// and then a technical number, with no re-enable fields.
	/// </summary>
	public class AlarmPointUnBlockedMessage : AlarmPointMessage
	{
		private ZENRELIA.Types.eAlarmSource _AlarmSource;

		public ZENRELIA.Types.eAlarmSource AlarmSource
		{
			get{return _AlarmSource;}
			set {_AlarmSource=value;}
		}

		public ZENRELIA.Types.TechnicalNumber TechNo
		{
			get { return _TechNo; }
			set { _TechNo = value; }
		}

		public override BRARINIA.ZENRELIA.Types.eDisableReason GetDisableReasonParameter()
		{
			return BRARINIA.ZENRELIA.Types.eDisableReason.Operator;
		}

		private ZENRELIA.Types.TechnicalNumber _TechNo=new ZENRELIA.Types.TechnicalNumber();
		public AlarmPointUnBlockedMessage() : base(1012,0,0,false,false) 
		{
			_AlarmSource=ZENRELIA.Types.eAlarmSource.Unknown;
			_TechNo.ControlUnit=0;
			_TechNo.Loop=0;
			_TechNo.Address=0;
		}

        public AlarmPointUnBlockedMessage(byte origin, DateTime dt, bool isSyncMessage, ushort zone, Byte address, ZENRELIA.Types.TechnicalNumber techno, ZENRELIA.Types.eAlarmSource alarmsource) : base(origin, dt, isSyncMessage, 1012, zone, address, false, false)

        {
            _TechNo = techno;
            _AlarmSource = alarmsource;
        }


        public AlarmPointUnBlockedMessage(Tools.ByteArrayReader theData) : base(theData) 
		{
			_TechNo=new ZENRELIA.Types.TechnicalNumber();
			// The alarm source byte is cast to the enum without checking that the value is
			// defined.
			_AlarmSource=(ZENRELIA.Types.eAlarmSource) theData.NextByte();
			_TechNo.FromByteArrayReader(theData);

		}

		public override String EventDescription
		{
			get
			{
				return String.Format(EBL128Texts.AlarmPointUnBlockedEventPattern, this.Zone, this.Address, @"");
			}
		}

		protected override string BuildString()
		{
			string s=base.BuildString();
			BuildStringHelper.SetTechnicalNumber(ref s,this._TechNo);
			BuildStringHelper.SetAlarmSource(ref s,this._AlarmSource);
			BuildStringHelper.SetEvent(ref s,"FIRE ENABLED");
			return s;
		}
	}





	/// <summary>
	/// A point blocked by trend control. Its binary layout matches the unblocked message: alarm
	/// source byte, then technical number.
	/// </summary>
	public class AlarmPointBlockedByTCMessage : AlarmPointMessage
	{
		private ZENRELIA.Types.eAlarmSource _AlarmSource;

		public ZENRELIA.Types.eAlarmSource AlarmSource
		{
			get{return _AlarmSource;}
			set {_AlarmSource=value;}
		}

		public ZENRELIA.Types.TechnicalNumber TechNo
		{
			get { return _TechNo; }
			set { _TechNo = value; }
		}

		public override BRARINIA.ZENRELIA.Types.eDisableReason GetDisableReasonParameter()
		{
			// Returns TrendControl, which tells this message apart from the operator-blocked
			// message for callers that read the disable reason.
			return BRARINIA.ZENRELIA.Types.eDisableReason.TrendControl;
		}

		private ZENRELIA.Types.TechnicalNumber _TechNo=new ZENRELIA.Types.TechnicalNumber();
		public AlarmPointBlockedByTCMessage() : base(1013,0,0,false,false) 
		{
			_AlarmSource=ZENRELIA.Types.eAlarmSource.Unknown;
			_TechNo.ControlUnit=0;
			_TechNo.Loop=0;
			_TechNo.Address=0;
		}

		public AlarmPointBlockedByTCMessage(Tools.ByteArrayReader theData) : base(theData) 
		{
			_TechNo=new ZENRELIA.Types.TechnicalNumber();
			_AlarmSource=(ZENRELIA.Types.eAlarmSource) theData.NextByte();
			_TechNo.FromByteArrayReader(theData);
		}

        public AlarmPointBlockedByTCMessage(byte origin, DateTime dt, bool isSyncMessage, ushort zone, Byte address, ZENRELIA.Types.TechnicalNumber techno, ZENRELIA.Types.eAlarmSource alarmsource) : base(origin, dt, isSyncMessage, 1013, zone, address, false, false)
        {
            _TechNo = techno;
            _AlarmSource = alarmsource;
        }


        public override String EventDescription
		{
			get
			{
				return String.Format(EBLG3Texts.AlarmPointBlockedByTCEventPattern, this.Zone, this.Address);
			}
		}

		protected override string BuildString()
		{
			string s=base.BuildString();
			BuildStringHelper.SetTechnicalNumber(ref s,this._TechNo);
			BuildStringHelper.SetAlarmSource(ref s,this._AlarmSource);
			BuildStringHelper.SetEvent(ref s,"FIRE TC DISABLED");
			return s;
		}
	}



	/// <summary>
	/// The trend control counterpart for re-enabling a point, with the same layout and disable
	/// reason as the blocked-by-TC message.
	/// </summary>
	public class AlarmPointUnBlockedByTCMessage : AlarmPointMessage
	{
		private ZENRELIA.Types.eAlarmSource _AlarmSource;

		public ZENRELIA.Types.eAlarmSource AlarmSource
		{
			get{return _AlarmSource;}
			set {_AlarmSource=value;}
		}

		public ZENRELIA.Types.TechnicalNumber TechNo
		{
			get { return _TechNo; }
			set { _TechNo = value; }
		}

		public override BRARINIA.ZENRELIA.Types.eDisableReason GetDisableReasonParameter()
		{
			return BRARINIA.ZENRELIA.Types.eDisableReason.TrendControl;
		}

		private ZENRELIA.Types.TechnicalNumber _TechNo=new ZENRELIA.Types.TechnicalNumber();
		public AlarmPointUnBlockedByTCMessage() : base(1014,0,0,false,false) 
		{
			_AlarmSource=ZENRELIA.Types.eAlarmSource.Unknown;
			_TechNo.ControlUnit=0;
			_TechNo.Loop=0;
			_TechNo.Address=0;
		}

		public AlarmPointUnBlockedByTCMessage(Tools.ByteArrayReader theData) : base(theData) 
		{
			_TechNo=new ZENRELIA.Types.TechnicalNumber();
			_AlarmSource=(ZENRELIA.Types.eAlarmSource) theData.NextByte();
			_TechNo.FromByteArrayReader(theData);

		}

        public AlarmPointUnBlockedByTCMessage(byte origin, DateTime dt, bool isSyncMessage, ushort zone, Byte address, ZENRELIA.Types.TechnicalNumber techno, ZENRELIA.Types.eAlarmSource alarmsource) : base(origin, dt, isSyncMessage, 1014, zone, address, false, false)
        {
            _TechNo = techno;
            _AlarmSource = alarmsource;
        }

        public override String EventDescription
		{
			get
			{
				return String.Format(EBLG3Texts.AlarmPointUnBlockedEventPattern, this.Zone, this.Address);
			}
		}

		protected override string BuildString()
		{
			string s=base.BuildString();
			BuildStringHelper.SetTechnicalNumber(ref s,this._TechNo);
			BuildStringHelper.SetAlarmSource(ref s,this._AlarmSource);
			BuildStringHelper.SetEvent(ref s,"FIRE TC ENABLED");
			return s;
		}
	}


	/// <summary>
	/// A reset request carrying a 32-bit selection value instead of a zone or address.
	/// </summary>
	public class ResetSelectedAlarmsRequest : Message 
	{
		private UInt32 _Selection;
		public UInt32 Selection
		{
			get {return _Selection;}
			set {_Selection=value;}
		}

		public ResetSelectedAlarmsRequest() : base(1008)
		{
			_Selection=0;
		}

		public ResetSelectedAlarmsRequest(Tools.ByteArrayReader theData) : base(theData)
		{
			// The selection is read as one long word right after the base fields.
			_Selection=theData.NextLongWord();
		}

		/// <summary>
		/// Makes a 30-character line with one position for each index 0 to 29. Where
		/// Common.BitHelper.Get reports true, the position holds i % 10, otherwise a dash. For
		/// example, true at 0 and 12 gives "0" at position 0 and "2" at position 12, with dashes
		/// elsewhere.
		/// </summary>
		public String ControlUnits
		{
			get
			{
				String s=String.Empty;
				for( Int32 i=0; i<30;i++)
				{
					if (Common.BitHelper.Get(this.Selection,i))
					{
						s=s+String.Format(@"{0}",(i%10));
					}
					else
					{
						s=s+@"-";
					}
				}
				return s;
			}
		}

		public override String EventDescription
		{
			get
			{
				// The selection line is appended directly to the resource prefix, with no
				// separator added here.
				return (ResManager.ALARM_SelectedResetPattern+this.ControlUnits);
			}
		}
	}



    /// <summary>
    /// A base class for messages about a whole zone; it adds a 16-bit zone word after the base
    /// Message fields.
    /// </summary>
    public class ZoneMessage : Message
    {
        private UInt16 _Zone;
        public UInt16 Zone
        {
            get { return _Zone; }
            set { _Zone = value; }
        }

        public ZoneMessage(UInt16 theMessageId, UInt16 theZone) : base(theMessageId)
        {
            _Zone = theZone;
        }

        /// <summary>
        /// Exposes the zone to base class accessors as an int.
        /// </summary>
        public override int GetZoneParameter()
        {
            return _Zone;
        }
        public ZoneMessage(Tools.ByteArrayReader theData) : base(theData)
        {
            _Zone = theData.NextWord();
        }


        /// <summary>
        /// The base takes origin, message number, time and sync flag in that order, which differs
        /// from the order of this constructor's own parameters.
        /// </summary>
        public ZoneMessage(byte origin, DateTime dt, bool isSyncMessage, UInt16 theMessageId, UInt16 theZone) : base(origin, theMessageId, dt, isSyncMessage)
        {
            _Zone = theZone;
        }
        /// <summary>
        /// The zone word is written after the base fields, matching where the reader constructor
        /// reads it.
        /// </summary>
        protected override void Put(Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextWord = _Zone;
        }

        protected override string BuildString()
        {
            string s = base.BuildString();
            BuildStringHelper.SetZone(ref s, this.Zone);
            return s;
        }
    }

    /// <summary>
    /// A zone block request. After the zone word, its binary form has a second word, then the timed
    /// re-enable flag, hour and minute bytes.
    /// </summary>
    public class BlockAlarmZoneRequest : ZoneMessage
	{
		private Boolean _UseTimedReenable;
		private Byte _Hour;
		private Byte _Minute;

		/// <summary>
		/// Unlike the point block request, the flag here has a setter.
		/// </summary>
		public Boolean UseTimedReenable
		{
			get{return _UseTimedReenable;}
			set {_UseTimedReenable=value;}
		}

		public Byte ReenableHour
		{
			get{return _Hour;}
			set {_Hour=value;}
		}

		public Byte ReenableMinute
		{
			get{return _Minute;}
			set {_Minute=value;}
		}



		public BlockAlarmZoneRequest() : base(1030, 0) 
		{
			_UseTimedReenable=false;
			_Hour=0;
			_Minute=0;
		}

		public BlockAlarmZoneRequest(Tools.ByteArrayReader theData) : base(theData) 
		{
			// Skips the word that Put writes as 0. Removing either the skip or the write shifts
			// the flag, hour and minute by two bytes.
			theData.NextWord();
			_UseTimedReenable=(theData.NextByte() > 0);
			_Hour=theData.NextByte();
			_Minute=theData.NextByte();
		}

		public BlockAlarmZoneRequest(UInt16 theZone, Boolean fUseTimedReenable, Byte Hour, Byte Minute): base(1030,theZone) 
		{
			_UseTimedReenable=fUseTimedReenable;
			_Hour=Hour;
			_Minute=Minute;
		}

        public BlockAlarmZoneRequest(byte origin, DateTime dt, bool isSyncMessage, ushort theZone, Boolean fUseTimedReenable, byte Hour, byte Minute) : base(origin, dt, isSyncMessage, 1030, theZone)
        {
            _UseTimedReenable = fUseTimedReenable;
            _Hour = Hour;
            _Minute = Minute;
        }
        /// <summary>
        /// Example: zone 7 with re-enable at 06:15 writes, after the base fields, the word 7, the
        /// word 0, then the bytes 1, 6 and 15.
        /// </summary>
        protected override void Put(Tools.ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextWord=0;
			B.NextByte=(Byte)((_UseTimedReenable) ? 1 : 0);
			B.NextByte=_Hour;
			B.NextByte=_Minute;
		}		


		public override String EventDescription
		{
			get
			{
				return String.Format(EBL128Texts.BlockAlarmZoneCommandEventPattern, this.Zone, @"");
			}
		}

		/// <summary>
		/// The zone comes from ZoneMessage.BuildString. The time is written only when the flag is
		/// set, otherwise it is 00:00:00.
		/// </summary>
		protected override string BuildString()
		{
			string s=base.BuildString();
			BuildStringHelper.SetGeneralCode(ref s,(this._UseTimedReenable?1:0));
			if (this._UseTimedReenable)
			{
				BuildStringHelper.SetTime(ref s, this._Hour,this._Minute,0);
			}
			else
			{
				BuildStringHelper.SetTime(ref s, 0,0,0);
			}
			BuildStringHelper.SetEvent(ref s,"FIRE DISABLE");
			return s;
		}
	}


	/// <summary>
	/// The zone blocked event, with the same binary layout as the zone block request plus the
	/// Get*Parameter overrides and a fixed Operator disable reason.
	/// </summary>
	public class AlarmZoneBlocked : ZoneMessage
	{
		private Boolean _UseTimedReenable;
		private Byte _Hour;
		private Byte _Minute;

		public Boolean UseTimedReenable
		{
			get{return _UseTimedReenable;}
			set {_UseTimedReenable=value;}
		}

		public Byte ReenableHour
		{
			get{return _Hour;}
			set {_Hour=value;}
		}

		public Byte ReenableMinute
		{
			get{return _Minute;}
			set {_Minute=value;}
		}

		public override bool GetUseTimedReenableParameter ()
		{
			return _UseTimedReenable;
		}
		public override int GetReenableHourParameter()
		{
			return _Hour;
		}
		public override int GetReenableMinuteParameter()
		{
			return _Minute;
		}
		public override BRARINIA.ZENRELIA.Types.eDisableReason GetDisableReasonParameter()
		{
			return BRARINIA.ZENRELIA.Types.eDisableReason.Operator;
		}

		public AlarmZoneBlocked() : base(1031,0) 
		{
			_UseTimedReenable=false;
			_Hour=0;
			_Minute=0;
		}

		public AlarmZoneBlocked(Tools.ByteArrayReader theData) : base(theData) 
		{
			// Skips the same zero word that Put writes between the zone and the flag byte.
			theData.NextWord();
			_UseTimedReenable=(theData.NextByte() > 0);
			_Hour=theData.NextByte();
			_Minute=theData.NextByte();
		}
		public AlarmZoneBlocked(UInt16 theZone, Boolean fUseTimedReenable, Byte Hour, Byte Minute): base(1031,theZone) 
		{
			_UseTimedReenable=fUseTimedReenable;
			_Hour=Hour;
			_Minute=Minute;
		}

        public AlarmZoneBlocked(byte origin, DateTime dt, bool isSyncMessage, UInt16 theMessageId, UInt16 theZone, Boolean fUseTimedReenable, byte Hour, byte Minute) : base(origin, dt, isSyncMessage, 1031, theZone)
        {
            _UseTimedReenable = fUseTimedReenable;
            _Hour = Hour;
            _Minute = Minute;
        }



        public AlarmZoneBlocked(byte origin, DateTime dt, bool isSyncMessage, UInt16 theZone, Boolean fUseTimedReenable, Byte Hour, Byte Minute) : base(origin, dt, isSyncMessage, 1031, theZone)
        {
            _UseTimedReenable = fUseTimedReenable;
            _Hour = Hour;
            _Minute = Minute;
        }
        protected override void Put(Tools.ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextWord=0;
			B.NextByte=(Byte)((_UseTimedReenable) ? 1 : 0);
			B.NextByte=_Hour;
			B.NextByte=_Minute;
		}		

		public override String EventDescription
		{
			get
			{
				return String.Format(EBLG3Texts.AlarmZoneBlockedEventPattern, this.Zone);
			}
		}

		protected override string BuildString()
		{
			string s=base.BuildString();
			BuildStringHelper.SetGeneralCode(ref s,(this._UseTimedReenable?1:0));
			if (this._UseTimedReenable)
			{
				BuildStringHelper.SetTime(ref s, this._Hour,this._Minute,0);
			}
			else
			{
				BuildStringHelper.SetTime(ref s, 0,0,0);
			}
			BuildStringHelper.SetEvent(ref s,"FIRE DISABLED");
			return s;
		}
	}



	/// <summary>
	/// A zone unblock request whose payload ends after the zone word.
	/// </summary>
	public class UnBlockAlarmZoneRequest : ZoneMessage
	{
		public UnBlockAlarmZoneRequest() : base(1032,0) 
		{}

		public UnBlockAlarmZoneRequest(Tools.ByteArrayReader theData) : base(theData) 
		{}

		public UnBlockAlarmZoneRequest(UInt16 theZone) : base(1032,theZone) 
		{
		}

        public UnBlockAlarmZoneRequest(byte origin, DateTime dt, bool isSyncMessage, UInt16 theZone) : base(origin, dt, isSyncMessage, 1032, theZone)
        {
        }

        public override String EventDescription
		{
			get
			{
				return String.Format(EBLG3Texts.UnBlockAlarmZoneCommandEventPattern, this.Zone);
			}
		}

		protected override string BuildString()
		{
			// The zone is already set by ZoneMessage.BuildString, so only the event keyword is
			// added here.
			string s=base.BuildString();
			BuildStringHelper.SetEvent(ref s,"FIRE ENABLE");
			return s;
		}
    }

	/// <summary>
	/// The zone unblocked event, with no fields past the zone and an Operator disable reason.
	/// </summary>
	public class AlarmZoneUnBlocked : ZoneMessage
    {
		public override BRARINIA.ZENRELIA.Types.eDisableReason GetDisableReasonParameter()
		{
			return BRARINIA.ZENRELIA.Types.eDisableReason.Operator;
		}

		public AlarmZoneUnBlocked() : base(1033,0) 
		{
		}

        public AlarmZoneUnBlocked(Tools.ByteArrayReader theData) : base(theData)
        {
        }

        public AlarmZoneUnBlocked(byte origin, DateTime dt, bool isSyncMessage, UInt16 theZone) : base(origin, dt, isSyncMessage, 1033, theZone)
        {
        }

        public override String EventDescription
		{
			get
			{
				return String.Format(EBL128Texts.AlarmZoneUnBlockedEventPattern, this.Zone, @"");
			}
		}

		protected override string BuildString()
		{
			string s=base.BuildString();
			BuildStringHelper.SetEvent(ref s,"FIRE ENABLED");
			return s;
		}
	}
}
