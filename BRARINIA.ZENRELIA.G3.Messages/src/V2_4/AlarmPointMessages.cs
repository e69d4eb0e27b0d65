/*
 * Defines the block and unblock messages for a single alarm point, addressed by the zone and
 * address carried in the AlarmPointMessage base. Ids 1009 and 1011 are the block and unblock
 * requests, 1010 and 1012 report a point as blocked or unblocked, and 1013 and 1014 are the
 * time-channel variants. Each class has a parameterless constructor with zeroed fields, a
 * constructor that reads its fields from a ByteArrayReader after the base header, and tailored
 * constructors that take the values directly. Where Put is overridden, it writes the base header
 * first and then the same fields in the order the reading constructor consumes them. Each class
 * returns its event record with the category set to Query.
 */
using System;
using System.Linq;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_4
{
    // 1009
    public class BlockAlarmPointRequest : AlarmPointMessage
    {
        #region Message contents

        /// <summary>
        /// Message 1009 asks for an alarm point to be blocked, optionally with an automatic
        /// re-enable at a given hour and minute. UseTimedReenable has no setter, so only a
        /// constructor can set the timed flag.
        /// </summary>
        private bool _UseTimedReenable;
        private byte _Hour;
        private byte _Minute;

        public bool UseTimedReenable
        {
            get { return _UseTimedReenable; }
        }

        /// <summary>
        /// Hour and minute are plain bytes with no range check. Put writes them even when the timed
        /// flag is false.
        /// </summary>
        public byte ReenableHour
        {
            get { return _Hour; }
            set { _Hour = value; }
        }

        public byte ReenableMinute
        {
            get { return _Minute; }
            set { _Minute = value; }
        }

        /// <summary>
        /// When true, the event text gets a parenthesised smoke-only suffix, and Put writes the
        /// flag as the last field.
        /// </summary>
        public bool SmokeOnly { get; set; }

        public override bool GetSmokeOnlyFlag()
        {
            return SmokeOnly;
        }

        #endregion

        #region Create a new message

        /// <summary>
        /// Zone and address are both 0 and there is no timed re-enable. Of the fields declared
        /// here, only hour, minute and SmokeOnly can be changed afterwards through their setters.
        /// </summary>
        public BlockAlarmPointRequest() : base((ushort)1009, 0, 0)
        {
            _UseTimedReenable = false;
            _Hour = 0;
            _Minute = 0;
            SmokeOnly = false;
        }

        #endregion

        #region Build from ByteArrayReader

        /// <summary>
        /// After the base header this reads, in order, the timed flag, hour, minute and smoke-only
        /// flag, which is the same order Put writes them. Any nonzero flag byte reads as true, so a
        /// byte of 2 becomes true and is written back as 1.
        /// </summary>
        public BlockAlarmPointRequest(ByteArrayReader theData) : base(theData)
        {
            _UseTimedReenable = theData.NextByte() > 0;
            _Hour = theData.NextByte();
            _Minute = theData.NextByte();
            SmokeOnly = theData.NextBool();
        }

        #endregion

        #region Taylored constructors

        /// <summary>
        /// SmokeOnly defaults to false when the caller omits it.
        /// </summary>
        public BlockAlarmPointRequest(ushort theZone, byte theAddress, bool fUseTimedReEnable, byte Hour, byte Minute,
                                      bool fSmokeOnly = false)
            : base((ushort)1009, theZone, theAddress)
        {
            _UseTimedReenable = fUseTimedReEnable;
            _Hour = Hour;
            _Minute = Minute;
            SmokeOnly = fSmokeOnly;
        }

        /// <summary>
        /// This variant also passes origin, timestamp and sync flag to the base header.
        /// </summary>
        public BlockAlarmPointRequest(byte origin, DateTime dt, bool isSyncMessage, ushort zone, byte address,
                                      bool useTimedReenable, byte hour, byte minute, bool fSmokeOnly = false)
            : base(origin, dt, isSyncMessage, (ushort)1009, zone, address)
        {
            _UseTimedReenable = useTimedReenable;
            _Hour = hour;
            _Minute = minute;
            SmokeOnly = fSmokeOnly;
        }

        #endregion

        #region Convert to byte stream

        /// <summary>
        /// The timed flag is normalised to 1 or 0 before it is written. Reordering these writes
        /// without changing the reading constructor the same way breaks the round trip.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = (byte)(_UseTimedReenable ? 1 : 0);
            B.NextByte = _Hour;
            B.NextByte = _Minute;
            B.NextBool = SmokeOnly;
        }

        #endregion

        #region Implement Event

        /// <summary>
        /// The block pattern is formatted with zone and address. When SmokeOnly is set, the pattern
        /// output is followed by a space and the SmokeOnlyPattern text in parentheses.
        /// </summary>
        public override string EventDescription
        {
            get
            {
                return string.Format(Texts.BlockAlarmPointCommandEventPattern, this.Zone, this.Address)
                       + (SmokeOnly ? " (" + Texts.SmokeOnlyPattern + ")" : "");
            }
        }

        /// <summary>
        /// Only the category of the base record is changed.
        /// </summary>
        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord ELR = base.GetEventLogRecord();
            ELR.Category = eEventLogCategory.Query;
            return (ELR);
        }

        #endregion
    }

    // 1010
    public class AlarmPointBlockedMessage : AlarmPointMessage
    {
        #region Message contents

        /// <summary>
        /// Message 1010 reports an alarm point as blocked, with the timed re-enable settings, the
        /// alarm source and the point's technical number. The field initializer provides an
        /// instance that the parameterless constructor zeroes in place. The reading constructor
        /// replaces it with a fresh instance, and the tailored constructor assigns the caller's
        /// value.
        /// </summary>
        private TechnicalNumber _TechNo = new TechnicalNumber();
        private bool _UseTimedReenable;
        private byte _Hour;
        private byte _Minute;
        /// <summary>
        /// The parameterless constructor sets this to MasterAlarm.
        /// </summary>
        private eAlarmSource _AlarmSource;

        public bool UseTimedReenable
        {
            get { return _UseTimedReenable; }
        }

        public byte ReenableHour
        {
            get { return _Hour; }
            set { _Hour = value; }
        }

        public byte ReenableMinute
        {
            get { return _Minute; }
            set { _Minute = value; }
        }

        public eAlarmSource AlarmSource
        {
            get { return _AlarmSource; }
            set { _AlarmSource = value; }
        }

        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        /// <summary>
        /// These overrides expose the timed re-enable settings to generic consumers. Hour and
        /// minute are widened from byte to int.
        /// </summary>
        public override bool GetUseTimedReenableParameter()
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
        /// This always returns Blocked, whatever the field values are.
        /// </summary>
        public override eDisableReason GetDisableReasonParameter()
        {
            return eDisableReason.Blocked;
        }

        public bool SmokeOnly { get; set; }

        public override bool GetSmokeOnlyFlag()
        {
            return SmokeOnly;
        }

        #endregion

        #region Create a new message

        public AlarmPointBlockedMessage() : base((ushort)1010, 0, 0)
        {
            _UseTimedReenable = false;
            _Hour = 0;
            _Minute = 0;
            _AlarmSource = eAlarmSource.MasterAlarm;
            _TechNo.ControlUnit = 0;
            _TechNo.Loop = 0;
            _TechNo.Address = 0;
            SmokeOnly = false;
        }

        #endregion

        #region Build from ByteArrayReader

        /// <summary>
        /// After the base header this reads the timed flag (nonzero means true), hour, minute, the
        /// alarm source byte cast to eAlarmSource without a range check, the technical number and
        /// finally the smoke-only flag.
        /// </summary>
        public AlarmPointBlockedMessage(ByteArrayReader theData) : base(theData)
        {
            _TechNo = new TechnicalNumber();
            _UseTimedReenable = theData.NextByte() > 0;
            _Hour = theData.NextByte();
            _Minute = theData.NextByte();
            _AlarmSource = (eAlarmSource)theData.NextByte();
            _TechNo.FromByteArrayReader(theData);
            SmokeOnly = theData.NextBool();
        }

        #endregion

        #region Taylored constructors

        /// <summary>
        /// Every field is set from the arguments. SmokeOnly defaults to false.
        /// </summary>
        public AlarmPointBlockedMessage(byte origin,
                                        DateTime dt,
                                        bool isSyncMessage,
                                        ushort zone,
                                        byte address,
                                        TechnicalNumber techno,
                                        eAlarmSource alarmsource,
                                        bool useTimedReenable,
                                        byte hour,
                                        byte minute,
                                        bool fSmokeOnly = false)
            : base(origin, dt, isSyncMessage, (ushort)1010, zone, address)
        {
            _TechNo = techno;
            _UseTimedReenable = useTimedReenable;
            _Hour = hour;
            _Minute = minute;
            _AlarmSource = alarmsource;
            SmokeOnly = fSmokeOnly;
        }

        #endregion

        #region Implement Event

        /// <summary>
        /// The automatic re-enable text is added only when the timed flag is set. For example, a
        /// re-enable at hour 6 and minute 30 appends a comma and AutomaticReEnablePattern formatted
        /// with 6 and 30 after any smoke-only suffix. The raw byte values are passed, so any zero
        /// padding depends on the pattern.
        /// </summary>
        public override string EventDescription
        {
            get
            {
                string retVal = string.Format(Texts.AlarmPointBlockedEventPattern, this.Zone, this.Address)
                                + (SmokeOnly ? " (" + Texts.SmokeOnlyPattern + ")" : "");
                if (this._UseTimedReenable)
                {
                    retVal += ", " + string.Format(Texts.AutomaticReEnablePattern, this._Hour,
                                                    this._Minute);
                }
                return retVal;
            }
        }

        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord ELR = base.GetEventLogRecord();
            ELR.Category = eEventLogCategory.Query;
            return (ELR);
        }

        #endregion
    }

    // 1011
    public class UnBlockAlarmPointRequest : AlarmPointMessage
    {
        #region Message contents

        /// <summary>
        /// Message 1011 asks for an alarm point to be unblocked. Its only field beyond the base
        /// header is the smoke-only flag.
        /// </summary>
        public bool SmokeOnly { get; set; }

        public override bool GetSmokeOnlyFlag()
        {
            return SmokeOnly;
        }

        #endregion

        #region Create a new message

        /// <summary>
        /// SmokeOnly keeps its default of false here.
        /// </summary>
        public UnBlockAlarmPointRequest() : base((ushort)1011, 0, 0)
        {
        }

        #endregion

        #region Build from ByteArrayReader

        /// <summary>
        /// This reads the single smoke-only field after the base header, matching what Put writes.
        /// </summary>
        public UnBlockAlarmPointRequest(ByteArrayReader theData) : base(theData)
        {
            SmokeOnly = theData.NextBool();
        }
        #endregion

        #region Taylored constructors

        public UnBlockAlarmPointRequest(ushort theZone, byte theAddress, bool fSmokeOnly = false)
            : base((ushort)1011, theZone, theAddress)
        {
            SmokeOnly = fSmokeOnly;
        }
        #endregion

        #region Convert to byte stream
        /// <summary>
        /// This appends only the smoke-only flag after the base header.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextBool = SmokeOnly;
        }
        #endregion

        #region Implement Event

        public override string EventDescription
        {
            get
            {
                // The text is the unblock pattern with zone and address, plus the smoke-only
                // suffix when the flag is set.
                return string.Format(Texts.UnBlockAlarmPointCommandEventPattern, this.Zone, this.Address)
                       + (SmokeOnly ? " (" + Texts.SmokeOnlyPattern + ")" : "");
            }
        }

        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord ELR = base.GetEventLogRecord();
            ELR.Category = eEventLogCategory.Query;
            return (ELR);
        }

        #endregion
    }

    // 1012
    public class AlarmPointUnBlockedMessage : AlarmPointMessage
    {
        #region Message contents

        /// <summary>
        /// Message 1012 reports an alarm point as unblocked, carrying its technical number, alarm
        /// source and smoke-only flag, but no timed re-enable settings.
        /// </summary>
        private TechnicalNumber _TechNo = new TechnicalNumber();
        private eAlarmSource _AlarmSource;

        public eAlarmSource AlarmSource
        {
            get { return _AlarmSource; }
            set { _AlarmSource = value; }
        }

        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        /// <summary>
        /// This returns Blocked, the same value as message 1010, so the reason alone does not
        /// distinguish a block report from an unblock report.
        /// </summary>
        public override eDisableReason GetDisableReasonParameter()
        {
            return eDisableReason.Blocked;
        }

        public bool SmokeOnly { get; set; }

        public override bool GetSmokeOnlyFlag()
        {
            return SmokeOnly;
        }

        #endregion

        #region Create a new message

        public AlarmPointUnBlockedMessage() : base((ushort)1012, 0, 0)
        {
            // The defaults are MasterAlarm as the source and a technical number zeroed in place.
            _AlarmSource = eAlarmSource.MasterAlarm;
            _TechNo.ControlUnit = 0;
            _TechNo.Loop = 0;
            _TechNo.Address = 0;
            SmokeOnly = false;
        }

        #endregion

        #region Taylored constructors

        public AlarmPointUnBlockedMessage(byte origin,
                                          DateTime dt,
                                          bool isSyncMessage,
                                          ushort zone,
                                          byte address,
                                          TechnicalNumber techno,
                                          eAlarmSource alarmsource,
                                          bool fSmokeOnly = false)
            : base(origin, dt, isSyncMessage, (ushort)1012, zone, address)
        {
            _TechNo = techno;
            _AlarmSource = alarmsource;
            SmokeOnly = fSmokeOnly;
        }
        #endregion

        #region Build from ByteArrayReader

        /// <summary>
        /// After the base header this reads the alarm source byte, the technical number and the
        /// smoke-only flag. This is the same tail as message 1010 without the three timed re-enable
        /// bytes.
        /// </summary>
        public AlarmPointUnBlockedMessage(ByteArrayReader theData) : base(theData)
        {
            _TechNo = new TechnicalNumber();
            _AlarmSource = (eAlarmSource)theData.NextByte();
            _TechNo.FromByteArrayReader(theData);
            SmokeOnly = theData.NextBool();
        }
        #endregion

        #region Implement Event

        public override string EventDescription
        {
            get
            {
                return string.Format(Texts.AlarmPointUnBlockedEventPattern, Zone, Address) +
                       (SmokeOnly ? " (" + Texts.SmokeOnlyPattern + ")" : "");
            }
        }

        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord ELR = base.GetEventLogRecord();
            ELR.Category = eEventLogCategory.Query;
            return (ELR);
        }
        #endregion
    }

    // 1013
    public class AlarmPointBlockedByTCMessage : AlarmPointMessage
    {
        #region Message contents

        /// <summary>
        /// Message 1013 reports an alarm point blocked by a time channel. The channel number
        /// follows the technical number in the payload.
        /// </summary>
        private TechnicalNumber _TechNo = new TechnicalNumber();
        private eAlarmSource _AlarmSource;
        private byte _TimeChannel;

        public eAlarmSource AlarmSource
        {
            get { return _AlarmSource; }
            set { _AlarmSource = value; }
        }

        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        public byte TimeChannel
        {
            get { return _TimeChannel; }
            set { _TimeChannel = value; }
        }

        /// <summary>
        /// SmokeOnly has no access modifier, so it is private, and outside code reads it only
        /// through GetSmokeOnlyFlag.
        /// </summary>
        bool SmokeOnly { get; set; }

        public override bool GetSmokeOnlyFlag()
        {
            return SmokeOnly;
        }

        /// <summary>
        /// This returns BlockedByTimeChannel, and GetTimeChannelParameter below exposes the channel
        /// number widened to int.
        /// </summary>
        public override eDisableReason GetDisableReasonParameter()
        {
            return eDisableReason.BlockedByTimeChannel;
        }

        public override int GetTimeChannelParameter()
        { return _TimeChannel; }

        #endregion

        #region Create a new message

        public AlarmPointBlockedByTCMessage() : base((ushort)1013, 0, 0)
        {
            _AlarmSource = eAlarmSource.MasterAlarm;
            _TechNo.ControlUnit = 0;
            _TechNo.Loop = 0;
            _TechNo.Address = 0;
            _TimeChannel = 0;
            SmokeOnly = false;
        }

        #endregion

        #region Build from ByteArrayReader

        /// <summary>
        /// The read order after the base header is alarm source, technical number, time channel
        /// byte, then smoke-only flag.
        /// </summary>
        public AlarmPointBlockedByTCMessage(ByteArrayReader theData) : base(theData)
        {
            _TechNo = new TechnicalNumber();
            _AlarmSource = (eAlarmSource)theData.NextByte();
            _TechNo.FromByteArrayReader(theData);
            _TimeChannel = theData.NextByte();
            SmokeOnly = theData.NextBool();
        }

        #endregion

        #region Taylored constructors

        /// <summary>
        /// The time channel is not a parameter here, so it keeps its default value of 0.
        /// </summary>
        public AlarmPointBlockedByTCMessage(byte origin,
                                            DateTime dt,
                                            bool isSyncMessage,
                                            ushort zone,
                                            byte address,
                                            TechnicalNumber techno,
                                            eAlarmSource alarmsource,
                                            bool fSmokeOnly = false)
            : base(origin, dt, isSyncMessage, (ushort)1013, zone, address)
        {
            _TechNo = techno;
            _AlarmSource = alarmsource;
            SmokeOnly = fSmokeOnly;
        }

        #endregion

        #region Implement Event

        public override string EventDescription
        {
            get
            {
                // The text names zone and address only; the time channel does not appear.
                return string.Format(Texts.AlarmPointBlockedByTCEventPattern, this.Zone, this.Address)
                       + (SmokeOnly ? " (" + Texts.SmokeOnlyPattern + ")" : "");
            }
        }

        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord ELR = base.GetEventLogRecord();
            ELR.Category = eEventLogCategory.Query;
            return (ELR);
        }

        #endregion
    }

    // 1014
    public class AlarmPointUnBlockedByTCMessage : AlarmPointMessage
    {
        #region Message contents

        /// <summary>
        /// Message 1014 reports the end of a time-channel block. It has the same fields and read
        /// layout as message 1013.
        /// </summary>
        private TechnicalNumber _TechNo = new TechnicalNumber();
        private eAlarmSource _AlarmSource;
        private byte _TimeChannel;

        public eAlarmSource AlarmSource
        {
            get { return _AlarmSource; }
            set { _AlarmSource = value; }
        }

        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        public byte TimeChannel
        {
            get { return _TimeChannel; }
            set { _TimeChannel = value; }
        }

        /// <summary>
        /// This returns BlockedByTimeChannel, the same reason as message 1013.
        /// </summary>
        public override eDisableReason GetDisableReasonParameter()
        {
            return eDisableReason.BlockedByTimeChannel;
        }

        public override int GetTimeChannelParameter()
        { return (_TimeChannel); }


        bool SmokeOnly { get; set; }

        public override bool GetSmokeOnlyFlag()
        {
            return SmokeOnly;
        }

        #endregion

        #region Create a new message

        public AlarmPointUnBlockedByTCMessage() : base((ushort)1014, 0, 0)
        {
            _AlarmSource = eAlarmSource.MasterAlarm;
            _TechNo.ControlUnit = 0;
            _TechNo.Loop = 0;
            _TechNo.Address = 0;
            _TimeChannel = 0;
            SmokeOnly = false;
        }

        #endregion

        #region Build from ByteArrayReader

        /// <summary>
        /// The read order is the same as message 1013: alarm source, technical number, time
        /// channel, smoke-only flag.
        /// </summary>
        public AlarmPointUnBlockedByTCMessage(ByteArrayReader theData) : base(theData)
        {
            _TechNo = new TechnicalNumber();
            _AlarmSource = (eAlarmSource)theData.NextByte();
            _TechNo.FromByteArrayReader(theData);
            _TimeChannel = theData.NextByte();
            SmokeOnly = theData.NextBool();
        }

        #endregion

        #region Taylored constructors

        /// <summary>
        /// As with message 1013, the time channel is not passed and stays 0.
        /// </summary>
        public AlarmPointUnBlockedByTCMessage(byte origin,
                                              DateTime dt,
                                              bool isSyncMessage,
                                              ushort zone,
                                              byte address,
                                              TechnicalNumber techno,
                                              eAlarmSource alarmsource,
                                              bool fSmokeOnly = false)
            : base(origin, dt, isSyncMessage, (ushort)1014, zone, address)
        {
            _TechNo = techno;
            _AlarmSource = alarmsource;
            SmokeOnly = fSmokeOnly;
        }

        #endregion

        #region Implement Event

        public override string EventDescription
        {
            get
            {
                // This uses AlarmPointUnBlockedEventPattern, the same pattern as message 1012,
                // with the smoke-only suffix.
                return string.Format(Texts.AlarmPointUnBlockedEventPattern, this.Zone, this.Address) +
                       (SmokeOnly ? " (" + Texts.SmokeOnlyPattern + ")" : "");
            }
        }

        public override EventLogRecord GetEventLogRecord()
        {
            EventLogRecord ELR = base.GetEventLogRecord();
            ELR.Category = eEventLogCategory.Query;
            return (ELR);
        }

        #endregion
    }
}
