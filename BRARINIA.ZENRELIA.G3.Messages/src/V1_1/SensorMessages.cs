using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// The message class DirtySensorMessage holds the data members that are unique for dirty sensor messages
	/// </summary>
	public class DirtySensorMessage : Message
	{
		/// <summary>
		/// Technical number where the dirty sensor value is stored
		/// </summary>
		/// <value>
		/// Technical number
		/// </value>
		public TechnicalNumber TechNo  { set { _TechNo = value; } get { return this._TechNo; } }
		/// <summary>
		/// Normal sensor zone for extinguishing system. If the technical number of dirty sensor is
		/// a normal sensor, then this should be a normal sensor.
		/// </summary>
		/// <value>
		/// Normal sensor zone for extinguishing system
		/// </value>
		public ushort Zone { get { return (ushort)_ZoneAddress.Zone; } }
		/// <summary>
		/// Normal sensor address for extinguishing system. If the technical number of dirty sensor is
		/// a normal sensor, then this should be a normal sensor.
		/// </summary>
		/// <value>
		/// Normal sensor address for extinguishing system
		/// </value>
		public byte Address { get { return (byte)_ZoneAddress.Address; } }

		// FACP.Controls.DeviceControls.ISystemTreeMessage
		/// <summary>
		/// Converts the zone to an integer type
		/// </summary>
		public override int GetZoneParameter()
		{
			// The zone is held as a wider value in ZoneAddress; the Zone property narrows it to
			// ushort, this method returns it without narrowing.
			return (int)_ZoneAddress.Zone;
		}

		// FACP.Controls.DeviceControls.ISystemTreeMessage
		/// <summary>
		/// Converts the address to an integer type
		/// </summary>
		public override int GetAddressParameter()
		{
			// The Address property truncates to a byte, while this returns the stored value
			// unchanged, so the two can differ for values above 255.
			return (int)_ZoneAddress.Address;
		}

		// FACP.Controls.DeviceControls.ISystemTreeMessage
		/// <summary>
		/// Gets the technical number
		/// </summary>
		public override TechnicalNumber GetTechnicalNumberParameter()
		{
			return _TechNo;
		}

		/// <summary>
		/// Technical number of the dirty sensor
		/// </summary>
		private TechnicalNumber _TechNo = new TechnicalNumber();
		/// <summary>
		/// Normal sensor zone and address where extinguishing system gets its dirty sensor value from
		/// </summary>
		private ZoneAddress _ZoneAddress = new ZoneAddress();

		/// <summary>
		/// Constructor for dirty sensor messages
		/// </summary>
		/// <param name="MessageId">Technical message number</param>
		public DirtySensorMessage(ushort MessageId) : base(MessageId) { }

		/// <summary>
		/// Constructor to create a new dirty sensor message
		/// This constructor is usually used when the events are sent out from
		/// the file transfer service application
		/// </summary>
		/// <param name="origin">Specifies where this message comes from (e.g. 0 for OP, 1 for RI, 2 for FTS, etc.)</param>
		/// <param name="MessageId">Technical message number</param>
		/// <param name="dt">Date and time this message was issued</param>
		/// <param name="isSyncMessage">
		/// Specifies if this message was sent to keep the data valid in the computer system that receives the message
		/// True if the message was sent to keep the data valid,
		/// false is the message contains new, up to date and valid information
		/// </param>
		/// <param name="techno">Technical number of the dirty sensor</param>
		/// <param name="zoneaddress">Normal sensor zone and address where extinguishing system gets its dirty sensor value from</param>
		public DirtySensorMessage(byte origin, ushort MessageId, DateTime dt, bool isSyncMessage, TechnicalNumber techno, ZoneAddress zoneaddress)
			: base(origin, MessageId, dt, isSyncMessage)
		{
			// The reference is stored as given, so later changes to the caller's object show
			// through this message.
			this._TechNo             = techno;
			this._ZoneAddress        = zoneaddress;
		}

		/// <summary>
		/// Constructor for dirty sensor messages
		/// This constructor is usually used when the events are received from the control unit
		/// </summary>
		/// <param name="theData">The byte array reader to read the information from</param>
		public DirtySensorMessage(ByteArrayReader theData) : base(theData)
	    {
		    // Read order is fixed by the telegram layout: technical number first, then zone and
		    // address; swapping them misreads both fields.
		    _TechNo.FromByteArrayReader(theData);
		    // DirtySensorMessage overrides no Put, so only the base part is written; these two
		    // fields are read but never serialised by this class.
		    _ZoneAddress.FromByteArrayReader(theData);
	    }
	}

	/// <summary>
	/// The message class DirtySensorActivateMessage holds the data members that are unique for dirty sensor activate messages
	/// </summary>
	public class DirtySensorActivateMessage : DirtySensorMessage
	{
		/// <summary>
		/// Constructor for empty dirty sensor activate messages
		/// </summary>
		public DirtySensorActivateMessage() : base(1902) { }

		/// <summary>
		/// Constructor for dirty sensor activate messages
		/// This constructor is usually used when the events are received from the control unit
		/// </summary>
		/// <param name="theData">The byte array reader to read the information from</param>
		public DirtySensorActivateMessage(ByteArrayReader theData) : base(theData) { }

		/// <summary>
		/// Constructor to create a new dirty sensor activate message
		/// This constructor is usually used when the events are sent out from
		/// the file transfer service application
		/// </summary>
		/// <param name="origin">Specifies where this message comes from (e.g. 0 for OP, 1 for RI, 2 for FTS, etc.)</param>
		/// <param name="dt">Date and time this message was issued</param>
		/// <param name="isSyncMessage">
		/// Specifies if this message was sent to keep the data valid in the computer system that receives the message
		/// True if the message was sent to keep the data valid,
		/// false is the message contains new, up to date and valid information
		/// </param>
		/// <param name="techno">Technical number of the dirty sensor</param>
		/// <param name="zoneaddress">Normal sensor zone and address where extinguishing system gets its dirty sensor value from</param>
		public DirtySensorActivateMessage(byte origin, DateTime dt, bool isSyncMessage, TechnicalNumber techno, ZoneAddress zoneaddress) : base(origin, 1902, dt, isSyncMessage, techno, zoneaddress) { }

		/// <summary>
		/// Property to get text that describes the event.
		/// </summary>
		public override string EventDescription
		{
			get
			{
				// Only zone and address go into the text; the technical number is not shown.
				return string.Format(EBLG3.Texts.DirtySensorActivateEventPattern,Zone,Address);
			}
		}
	}

	/// <summary>
	/// The message class DirtySensorDeActivateMessage holds the data members that are unique for dirty sensor deactivate messages
	/// </summary>
	public class DirtySensorDeActivateMessage : DirtySensorMessage
	{
		/// <summary>
		/// Constructor for empty dirty sensor deactivate messages
		/// </summary>
		public DirtySensorDeActivateMessage() : base(1903) { }

		/// <summary>
		/// Constructor for dirty sensor deactivate messages
		/// This constructor is usually used when the events are received from the control unit
		/// </summary>
		/// <param name="theData">The byte array reader to read the information from</param>
		public DirtySensorDeActivateMessage(ByteArrayReader theData) : base(theData) { }
		
		/// <summary>
		/// Constructor to create a new dirty sensor deactivate message
		/// This constructor is usually used when the events are sent out from
		/// the file transfer service application
		/// </summary>
		/// <param name="origin">Specifies where this message comes from (e.g. 0 for OP, 1 for RI, 2 for FTS, etc.)</param>
		/// <param name="dt">Date and time this message was issued</param>
		/// <param name="isSyncMessage">
		/// Specifies if this message was sent to keep the data valid in the computer system that receives the message
		/// True if the message was sent to keep the data valid,
		/// false is the message contains new, up to date and valid information
		/// </param>
		/// <param name="techno">Technical number of the dirty sensor</param>
		/// <param name="zoneaddress">Normal sensor zone and address where extinguishing system gets its dirty sensor value from</param>
		public DirtySensorDeActivateMessage(byte origin, DateTime dt, bool isSyncMessage, TechnicalNumber techno, ZoneAddress zoneaddress) : base(origin, 1903, dt, isSyncMessage, techno, zoneaddress) { }

		/// <summary>
		/// Property to get text that describes the event.
		/// </summary>
		public override string EventDescription
		{
			get
			{
				return string.Format(EBLG3.Texts.DirtySensorDeActivateEventPattern,Zone,Address);
			}
		}
	}

	/// <summary>
	/// Defines a message container class for arrays of loop unit type
	/// input values. It holds the sequence messages that are used in the 
	/// loop unit calibration and configuration arrays.
	/// </summary>
	public class LoopUnitArrayEvent : Message
	{
		/// <summary>
		/// The number of serial acquired technical numbers from loop units
		/// </summary>
		private byte               _NumberOfTechnicalNumbers = 0;
		/// <summary>
		/// The variable length array of technical numbers
		/// The minimum number for one field load is 6 technical numbers per message.
		/// </summary>
		private TechnicalNumber[] _TechnicalNumbers          = new TechnicalNumber[6];

		/// <summary>
		/// The number of the respective maximum elements
		/// </summary>
		public byte NumberOfTechnicalNumbers			{ get { return this._NumberOfTechnicalNumbers; }               set { this._NumberOfTechnicalNumbers = value; } }

		/// <summary>
		/// The main event data of the message.
		/// </summary>
		public TechnicalNumber[] TechnicalNumbers      { get { return this._TechnicalNumbers; }                       set { this._TechnicalNumbers = value; } }

		/// <summary>
		/// Constructor for an empty array message
		/// the parameters of the message set up by the custom user
		/// </summary>
		public LoopUnitArrayEvent(ushort MessageId) : base (MessageId)
		{
			// The count matches the six slots allocated in the field initialiser; raising it above
			// 6 without resizing the array throws IndexOutOfRangeException in the loop below.
			_NumberOfTechnicalNumbers	= 6;

			for (int cnt = 0 ; cnt < _NumberOfTechnicalNumbers ; cnt++)
			{
				_TechnicalNumbers[cnt]	= new TechnicalNumber();
			}
		}

		/// <summary>
		/// Constructor for an empty array message.
		/// The message data is contained in the data section of the byte array reader.
		/// The elements are set up from the array information
		/// </summary>
		/// <param name="theData">The data header of the byte array</param>
		public LoopUnitArrayEvent(ByteArrayReader theData) : base (theData)
		{
			// The first data byte is the element count, 0 to 255, and each element that follows is
			// three bytes.
			_NumberOfTechnicalNumbers               = theData.NextByte();
			// At least six slots are always allocated, so TechnicalNumbers[0] exists even for a
			// count of 0; slots past the count stay null. Example: a count of 2 gives an array of
			// 6 with entries 2 to 5 null.
			_TechnicalNumbers                       = new TechnicalNumber[Math.Max(6, (int)_NumberOfTechnicalNumbers)];

			for (int cnt = 0 ; cnt < _NumberOfTechnicalNumbers ; cnt++)
			{
				_TechnicalNumbers[cnt]              = new TechnicalNumber();
				// Each element is read as control unit, loop, address in that order; a short
				// telegram makes NextByte fail partway through the loop.
				_TechnicalNumbers[cnt].ControlUnit  = theData.NextByte();
				_TechnicalNumbers[cnt].Loop         = theData.NextByte();
				_TechnicalNumbers[cnt].Address      = theData.NextByte();
			}
		}
	}

	/// <summary>
	/// Class for loop unit sensor week average reset requests
	/// </summary>
	public class ResetSensorWeekAverageRequest : LoopUnitArrayEvent
	{
		/// <summary>
		/// See the constructor of the LoopUnitArrayEvent class.
		/// It creates an empty message
		/// </summary>
		public ResetSensorWeekAverageRequest() : base(1904) { }

		/// <summary>
		/// See the constructor of the LoopUnitArrayEvent class.
		/// It creates a message based on the values read from a byte array reader
		/// </summary>
		/// <param name="theData">Byte array reader to read the message from</param>
		public ResetSensorWeekAverageRequest(ByteArrayReader theData) : base(theData) { }

		/// <summary>
		/// Property to return a string containing a description of the event
		/// </summary>
		public override string EventDescription
		{
			get
			{
				// Element 0 always exists because of the minimum size of six, but it is null when
				// the count byte was 0, so the pattern then receives null.
				return string.Format(EBL128.Texts.ResetSensorWeekAverageCommandEventPattern,"??", "??",TechnicalNumbers[0],string.Empty);
			}
		}
	}

    /// <summary>
    /// Class for the reset sensor week average command
    /// </summary>
    public class ResetSensorWeekAverageWithZoneAddressRequest : Message
    {
        /// <summary>
        /// Technical Number of the sensor to be reseted
        /// </summary>
        private TechnicalNumber _TechNo;
        /// <summary>
        /// Zone and Address of the sensor to be reseted
        /// </summary>
        private ZoneAddress     _ZoneAddress;

        /// <summary>
        /// Access to the technical number of the sensor to be reseted
        /// </summary>
        public TechnicalNumber TechNo       { get { return this._TechNo; } }
        /// <summary>
        /// Access to the zone and address of the sensor to be reseted
        /// </summary>
        public ZoneAddress     ZoneAddress  { get { return this._ZoneAddress; } }

        /// <summary>
        /// Constructor for the reset sensor week average command
        /// </summary>
        public ResetSensorWeekAverageWithZoneAddressRequest() : base(1905) { }

        /// <summary>
        /// Constructor for the reset sensor week average command, constructed from the data header
        /// of a byte array
        /// </summary>
        /// <param name="theData">Data header from a byte array, contains the message parameters</param>
        public ResetSensorWeekAverageWithZoneAddressRequest(ByteArrayReader theData) : base(theData) { }

        /// <summary>
        /// Constructor for the reset sensor week average command for a specific sensor
        /// </summary>
        /// <param name="techno">Technical number of the sensor to be reseted</param>
        /// <param name="zoneaddress">Zone and address of the sensor to be reseted</param>
        public ResetSensorWeekAverageWithZoneAddressRequest(TechnicalNumber techno, ZoneAddress zoneaddress) : base(1905)
        {
            // The no-argument and reader constructors leave both fields null, so EventDescription
            // and BuildString dereference null unless this constructor or the next one was used.
            this._TechNo = techno;
            this._ZoneAddress = zoneaddress;
        }

        public ResetSensorWeekAverageWithZoneAddressRequest(byte origin, DateTime dt, bool isSyncMessage, TechnicalNumber techno, ZoneAddress zoneaddress) : base(origin, 1905, dt, isSyncMessage)
        {
            this._TechNo      = techno;
            this._ZoneAddress = zoneaddress;
        }

        /// <summary>
        /// Overridable property to return a string describing the event
        /// </summary>
        public override string EventDescription
        {
            get
            {
                // Only the technical number, as an integer, is put into the text.
                return string.Format(EBLG3.Texts.ResetSensorWeekAverageCommandEventPattern,_TechNo.ToInt());
            }
        }

        /// <summary>
        /// Overridden BuildString method to provide specific features of this message
        /// to the host
        /// </summary>
        /// <returns>String describing all message parameters for the host</returns>
        protected override string BuildString()
        {
            // The base string is built first and then the helpers fill in the technical number,
            // zone address and event name.
            string s = base.BuildString();
            BuildStringHelper.SetTechnicalNumber(ref s, _TechNo);
            BuildStringHelper.SetZoneAddress(ref s, _ZoneAddress);
            BuildStringHelper.SetEvent(ref s, "SENSOR RESET");
            return s;
        }
    }

	/// <summary>
	/// Base class for messages sent to any type of loop unit at a specific loop.
	/// Don't use this message. See subclasses for the real stuff, eg., LoopControlMessage
	/// </summary>
	public class NMASTLoopMessage : ControlUnitMessage
	{
		/// <summary>
		/// The loop byte follows the control unit fields in the telegram; the reader constructor
		/// and Put both handle it right after the base part.
		/// </summary>
		private byte _Loop;

		/// <summary>
		/// Loop number 1-4
		/// </summary>
		public byte Loop
		{
			get { return this._Loop; }
			set { this._Loop = value; }
		}

		// FACP.Controls.DeviceControls.ISystemTreeMessage
		/// <summary>
		/// Gets the loop as an integer type
		/// </summary>
		public override int GetLoopParameter()
		{
			return _Loop;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Id">Message id</param>
		/// <param name="theControlUnit">Control unit number 0-255</param>
		/// <param name="theLoop">Loop number 1-4</param>
		public NMASTLoopMessage(ushort Id, byte theControlUnit, byte theLoop) : base(Id, theControlUnit)
		{
			_Loop = theLoop;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="D">Reader to get the attributes from</param>
		public NMASTLoopMessage(ByteArrayReader D) : base(D)
		{
			_Loop = D.NextByte();
		}

		/// <summary>
		/// Constructor to create a new loop message
		/// This constructor is usually used when the events are sent out from
		/// the file transfer service application
		/// </summary>
		/// <param name="origin">Specifies where this message comes from (e.g. 0 for OP, 1 for RI, 2 for FTS, etc.)</param>
		/// <param name="Id">Message id</param>
		/// <param name="dt">Date and time this message was issued</param>
		/// <param name="isSyncMessage">
		/// Specifies if this message was sent to keep the data valid in the computer system that receives the message
		/// True if the message was sent to keep the data valid,
		/// false is the message contains new, up to date and valid information
		/// </param>
		/// <param name="theControlUnit">Control unit number 0-255</param>
		/// <param name="theLoop">Loop number 1-4</param>
		public NMASTLoopMessage(byte origin, ushort Id, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theLoop) : base(origin, Id, dt, isSyncMessage, theControlUnit)
		{
			_Loop = theLoop;
		}

		/// <summary>
		/// Protected method to write the loop number into a byte writer class.
		/// </summary>
		/// <param name="B">Byte Writer class to write the data to</param>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			// The base part must be written before the loop byte so the layout mirrors the reader
			// constructor.
			base.Put (B);
			B.NextByte = _Loop;
		}
	}

	/// <summary>
	/// Class for COM-Loop Service Mode commands.
	/// </summary>
	public class COMLoopServiceModeMessage : NMASTLoopMessage
	{
		/// <summary>
		/// This field is only ever set to 0 by the empty constructor or read from the telegram;
		/// there is no setter and no Put override, so it is not written out by this class.
		/// </summary>
		private byte _ServiceMode;	// 0 = Off, 1 = A transmitter, 2 = B transmitter, else both

		/// <summary>
		/// Service mode either off, on at A transmitter, on at B transmitter or on at both
		/// </summary>
		public eServiceMode ServiceMode
		{
			get
			{
				// Any byte other than 0, 1 or 2 maps to Both, so unknown values never throw.
				// Example: 7 reads as Both.
				if (_ServiceMode == 0)
					return eServiceMode.Off;
				else if (_ServiceMode == 1)
					return eServiceMode.ADir;
				else if (_ServiceMode == 2)
					return eServiceMode.BDir;
				else
					return eServiceMode.Both;
			}
		}

		/// <summary>
		/// Tells wether either off, on at ADir, on BDir or on both transmitters
		/// </summary>
		public enum eServiceMode
		{
			/// <summary>
			/// Service mode is turned off
			/// </summary>
			Off,
			/// <summary>
			/// Service mode is turned on at A transmitter
			/// </summary>
			ADir,
			/// <summary>
			/// Service mode is turned on at B transmitter
			/// </summary>
			BDir,
			/// <summary>
			/// Service mode is turned on at both transmitters
			/// </summary>
			Both
		}

        /// <summary>
        /// Empty constructor
        /// </summary>
        public COMLoopServiceModeMessage() : base(1807, 0, 0)
        {
            // Casting the enum gives 0 because Off is its first member, which matches the byte
            // coding for off.
            _ServiceMode = (byte)eServiceMode.Off;
        }

		/// <summary>
		/// Constructor creating a new service mode for COM-Loops from a data header of a byte array
		/// </summary>
		/// <param name="D">Data header of a byte array to read the message data from</param>
		public COMLoopServiceModeMessage(ByteArrayReader D) : base(D)
		{
			// The service mode byte comes after the control unit and loop read by the base
			// constructors.
			_ServiceMode = D.NextByte ();
		}
	}

	/// <summary>
	/// Class for Set Service Mode for COM-Loop command
	/// </summary>
	public class SetServiceModeForCOMLoopRequest : COMLoopServiceModeMessage
	{
		/// <summary>
		/// Empty constructor for Set Service Mode for COM-Loop command
		/// </summary>
		public SetServiceModeForCOMLoopRequest() {}

		/// <summary>
		/// Constructor creating a Set Service Mode for COM-Loop command from a data header of a byte array
		/// </summary>
		/// <param name="D">Data header of a byte array to read the message data from</param>
		public SetServiceModeForCOMLoopRequest(ByteArrayReader D) : base(D) {}

		/// <summary>
		/// Overridable property that returns a string describing the event, including the message parameters
		/// </summary>
		public override string EventDescription
		{
			get
			{
				// Each branch passes string.Empty as the only format argument.
				if (ServiceMode == eServiceMode.Off)
				{
					return string.Format(EBL128.Texts.COMLoopServiceModeOffEventPattern,string.Empty);
				}
				else if (ServiceMode == eServiceMode.ADir)
				{
					return string.Format(EBL128.Texts.COMLoopServiceModeOnAEventPattern,string.Empty);
				}
				else if (ServiceMode == eServiceMode.BDir)
				{
					return string.Format(EBL128.Texts.COMLoopServiceModeOnBEventPattern,string.Empty);
				}
				else
				{
					return string.Format(EBL128.Texts.COMLoopServiceModeOnBothEventPattern,string.Empty);
				}
			}
		}

	}

	/// <summary>
	/// Class for the in service mode command for COM-Loops
	/// </summary>
	public class COMLoopInServiceModeMessage : COMLoopServiceModeMessage
	{
		/// <summary>
		/// Empty constructor for in service mode for COM-Loops command
		/// </summary>
		public COMLoopInServiceModeMessage() {}

		/// <summary>
		/// Constructor creating a new COM-Loops in service mode command from the data header of a byte array
		/// </summary>
		/// <param name="D">Data header of the byte array to read the command data from</param>
		public COMLoopInServiceModeMessage(ByteArrayReader D) : base(D) {}

		/// <summary>
		/// Overridable property to return a text describing the event
		/// </summary>
		public override string EventDescription
		{
			get
			{
				if (ServiceMode == eServiceMode.Off)
				{
					return string.Format(EBL128.Texts.COMLoopServiceModeOffEventPattern,string.Empty);
				}
				else if (ServiceMode == eServiceMode.ADir)
				{
					return string.Format(EBL128.Texts.COMLoopServiceModeOnAEventPattern,string.Empty);
				}
				else if (ServiceMode == eServiceMode.BDir)
				{
					return string.Format(EBL128.Texts.COMLoopServiceModeOnBEventPattern,string.Empty);
				}
				else
				{
					return string.Format(EBL128.Texts.COMLoopServiceModeOnBothEventPattern,string.Empty);
				}
			}
		}
	}


	/// <summary>
	/// Check loops command to the loop units, this class represents the command.
	/// </summary>
	public class CheckLoopRequest : NMASTLoopMessage
	{
		/// <summary>
		/// Constructor creating a new check loops command
		/// </summary>
		public CheckLoopRequest() : base(1850, 0, 0) {}

		/// <summary>
		/// Constructor which sets the message parameters
		/// </summary>
		/// <param name="ControlUnit">Control unit the loop is assigned to</param>
		/// <param name="Loop">Number of the loop</param>
		public CheckLoopRequest(byte ControlUnit, byte Loop) : base(1850, ControlUnit, Loop) { }

		/// <summary>
		/// Constructor which sets the message parameters to the values stored
		/// in the data section of a byte array
		/// </summary>
		/// <param name="theData">Data section of a byte array explaining 
		/// to which control unit and loop the command has to be sent</param>
		public CheckLoopRequest(ByteArrayReader theData) : base(theData) { }

		/// <summary>
		/// Overridable property that returns a string describing the event, including
		/// the message parameters
		/// </summary>
		public override string EventDescription
		{
			get
			{
				// The loop is argument 0 and the control unit is argument 1 in this pattern.
				return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.EventPatternCheckLoopRequest,Loop,ControlUnit);
			}
		}
	}

	/// <summary>
	/// MessageClass containing information about voltages and the results
	/// of the loop check.
	/// </summary>
	public class CheckLoopReply : NMASTLoopMessage
	{
		/// <summary>
		/// Length of the data field
		/// </summary>
		public const int ReplyLength = 16;

		/// <summary>
		/// The reply sequence number, read before the status byte and the 16 data bytes.
		/// </summary>
		private byte _Id;
		private byte _Status;
		private byte[] _Data;

		/// <summary>
		/// Id of the reply received from the control unit
		/// </summary>
		public byte ReplySequenceNumber 
		{ 
			get 
			{ 
				return this._Id; 
			} 
		}
		/// <summary>
		/// Status ok, Warning or Error.
		/// 0x00 OK
		/// else error
		/// </summary>
		public byte Status 
		{ 
			get 
			{ 
				return this._Status; 
			}
			set
			{
				this._Status = value;
			}
		}
		/// <summary>
		/// Binary information of the control unit, could be represented with a default segment display
		/// </summary>
		public byte[] Data 
		{ 
			get 
			{ 
				return this._Data; 
			} 
		}

		/// <summary>
		/// Constructor creating a new check loop reply
		/// </summary>
		public CheckLoopReply(): base(1851, 0, 0)
		{
			// The reply always carries exactly ReplyLength data bytes, so the buffer is allocated
			// at that size here.
			_Id = 0;
			_Status = 0;
			_Data = new byte[ReplyLength];
		}

		/// <summary>
		/// Constructor for a check loop reply with ControlUnit and Loop number set to the values supplied
		/// </summary>
		/// <param name="ControlUnit">Loop is assigned to this control unit</param>
		/// <param name="Loop">Number of the loop</param>
		/// <param name="Data">The actual data of the reply</param>
		public CheckLoopReply(byte ControlUnit, byte Loop, byte[] Data): base(1851, ControlUnit, Loop)
		{
			// The array is stored without a length check, and _Id and _Status stay 0. Put and
			// EventDescription index ReplyLength entries, so a shorter array throws and extra
			// bytes are ignored.
			_Data = Data;
		}

		/// <summary>
		/// Constructor for a check loop reply taking the control unit, loop number 
		/// and the data from the supplied byte array
		/// </summary>
		/// <param name="theData">Data section of the byte array to read the control unit, loop number and data from</param>
		public CheckLoopReply(ByteArrayReader theData) : base(theData)
		{
			// Layout after the loop byte: sequence id, status, then ReplyLength data bytes, 18
			// bytes in total.
			_Id = theData.NextByte();
			_Status = theData.NextByte();
			_Data = new byte[ReplyLength];
			for (int i = 0; i < ReplyLength; i++)
			{
				_Data[i] = theData.NextByte();
			}
		}

		/// <summary>
		/// Puts the message data into the supplied ExpandableByteArrayWriter
		/// </summary>
		/// <param name="B">ExpandableByteArrayWriter to put the data into</param>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextByte = _Id;
			B.NextByte = _Status;
			// Exactly ReplyLength bytes are written regardless of the array's actual length.
			for (int i = 0; i < ReplyLength; i++)
			{
				B.NextByte = _Data[i];
			}
		}

		/// <summary>
		/// Overridable property that returns a string describing the reply, including
		/// the loop, id, status and the data bytes in hex
		/// </summary>
		public override string EventDescription
		{
			get
			{
				// Each data byte is added as two upper-case hex digits after a space. Example:
				// 0x0A and 0xFF give " 0A FF".
				string s = string.Format("Check loop reply: Loop {0}, Id {1}, Status {2}", Loop, _Id, _Status);
				for (int i = 0; i < ReplyLength; i++)
				{
					s += string.Format(" {0:X2}", _Data[i]);
				}
				return s;
			}
		}
	}

	/// <summary>
	/// Check RS 485 lines command
	/// </summary>
	public class CheckRS485LineRequest : Message
	{
		/// <summary>
		/// Empty constructor for Check RS 485 lines command
		/// </summary>
		public CheckRS485LineRequest() : base(1860) { }

		/// <summary>
		/// Constructor for Check RS 485 lines command, creating it from the data header
		/// of a byte array
		/// </summary>
		/// <param name="theData">Byte array to read the data from</param>
		public CheckRS485LineRequest(ByteArrayReader theData) : base(theData) { }

		/// <summary>
		/// Writes the message data into the supplied byte array writer
		/// </summary>
		/// <param name="B">Byte array writer to write the data into</param>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			// The request has no payload beyond the base message.
			base.Put (B);
		}

		/// <summary>
		/// Standard ToString overload to return the message data in a string
		/// </summary>
		/// <returns>Message data in a string</returns>
		public override string ToString()
		{
			return base.ToString ();
		}
	}

	/// <summary>
	/// Check RS 485 lines reply
	/// </summary>
	public class CheckRS485LineReply : ControlUnitMessage
	{
		private byte[] result;
		/// <summary>
		/// The reply payload is always eight result bytes.
		/// </summary>
		private const int ResultLength = 8;

		/// <summary>
		/// The result of the command
		/// </summary>
		public byte[] Result { get { return this.result; } }

		/// <summary>
		/// Constructor for empty CheckRS485LineReply messages
		/// </summary>
		public CheckRS485LineReply() :
			base(1861, 0) 
		{
			result = new byte[ResultLength];
		}

		/// <summary>
		/// Constructor for CheckRS485LineReply messages to be sent to a specific control unit
		/// </summary>
		/// <param name="ControlUnit">Control unit the message is designated for</param>
		public CheckRS485LineReply(byte ControlUnit) :
			base(1861, ControlUnit)
		{
			result = new byte[ResultLength];
		}

		/// <summary>
		/// Constructor for CheckRS485LineReply messages from an existing byte array
		/// </summary>
		/// <param name="theData">Byte array containing the message</param>
		public CheckRS485LineReply(ByteArrayReader theData) :
			base(theData) 
		{
			result = new byte[ResultLength];
			for (int i = 0; i < result.Length; i++)
			{
				// Reads exactly eight bytes; a shorter telegram fails inside NextByte.
				result[i] = theData.NextByte();
			}
		}

		/// <summary>
		/// Writes the message data into the supplied byte array
		/// </summary>
		/// <param name="B">Byte array to write the message data into</param>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			for (int i = 0; i < result.Length; i++)
			{
				B.NextByte = result[i];
			}
		}

		/// <summary>
		/// Overridden ToString method to return the message data
		/// </summary>
		/// <returns>Message data in string format</returns>
		public override string ToString()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			for (int i = 0; i < result.Length; i++)
			{
				// Hex pairs are joined with no separator. Example: 0x01, 0xAB give "01AB".
				s.Append(string.Format("{0:X2}", result[i]));
			}
			return base.ToString () + s.ToString ();
		}
	}

	/// <summary>
	/// Class holding the data members of the MessageClass SetServiceLevelRequest.
	/// </summary>
	/// <remarks>
	/// This class is used to request in our out of service mode. It contains the control unit
	/// and the request.
	/// </remarks>
	public class SetServiceLevelRequest : ControlUnitMessage
	{
		private byte _OnOff;

		/// <summary>
		/// Data member containing 1 for in service mode, 0 for out of service mode
		/// </summary>
		public byte OnOff        { get { return this._OnOff; } set { this._OnOff = value; } }

		/// <summary>
		/// Constructor creating a new request for out of service mode
		/// </summary>
		public SetServiceLevelRequest() : base (1191,0)
		{
			_OnOff            = 0;
		}

		/// <summary>
		/// Constructor for a request for in or out of service mode, holds the data members that are needed for the service mode request.
		/// </summary>
		/// <param name="theControlUnit">
		/// Control unit the request is to be sent to
		/// </param>
		/// <param name="OnOrOff">
		/// Parameter is set to in service mode when this byte is 1, out of service mode when it is 0.
		/// </param>
		public SetServiceLevelRequest(byte theControlUnit, byte OnOrOff) : base (1191, theControlUnit)
		{
			_OnOff            = OnOrOff;
		}

		/// <summary>
		/// Constructor for a request for in or out of service mode, holds the data members that are needed for the service mode request.
		/// Holds the data from a byte array.
		/// </summary>
		/// <param name="theData">The byte array the service request is to be read from</param>
		public SetServiceLevelRequest(ByteArrayReader theData) : base(theData)
		{
			_OnOff            = theData.NextByte();
		}

		/// <summary>
		/// Protected method to write the data parameter into a byte writer class.
		/// </summary>
		/// <param name="B">Byte Writer class to write the data to</param>

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextByte      = _OnOff;
		}

		/// <summary>
		/// Property to return a string containing a description of the event
		/// </summary>
		public override string EventDescription
		{
			get
			{
				// Only the value 1 counts as on; every other byte, not just 0, is described as
				// off.
				if (_OnOff != 1)
				{
					return string.Format(EBL128.Texts.SetServiceLevelOffCommandEventPattern,string.Empty);
				}
				else
				{
					return string.Format(EBL128.Texts.SetServiceLevelOnCommandEventPattern,string.Empty);
				}
			}
		}
	}


	/// <summary>
	/// Defines a message class for changing the authorization code.
	/// </summary>
	/// <remarks>
	/// This is a service command for the control unit. The class holds fault parameters.
	/// </remarks>
	public class ChangeAuthorizationCodeRequest : Message
	{
		private byte _Level;
		private uint _PWD;

		/// <summary>
		/// Data member for authorization level held by this command
		/// </summary>
		public byte Level { get { return this._Level; } set { this._Level = value; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// Creates an empty message to change the service password.
		/// </remarks>
		public ChangeAuthorizationCodeRequest() : base(1810)
		{
			_Level            = 0;
			_PWD              = 0;
		}

		/// <summary>
		/// Constructor to create a new message.
		/// </summary>
		/// <remarks>
		/// Creates a new message to change the service password.
		/// </remarks>
		/// <param name="theData">The byte array the change password command is to be read from</param>
		public ChangeAuthorizationCodeRequest(ByteArrayReader theData) : base(theData)
		{
			_Level            = theData.NextByte();
			// The level byte is read first, then the code as a four-byte value. There is no Put
			// override here, so neither is written back by this class.
			_PWD              = theData.NextLongWord();
		}

		/// <summary>
		/// See the base class Device.Messages.Event for a detailed description.
		/// </summary>
		public override string EventDescription
		{
			get
			{
				// Only the level appears in the text; the code itself is never shown.
				return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.EventPatternAuthorizationCodeChanged,_Level);
			}
		}
	}

	/// <summary>
	/// Class for start software download and for new baud rate set commands
	/// </summary>
	public class StartSoftwareDownloadRequest : ControlUnitMessage
	{
		/// <summary>
		/// The baud rate is either set (for new baud rate commands) or it's is the 
		/// baud rate to be used for software download
		/// </summary>
		/// <example>
		/// The control unit has been set to use 19200 baud, but you want to download the control
		/// unit software with 115200 baud. So you send this message with the baud rate
		/// set to 115200 to the control unit and start a file transfer after that.
		/// </example>

		private uint _BaudRate;
		private eMemoryType _MemType;

        /// <summary>
        /// Baud rate, used for the New Baud Rate Set command to set a new baud rate
        /// for the serial communication
        /// </summary>
        /// <example>
        /// One possibility you may want to set the baud rate is for example, since you
        /// have updated the software in one of the control units you control, 
        /// set a new baud rate for the
        /// serial communication so that you can use it for download to other control units, too.
        /// </example>
        public uint BaudRate { get { return this._BaudRate; } set { this._BaudRate = value; } }

		/// <summary>
		/// Memory type is either flash or eeprom
		/// </summary>
		public eMemoryType MemType { get { return this._MemType; } set { this._MemType = value; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// Creates an empty parameter message for software management.
		/// </remarks>
		public StartSoftwareDownloadRequest() : base(1862, 0)
		{
			// Goes through the property setter, which has the same effect as assigning the field.
			BaudRate	= 0;
			_MemType	= eMemoryType.Undefined;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// Creates a new parameter message for software management.
		/// </remarks>
		/// <param name="theControlUnit">Where the start software download or the new baud rate 
		/// command is to be sent to</param>
		/// <param name="theBaudRate">The baud rate that is to be used for the upand download 
		/// or the that is to be set</param>
		/// <param name="theMemType">Which part of the controls flash memory the data
		/// is to be written to, either firmware, boot firmware or eeprom</param>
		public StartSoftwareDownloadRequest(byte theControlUnit, uint theBaudRate, eMemoryType theMemType) : base(1862, theControlUnit)
		{
			BaudRate	= theBaudRate;
			_MemType	= theMemType;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// Creates a new parameter message for software management reading the data from an array.
		/// </remarks>
		/// <param name="D">Byte array to read the software download command data from</param>
		public StartSoftwareDownloadRequest(ByteArrayReader D) : base(D)
		{
			// Layout: four-byte baud rate, then one memory type byte, matching the order in Put.
			BaudRate	= D.NextLongWord();
			// The byte is cast without a range check, so undefined enum values pass through
			// unchanged.
			_MemType	= (eMemoryType) D.NextByte();
		}

        /// <summary>
        /// Writes the message data to a supplied byte array
        /// </summary>
        /// <param name="B">Byte array to write the data to</param>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextLongWord	= BaudRate;
			B.NextByte		= (byte)_MemType;
		}

        /// <summary>
        /// Overridable property to return a string with a description of the message containing
        /// all message data
        /// </summary>
		public override string EventDescription
		{
			get
			{
				return string.Format(EBL128.Texts.SoftwareStartDownloadCommandEventPattern,"");
			}
		}
	}

	/// <summary>
	/// Class for Ready For Software Download reply
	/// </summary>
	public class ReadyForSoftwareDownloadReply : ControlUnitMessage
	{
		private eMemoryType _MemType;

        /// <summary>
        /// Data member to specifiy which memory type the control unit is ready to downlaod to
        /// either flash or eeprom
        /// </summary>
        public eMemoryType MemType { get { return this._MemType; } set { this._MemType = value; } }

        /// <summary>
        /// Constructor for empty ready for software download commands
        /// </summary>
		public ReadyForSoftwareDownloadReply() : base(1863, 0) {}

        /// <summary>
        /// Constructor for ready for software download commands to a specific control unit
        /// </summary>
        /// <param name="theControlUnit">The control unit the message is to be sent to</param>
		public ReadyForSoftwareDownloadReply(byte theControlUnit) : base(1863, theControlUnit) {}

        /// <summary>
        /// Constructor for ready for software download commands from a byte array
        /// </summary>
        /// <param name="D">Byte array to read the message data from</param>
		public ReadyForSoftwareDownloadReply(ByteArrayReader D) : base(D)
		{
			// The empty and control unit constructors leave the memory type at the enum's default,
			// zero-valued member.
			_MemType = (eMemoryType) D.NextByte();
		}

        /// <summary>
        /// Overridden write method to write the data to a supplied byte array.
        /// </summary>
        /// <param name="B">Byte array to write the protocol data to.</param>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextByte	= (byte) _MemType;
		}

        /// <summary>
        /// Overridable property to return a string with a description of the message containing
        /// all message data
        /// </summary>
		public override string EventDescription
		{
			get
			{
				return string.Format(EBL128.Texts.SoftwareReadyForSoftwareDownloadEventPattern,"");
			}
		}
	}

    /// <summary>
    /// Class for the sensor information request
    /// </summary>
    public class SensorInformationRequest : Message
    {
        /// <summary>
        /// Technical number of the sensor to look for
        /// </summary>
        private TechnicalNumber _TechNo;
        /// <summary>
        /// ucLinux internal use
        /// </summary>
        private bool _ForwardSearch;
        /// <summary>
        /// ucLinux internal use
        /// </summary>
        private byte _TargetControlUnit;
        /// <summary>
        /// ucLinux internal use
        /// </summary>
        private byte _SourceControlUnit;
        /// <summary>
        /// Zone address of the sensor searched for
        /// </summary>
        private ZoneAddress _ZoneAddress;

        /// <summary>
        /// Access to the technical number of the sensor to look for
        /// </summary>
        public TechnicalNumber TechNo { get { return _TechNo; } set { _TechNo = value; } }

        /// <summary>
        /// Constructor for sensor information request
        /// </summary>
        /// <param name="techno">Technical number of the sensor to look for</param>
        public SensorInformationRequest(TechnicalNumber techno) : base(2003)
        {
            // The reference is stored as given; a null argument throws on the next line when
            // ControlUnit is read.
            _TechNo = techno; 
            _ForwardSearch = true;
            // The target control unit starts out as the sensor's own control unit, and forward
            // search is on.
            _TargetControlUnit = _TechNo.ControlUnit;
            _ZoneAddress = new ZoneAddress();
        }

        /// <summary>
        /// Constructor for sensor information request. Reads the data
        /// from the data header of a byte array.
        /// </summary>
        /// <param name="D">Data header of the byte array to read the data from.</param>
		public SensorInformationRequest(ByteArrayReader D)
			: base(D)
        {
            // Both objects are allocated here because each one fills itself from the reader.
            _ZoneAddress				= new ZoneAddress();
            _TechNo						= new TechnicalNumber();

			_TechNo.FromByteArrayReader (D);

			// Any non-zero byte counts as true, and Put writes back 1 or 0.
			_ForwardSearch              = D.NextByte () > 0;
			_TargetControlUnit			= D.NextByte ();
			_SourceControlUnit			= D.NextByte ();
			_ZoneAddress.FromByteArrayReader (D);
        }

        /// <summary>
        /// Writes the message data to a supplied byte array
        /// </summary>
        /// <param name="B">Byte array to write the data to</param>
		protected override void Put (ExpandableByteArrayWriter B)
		{
			base.Put (B);

            _TechNo.ToByteArrayWriter (B);

			// Field order must match the reader: technical number, forward flag, target, source,
			// zone address.
			B.NextByte			= (_ForwardSearch ? (byte) 1 : (byte) 0);
			B.NextByte			= _TargetControlUnit;
			B.NextByte			= _SourceControlUnit;
            _ZoneAddress.ToByteArrayWriter (B);
		}

        /// <summary>
        /// Overridable property to return a string with a description of the message containing
        /// all message data
        /// </summary>
        public override string EventDescription
        {
            get
            {
                return "Sensor information request";
            }
        }

        /// <summary>
        /// Overriden method to copy the message data to a string
        /// </summary>
        /// <returns>The message data as string</returns>
        protected override string BuildString()
        {
            string s = base.BuildString();
            BuildStringHelper.SetTechnicalNumber(ref s, _TechNo);
            BuildStringHelper.SetEvent(ref s, "SENSOR REQUEST");
            return s;
        }
    }

    /// <summary>
    /// Class for the sensor information command
    /// </summary>
    public class SensorInformationReply : Message
    {
        /// <summary>
        /// Technical number of the sensor to look for
        /// </summary>
        private TechnicalNumber _TechNo;
        /// <summary>
        /// The technical number of the information request that the loop unit is replying to
        /// </summary>
		private TechnicalNumber			_RequestedTechNo;
        /// <summary>
        /// ucLinux internal use.
        /// </summary>
        private byte _TargetControlUnit;
        /// <summary>
        /// Zone address of the sensor to read the sensor value record from
        /// </summary>
        private ZoneAddress _ZoneAddress;
        /// <summary>
        /// The sensor value record of the sensor with the given technical number
        /// </summary>
        private SensorValueRecord _SensorInfo;

        /// <summary>
        /// Access to the technical number of the sensor to look for
        /// </summary>
        public TechnicalNumber TechNo { get { return _TechNo; } set { _TechNo = value; } }
        /// <summary>
        /// Returns the technical number of the information request that the loop unit is replying to
        /// </summary>
        public TechnicalNumber			RequestedTechNo		{ get { return _RequestedTechNo; }          set { _RequestedTechNo = value; } }
        /// <summary>
        /// Access to the sensor value record of the sensor
        /// </summary>
		public SensorValueRecord		Data                { get { return _SensorInfo; } }
        

        /// <summary>
        /// Constructor for sensor information reply
        /// </summary>
        /// <param name="techno">Technical number of the sensor to look for</param>
		public SensorInformationReply(TechnicalNumber techno)
		{
			// This constructor uses the base class's parameterless constructor, so no message id
			// is passed here, unlike the other constructor, which uses 2103.
			_TechNo						= techno;
			_RequestedTechNo			= new TechnicalNumber ();
			_ZoneAddress				= new ZoneAddress ();
			_SensorInfo					= new SensorValueRecord ();
		}

		/// <summary>
		/// Constructor to create a new sensor information reply
		/// This constructor is usually used when the events are sent out from
		/// the file transfer service application
		/// </summary>
		/// <param name="origin">Specifies where this message comes from (e.g. 0 for OP, 1 for RI, 2 for FTS, etc.)</param>
		/// <param name="dt">Date and time this message was issued</param>
		/// <param name="isSyncMessage">
		/// Specifies if this message was sent to keep the data valid in the computer system that receives the message
		/// True if the message was sent to keep the data valid,
		/// false is the message contains new, up to date and valid information
		/// </param>
		/// <param name="techno">Technical number of the sensor to look for</param>
        /// <param name="sensorinfo">Sensor value record of the sensor</param>
		public SensorInformationReply(byte origin, DateTime dt, bool isSyncMessage, TechnicalNumber techno, SensorValueRecord sensorinfo) : base (origin, 2103, dt, isSyncMessage)
		{
			// Assigned explicitly to 0; the C# default for a byte field is already 0.
			this._TargetControlUnit              = 0;
			_RequestedTechNo             = new TechnicalNumber ();
			_TechNo             = techno;
			_ZoneAddress        = new ZoneAddress ();
            _SensorInfo         = sensorinfo;
		}

        /// <summary>
        /// Constructor for sensor information reply. Reads the data
        /// from the data header of a byte array.
        /// </summary>
        /// <param name="D">Data header of the byte array to read the data from.</param>
        public SensorInformationReply(ByteArrayReader D) 
            : base(D)
        {
			// All four objects are allocated before reading because each one fills itself from the
			// reader.
			_ZoneAddress				= new ZoneAddress ();
			_SensorInfo					= new SensorValueRecord ();
			_RequestedTechNo			= new TechnicalNumber ();
			_TechNo						= new TechnicalNumber ();

			// Layout: requested technical number, target control unit, technical number, zone
			// address, then the sensor value record; Put writes in the same order.
			_RequestedTechNo.FromByteArrayReader (D);
			_TargetControlUnit			= D.NextByte ();

            _TechNo.FromByteArrayReader(D);
			_ZoneAddress.FromByteArrayReader (D);
			_SensorInfo.FromByteArrayReader (D);
        }

        /// <summary>
        /// Protected method to write the data into the supplied ReaderAndWriterClass object.
        /// </summary>
        /// <param name="B">Byte array to write the data into</param>

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

			_RequestedTechNo.ToByteArrayWriter (B);

			B.NextByte = _TargetControlUnit;
			_TechNo.ToByteArrayWriter(B);

			_ZoneAddress.ToByteArrayWriter (B);

			_SensorInfo.ToByteArrayWriter (B);
        }

        /// <summary>
        /// Overridable property to return a string with a description of the message containing
        /// all message data
        /// </summary>
        public override string EventDescription
        {
            get
            {
                return "Sensor information reply";
            }
        }

        /// <summary>
        /// Overriden method to copy the message data to a string
        /// </summary>
        /// <returns>The message data as string</returns>
        protected override string BuildString()
        {
            string s = base.BuildString();
            BuildStringHelper.SetTechnicalNumber(ref s, _TechNo);
            BuildStringHelper.SetZoneAddress(ref s, _ZoneAddress);
            BuildStringHelper.SetSensorValueRecord(ref s, _SensorInfo);
            BuildStringHelper.SetEvent(ref s, "SENSOR REPLY");
            return s;
        }
    }
}
