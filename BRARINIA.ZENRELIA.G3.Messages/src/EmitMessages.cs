/*
 * Defines network messages that each fix a numeric message id, carry addressing fields such as
 * control unit, card, address and output or area and point, and turn those fields into user-facing
 * text. Most classes offer three kinds of constructor: an id-only or default form, a
 * ByteArrayReader form that decodes received bytes, and an explicit form that also takes origin,
 * timestamp and a sync flag. Where a class has its own fields, Put writes the base fields first
 * and then its own, and the reader constructor reads them back in that same order, so both sides
 * must change together. EventDescription picks a localized pattern from ControlUnitTexts or
 * DotNetResources, often by switching on Card, DeviceType or Reason. BuildString takes the base
 * text and has V1_1.BuildStringHelper set an event label or address on it.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;


namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// Device-type message with id 1045 whose only payload is the device type handled by
	/// DeviceTypeMessage.
	/// </summary>
	public class GlobalDeviceTypeUnBlockedFeedbackEvent : DeviceTypeMessage
		{
			/// <summary>
			/// Sets only the message id; the device type and the other base fields keep whatever
			/// the base constructor gives them.
			/// </summary>
			public GlobalDeviceTypeUnBlockedFeedbackEvent()
				: base(1045)
			{
			}	

			//  Creates a new GlobalDeviceTypeUnBlockedFeedbackEvent.
			public GlobalDeviceTypeUnBlockedFeedbackEvent(ByteArrayReader theData)
				: base(theData)
			{
			}

			/// <summary>
			/// Builds the event for sending: the fixed id 1045 goes between the origin and the
			/// timestamp in the base call.
			/// </summary>
			public GlobalDeviceTypeUnBlockedFeedbackEvent(byte origin, DateTime dt, bool isSyncMessage, byte devicetype)
				: base(origin, 1045, dt, isSyncMessage, devicetype)
			{
			}

			/// <summary>
			/// Uses a fixed English format rather than a ControlUnitTexts pattern, so the text is
			/// the same whatever the current text set is.
			/// </summary>
			public override string EventDescription
			{
				//  command event
				get { return string.Format("All Devicetype {0}  reenabled feedback", DeviceType.ToString()); }
			}

			/// <summary>
			/// Fixed false for every instance, whatever its device type or origin.
			/// </summary>
			public override bool IsLoggedByFireAlarm
			{
				get { return false; }
			}
		}


	/// <summary>
	/// Device-type-with-reason message with id 1040; the base class holds both the device type and
	/// the disable reason that the description switches on.
	/// </summary>
	public class LocalDeviceTypeDisabledMessage : DeviceTypeWithReasonMessage
	{
		/// <summary>
		/// Id-only constructor; the device type and reason come from the base defaults until they
		/// are set or read.
		/// </summary>
		public LocalDeviceTypeDisabledMessage()
			: base(1040)
		{

		}

		//  Creates a new LocalDeviceTypeDisabledMessage.
		public LocalDeviceTypeDisabledMessage(ByteArrayReader theData)
			: base(theData)
		{
		}
		/// <summary>
		/// The base call takes the device type and reason bytes after the fixed id 1040.
		/// </summary>
		public LocalDeviceTypeDisabledMessage(byte origin, DateTime dt, bool isSyncMessage, byte controlunit, byte devicetype, byte reason)
			: base(origin, 1040, dt, isSyncMessage, devicetype, reason)
		{
		}
		/// <summary>
		/// Chooses one localized pattern per output type, so the text follows DeviceType and, for
		/// alarm transmitters only, also Reason.
		/// </summary>
		public override string EventDescription
		{
			//  command event
			get
			{
				// Starts empty, but every case of the switch, the default included, assigns a
				// value before it is returned.
				string description = "";
				switch (DeviceType)
				{
						case eOutputType.ControlOutputs:
                        description = ControlUnitTexts.Latest.Texts.DisabledAllControlOutputsByFBPPattern;
						break;
					case eOutputType.VentilationOutputs:
                        description = ControlUnitTexts.Latest.Texts.DisabledAllFireVentilationOutputsByFBPPattern;
						break;
					case eOutputType.ExtinguisherOutputs:
                        description = ControlUnitTexts.Latest.Texts.DisabledAllExtinguisherOutputsByFBPPattern;
						break;
					case eOutputType.AlarmDevices:
                        description = ControlUnitTexts.Latest.Texts.DisabledAllAlarmDevicesByFBPPattern;
						break;
					case eOutputType.AlarmTransmitters:
						// For example, DeviceType AlarmTransmitters with Reason OpenDoor gives the
						// open-door pattern, and the same type with any other reason gives the FBP
						// pattern.
						if (Reason == eDisableReason.OpenDoor)
						{
                            description = ControlUnitTexts.Latest.Texts.DisabledAllFireAlarmTransmittersByOpenDoorPattern;
						}
						else
						{
                            description = ControlUnitTexts.Latest.Texts.DisabledAllFireAlarmTransmittersByFBPPattern;
						}
						break;
                            // FaultAlarmTransmitters does not look at Reason; it always uses the
                            // open-door pattern.
                            case eOutputType.FaultAlarmTransmitters:
                        description = ControlUnitTexts.Latest.Texts.DisabledAllFaultAlarmTransmittersByOpenDoorPattern;
						break;
						default:
						// Any device type not listed above gets a fixed English text that names
						// the enum value, followed by the reason text from TextHelper.
						description = string.Format("All Devicetype {0} disabled by ", DeviceType.ToString()) + TextHelper.GetDisableReasonText(Reason);
						break;
				}
				return description;
			}
		}
	}

	
	/// <summary>
	/// Device-type-with-reason message with id 1041; it has the same layout as the disabled message
	/// and differs only in its id and description patterns.
	/// </summary>
	public class LocalDeviceTypeReenabledMessage : DeviceTypeWithReasonMessage
	{
		public LocalDeviceTypeReenabledMessage()
			: base(1041)
		{

		}

		//  Creates a new LocalDeviceTypeReenabledMessage.
		public LocalDeviceTypeReenabledMessage(ByteArrayReader theData)
			: base(theData)
		{
		}
		/// <summary>
		/// Same parameter layout as the disabled message's explicit constructor, with the fixed id
		/// 1041.
		/// </summary>
		public LocalDeviceTypeReenabledMessage(byte origin, DateTime dt, bool isSyncMessage, byte controlunit, byte devicetype, byte reason)
			: base(origin, 1041, dt, isSyncMessage, devicetype,  reason)
		{
		}
		/// <summary>
		/// Mirrors the disabled description. Here the only reason that changes the text is
		/// ClosedDoor, and only for alarm transmitters.
		/// </summary>
		public override string EventDescription
		{
			//  command event
			get
			{
				string description = "";
				switch (DeviceType)
				{
					case eOutputType.ControlOutputs:
                        description = ControlUnitTexts.Latest.Texts.ReenabledAllControlOutputsPattern;
						break;
					case eOutputType.VentilationOutputs:
                        description = ControlUnitTexts.Latest.Texts.ReenabledAllFireVentilationOutputsPattern;
						break;
					case eOutputType.ExtinguisherOutputs:
                        description = ControlUnitTexts.Latest.Texts.ReenabledAllExtinguisherOutputsPattern;
						break;
					case eOutputType.AlarmDevices:
                        description = ControlUnitTexts.Latest.Texts.ReenabledAllAlarmDevicesPattern;
						break;
					case eOutputType.AlarmTransmitters:
						// For example, AlarmTransmitters with Reason ClosedDoor gives the
						// closed-door pattern, and any other reason gives the general reenabled
						// pattern.
						if (Reason == eDisableReason.ClosedDoor)
						{
                            description = ControlUnitTexts.Latest.Texts.ReenabledAllFireAlarmTransmittersByClosedDoorPattern;
						}
						else
						{
                            description = ControlUnitTexts.Latest.Texts.ReenabledAllFireAlarmTransmittersPattern;
						}
						break;
					// Fault alarm transmitters always use the closed-door pattern, whatever the
					// Reason is.
					case eOutputType.FaultAlarmTransmitters:
                        description = ControlUnitTexts.Latest.Texts.ReenabledAllFaultAlarmTransmittersByClosedDoorPattern;
						break;
					// Fallback for unlisted device types: a fixed English format that names the
					// enum value, followed by the reason text from TextHelper.
					default:
						description = string.Format("All Devicetype {0} disabled by ", DeviceType.ToString()) + TextHelper.GetDisableReasonText(Reason);
						break;
				}
				return description;
			}
		}
	}

    /// <summary>
    /// Control-unit command with id 1050 that names the target control unit and has no other
    /// payload.
    /// </summary>
    [Obsolete]
    public class BlockDelayTimeRequest : ControlUnitMessage
	{
		/// <summary>
		/// Id-only form; the second base argument is 0.
		/// </summary>
		public BlockDelayTimeRequest()
			: base(1050, 0)
		{
		}

		//  Creates a new BlockDelayTimeRequest.
		public BlockDelayTimeRequest(ByteArrayReader theData)
			: base(theData)
		{
		}

		public BlockDelayTimeRequest(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit)
			: base(origin, 1050, dt, isSyncMessage, theControlUnit)
		{
		}


		/// <summary>
		/// The resource pattern gets ControlUnit as its only argument.
		/// </summary>
		public override string EventDescription
		{
			//  command event
			get { return string.Format(DotNetResources.ResManager.COMMAND_BlockDelayTimePattern, ControlUnit); }
		}

        /// <summary>
        /// Keeps the base text and lets SetEvent put the event label into it through the ref
        /// parameter, so the label goes into the string that is returned.
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "DELAY TIME DISABLE");

            return s;
        }
    }

    /// <summary>
    /// Counterpart command to the block request, with id 1051 and the same control-unit-only
    /// payload.
    /// </summary>
    [Obsolete]
    public class UnBlockDelayTimeRequest : ControlUnitMessage
	{
        


		public UnBlockDelayTimeRequest()
			: base(1051, 0)
		{
		}

		//  Creates a new UnBlockDelayTimeRequest.
		public UnBlockDelayTimeRequest(ByteArrayReader theData)
			: base(theData)
		{
		}

		public UnBlockDelayTimeRequest(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit)
			: base(origin, 1051, dt, isSyncMessage, theControlUnit)
		{
		}


		/// <summary>
		/// Same format as the block request, using the unblock pattern with ControlUnit as its only
		/// argument.
		/// </summary>
		public override string EventDescription
		{
			//  command event
			get { return string.Format(DotNetResources.ResManager.COMMAND_UnBlockDelayTimePattern, ControlUnit); }
		}

        /// <summary>
        /// Same ref-based labelling as the other BuildString overrides in this file; only the label
        /// text differs.
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "DELAY TIME ENABLE");

            return s;
        }
    }

    /// <summary>
    /// Control-unit event with id 1048 that reports the blocked state; its payload is only the
    /// control unit.
    /// </summary>
    [Obsolete]
    public class DelayTimeBlockedMessage : ControlUnitMessage
	{
        public DelayTimeBlockedMessage()
			: base(1048, 0)
		{
		}
        //  Creates a new DelayTimeBlockedMessage.
        public DelayTimeBlockedMessage(ByteArrayReader theData)
			: base(theData)
		{
		}

		public DelayTimeBlockedMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit)
			: base(origin, 1048, dt, isSyncMessage, theControlUnit)
		{
		}	

        /// <summary>
        /// Resource pattern filled with ControlUnit.
        /// </summary>
        public override string EventDescription
		{
			//  event
			get { return string.Format(DotNetResources.ResManager.EventPatternDelayTimeBlocked, ControlUnit); }
		}

        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "DELAY TIME DISABLED");

            return s;
        }
    }

    /// <summary>
    /// Control-unit event with id 1049 that reports the unblocked state, with the same layout as
    /// the blocked event.
    /// </summary>
    [Obsolete]
    public class DelayTimeUnBlockedMessage : ControlUnitMessage
	{
        public DelayTimeUnBlockedMessage()
			: base(1049, 0)
		{
		}

		//  Creates a new DelayTimeUnBlockedMessage.
		public DelayTimeUnBlockedMessage(ByteArrayReader theData)
			: base(theData)
		{
		}

		public DelayTimeUnBlockedMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit)
			: base(origin, 1049, dt, isSyncMessage, theControlUnit)
		{
		}

        /// <summary>
        /// Resource pattern filled with ControlUnit.
        /// </summary>
        public override string EventDescription
        {
            //  event
            get { return string.Format(DotNetResources.ResManager.EventPatternDelayTimeUnBlocked, ControlUnit); }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "DELAY TIME ENABLED");

            return s;
        }
    }

	/// <summary>
	/// Base for every message that addresses one physical output by four bytes: control unit, card,
	/// address and output number. Subclasses add an id and, in some cases, more trailing bytes.
	/// </summary>
	public class OutputMessage : Message
	{
		private byte _ControlUnit;
		private byte _Card;
		private byte _Address;
		private byte _Output;
		
		public byte ControlUnit
		{
			get { return _ControlUnit; }
		    set { _ControlUnit = value; }
		}

		public byte Card
		{
			get { return _Card; }
		    set { _Card = value; }
		}
		public byte Address
		{
			get { return _Address; }
		    set { _Address = value; }
		}

		public byte Output
		{
			get { return _Output; }
		    set { _Output = value; }
		}

        /// <summary>
        /// Picks a text by the ControlUnit value. 200 gives the R-output text, 201 the S-output
        /// text with Card, 205 to 208 the board text with a zero-based board index, and any other
        /// value the loop-unit text with ControlUnit and Card.
        /// </summary>
        public string OutputDesc
        {
            get
            {
                if (ControlUnit == 200)
                    return DotNetResources.ResManager.Win128String_OUTPUTR0;
                if (ControlUnit == 201)
                    return string.Format(DotNetResources.ResManager.Win128String_OUTPUTS0, Card);
                // For example, ControlUnit 207 with Card 3 formats the board text with index 2
                // (207 minus 205) and card 3.
                if (ControlUnit >= 205 && ControlUnit <= 208)
                    return string.Format(DotNetResources.ResManager.Win128String_OUTPUT1BOARD0, ControlUnit - 205, Card);
                return string.Format(DotNetResources.ResManager.Win128String_OUTPUT1LOOPUNIT0, ControlUnit, Card);
            }
        }

		/// <summary>
		/// These four overrides return the byte fields as int to whatever base-class code asks for
		/// the parameter values.
		/// </summary>
		public override int GetControlUnitParameter()
		{
			return _ControlUnit;
		}
		public override int GetOutputCardParameter()
		{
			return _Card;
		}
        public override int GetAddressParameter()
        {
            return _Address;
        }
        public override int GetOutputParameter()
        {
            return _Output;
        }


		//  Creates a new OutputMessage with given control unit, card, address and output.
		public OutputMessage(ushort theMessageId, byte theControlUnit, byte theCard, byte theAddress, byte theOutput)
			: base(theMessageId)
		{
			// Field order matches the wire order used by Put and by the reader constructor.
			_ControlUnit = theControlUnit;
			_Card = theCard;
			_Address = theAddress;
			_Output = theOutput;
		}
		//  Creates a new OutputMessage with given parameters.
		public OutputMessage(byte origin, DateTime dt, bool isSyncMessage, ushort theMessageId, byte theControlUnit, byte theCard, byte theAddress, byte theOutput)
			: base(origin, theMessageId, dt, isSyncMessage)
		{
			_ControlUnit = theControlUnit;
			_Card = theCard;
			_Address = theAddress;
			_Output = theOutput;
		}
		//  Creates a new OutputMessage from received data.
		public OutputMessage(ByteArrayReader theData)
			: base(theData)
		{
			// Reads four bytes after the base header, in the same order Put writes them.
			// Subclasses read their own extra bytes only after this constructor returns.
			_ControlUnit = theData.NextByte();
			_Card = theData.NextByte();
			_Address = theData.NextByte();
			_Output = theData.NextByte();
		}

		//  @see Message.Put
		protected override void Put(ExpandableByteArrayWriter B)
		{
			// The base header has to come first, because the reader constructor lets the base
			// consume its bytes before these four are read.
			base.Put(B);
			B.NextByte = _ControlUnit;
			B.NextByte = _Card;
			B.NextByte = _Address;
			B.NextByte = _Output;
		}

		//  Gets a string representation of the message's content.
		protected override string BuildString()
		{
			string s = base.BuildString();
			// Puts the four-part output number into the text from the base.
			V1_1.BuildStringHelper.SetOutputNumber(ref s, _ControlUnit, _Card, _Address, _Output);
			return s;
		}
	}

	/// <summary>
	/// Output message followed by one more byte for the device type. It can be built only from
	/// received data, and it reads that byte after the four address bytes.
	/// </summary>
	public class OutputDeviceTypeMessage : OutputMessage
	{
		private byte _DeviceType;

		public byte DeviceType
		{
			get { return _DeviceType; }
			set { _DeviceType = value; }
		}


		//  Creates a new OutputMessage from received data.
		public OutputDeviceTypeMessage(ByteArrayReader theData)
			: base(theData)
		{
			// Must come after the base constructor, which has already consumed the four output
			// address bytes.
			_DeviceType = theData.NextByte();
		}
	}

	/// <summary>
	/// Output command with id 1054 that asks for one output, addressed by its four bytes, to be
	/// blocked.
	/// </summary>
	public class BlockOutputRequest : OutputMessage
	{
		/// <summary>
		/// Default form: origin 0x63, the current time, not a sync message, and every address byte
		/// 0.
		/// </summary>
		public BlockOutputRequest()
			: base(0x63, DateTime.Now, false, 1054, 0, 0, 0, 0)
		{
		}

		//  Creates a new BlockOutputRequest from received data.
		public BlockOutputRequest(ByteArrayReader theData)
			: base(theData)
		{
		}

		public BlockOutputRequest(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, byte theAddress, byte theOutput)
			: base(origin, dt, isSyncMessage, 1054, theControlUnit, theCard, theAddress, theOutput)
		{
		}

		/// <summary>
		/// Short form that calls the id-only OutputMessage constructor, so origin, time and sync
		/// flag keep the base defaults.
		/// </summary>
		public BlockOutputRequest(byte theControlUnit, byte theCard, byte theAddress, byte theOutput)
			: base(1054, theControlUnit, theCard, theAddress, theOutput)
		{
		}


		//  @see Message.EventDescription
		public override string EventDescription
		{
			//  command event
			get
			{                
                return GetEventDescription();    
			}
		}

	    /// <summary>
	    /// Chooses the pattern by Card. Cards 0 to 3 are loop units and are named by a
	    /// TechnicalNumber built from control unit, card and address. Card 4 is split by Address
	    /// into R and S outputs, and card 6 is an expansion board.
	    /// </summary>
	    private string GetEventDescription()
	    {
	        switch (Card)
	        {
	            case 0:
	            case 1:
	            case 2:
	            case 3:
	                // The loop-unit pattern gets the output number and the TechnicalNumber integer
	                // made from ControlUnit, Card and Address.
	                return string.Format(ControlUnitTexts.Latest.Texts.BlockLoopUnitOutputCommandEventPattern, Output, new TechnicalNumber(ControlUnit, Card, Address).ToInt());
                case 4:
	                if (Address == 0)
	                {
	                    //  ROutput
                        return string.Format(ControlUnitTexts.Latest.Texts.BlockROutputCommandEventPattern, Output, ControlUnit);
	                }
	                if (Address == 1)
	                {
	                    //  Soutput
                        return string.Format(ControlUnitTexts.Latest.Texts.BlockSOutputCommandEventPattern, Output, ControlUnit);
	                }
	                // Card 4 with an Address other than 0 or 1 drops out of the switch here and
	                // returns an empty string.
	                break;
                case 6:
                    // The expansion-board pattern takes output, address and control unit as its
                    // three arguments, in that order.
                    return string.Format(ControlUnitTexts.Latest.Texts.BlockExpansionBoardOutputCommandEventPattern, Output, Address, ControlUnit);
	        }
	        // Reached for card 5, for card 4 with an Address other than 0 or 1, and for any card
	        // above 6, so the description is empty in those cases.
	        return string.Empty;
	    }

        /// <summary>
        /// Keeps the output number set by OutputMessage.BuildString and adds the event label.
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "OUTPUT DISABLE");

            return s;
        }
    }


	/// <summary>
	/// Output command with id 1055, the counterpart of BlockOutputRequest with the same addressing
	/// and the same way of choosing a description.
	/// </summary>
	public class UnBlockOutputRequest : OutputMessage
	{
		/// <summary>
		/// Default form: origin 0x63, the current time, not a sync message, and every address byte
		/// 0.
		/// </summary>
		public UnBlockOutputRequest()
			: base(0x63, DateTime.Now, false, 1055, 0, 0, 0, 0)
		{
		}

		//  Creates a new OutputMessage from received data.
		public UnBlockOutputRequest(ByteArrayReader theData)
			: base(theData)
		{
		}

		/// <summary>
		/// Short form through the id-only base constructor.
		/// </summary>
		public UnBlockOutputRequest(byte theControlUnit, byte theCard, byte theAddress, byte theOutput)
			: base(1055, theControlUnit, theCard, theAddress, theOutput)
		{
		}


		public UnBlockOutputRequest(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, byte theAddress, byte theOutput)
			: base(origin, dt, isSyncMessage, 1055, theControlUnit, theCard, theAddress, theOutput)
		{
		}

        /// <summary>
        /// Follows the same Card and Address rules as the block request, using the unblock
        /// patterns; unmatched combinations give an empty string.
        /// </summary>
        private string GetEventDescription()
        {
            switch (Card)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return string.Format(ControlUnitTexts.Latest.Texts.UnBlockLoopUnitOutputCommandEventPattern, Output, new TechnicalNumber(ControlUnit, Card, Address).ToInt());
                case 4:
                    if (Address == 0)
                    {
                        //  ROutput
                        return string.Format(ControlUnitTexts.Latest.Texts.UnBlockROutputCommandEventPattern, Output, ControlUnit);
                    }
                    if (Address == 1)
                    {
                        //  Soutput
                        return string.Format(ControlUnitTexts.Latest.Texts.UnBlockSOutputCommandEventPattern, Output, ControlUnit);
                    }
                    break;
                case 6:
                    return string.Format(ControlUnitTexts.Latest.Texts.UnBlockExpansionBoardOutputCommandEventPattern, Output, Address, ControlUnit);
            }
            return string.Empty;
        }

        //  @see Message.EventDescription
        public override string EventDescription
		{
			//  command event
            get { return GetEventDescription(); }
		}

        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "OUTPUT ENABLE");

            return s;
        }
    }


	/// <summary>
	/// Output event with id 1056. After the four address bytes it carries three more bytes: device
	/// type, disable reason and a siren-or-sounderbase flag.
	/// </summary>
	public class OutputDisabledMessage : OutputMessage
	{
		private eOutputType _DeviceType;
		private eDisableReason _Reason;
		private bool _SirenOrSounderbase;
		
		public eOutputType DeviceType
		{
			get { return _DeviceType; }
			set { _DeviceType = value; }
		}

		public eDisableReason Reason
		{
			get { return _Reason; }
			set { _Reason = value; }
		}

		public bool SirenOrSounderbase
		{
			get { return _SirenOrSounderbase; }
			set { _SirenOrSounderbase = value; }
		}

		/// <summary>
		/// Default form: origin 0x63, current time, address 0, with ControlOutputs, FBPPattern and
		/// no siren as the payload defaults.
		/// </summary>
		public OutputDisabledMessage()
			: base(0x63, DateTime.Now, false, 1056, 0, 0, 0, 0)
		{
			_DeviceType = eOutputType.ControlOutputs;
			_Reason = eDisableReason.FBPPattern;
			_SirenOrSounderbase = false;
		}

		//  Creates a new OutputMessage from received data.
		public OutputDisabledMessage(ByteArrayReader theData)
			: base(theData)
		{
			// Reads the three extra bytes in the order Put writes them. The two enum casts accept
			// any byte value without checking it.
			_DeviceType = (eOutputType)theData.NextByte();
			_Reason = (eDisableReason)theData.NextByte();
			// Only the value 1 means true; 0 and every other byte give false.
			if (theData.NextByte() == 1)
			{
				_SirenOrSounderbase = true;
			}
			else
			{
				_SirenOrSounderbase = false;
			}
		}

		/// <summary>
		/// Only Reason is set here. DeviceType keeps the enum's zero value and SirenOrSounderbase
		/// stays false.
		/// </summary>
		public OutputDisabledMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, byte theAddress, byte theOutput, eDisableReason reason)
			: base(origin, dt, isSyncMessage, 1056, theControlUnit, theCard, theAddress, theOutput)
		{
			Reason = reason;
		}

		//  @see Message.Put
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			// Same order as the reader constructor: device type, reason, then the flag as 1 or 0.
			B.NextByte = (byte)_DeviceType;
			B.NextByte = (byte)_Reason;
			B.NextByte = (byte)(_SirenOrSounderbase ? 1 : 0);
		}

        //  @see Message.EventDescription
        public override string EventDescription
        {
            //  command event
            get
            {
                return GetEventDescription();
            }
        }
        /// <summary>
        /// Builds the location text with the same Card rules as the output requests, then always
        /// appends the reason text.
        /// </summary>
        private string GetEventDescription()
        {
            string description = String.Empty;
            switch (Card)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    description = string.Format(ControlUnitTexts.Latest.Texts.LoopUnitOutputBlockedEventPattern, Output, new TechnicalNumber(ControlUnit, Card, Address).ToInt());
                    break;
                // Card 4 with an Address other than 0 or 1 leaves the description empty.
                case 4:
                    if (Address == 0)
                    {
                        //  ROutput
                        description = string.Format(ControlUnitTexts.Latest.Texts.ROutputBlockedEventPattern, Output, ControlUnit);
                    }
                    else if (Address == 1)
                    {
                        //  Soutput
                        description = string.Format(ControlUnitTexts.Latest.Texts.SOutputBlockedEventPattern, Output, ControlUnit);
                    }
                    break;
                case 6:
                    description = string.Format(ControlUnitTexts.Latest.Texts.ExpansionBoardOutputBlockedEventPattern, Output, Address, ControlUnit);
                    break;
                default:
                    description = string.Empty;
                    break;
            }
            // The space and the reason text are added even when no location matched. For example,
            // card 5 gives a leading space followed by the reason text.
            return description + " " + TextHelper.GetDisableReasonText(Reason);
        }

        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "OUTPUT DISABLED");

            return s;
        }
    }

	/// <summary>
	/// Output event with id 1057 that has the same three-byte tail and the same read and write
	/// order as OutputDisabledMessage.
	/// </summary>
	public class OutputReenabledMessage : OutputMessage
	{
		private eOutputType _DeviceType;
		private eDisableReason _Reason;
		private bool _SirenOrSounderbase;
		
		public eOutputType DeviceType
		{
			get { return _DeviceType; }
			set { _DeviceType = value; }
		}

		public eDisableReason Reason
		{
			get { return _Reason; }
			set { _Reason = value; }
		}

		public bool SirenOrSounderbase
		{
			get { return _SirenOrSounderbase; }
			set { _SirenOrSounderbase = value; }
		}

		/// <summary>
		/// The default reason here is ManualMode, while the disabled message defaults to
		/// FBPPattern.
		/// </summary>
		public OutputReenabledMessage()
			: base(0x63, DateTime.Now, false, 1057, 0, 0, 0, 0)
		{
			_DeviceType = eOutputType.ControlOutputs;
			_Reason = eDisableReason.ManualMode;
			_SirenOrSounderbase = false;
		}

		//  Creates a new OutputMessage from received data.
		public OutputReenabledMessage(ByteArrayReader theData)
			: base(theData)
		{
			// Reads device type, reason and flag in the same order that Put writes them.
			_DeviceType = (eOutputType)theData.NextByte();
			_Reason = (eDisableReason)theData.NextByte();
			// Only a byte of 1 sets the flag; any other value clears it.
			if (theData.NextByte() == 1)
			{
				_SirenOrSounderbase = true;
			}
			else
			{
				_SirenOrSounderbase = false;
			}
		}

        /// <summary>
        /// Only Reason is set; DeviceType keeps the enum's zero value and the flag stays false.
        /// </summary>
        public OutputReenabledMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, byte theAddress, byte theOutput, eDisableReason reason)
			: base(origin, dt, isSyncMessage, 1057, theControlUnit, theCard, theAddress, theOutput)
		{
			Reason = reason;
		}

		//  @see Message.Put
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = (byte)_DeviceType;
			B.NextByte = (byte)_Reason;
			B.NextByte = (byte)(_SirenOrSounderbase ? 1 : 0);
		}

        //  @see Message.EventDescription
        public override string EventDescription
        {
            //  command event
            get
            {
                return GetEventDescription();
            }
        }

        /// <summary>
        /// Same Card and Address rules as the disabled event with the unblocked patterns, always
        /// followed by a space and the reason text.
        /// </summary>
        private string GetEventDescription()
        {
            string description = String.Empty;
            switch (Card)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    description = string.Format(ControlUnitTexts.Latest.Texts.LoopUnitOutputUnBlockedEventPattern, Output, new TechnicalNumber(ControlUnit, Card, Address).ToInt());
                    break;
                case 4:
                    if (Address == 0)
                    {
                        //  ROutput
                        description = string.Format(ControlUnitTexts.Latest.Texts.ROutputUnBlockedEventPattern, Output, ControlUnit);
                    }
                    else if (Address == 1)
                    {
                        //  Soutput
                        description = string.Format(ControlUnitTexts.Latest.Texts.SOutputUnBlockedEventPattern, Output, ControlUnit);
                    }
                    break;
                case 6:
                    description = string.Format(ControlUnitTexts.Latest.Texts.ExpansionBoardOutputUnBlockedEventPattern, Output, Address, ControlUnit);
                    break;
                default:
                    description = string.Empty;
                    break;
            }
            return description + " " + TextHelper.GetDisableReasonText(Reason);
        }

        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "OUTPUT ENABLED");

            return s;
        }
    }

	/// <summary>
	/// Base for interlocking messages addressed by a 16-bit area and an 8-bit point. Its event log
	/// records are put into the interlocking category.
	/// </summary>
	public class InterlockingMessage : Message
	{
		private ushort _Area;
		private byte _Point;
		
		public ushort Area
		{
			get {
				return _Area;
			}
			set {
				_Area = value;
			}
		}

		public byte Point
		{
			get {
				return _Point;
			}
			set {
				_Point = value;
			}
		}


		//  @see Message.GetAreaParameter
		public override int GetAreaParameter()
		{
			return _Area;
		}

		//  @see Message.GetPointParameter
		public override int GetPointParameter()
		{
			return _Point;
		}

		//  Creates empty InterlockingMessage with the given MessageId.
		public InterlockingMessage(ushort MessageId)
			: base(MessageId)
		{
			// Zero area and point until they are set or a subclass passes real values.
			_Area = 0;
			_Point = 0;
		}

		public InterlockingMessage(ByteArrayReader theData)
			: base(theData)
		{
			// The area is read as a word and then the point as a byte, matching the order in Put.
			_Area = theData.NextWord();
			_Point = theData.NextByte();
		}

		public InterlockingMessage(ushort theMessageId, ushort theArea, byte thePoint)
			: base(theMessageId)
		{
			_Area = theArea;
			_Point = thePoint;
		}

		public InterlockingMessage(byte origin, ushort theMessageId, DateTime dt, bool isSyncMessage, ushort theArea, byte thePoint)
			: base(origin, theMessageId, dt, isSyncMessage)
		{
			_Area = theArea;
			_Point = thePoint;
		}

		//  @see Message.Put
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			// Writes the word before the byte. Changing this order breaks decoding by the reader
			// constructor.
			B.NextWord = _Area;
			B.NextByte = _Point;
		}

		//  @see Message.BuildString
		protected override string BuildString()
		{
			string s = base.BuildString();
			V1_1.BuildStringHelper.SetArea(ref s, _Area);
			V1_1.BuildStringHelper.SetPoint(ref s, _Point);
			return s;
		}

		//  @see Message.GetEventLogRecord
		public override EventLogRecord GetEventLogRecord()
		{
			// Maps Area to the record's Zone and Point to its Address, then sets the category,
			// after the base has filled the common fields.
			EventLogRecord R = base.GetEventLogRecord();
			R.Zone = _Area;
			R.Address = _Point;
			R.Category = eEventLogCategory.InterlockingMessages;
			return R;
		}
	}

	/// <summary>
	/// Interlocking activation event with id 3002. Through its base it also carries status, buzzer,
	/// and input and output activation times.
	/// </summary>
	public class InterlockingInputDeActivatedMessage : InterlockingActivationMessage
	{
		public InterlockingInputDeActivatedMessage()
			: base(3002)
		{
		}

		public InterlockingInputDeActivatedMessage(ByteArrayReader theData)
			: base(theData)
		{
		}

		/// <summary>
		/// Passes status, buzzer flag and the two activation times through to
		/// InterlockingActivationMessage unchanged.
		/// </summary>
		public InterlockingInputDeActivatedMessage(byte origin, DateTime dt, bool isSyncMessage, ushort area, byte point, byte status, byte affectbuzzer, int inputactivatedtime, int outputactivatedtime)
			: base(origin, 3002, dt, isSyncMessage, area, point, status, affectbuzzer, inputactivatedtime, outputactivatedtime)
		{
		}

		/// <summary>
		/// The localized pattern gets Area and Point as its first and second arguments.
		/// </summary>
		public override string EventDescription
		{
			//  command event
			get { return string.Format(ControlUnitTexts.Latest.Texts.InterlockingInputDeActivateEventPattern, Area, Point); }
		}

        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "IC INPUT DEACTIVATED");

            return s;
        }
    }

	/// <summary>
	/// Interlocking activation event with id 3001 and the same payload as the deactivation events.
	/// </summary>
	public class InterlockingOutputActivatedMessage : InterlockingActivationMessage
	{
		public InterlockingOutputActivatedMessage()
			: base(3001)
		{
		}

		public InterlockingOutputActivatedMessage(ByteArrayReader theData)
			: base(theData)
		{
		}

        public InterlockingOutputActivatedMessage(byte origin, DateTime dt, bool isSyncMessage, ushort area, byte point, byte status, byte affectbuzzer, int inputactivatedtime, int outputactivatedtime)
            : base(origin, 3001, dt, isSyncMessage, area, point, status, affectbuzzer, inputactivatedtime, outputactivatedtime)
        {

		}

		/// <summary>
		/// Pattern arguments are Area and then Point.
		/// </summary>
		public override string EventDescription
		{
			//  command event
            get { return string.Format(ControlUnitTexts.Latest.Texts.InterlockingOutputActivateEventPattern, Area, Point); }
		}

        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "IC OUTPUT ACTIVATED");

            return s;
        }
    }

	/// <summary>
	/// Interlocking activation event with id 3003.
	/// </summary>
	public class InterlockingOutputDeActivatedMessage : InterlockingActivationMessage
	{
		public InterlockingOutputDeActivatedMessage()
			: base(3003)
		{
		}

		public InterlockingOutputDeActivatedMessage(ByteArrayReader theData)
			: base(theData)
		{
		}

		public InterlockingOutputDeActivatedMessage(byte origin, DateTime dt, bool isSyncMessage, ushort area, byte point, byte status, byte affectbuzzer, int inputactivatedtime, int outputactivatedtime)
			: base(origin, 3003, dt, isSyncMessage, area, point, status, affectbuzzer, inputactivatedtime, outputactivatedtime)
		{
		}

		/// <summary>
		/// Pattern arguments are Area and then Point.
		/// </summary>
		public override string EventDescription
		{
			//  command event
            get { return string.Format(ControlUnitTexts.Latest.Texts.InterlockingOutputDeActivateEventPattern, Area, Point); }
		}

        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "IC OUTPUT DEACTIVATED");

            return s;
        }
    }

    /// <summary>
    /// Interlocking command with id 3024 that targets one area and point; its only payload is the
    /// area word and point byte.
    /// </summary>
    public class ActivateInterlockingOutputRequest : InterlockingMessage
    {

        public ActivateInterlockingOutputRequest(ByteArrayReader theData)
            : base(theData)
        {
        }
        /// <summary>
        /// Uses the three-argument base with area and point both 0.
        /// </summary>
        public ActivateInterlockingOutputRequest()
            : base(3024, 0, 0)
        {
        }

		//  Creates an ActivateInterlockingOutputRequest command.  
        public ActivateInterlockingOutputRequest(byte origin, DateTime dt, bool isSyncMessage, ushort area, byte point)
            : base(origin, 3024, dt, isSyncMessage, area, point)
        {
        }

		//  Creates an ActivateInterlockingOutputRequest command.  
        public ActivateInterlockingOutputRequest(ushort area, byte point)
            : base(3024, area, point)
        {
        }

        public override string EventDescription
        {
            //  command event
            get { return string.Format(ControlUnitTexts.Latest.Texts.ActivateInterlockingOutputCommandEventPattern, Area, Point); }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "IC OUTPUT ACTIVATE");

            return s;
        }
    }

    /// <summary>
    /// Interlocking command with id 3025 with the same area and point payload.
    /// </summary>
    public class ResetInterlockingOutputRequest : InterlockingMessage
    {
        /// <summary>
        /// The single-argument base constructor sets area and point to 0.
        /// </summary>
        public ResetInterlockingOutputRequest()
            : base(3025)
        {
        }

		//  Creates a ResetInterlockingOutputRequest command.  

        public ResetInterlockingOutputRequest(ByteArrayReader theData)
            : base(theData)
        {
        }

        public ResetInterlockingOutputRequest(ushort area, byte point)
            : base(3025, area, point)
        {
        }

		//  Creates a ResetInterlockingOutputRequest command.  

        public ResetInterlockingOutputRequest(byte origin, DateTime dt, bool isSyncMessage, ushort area, byte point)
            : base(origin, 3025, dt, isSyncMessage, area, point)
        {
        }

        /// <summary>
        /// Pattern arguments are Area and then Point.
        /// </summary>
        public override string EventDescription
        {
            //  command event
            get { return string.Format(ControlUnitTexts.Latest.Texts.ResetInterlockingOutputCommandEventPattern, Area, Point); }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "IC OUTPUT RESET");

            return s;
        }
    }

    /// <summary>
    /// Interlocking command with id 3020 that names the area and point to block.
    /// </summary>
    public class BlockInterlockingOutputRequest : InterlockingMessage
    {
        /// <summary>
        /// Uses the three-argument base with area and point both 0.
        /// </summary>
        public BlockInterlockingOutputRequest()
            : base(3020, 0, 0)
        {
        }

        //  Creates a BlockInterlockingOutputRequest command.  

        public BlockInterlockingOutputRequest(ByteArrayReader theData)
            : base(theData)
        {
        }

        public BlockInterlockingOutputRequest(ushort theArea, byte thePoint)
            : base(3020, theArea, thePoint)
        {
        }

        //  Creates a BlockInterlockingOutputRequest command.  

        public BlockInterlockingOutputRequest(byte origin, DateTime dt, bool isSyncMessage, ushort area, byte point)
            : base(origin, 3020, dt, isSyncMessage, area, point)
        {
        }

        /// <summary>
        /// Pattern arguments are Area and then Point.
        /// </summary>
        public override string EventDescription
        {
            //  command event
            get { return string.Format(ControlUnitTexts.Latest.Texts.BlockInterlockingOutputCommandEventPattern, Area, Point); }
        }

        /// <summary>
        /// Keeps the area and point set by InterlockingMessage.BuildString and adds the event
        /// label.
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();

            V1_1.BuildStringHelper.SetEvent(ref s, "IC OUTPUT DISABLE");

            return s;
        }
    }
}
