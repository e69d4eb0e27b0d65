/*
 * Defines the loop-unit input messages, the time-channel alarm point request and reply, and a
 * status flags reader. The four loop-unit input classes share LoopUnitInputMessage. They differ
 * only in the number handed to the base (1880 to 1883), the text pattern that EventDescription
 * formats with TechNo, and the event text that BuildString writes over the base string. The two
 * alarm point classes write extra bytes after the base payload in Put and read them back in the
 * same order in their byte-array constructors, so both sides must change together.
 * StatusFlagsMessage takes each flag from one character of its message string.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region Class DisconnectLoopUnitInputRequest

    /// <summary>
    /// 1880 LoopUnit loop command manipulation message.
    /// </summary>
    public class DisconnectLoopUnitInputRequest : LoopUnitInputMessage
    {
        #region Constructors

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public DisconnectLoopUnitInputRequest() : base() { }

        /// <summary>
        /// Constructs the message to be read from a byte array.
        /// </summary>
        /// <param name="theData">The byte array to be read from.</param>
        public DisconnectLoopUnitInputRequest(ByteArrayReader theData) : base(theData) { }

        /// <summary>
        /// Constructs the message with parameters.
        /// </summary>
        public DisconnectLoopUnitInputRequest(TechnicalNumber techno, byte input) :
            base((ushort)1880,
            techno, input)
        { }

        /// <summary>
        /// Constructs the message with parameters.
        /// </summary>
        public DisconnectLoopUnitInputRequest(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalNumber techno, byte input) :
            base(origin, (ushort)1880, dt, isSyncMessage,
            techno, input)
        { }

        #endregion Constructors

        #region Properties

        // From Interface IMessage
        public override string EventDescription
        {
            // Formats the pattern with TechNo as its only argument; the input number is not part
            // of the text, so two inputs on the same unit give the same description.
            get { return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.BlockLoopUnitLoopCommandEventPattern, TechNo); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Starts from the base text and overwrites only its event field through the ref argument,
        /// so every other field comes from LoopUnitInputMessage. This request writes "LOOPUNITINPUT
        /// DISABLE", while the 1882 notification writes "LOOPUNITINPUT DISABLED".
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();
            //NMAST
            BuildStringHelper.SetEvent(ref s, "LOOPUNITINPUT DISABLE");
            return s;
        }

        #endregion
    }
    #endregion

    #region Class ReconnectLoopUnitInputRequest

    /// <summary>
    /// Request counterpart of the 1880 class, built with 1881; it has the same constructors and
    /// payload, and only the number, the description pattern and the event text differ.
    /// </summary>
    public class ReconnectLoopUnitInputRequest : LoopUnitInputMessage
    {
        #region Constructors

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public ReconnectLoopUnitInputRequest() : base() { }

        /// <summary>
        /// Constructs the message to be read from a byte array.
        /// </summary>
        /// <param name="theData">The byte array to be read from.</param>
        public ReconnectLoopUnitInputRequest(ByteArrayReader theData) : base(theData) { }

        /// <summary>
        /// Constructs the message with parameters.
        /// </summary>
        public ReconnectLoopUnitInputRequest(TechnicalNumber techno, byte input) :
            base((ushort)1881,
            techno, input)
        { }

        /// <summary>
        /// Constructs the message with parameters.
        /// </summary>
        public ReconnectLoopUnitInputRequest(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalNumber techno, byte input) :
            base(origin, (ushort)1881, dt, isSyncMessage,
            techno, input)
        { }

        #endregion Constructors

        #region Properties

        // From Interface IMessage
        public override string EventDescription
        {
            // Uses the unblock pattern with TechNo alone, mirroring the block pattern of the 1880
            // request.
            get { return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.UnBlockLoopUnitLoopCommandEventPattern, TechNo); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Overwrites the event field of the base string with the enable text; the rest of the
        /// string stays as LoopUnitInputMessage builds it.
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();
            //NMAST
            BuildStringHelper.SetEvent(ref s, "LOOPUNITINPUT ENABLE");
            return s;
        }

        #endregion
    }
    #endregion

    #region Class LoopUnitInputDisconnectedMessage

    /// <summary>
    /// Notification with number 1882 that carries the same TechNo and input as the 1880 request; it
    /// overrides no Put, so its payload layout is exactly that of LoopUnitInputMessage.
    /// </summary>
    public class LoopUnitInputDisconnectedMessage : LoopUnitInputMessage
    {
        #region Constructors

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public LoopUnitInputDisconnectedMessage() : base() { }

        /// <summary>
        /// Constructs the message to be read from a byte array.
        /// </summary>
        /// <param name="theData">The byte array to be read from.</param>
        public LoopUnitInputDisconnectedMessage(ByteArrayReader theData) : base(theData) { }

        /// <summary>
        /// Constructs the message with parameters.
        /// </summary>
        public LoopUnitInputDisconnectedMessage(TechnicalNumber techno, byte input) :
            base((ushort)1882,
            techno, input)
        { }

        /// <summary>
        /// Constructs the message with parameters.
        /// </summary>
        public LoopUnitInputDisconnectedMessage(byte origin, System.DateTime dt, bool isSyncMessage,
                                                TechnicalNumber techno, byte input) :
            base(origin, (ushort)1882, dt, isSyncMessage,
            techno, input)
        { }

        #endregion Constructors

        #region Properties

        // From Interface IMessage
        public override string EventDescription
        {
            // Reports the blocked state rather than the request to block, using its own pattern
            // with TechNo as the argument.
            get { return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.LoopUnitLoopBlockedEventPattern, TechNo); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The past-tense event text is what tells this notification apart from the 1880 request in
        /// the string form.
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();
            //NMAST
            BuildStringHelper.SetEvent(ref s, "LOOPUNITINPUT DISABLED");
            return s;
        }

        #endregion
    }
    #endregion

    #region Class LoopUnitInputReconnectedMessage

    /// <summary>
    /// Notification with number 1883, the enabled counterpart of 1882; like the other three
    /// loop-unit classes it adds no fields of its own.
    /// </summary>
    public class LoopUnitInputReconnectedMessage : LoopUnitInputMessage
    {
        #region Constructors

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public LoopUnitInputReconnectedMessage() : base() { }

        /// <summary>
        /// Constructs the message to be read from a byte array.
        /// </summary>
        /// <param name="theData">The byte array to be read from.</param>
        public LoopUnitInputReconnectedMessage(ByteArrayReader theData) : base(theData) { }

        /// <summary>
        /// Constructs the message with parameters.
        /// </summary>
        public LoopUnitInputReconnectedMessage(TechnicalNumber techno, byte input) :
            base((ushort)1883,
            techno, input)
        { }

        /// <summary>
        /// Constructs the message with parameters.
        /// </summary>
        public LoopUnitInputReconnectedMessage(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalNumber techno, byte input) :
            base(origin, (ushort)1883, dt, isSyncMessage,
            techno, input)
        { }

        #endregion Constructors

        #region Properties

        // From Interface IMessage
        public override string EventDescription
        {
            get { return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.LoopUnitLoopUnBlockedEventPattern, TechNo); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Writes "LOOPUNITINPUT ENABLED", the past-tense pair of the 1881 request's "LOOPUNITINPUT
        /// ENABLE".
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();
            //NMAST
            BuildStringHelper.SetEvent(ref s, "LOOPUNITINPUT ENABLED");
            return s;
        }

        #endregion
    }
    #endregion

    #region Class GetAlarmPointsBlockedByTimeChannelRequest

    /// <summary>
    /// Request with number 2002 for alarm points blocked by a time channel; after the base fields
    /// it carries one search-direction byte and one target control unit byte.
    /// </summary>
    public class GetAlarmPointsBlockedByTimeChannelRequest : AlarmPointMessage
    {
        #region Fields

        /// <summary>
        /// Written as 1 or 0; the ZoneAddress constructor never sets it, so a request built there
        /// goes out with 0.
        /// </summary>
        private bool _ForwardSearch;

        /// <summary>
        /// Stays 0 unless read from a byte array; BuildString reports it as the control unit.
        /// </summary>
        private byte _TargetControlUnit = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// Zone and address are cast to ushort and byte for the base, and the two false arguments
        /// go to the base unchanged for every request built here.
        /// </summary>
        public GetAlarmPointsBlockedByTimeChannelRequest(ZoneAddress zoneaddress) :
            base((ushort)2002,
            (ushort)zoneaddress.Zone, (byte)zoneaddress.Address, false, false)
        {
        }

        /// <summary>
        /// Reads the base fields first, then the two extra bytes in the order Put writes them. Any
        /// nonzero direction byte counts as forward, so 0x02 reads as true but is written back as
        /// 0x01.
        /// </summary>
        public GetAlarmPointsBlockedByTimeChannelRequest(ByteArrayReader D) : base(D)
        {
            _ForwardSearch = (D.NextByte() > 0) ? true : false;
            _TargetControlUnit = D.NextByte();
        }

        /// <summary>
        /// Appends the direction byte and then the control unit byte after the base payload;
        /// reordering these breaks the byte-array constructor.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = (byte)((_ForwardSearch) ? 1 : 0);
            B.NextByte = _TargetControlUnit;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Puts the target control unit and the direction as general code (1 forward, 0 otherwise)
        /// into the base string before setting the event text.
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();
            //NMAST
            BuildStringHelper.SetControlUnit(ref s, _TargetControlUnit);
            BuildStringHelper.SetGeneralCode(ref s, (_ForwardSearch) ? 1 : 0);
            BuildStringHelper.SetEvent(ref s, "FIRE TC GET");
            return s;
        }

        #endregion
    }
    #endregion

    #region Class AlarmPointsBlockedByTimeChannelReply

    /// <summary>
    /// Reply with number 2102. The base holds the zone and address that were asked about, while the
    /// extra fields carry the answering zone address, the receiving control unit and a validity
    /// flag.
    /// </summary>
    public class AlarmPointsBlockedByTimeChannelReply : AlarmPointMessage
    {
        #region Fields

        /// <summary>
        /// Control unit the reply is meant for; it is written after the zone address.
        /// </summary>
        private byte _ReceivingControlUnit;

        /// <summary>
        /// Answer zone address, kept apart from the requested zone and address that the base holds.
        /// </summary>
        private ZoneAddress _ZoneAddress = null;

        /// <summary>
        /// Written as one byte, 1 or 0; on read, any nonzero byte is true.
        /// </summary>
        private bool _Valid = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds an empty reply: zone 0 and address 0 in the base, a fresh ZoneAddress and an
        /// invalid flag, so Put has an object to write.
        /// </summary>
        public AlarmPointsBlockedByTimeChannelReply() :
            base((ushort)2102,
            (ushort)0, (byte)0, false, false)
        {
            _ZoneAddress = new ZoneAddress();
            _ReceivingControlUnit = 0;
            _Valid = false;
        }

        /// <summary>
        /// requested feeds the base zone and address through ushort and byte casts, and reply is
        /// stored as given; Put calls reply.ToByteArrayWriter, so reply must not be null.
        /// </summary>
        public AlarmPointsBlockedByTimeChannelReply(byte origin, System.DateTime dt, bool isSyncMessage,
                                                    byte receivingcontrolunit,
                                                    ZoneAddress requested, ZoneAddress reply, bool valid) :
            base(origin, dt, isSyncMessage,
            (ushort)2102,
            (ushort)requested.Zone, (byte)requested.Address, false, false)
        {
            _ReceivingControlUnit = receivingcontrolunit;
            _ZoneAddress = reply;
            _Valid = valid;
        }

        /// <summary>
        /// Field order here is zone address, control unit, then valid flag, which differs from the
        /// request's layout; it has to match this class's Put, not the request.
        /// </summary>
        public AlarmPointsBlockedByTimeChannelReply(ByteArrayReader D) : base(D)
        {
            _ZoneAddress = new ZoneAddress();
            _ZoneAddress.FromByteArrayReader(D);
            _ReceivingControlUnit = D.NextByte();
            _Valid = (D.NextByte() > 0) ? true : false;
        }

        /// <summary>
        /// Writes the answer zone address, the control unit and the flag in the same order the
        /// byte-array constructor reads them.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            _ZoneAddress.ToByteArrayWriter(B);
            B.NextByte = _ReceivingControlUnit;
            B.NextByte = (byte)((_Valid) ? 1 : 0);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only the event text is set; the reply's own fields do not appear in the string form.
        /// </summary>
        protected override string BuildString()
        {
            string s = base.BuildString();
            //NMAST
            BuildStringHelper.SetEvent(ref s, "FIRE TC REPLY");
            return s;
        }

        #endregion
    }
    #endregion

    #region Class StatusFlagsMessage

    /// <summary>
    /// 31004 Is sent as a reply to RequestSatusWord.
    /// </summary>
    public class StatusFlagsMessage : StringMessageBase
    {
        #region Constants

        /// <summary>
        /// Public number for matching this reply; neither constructor uses it.
        /// </summary>
        public const ushort MessageId = 31004;

        #endregion Constants

        #region Constructors

        /// <summary>
        /// Wraps an existing text; each flag property then reads from that string on every access.
        /// </summary>
        public StatusFlagsMessage(string S) : base(S) { }
        public StatusFlagsMessage() : base() { }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// A flag is set only when the character at index p is '1'; '0', a space or any other
        /// character reads as false. A string shorter than p + 1 characters makes the indexer throw
        /// IndexOutOfRangeException.
        /// </summary>
        private bool ToBool(int p)
        {
            return MessageString[p] == '1';
        }

        /// <summary>
        /// The flags sit at consecutive indexes 26 to 46, 21 in all, so reading
        /// AlertAnnunciationActivated needs a string of at least 47 characters.
        /// </summary>
        public bool ExtinguisherActivated { get { return ToBool(26); } }

        public bool VentilationActivated { get { return ToBool(27); } }

        public bool ATRActivated { get { return ToBool(28); } }

        public bool EncapsulatedAlarm { get { return ToBool(29); } }

        public bool GeneralFault { get { return ToBool(30); } }

        public bool TestMode { get { return ToBool(31); } }

        public bool GeneralBlocked { get { return ToBool(32); } }

        public bool AlarmBellsOff { get { return ToBool(33); } }

        public bool Fire { get { return ToBool(34); } }

        public bool MoreAlarms { get { return ToBool(35); } }

        public bool AlarmDevicesFault { get { return ToBool(36); } }

        public bool PowerSupplyFault { get { return ToBool(37); } }

        public bool OnlyNotAckedFaults { get { return ToBool(38); } }

        public bool DoorOpen { get { return ToBool(39); } }

        public bool ServiceSignal { get { return ToBool(40); } }

        public bool ATRBlocked { get { return ToBool(41); } }

        public bool FTRBlocked { get { return ToBool(42); } }

        public bool ExtinguisherBlocked { get { return ToBool(43); } }

        public bool PowerOn { get { return ToBool(44); } }

        public bool FTRActivated { get { return ToBool(45); } }

        public bool AlertAnnunciationActivated { get { return ToBool(46); } }

        #endregion Properties
    }
    #endregion
}
