/*
 * Defines the fault, door, LED-test and output-activation messages of a control-unit message set.
 * Each fault class keeps its location as bytes (one word), and there are three ways to build it:
 * from defaults, from explicit values with or without origin, time and sync flag, or by reading a
 * ByteArrayReader after the base constructor has read its own part. Put writes the fields back in
 * the same order after base.Put. Overridden Get...Parameter methods expose the fields under
 * generic names to code holding the base type. FaultEventDescription or EventDescription renders
 * text from patterns, and BuildString extends the base string through BuildStringHelper before
 * tagging the event.
 */
using System;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    /// Fault for an output addressed by control unit, card, address and output number, plus a
    /// device-type byte. In the serialized form these five bytes follow the base fault data.
    /// </summary>
    public class MonitoredOutputFaultMessage : FaultMessage
    {
        private byte mControlUnit;
        private byte mCard;
        private byte mAddress;
        private byte mOutput;
        private byte mDeviceType;

        public byte ControlUnit
        {
            get { return mControlUnit; }
            set { mControlUnit = value; }
        }

        public byte Card
        {
            get { return mCard; }
            set { mCard = value; }
        }

        public byte Address
        {
            get { return mAddress; }
            set { mAddress = value; }
        }

        public byte Output
        {
            get { return mOutput; }
            set { mOutput = value; }
        }

        public byte DeviceType
        {
            get { return mDeviceType; }
            set { mDeviceType = value; }
        }

        /// <summary>
        /// The Get...Parameter overrides widen the byte fields to int so code holding a
        /// FaultMessage can read the location without knowing the concrete class; this class
        /// overrides none for card or address.
        /// </summary>
        public override int GetControlUnitParameter()
        {
            return mControlUnit;
        }

        public override int GetOutputParameter()
        {
            return mOutput;
        }

        /// <summary>
        /// Casts the raw byte straight to eOutputType. C# does not check the value, so a byte
        /// matching no enum member comes back as an unnamed enum value rather than an error.
        /// </summary>
        public override eOutputType GetDeviceTypeParameter()
        {
            return (eOutputType)mDeviceType;
        }

        /// <summary>
        /// Uses the fixed code 1500 shared by the non-reading constructors of this class, with
        /// state 0, and zeroes every field so the instance can be filled through the properties.
        /// </summary>
        public MonitoredOutputFaultMessage() : base((ushort)1500, (byte)0)
        {
            mControlUnit = 0;
            mCard = 0;
            mAddress = 0;
            mOutput = 0;
            mDeviceType = 0;
        }

        /// <summary>
        /// Reads control unit, card, address, output and device type in that order, right after the
        /// base constructor has read its part from the same reader. Put must write them in the same
        /// order, or a round trip shifts every field by one.
        /// </summary>
        public MonitoredOutputFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            mControlUnit = theData.NextByte();
            mCard = theData.NextByte();
            mAddress = theData.NextByte();
            mOutput = theData.NextByte();
            mDeviceType = theData.NextByte();
        }

        /// <summary>
        /// Builds from explicit values with code 1500 and the given state; unlike the next
        /// overload, no origin, time or sync flag reach the base.
        /// </summary>
        public MonitoredOutputFaultMessage(byte theControlUnit, byte theCard, byte theAddress, byte theOutput, byte theDeviceType, byte theState) : base((ushort)1500, theState)
        {
            mControlUnit = theControlUnit;
            mCard = theCard;
            mAddress = theAddress;
            mOutput = theOutput;
            mDeviceType = theDeviceType;
        }

        /// <summary>
        /// Also hands origin, timestamp and the sync flag to the base; the location fields are set
        /// exactly as in the previous overload.
        /// </summary>
        public MonitoredOutputFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard, byte theAddress, byte theOutput, byte theDeviceType, byte theState) : base(origin, (ushort)1500, dt, isSyncMessage, theState)
        {
            mControlUnit = theControlUnit;
            mCard = theCard;
            mAddress = theAddress;
            mOutput = theOutput;
            mDeviceType = theDeviceType;
        }

        /// <summary>
        /// Writes the base data first, then the five bytes in read order, so the reading
        /// constructor can consume them one by one.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = mControlUnit;
            B.NextByte = mCard;
            B.NextByte = mAddress;
            B.NextByte = mOutput;
            B.NextByte = mDeviceType;
        }

        public override string FaultEventDescription
        {
            get
            {
                // Argument 0 is the output number, argument 1 the control unit and argument 2 an
                // empty string; card, address and device type do not appear in this text.
                return string.Format(ControlUnitTexts.Latest.Texts.MonitoredOutputFaultPattern, mOutput, mControlUnit, "");
            }
        }

        /// <summary>
        /// Starts from the base string, lets the helper place the four-part output number and then
        /// the device type, and finally tags the event. Each helper edits result through ref, so
        /// the call order is the order in which the pieces are applied.
        /// </summary>
        protected override string BuildString()
        {
            string result = base.BuildString();
            BuildStringHelper.SetOutputNumber(ref result, mControlUnit, mCard, mAddress, mOutput);
            BuildStringHelper.SetDeviceType(ref result, mDeviceType);
            BuildEvent(ref result, "MON OUTPUT");
            return result;
        }
    }

    /// <summary>
    /// Fault for an output on a loop unit identified by a TechnicalNumber instead of control unit,
    /// card and address. It is serialized as the technical number, then the output byte, then the
    /// device-type byte.
    /// </summary>
    public class MonitoredOutputLoopUnitFaultMessage : FaultMessage
    {
        [Description("The output number on the loop unit.")]
        [Browsable(true)]
        private byte _Output;
        private byte _DeviceType;

        /// <summary>
        /// The setter stores the caller's object itself, while the constructors call Assign on the
        /// instance created with the field. After the setter is used, this message and the caller
        /// refer to the same TechnicalNumber object.
        /// </summary>
        [Description("The technical number of the loop unit.")]
        [Category("Location")]
        [Browsable(true)]
        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        public byte Output
        {
            get { return _Output; }
            set { _Output = value; }
        }

        [Description("The device type of the output.")]
        [Browsable(true)]
        public byte DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }

        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return _TechNo;
        }

        public override int GetOutputParameter()
        {
            return _Output;
        }

        public override eOutputType GetDeviceTypeParameter()
        {
            return (eOutputType)_DeviceType;
        }

        /// <summary>
        /// Initialized at declaration so every constructor, the reading one included, has an
        /// instance to fill before its body runs.
        /// </summary>
        private TechnicalNumber _TechNo = new TechnicalNumber();

        public MonitoredOutputLoopUnitFaultMessage() : base((ushort)1400, (byte)0)
        {
            _Output = 0;
            _DeviceType = 0;
        }

        /// <summary>
        /// After the base has read its part, the technical number reads itself from the same
        /// reader, taking as many bytes as it needs. Output and device type then follow as single
        /// bytes.
        /// </summary>
        public MonitoredOutputLoopUnitFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            _TechNo.FromByteArrayReader(theData);
            _Output = theData.NextByte();
            _DeviceType = theData.NextByte();
        }

        public MonitoredOutputLoopUnitFaultMessage(TechnicalNumber theTechNo, byte theOutput, byte theDeviceType, byte theState) : base((ushort)1400, theState)
        {
            _TechNo.Assign(theTechNo);
            _Output = theOutput;
            _DeviceType = theDeviceType;
        }

        public MonitoredOutputLoopUnitFaultMessage(byte origin, DateTime dt, bool isSyncMessage, TechnicalNumber theTechNo, byte theOutput, byte theDeviceType, byte theState) : base(origin, (ushort)1400, dt, isSyncMessage, theState)
        {
            _TechNo.Assign(theTechNo);
            _Output = theOutput;
            _DeviceType = theDeviceType;
        }

        /// <summary>
        /// Mirrors the reading constructor: base data, then technical number, then output, then
        /// device type.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            _TechNo.ToByteArrayWriter(B);
            B.NextByte = _Output;
            B.NextByte = _DeviceType;
        }

        public override string FaultEventDescription
        {
            get
            {
                // Argument 0 is the output and argument 1 the technical number as an int from
                // ToInt. The input variant below instead formats the number as text through
                // TechnicalNumberPattern.
                return string.Format(ControlUnitTexts.Latest.Texts.MonitoredOutputLoopUnitFaultPattern, _Output, _TechNo.ToInt(), "");
            }
        }

        /// <summary>
        /// Unlike the control-unit variant, device type is set before output here. Both helpers
        /// write into result by ref before the event tag is added.
        /// </summary>
        protected override string BuildString()
        {
            string result = base.BuildString();
            BuildStringHelper.SetTechnicalNumber(ref result, _TechNo);
            BuildStringHelper.SetDeviceType(ref result, _DeviceType);
            BuildStringHelper.SetOutput(ref result, _Output);
            BuildEvent(ref result, "MON LUOUTPUT");
            return result;
        }
    }

    /// <summary>
    /// Marked Obsolete, so the compiler warns at each use. Otherwise it parallels the loop-unit
    /// output fault, with an input number and no device type.
    /// </summary>
    [Obsolete]
    public class MonitoredInputLoopUnitFaultMessage : FaultMessage
    {
        [Description("The input number on the loop unit.")]
        [Browsable(true)]
        private byte _Input;

        [Description("The technical number of the loop unit.")]
        [Category("Location")]
        [Browsable(true)]
        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        public byte Input
        {
            get { return _Input; }
            set { _Input = value; }
        }

        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return _TechNo;
        }

        public override int GetInputParameter()
        {
            return _Input;
        }

        private TechnicalNumber _TechNo = new TechnicalNumber();

        public MonitoredInputLoopUnitFaultMessage() : base((ushort)1410, (byte)0)
        {
            _Input = 0;
        }

        public MonitoredInputLoopUnitFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            // Reads the technical number and then one input byte; Put writes the same two values
            // in the same order.
            _TechNo.FromByteArrayReader(theData);
            _Input = theData.NextByte();
        }

        public MonitoredInputLoopUnitFaultMessage(TechnicalNumber theTechNo, byte theInput, byte theState) : base((ushort)1410, theState)
        {
            _TechNo.Assign(theTechNo);
            _Input = theInput;
        }

        public MonitoredInputLoopUnitFaultMessage(byte origin, DateTime dt, bool isSyncMessage, TechnicalNumber theTechNo, byte theInput, byte theState) : base(origin, (ushort)1410, dt, isSyncMessage, theState)
        {
            _TechNo.Assign(theTechNo);
            _Input = theInput;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            _TechNo.ToByteArrayWriter(B);
            B.NextByte = _Input;
        }

        public override string FaultEventDescription
        {
            get
            {
                // Builds the text in two steps. The technical number is first formatted into its
                // own phrase, which then fills argument 1 of the input pattern, with the input
                // number as argument 0.
                string techNoText = string.Format(ControlUnitTexts.Latest.Texts.TechnicalNumberPattern, _TechNo.ToString());
                return string.Format(ControlUnitTexts.Latest.Texts.MonitoredInputLoopUnitFaultPattern, _Input, techNoText, "");
            }
        }

        protected override string BuildString()
        {
            string result = base.BuildString();
            BuildStringHelper.SetTechnicalNumber(ref result, _TechNo);
            BuildStringHelper.SetInput(ref result, _Input);
            BuildEvent(ref result, "MON LUINPUT");
            return result;
        }
    }

    /// <summary>
    /// Fault for a key cabinet on a control unit; only two bytes, control unit then cabinet, follow
    /// the base fault data.
    /// </summary>
    public class KeyCabinetFaultMessage : FaultMessage
    {
        private byte mControlUnit;
        private byte mKeyCabinet;

        public byte ControlUnit
        {
            get { return mControlUnit; }
            set { mControlUnit = value; }
        }

        public byte KeyCabinet
        {
            get { return mKeyCabinet; }
            set { mKeyCabinet = value; }
        }

        public override int GetControlUnitParameter()
        {
            return mControlUnit;
        }

        public override int GetKeyCabinetParameter()
        {
            return mKeyCabinet;
        }

        public KeyCabinetFaultMessage() : base((ushort)1540, (byte)0)
        {
            mControlUnit = 0;
            mKeyCabinet = 0;
        }

        public KeyCabinetFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            mControlUnit = theData.NextByte();
            mKeyCabinet = theData.NextByte();
        }

        public KeyCabinetFaultMessage(byte theControlUnit, byte theKeyCabinet, byte theState) : base((ushort)1540, theState)
        {
            mControlUnit = theControlUnit;
            mKeyCabinet = theKeyCabinet;
        }

        public KeyCabinetFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theKeyCabinet, byte fAffectFTR, byte theState) : base(origin, (ushort)1540, dt, isSyncMessage, theState)
        {
            mControlUnit = theControlUnit;
            mKeyCabinet = theKeyCabinet;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = mControlUnit;
            B.NextByte = mKeyCabinet;
        }

        public override string FaultEventDescription
        {
            get
            {
                // Only the control unit fills the pattern. The cabinet number is left out of this
                // text but appears in BuildString as the general code.
                return string.Format(ControlUnitTexts.Latest.Texts.KeyCabinetSabotagePattern, ControlUnit, "");
            }
        }

        protected override string BuildString()
        {
            string result = base.BuildString();
            BuildStringHelper.SetControlUnit(ref result, mControlUnit);
            BuildStringHelper.SetGeneralCode(ref result, mKeyCabinet);
            BuildEvent(ref result, "CABINET");
            return result;
        }
    }

    /// <summary>
    /// Fault for an input on an expansion board. Besides control unit, board and input, it carries
    /// a zone and an address. The zone is a ushort, the only word-sized field. Zone and address
    /// decide which description is shown and are copied into the event log record.
    /// </summary>
    public class ExpansionBoardInputFaultMessage : FaultMessage
    {
        private byte _ControlUnit;
        private byte _Board;
        private byte _InputNo;
        private ushort _Zone;
        private byte _Address;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        public byte Board
        {
            get { return _Board; }
            set { _Board = value; }
        }

        public byte InputNo
        {
            get { return _InputNo; }
            set { _InputNo = value; }
        }

        public ushort Zone
        {
            get { return _Zone; }
            set { _Zone = value; }
        }

        public byte Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public override int GetExpansionBoardParameter()
        {
            return _Board;
        }

        public override int GetInputParameter()
        {
            return _InputNo;
        }

        public override int GetZoneParameter()
        {
            return _Zone;
        }

        public override int GetAddressParameter()
        {
            return _Address;
        }

        public ExpansionBoardInputFaultMessage() : base((ushort)1580, (byte)0)
        {
            _ControlUnit = 0;
            _Board = 0;
            _InputNo = 0;
            _Zone = 0;
            _Address = 0;
        }

        /// <summary>
        /// Fields are read as control unit, board, input, zone (a word via NextWord), then address.
        /// Put writes the zone with NextWord in the same position; moving that call or changing its
        /// width would misalign the address byte on read.
        /// </summary>
        public ExpansionBoardInputFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            _ControlUnit = theData.NextByte();
            _Board = theData.NextByte();
            _InputNo = theData.NextByte();
            _Zone = theData.NextWord();
            _Address = theData.NextByte();
        }

        public ExpansionBoardInputFaultMessage(byte theControlUnit, byte theBoard, byte theInput, ushort theZone, byte theAddress, byte theState) : base((ushort)1580, theState)
        {
            _ControlUnit = theControlUnit;
            _Board = theBoard;
            _InputNo = theInput;
            _Zone = theZone;
            _Address = theAddress;
        }

        public ExpansionBoardInputFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theBoard, byte theInput, ushort theZone, byte theAddress, byte theState) : base(origin, (ushort)1580, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _Board = theBoard;
            _InputNo = theInput;
            _Zone = theZone;
            _Address = theAddress;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _ControlUnit;
            B.NextByte = _Board;
            B.NextByte = _InputNo;
            B.NextWord = _Zone;
            B.NextByte = _Address;
        }

        /// <summary>
        /// Chooses the text by zone. For Zone 12 and Address 3, the zone/address phrase and the
        /// board/input phrase are built first and combined in the general pattern. For Zone 0, the
        /// monitored-input pattern gets input, board and control unit. Both results pass through
        /// Trim, which strips leading and trailing white space.
        /// </summary>
        public override string FaultEventDescription
        {
            get
            {
                if (_Zone != 0)
                {
                    string zoneAddressText = string.Format(ControlUnitTexts.Latest.Texts.ZoneAddressPattern, _Zone, _Address);
                    string boardInputText = string.Format(ControlUnitTexts.Latest.Texts.ExpansionBoardInputPattern, _ControlUnit, _Board, _InputNo);
                    return string.Format(ControlUnitTexts.Latest.Texts.GeneralInputLoopUnitFaultPattern, zoneAddressText, boardInputText).Trim();
                }
                return string.Format(ControlUnitTexts.Latest.Texts.MonitoredInputExpansionBoardFaultPattern, _InputNo, _Board, _ControlUnit, "").Trim();
            }
        }

        /// <summary>
        /// Unlike the description, the string receives all five fields regardless of the zone
        /// value, in the same order as the wire layout.
        /// </summary>
        protected override string BuildString()
        {
            string result = base.BuildString();
            BuildStringHelper.SetControlUnit(ref result, _ControlUnit);
            BuildStringHelper.SetExpansionBoard(ref result, _Board);
            BuildStringHelper.SetInput(ref result, _InputNo);
            BuildStringHelper.SetZone(ref result, _Zone);
            BuildStringHelper.SetAddress(ref result, _Address);
            BuildEvent(ref result, "EXPINPUT");
            return result;
        }

        /// <summary>
        /// Takes the record from the base and adds zone and address on top of it; all other fields
        /// stay as the base filled them.
        /// </summary>
        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord record = base.GetEventLogRecord();
            record.Zone = _Zone;
            record.Address = _Address;
            return record;
        }
    }

    /// <summary>
    /// Fault for an output on an expansion board. The last byte is a set of device-type bits rather
    /// than a single device type.
    /// </summary>
    public class ExpansionBoardOutputFaultMessage : FaultMessage
    {
        private byte _ControlUnit;
        private byte _Board;
        private byte _OutputNo;
        private byte _DeviceTypeBits;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        public byte Board
        {
            get { return _Board; }
            set { _Board = value; }
        }

        public byte OutputNo
        {
            get { return _OutputNo; }
            set { _OutputNo = value; }
        }

        public byte DeviceTypeBits
        {
            get { return _DeviceTypeBits; }
            set { _DeviceTypeBits = value; }
        }

        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public override int GetExpansionBoardParameter()
        {
            return _Board;
        }

        public override int GetOutputParameter()
        {
            return _OutputNo;
        }

        /// <summary>
        /// Casts to the flags enum, so several bits may be set at once in one byte. No check is
        /// made that the set bits are defined members.
        /// </summary>
        public override eOutputTypeFlags GetDeviceTypeFlagsParameter()
        {
            return (eOutputTypeFlags)_DeviceTypeBits;
        }

        public ExpansionBoardOutputFaultMessage() : base((ushort)1590, (byte)0)
        {
            _ControlUnit = 0;
            _Board = 0;
            _OutputNo = 0;
            _DeviceTypeBits = 0;
        }

        public ExpansionBoardOutputFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            _ControlUnit = theData.NextByte();
            _Board = theData.NextByte();
            _OutputNo = theData.NextByte();
            _DeviceTypeBits = theData.NextByte();
        }

        public ExpansionBoardOutputFaultMessage(byte theControlUnit, byte theBoard, byte theOutput, byte theDeviceTypeBits, byte theState) : base((ushort)1590, theState)
        {
            _ControlUnit = theControlUnit;
            _Board = theBoard;
            _OutputNo = theOutput;
            _DeviceTypeBits = theDeviceTypeBits;
        }

        public ExpansionBoardOutputFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theBoard, byte theOutput, byte theDeviceTypeBits, byte theState) : base(origin, (ushort)1590, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _Board = theBoard;
            _OutputNo = theOutput;
            _DeviceTypeBits = theDeviceTypeBits;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _ControlUnit;
            B.NextByte = _Board;
            B.NextByte = _OutputNo;
            B.NextByte = _DeviceTypeBits;
        }

        public override string FaultEventDescription
        {
            get
            {
                // The device-type bits are not part of this text. The arguments are output, board,
                // control unit and an empty string.
                return string.Format(ControlUnitTexts.Latest.Texts.MonitoredOutputExpansionBoardFaultPattern, _OutputNo, _Board, _ControlUnit, "");
            }
        }

        protected override string BuildString()
        {
            string result = base.BuildString();
            BuildStringHelper.SetControlUnit(ref result, _ControlUnit);
            BuildStringHelper.SetExpansionBoard(ref result, _Board);
            BuildStringHelper.SetOutput(ref result, _OutputNo);
            // The device-type bits go in as the general code, not through SetDeviceType as in the
            // single-type output faults above.
            BuildStringHelper.SetGeneralCode(ref result, _DeviceTypeBits);
            BuildEvent(ref result, "EXPOUTPUT");
            return result;
        }
    }

    /// <summary>
    /// Event for the main door of a control unit being opened. It has no fields of its own, so the
    /// reading constructor leaves all parsing to ControlUnitMessage.
    /// </summary>
    public class MainDoorOpenMessage : ControlUnitMessage
    {
        public MainDoorOpenMessage() : base((ushort)1200, (byte)0)
        {
        }

        public MainDoorOpenMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public MainDoorOpenMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit) : base(origin, (ushort)1200, dt, isSyncMessage, theControlUnit)
        {
        }

        public override string EventDescription
        {
            get
            {
                // ControlUnit comes from the base class and is the only pattern argument.
                return string.Format(ControlUnitTexts.Latest.Texts.MainDoorOpenEventPattern, ControlUnit);
            }
        }

        protected override string BuildString()
        {
            string result = base.BuildString();
            // Sets the event tag through SetEvent directly, while the fault classes use
            // BuildEvent.
            BuildStringHelper.SetEvent(ref result, "DOOR CU OPENED");
            return result;
        }
    }

    /// <summary>
    /// Counterpart of the open message: same structure, differing only in code 1201, the event tag
    /// and the pattern.
    /// </summary>
    public class MainDoorClosedMessage : ControlUnitMessage
    {
        public MainDoorClosedMessage() : base((ushort)1201, (byte)0)
        {
        }

        public MainDoorClosedMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public MainDoorClosedMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit) : base(origin, (ushort)1201, dt, isSyncMessage, theControlUnit)
        {
        }

        public override string EventDescription
        {
            get
            {
                return string.Format(ControlUnitTexts.Latest.Texts.MainDoorCloseEventPattern, ControlUnit);
            }
        }

        protected override string BuildString()
        {
            string result = base.BuildString();
            BuildStringHelper.SetEvent(ref result, "DOOR CU CLOSED");
            return result;
        }
    }

    /// <summary>
    /// Request to start an LED test. It adds no fields and reports false for IsLoggedByFireAlarm,
    /// so callers that check this flag treat it as not logged by the fire alarm.
    /// </summary>
    public class ActivateLEDTestRequest : ControlUnitMessage
    {
        public ActivateLEDTestRequest(ByteArrayReader theData) : base(theData)
        {
        }

        public ActivateLEDTestRequest() : base((ushort)1027, (byte)0)
        {
        }

        public override string EventDescription
        {
            get
            {
                // Takes its pattern from ControlUnitTexts.EBLG3 rather than from Latest like the
                // other messages here.
                return string.Format(ControlUnitTexts.EBLG3.Texts.LEDTestEventPattern, ControlUnit);
            }
        }

        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    public class DeActivateLEDTestRequest : ControlUnitMessage
    {
        public DeActivateLEDTestRequest() : base((ushort)1028, (byte)0)
        {
        }

        public DeActivateLEDTestRequest(ByteArrayReader theData) : base(theData)
        {
        }

        public override string EventDescription
        {
            get
            {
                // The text comes from DotNetResources.ResManager, not from ControlUnitTexts like
                // the activation counterpart.
                return string.Format(DotNetResources.ResManager.LOG_LEDTestDeActivatedPattern, ControlUnit);
            }
        }

        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Base for messages that carry one device-type byte after the Message data. The byte is kept
    /// raw and converted to eOutputType only on access, so values outside the enum keep their exact
    /// byte value.
    /// </summary>
    public class DeviceTypeMessage : Message
    {
        private byte _DeviceType;

        /// <summary>
        /// Both converters are plain casts; they give the DeviceType property a single place for
        /// the byte/enum conversion.
        /// </summary>
        private byte DeviceTypeToByte(eOutputType DeviceType)
        {
            return (byte)DeviceType;
        }

        private eOutputType ByteToDeviceType(byte DeviceType)
        {
            return (eOutputType)DeviceType;
        }

        public eOutputType DeviceType
        {
            get { return ByteToDeviceType(_DeviceType); }
            set { _DeviceType = DeviceTypeToByte(value); }
        }

        public override eOutputType GetDeviceTypeParameter()
        {
            return (eOutputType)_DeviceType;
        }

        /// <summary>
        /// For subclasses that pass their own message id; the device type stays 0 until set.
        /// </summary>
        public DeviceTypeMessage(ushort MessageId) : base(MessageId)
        {
            _DeviceType = 0;
        }

        /// <summary>
        /// Reads exactly one byte after the base data. Subclasses that read more continue from the
        /// next reader position, as the activation request below does.
        /// </summary>
        public DeviceTypeMessage(ByteArrayReader theData) : base(theData)
        {
            _DeviceType = theData.NextByte();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _DeviceType;
        }

        public DeviceTypeMessage(byte origin, ushort msgid, DateTime dt, bool isSyncMessage, byte devicetype) : base(origin, msgid, dt, isSyncMessage)
        {
            _DeviceType = devicetype;
        }

        public DeviceTypeMessage(ushort msgid, byte devicetype) : base(msgid)
        {
            _DeviceType = devicetype;
        }

        protected override string BuildString()
        {
            string result = base.BuildString();
            BuildStringHelper.SetDeviceType(ref result, _DeviceType);
            return result;
        }
    }

    /// <summary>
    /// Request to switch outputs of one device type on or off. After the device-type byte read by
    /// its base, it carries control unit, activation kind, a word-sized timeout and two test time
    /// bytes.
    /// </summary>
    public class ActivateOutputDeviceTypeRequest : DeviceTypeMessage
    {
        private byte _ControlUnit;
        private byte mActivate;
        private ushort mTimeout;
        private byte mTestOnTime;
        private byte mTestOffTime;

        /// <summary>
        /// Read-only: the value is set only by a constructor, so a default-built request keeps
        /// control unit 0.
        /// </summary>
        public byte ControlUnit
        {
            get { return _ControlUnit; }
        }

        public eActivationTypes Activate
        {
            get { return (eActivationTypes)mActivate; }
            set { mActivate = (byte)value; }
        }

        public ushort Timeout
        {
            get { return mTimeout; }
            set { mTimeout = value; }
        }

        public byte TestOnTime
        {
            get { return mTestOnTime; }
            set { mTestOnTime = value; }
        }

        public byte TestOffTime
        {
            get { return mTestOffTime; }
            set { mTestOffTime = value; }
        }

        /// <summary>
        /// The base consumes the device-type byte first. These fields then follow as control unit,
        /// activation kind, timeout as a word, test on time and test off time.
        /// </summary>
        public ActivateOutputDeviceTypeRequest(ByteArrayReader theData) : base(theData)
        {
            _ControlUnit = theData.NextByte();
            mActivate = theData.NextByte();
            mTimeout = theData.NextWord();
            mTestOnTime = theData.NextByte();
            mTestOffTime = theData.NextByte();
        }

        public ActivateOutputDeviceTypeRequest() : base((ushort)1037)
        {
            _ControlUnit = 0;
            mActivate = 0;
            mTimeout = 0;
            mTestOnTime = 0;
            mTestOffTime = 0;
        }

        /// <summary>
        /// Sets the device type through the property, which stores it as a byte. The activation
        /// goes through its property too, and timeout and test times are left at 0.
        /// </summary>
        public ActivateOutputDeviceTypeRequest(byte cu, eActivationTypes activation, eOutputType devicetype) : base((ushort)1037)
        {
            DeviceType = devicetype;
            _ControlUnit = cu;
            Activate = activation;
            mTimeout = 0;
            mTestOnTime = 0;
            mTestOffTime = 0;
        }

        /// <summary>
        /// Picks a text by device type and by whether the request switches on. Activate and
        /// ActivateTest count as on; every other value counts as off. For alarm devices, a control
        /// unit of 255 selects the text with no unit number. Example: AlarmDevices, DeActivateTest
        /// and control unit 4 give the DeActivateAlarmDevicesCUTestCommandString pattern filled
        /// with 4.
        /// </summary>
        public override string EventDescription
        {
            get
            {
                switch (DeviceType)
                {
                    case eOutputType.AlarmDevices:
                        if (Activate == eActivationTypes.Activate || Activate == eActivationTypes.ActivateTest)
                        {
                            if (ControlUnit == 255)
                            {
                                return string.Format(ControlUnitTexts.Latest.Texts.ActivateAlarmDevicesTestCommandString);
                            }
                            return string.Format(ControlUnitTexts.Latest.Texts.ActivateAlarmDevicesCUTestCommandString, ControlUnit);
                        }
                        if (ControlUnit == 255)
                        {
                            return string.Format(ControlUnitTexts.Latest.Texts.DeActivateAlarmDevicesTestCommandString);
                        }
                        return string.Format(ControlUnitTexts.Latest.Texts.DeActivateAlarmDevicesCUTestCommandString, ControlUnit);
                    // ATR texts ignore the control unit and get no arguments at all.
                    case eOutputType.ATR:
                        if (Activate == eActivationTypes.Activate || Activate == eActivationTypes.ActivateTest)
                        {
                            return string.Format(ControlUnitTexts.Latest.Texts.ActivateATRCommandEventString);
                        }
                        return string.Format(ControlUnitTexts.Latest.Texts.DeActivateATRCommandEventString);
                    // FTR texts also ignore the control unit but receive one empty-string
                    // argument.
                    case eOutputType.FTR:
                        if (Activate == eActivationTypes.Activate || Activate == eActivationTypes.ActivateTest)
                        {
                            return string.Format(ControlUnitTexts.Latest.Texts.ActivateFTRCommandEventString, "");
                        }
                        return string.Format(ControlUnitTexts.Latest.Texts.DeActivateFTRCommandEventString, "");
                    // Any other device type falls back to a text built from the enum names of the
                    // activation kind and device type, not from a localized pattern.
                    default:
                        return string.Format("{0} output device type {1}", Activate.ToString(), DeviceType.ToString());
                }
            }
        }

        /// <summary>
        /// The Activate property casts to and from byte through mActivate. EventDescription checks
        /// only for Activate and ActivateTest and treats the other values as switching off.
        /// </summary>
        public enum eActivationTypes : int
        {
            Activate = 0,
            DeActivate = 1,
            ActivateTest = 2,
            DeActivateTest = 3,
        }
    }
}
