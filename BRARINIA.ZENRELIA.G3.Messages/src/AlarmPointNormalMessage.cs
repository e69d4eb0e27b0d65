/*
 * Defines the alarm-point message family and the plain alarm requests. An abstract base adds a
 * zone word and an address byte to the common Message fields, and concrete types each pass a fixed
 * message id and may read a TechnicalNumber after those fields. AlarmPointMessage.Put writes zone
 * and address after the base fields, in the order its decoding constructor reads them, so readers
 * and writers must stay in step. TextMessageHelper holds a text-part byte plus a fixed-length byte
 * buffer for the two text messages and converts that buffer through Message.EBLStringConverter.
 */
using System;
using System.Text;
using System.Diagnostics;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;


namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    /// Zone and address are the only added state. GetEventLogRecord files alarm-point messages
    /// under ALARM_CATEGORY unless a subclass overrides it, as AlarmPointTextMessage does by
    /// returning null.
    /// </summary>
    public abstract class AlarmPointMessage : Message
    {
        /// <summary>
        /// Zone is a 16-bit word on the wire, while address is a single byte in the range 0 to 255.
        /// </summary>
        private ushort zone;
        private byte address;
        public ushort Zone { get { return zone; } set { zone = value; } }
        public byte Address { get { return address; } set { address = value; } }

        /// <summary>
        /// Exposes the zone as an int, so callers can query parameters through Message without
        /// knowing the subtype.
        /// </summary>
        public override int GetZoneParameter()
        {
            return zone;
        }
        public override int GetAddressParameter()
        {
            return address;
        }
        public AlarmPointMessage(ushort theMessageId, ushort theZone, byte theAddress) : base(theMessageId)
        {
            zone = theZone;
            address = theAddress;
        }

        protected AlarmPointMessage(byte origin, DateTime dt, bool isSyncMessage, ushort theMessageId, ushort theZone, byte theAddress)
            : base(origin, theMessageId, dt, isSyncMessage)
        {
            zone = theZone;
            address = theAddress;
        }
        /// <summary>
        /// Order matters: base(theData) consumes the common header, then the zone word and address
        /// byte follow. Subclasses continue reading from the same reader after this returns.
        /// </summary>
        protected AlarmPointMessage(ByteArrayReader theData):base(theData)
        {
            zone = theData.NextWord();
            address = theData.NextByte();
        }

        /// <summary>
        /// Mirrors the decoding constructor: base fields, then two bytes of zone, then one byte of
        /// address. For example, zone 12 and address 3 append the word 12 and the byte 3.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextWord = Zone;
            B.NextByte = Address;
        }

        protected override string BuildString()
        {
            string s = base.BuildString();
            V1_1.BuildStringHelper.SetZone(ref s, Zone);
            V1_1.BuildStringHelper.SetAddress(ref s, Address);
            return s;
        }

        /// <summary>
        /// Copies zone and address into the record the base produced and marks it as an alarm.
        /// </summary>
        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord record = base.GetEventLogRecord();
            record.Zone = zone;
            record.Address = address;
            record.Category = eEventLogCategory.ALARM_CATEGORY;
            return record;
        }
    }

    /// <summary>
    /// Message 1005. When decoding, TechNo is read from the stream after zone and address. The
    /// other constructors start it as an empty TechnicalNumber rather than null.
    /// </summary>
    public class AlarmPointNormalMessage : AlarmPointMessage
    {
        private TechnicalNumber _TechNo;
        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        public AlarmPointNormalMessage() : base(1005, 0, 0) { _TechNo = new TechnicalNumber(); }
        public AlarmPointNormalMessage(byte origin, DateTime dt, bool isSyncMessage, ushort zone, byte address) : base(origin, dt, isSyncMessage, 1005, zone, address) { _TechNo = new TechnicalNumber(); }
        /// <summary>
        /// _TechNo must exist before FromByteArrayReader fills it, and it reads from where the base
        /// constructor stopped.
        /// </summary>
        public AlarmPointNormalMessage(ByteArrayReader theData):base(theData)
        {
            _TechNo = new TechnicalNumber();
            _TechNo.FromByteArrayReader(theData);
        }

        public override string EventDescription
        {
            get
            {
                // Addresses 1 to 99 name a single point, while address 0 or 100 and above fall
                // back to the zone pattern. For example, zone 7 with address 0 formats the zone
                // text with 7, and zone 7 with address 12 formats the point text with 7 and 12.
                if (Address > 0 && Address < 100)
                {
                    return string.Format(Texts.Latest.Texts.AlarmPointNormalEventPattern, Zone, Address);
                }
                return string.Format(Texts.Latest.Texts.AlarmZoneNormalEventPattern, Zone);
            }
        }

        public override int GetZoneParameter()
        {
            return Zone;
        }
        public override int GetAddressParameter()
        {
            return Address;
        }
        public override TechnicalNumber GetTechnicalNumberParameter() 
        {
            return _TechNo;
        }
    }

    /// <summary>
    /// Message 1006 carries only zone and address, and takes its texts from ResManager instead of
    /// Texts.Latest.
    /// </summary>
    [Obsolete()]
    public class AlarmPointEncapsulateMessage : AlarmPointMessage
    {
        public AlarmPointEncapsulateMessage() : base(1006, 0, 0) { }
        public AlarmPointEncapsulateMessage(ByteArrayReader theData)
            : base(theData)
        {
        }

        public override string EventDescription
        {
            get
            {
                if (Address > 0 && Address < 100)
                {
                    return string.Format(ResManager.Win8000String_ZoneAddressEncapsulatedEvent, Zone, Address);
                }
                return string.Format(ResManager.Win8000String_ZoneEncapsulatedEvent, Zone);
            }
        }
    }

    /// <summary>
    /// Holds one chunk of control-unit text: a text-part byte and a raw byte buffer. Put writes the
    /// part byte and then every buffer byte, so the written length is 1 plus the buffer length.
    /// </summary>
    public class TextMessageHelper
    {
        private byte _TextPart;
        private byte[] _RawText;

        /// <summary>
        /// The buffer is pre-filled with byte 32. A length of 0 gives an empty buffer, so Put then
        /// writes only the part byte.
        /// </summary>
        public TextMessageHelper(byte theTextPart, int Length)
        {
            _TextPart = theTextPart;
            _RawText = new byte[Length];
            for (int i = 0; i < Length; i++)
            {
                _RawText[i] = 32;
            }
        }
        /// <summary>
        /// Copies the supplied bytes, so later changes to the caller's array do not reach this
        /// helper; a null argument stays null.
        /// </summary>
        public TextMessageHelper(byte theTextPart, byte[] theRawText)
        {
            _TextPart = theTextPart;
            if (theRawText != null)
            {
                _RawText = new byte[theRawText.Length];
                for (int i = 0; i < theRawText.Length; i++)
                {
                    _RawText[i] = theRawText[i];
                }
            }
            else
            {
                _RawText = null;
            }
        }
        public TextMessageHelper(byte theTextPart)
        {
            _TextPart = theTextPart;
            _RawText = null;
        }
        /// <summary>
        /// Reads the part byte, then fills exactly theTextPartLength positions. The first zero byte
        /// ends the text: it and every later byte still consumed are stored as 0, and positions
        /// past the end of the data are padded with 0. For example, length 15 with bytes A,B,0,C,D
        /// and then no more data gives A,B followed by thirteen zeros, and consumes five text
        /// bytes.
        /// </summary>
        public TextMessageHelper(ByteArrayReader theData, int theTextPartLength)
        {
            _TextPart = theData.NextByte();
            _RawText = new byte[theTextPartLength];
            bool endof = false;
            for (int i = 0; i < theTextPartLength; i++)
            {
                // Checking Remaining first keeps a short message from being read past its end.
                if (theData.Remaining > 0)
                {
                    byte nb = theData.NextByte();
                    if (nb == 0 || endof)
                    {
                        endof = true;
                        _RawText[i] = 0;
                    }
                    else
                    {
                        _RawText[i] = nb;
                    }
                }
                else
                {
                    _RawText[i] = 0;
                }
            }
        }

        public void Put(ExpandableByteArrayWriter B)
        {
            B.NextByte = _TextPart;
            for (int i = 0; i < _RawText.Length; i++)
            {
                B.NextByte = _RawText[i];
            }
        }

        public byte TextPart
        {
            get { return _TextPart; }
            set { _TextPart = value; }
        }
        public byte[] RawText
        {
            get { return _RawText; }
            set { _RawText = value; }
        }
        private void TraceHexString()
        {
            string s = System.Text.Encoding.GetEncoding(936).GetString(_RawText);
            foreach (char c in s)
            {
                System.Diagnostics.Trace.Write(string.Format("{0:X2} ", (int)c));
            }
            System.Diagnostics.Trace.WriteLine("");
        }
        /// <summary>
        /// Conversion goes through the shared static Message.EBLStringConverter. With no converter
        /// set the text is empty, and if conversion throws, the fixed string "String conversion
        /// failed" is returned instead of the exception propagating.
        /// </summary>
        public string Text
        {
            get
            {
                if (Message.EBLStringConverter != null)
                {
                    string returnString = string.Empty;
                    try
                    {
                        returnString = Message.EBLStringConverter.FromControlUnitString(_RawText);
                    }
                    catch
                    {
                        Trace.WriteLine("Exception for " + returnString);
                        returnString = "String conversion failed";
                    }
                    return returnString;
                }
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Message 1017: zone and address from the base, then a 15-position text chunk. It returns null
    /// from GetEventLogRecord and reports IsLoggedByFireAlarm as false.
    /// </summary>
    public class AlarmPointTextMessage : AlarmPointMessage
    {
        private TextMessageHelper _TextMessageHelper;

        public byte[] RawText { get { return _TextMessageHelper.RawText; } }
        public string Text { get { return _TextMessageHelper.Text; } }

        public AlarmPointTextMessage(ByteArrayReader theData)
            : base(theData)
        {
            _TextMessageHelper = new TextMessageHelper(theData, 15);
        }
        public AlarmPointTextMessage() : base(1017, 0, 0) { _TextMessageHelper = new TextMessageHelper(0, 15); }


        /// <summary>
        /// Text is empty here when no converter is set, so the pattern then shows only zone and
        /// address.
        /// </summary>
        public override string EventDescription => string.Format(Resources.EventPatternAlarmPointText, Zone, Address, Text);
        public override EventLogRecord GetEventLogRecord() { return null; }
        public override bool IsLoggedByFireAlarm => false;
    }


    /// <summary>
    /// Message 1018 carries only a text chunk after the base fields. The parameterless constructor
    /// uses a zero-length buffer, while decoding always fills 15 positions.
    /// </summary>
    public class TextInformationMessage : Message
    {
        private TextMessageHelper _TextMessageHelper;

        public byte[] RawText { get { return _TextMessageHelper.RawText; } }
        public string Text { get { return _TextMessageHelper.Text; } }

        public TextInformationMessage() : base(1018) { _TextMessageHelper = new TextMessageHelper(0, 0); }
        public TextInformationMessage(ByteArrayReader theData)
            : base(theData)
        {
            _TextMessageHelper = new TextMessageHelper(theData, 15);
        }

        public override string EventDescription => _TextMessageHelper.Text;
        public override bool IsLoggedByFireAlarm => false;
    }

    /// <summary>
    /// Message 1007 has no payload beyond the base fields, and its log record is filed under
    /// ALARM_CATEGORY.
    /// </summary>
    public class ResetAllAlarmsRequest : Message
    {
        public ResetAllAlarmsRequest() : base(1007) { }
        public ResetAllAlarmsRequest(byte origin, DateTime dt, bool isSyncMessage) : base(origin, 1007, dt, isSyncMessage) { }
        public ResetAllAlarmsRequest(ByteArrayReader theData):base(theData)
        {
        }

        public override string EventDescription => Texts.Latest.Texts.ResetAllAlarmsCommandEventString;
        protected override string BuildString()
        {
            string s = base.BuildString();
            V1_1.BuildStringHelper.SetEvent(ref s, "FIRE ALL RESET");
            return s;
        }
        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord record = base.GetEventLogRecord();
            record.Category = eEventLogCategory.ALARM_CATEGORY;
            return record;
        }
    }

    /// <summary>
    /// Uses id 1007, like ResetAllAlarmsRequest, but Put skips base.Put and writes only
    /// pseudo-random bytes. Decoding still goes through the base constructor alone.
    /// </summary>
    public class FakeResetAllAlarmsRequest : Message
    {
        public FakeResetAllAlarmsRequest() : base(1007) { }
        public FakeResetAllAlarmsRequest(byte origin, DateTime dt, bool isSyncMessage) : base(origin, 1007, dt, isSyncMessage) { }
        public FakeResetAllAlarmsRequest(ByteArrayReader theData) : base(theData)
        {
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            // 250 bytes without message id and length
            Random rnd = new Random(System.Environment.TickCount);
            for (int i = 0; i < 250; i++)
            {
                // Random.Next returns a non-negative int, so the remainder lies in 0 to 254 and
                // the byte cast never wraps.
                B.NextByte = (byte)(rnd.Next() % 255);
            }
        }

        public override string EventDescription => "FAKE " + Texts.Latest.Texts.ResetAllAlarmsCommandEventString;

        protected override string BuildString()
        {
            string s = base.BuildString();
            V1_1.BuildStringHelper.SetEvent(ref s, "FIRE ALL RESET");
            return s;
        }

        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord record = base.GetEventLogRecord();
            record.Category = eEventLogCategory.ALARM_CATEGORY;
            return record;
        }
    }

    /// <summary>
    /// Message 1035 has no payload and keeps the base string and log record, adding only its event
    /// text.
    /// </summary>
    public class IsolateAllAlarmsRequest : Message
    {
        public IsolateAllAlarmsRequest() : base(1035) { }
        public IsolateAllAlarmsRequest(ByteArrayReader theData):base(theData)
        {
        }
        
        public override string EventDescription => Texts.Latest.Texts.IsolateAllAlarmsCommandString;
    }

    /// <summary>
    /// Message 1036: zone and address followed by a TechnicalNumber. The parameterless constructor
    /// leaves TechNo null, so Put substitutes an empty one and a TechnicalNumber always follows the
    /// address.
    /// </summary>
    public class AcknowledgeAlarmPointRequest : AlarmPointMessage
    {
        private TechnicalNumber _TechNo;

        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }
        
        public AcknowledgeAlarmPointRequest() : base(1036, 0, 0) { }
        /// <summary>
        /// The zone parameter is a byte here, so this constructor covers zones 0 to 255, although
        /// the field holds up to 65535.
        /// </summary>
        public AcknowledgeAlarmPointRequest(byte theZone, byte theAddress, TechnicalNumber theTechNo) : base(1036, theZone, theAddress)
        {
            _TechNo = theTechNo;
        }
        public AcknowledgeAlarmPointRequest(ByteArrayReader theData) : base(theData)
        {
            _TechNo = new TechnicalNumber();
            _TechNo.FromByteArrayReader(theData);
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            (_TechNo ?? new TechnicalNumber()).ToByteArrayWriter(B);
        }

        public override string EventDescription => string.Format(Texts.Latest.Texts.AcknowledgeAlarmCommandPattern, Zone, Address);
    }

    /// <summary>
    /// Message 1003. _TechNo is set by its field initializer, which in C# runs before the base
    /// constructor, so the decoding constructor can fill it straight from the reader.
    /// </summary>
    public class ResetAlarmPointRequest : AlarmPointMessage
    {
        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }
        private TechnicalNumber _TechNo = new TechnicalNumber();

        public ResetAlarmPointRequest() : base(1003, 0, 0) { }
        public ResetAlarmPointRequest(byte origin, DateTime dt, bool isSyncMessage, ushort theZone, byte theAddress) : base(origin, dt, isSyncMessage, 1003, theZone, theAddress) { }
        public ResetAlarmPointRequest(ushort theZone, byte theAddress) : base(1003, theZone, theAddress) { }
        public ResetAlarmPointRequest(ushort theZone, byte theAddress, TechnicalNumber tnr) : base(1003, theZone, theAddress) { _TechNo = tnr; }
        public ResetAlarmPointRequest(ByteArrayReader theData):base(theData)
        {
            _TechNo.FromByteArrayReader(theData);
        }

        public override string EventDescription
        {
            get
            {
                // Returns empty text for zone 1000 and for addresses of 100 or more. For example,
                // zone 4 with address 0 uses the zone pattern with 4, and zone 1000 gives an empty
                // string for any address.
                if (Zone != 1000)
                {
                    if (Address == 0)
                    {
                        return string.Format(Texts.Latest.Texts.ResetAlarmZoneEventPattern, Zone);
                    }
                    else if (Address > 0 && Address < 100)
                    {
                        return string.Format(Texts.Latest.Texts.ResetAlarmPointEventPattern, Zone, Address);
                    }
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Zone 1000 takes a separate path: the string starts from InitString instead of the
        /// alarm-point base, Address goes into the control-unit field, and the event is "FIRE
        /// CABINET RESET". Any other zone gets zone, address and TechNo's control unit, loop and
        /// address, with the event "FIRE RESET".
        /// </summary>
        protected override string BuildString()
        {
            string s = string.Empty;
            if (Zone == 1000)
            {
                s = V1_1.BuildStringHelper.InitString(this);
                V1_1.BuildStringHelper.SetControlUnit(ref s, Address);
                V1_1.BuildStringHelper.SetEvent(ref s, "FIRE CABINET RESET");
            }
            else
            {
                s = base.BuildString();
                V1_1.BuildStringHelper.SetZone(ref s, Zone);
                V1_1.BuildStringHelper.SetAddress(ref s, Address);
                V1_1.BuildStringHelper.SetControlUnit(ref s, _TechNo.ControlUnit);
                V1_1.BuildStringHelper.SetLoop(ref s, _TechNo.Loop);
                V1_1.BuildStringHelper.SetNMASTAddress(ref s, _TechNo.Address);
                V1_1.BuildStringHelper.SetEvent(ref s, "FIRE RESET");
            }
            return s;
        }

    }

    /// <summary>
    /// Message 1002: zone, address, then a TechnicalNumber, read and written in that order by the
    /// decoding constructor and Put.
    /// </summary>
    public class EncapsulatedResetRequest : AlarmPointMessage
    {
        private TechnicalNumber _TechNo;
        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        public EncapsulatedResetRequest(ushort theZone, byte theAddress) : base(1002, theZone, theAddress) 
        {
            _TechNo = new TechnicalNumber();
        }
        public EncapsulatedResetRequest(ushort theZone, byte theAddress, TechnicalNumber techno) : base(1002, theZone, theAddress)
        {
            _TechNo = techno;
        }
        public EncapsulatedResetRequest(byte origin, DateTime dt, bool isSyncMessage, ushort theZone, byte theAddress, TechnicalNumber techno) : base(origin, dt, isSyncMessage, 1002, theZone, theAddress)
        {
            _TechNo = techno;
        }
        public EncapsulatedResetRequest(ByteArrayReader theData):base(theData)
        {
            _TechNo = new TechnicalNumber();
            _TechNo.FromByteArrayReader(theData);
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            _TechNo.ToByteArrayWriter(B);
        }

        public override string EventDescription
        {
            get { 
                if (Address > 0 && Address < 100)
                {
                    return string.Format(Texts.Latest.Texts.EncapsulatedResetAlarmPointEventPattern, Zone, Address);
                }
                return string.Format(Texts.Latest.Texts.EncapsulatedResetAlarmZoneEventPattern, Zone);
            }
        }
        /// <summary>
        /// Writes the whole technical number into the alarm-point string before the event text is
        /// set.
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();
            V1_1.BuildStringHelper.SetTechnicalNumber(ref s, _TechNo);
            V1_1.BuildStringHelper.SetEvent(ref s, "FIRE ENCAPS RESET");
            return s;
        }
    }

    /// <summary>
    /// Message 1026 carries zone and address only, so decoding reads nothing after the alarm-point
    /// fields.
    /// </summary>
    public class ActivateTestModeAlarmPointRequest : AlarmPointMessage
    {
        public ActivateTestModeAlarmPointRequest() : base(1026, 0, 0) { }
        public ActivateTestModeAlarmPointRequest(ushort theZone, byte theAddress) : base(1026, theZone, theAddress) { }
        public ActivateTestModeAlarmPointRequest(ByteArrayReader theData):base(theData)
        {
        }

        public override string EventDescription => string.Format(Texts.Latest.Texts.ActivateRealTestModeCommandEventPattern, Zone, Address);
        protected override string BuildString()
        {
            string s = base.BuildString();
            V1_1.BuildStringHelper.SetEvent(ref s, "FIRE TEST");
            return s;

        }
    }
}
