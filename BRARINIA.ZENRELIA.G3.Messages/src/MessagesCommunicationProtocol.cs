/*
 * Defines small protocol and housekeeping message types: a ping, a port stop, raw data, framing,
 * CRC and no-reply faults, setting the time, time-channel block notices and alert-annunciation
 * requests. Every parameterless constructor passes a fixed event code to Message or
 * ControlUnitMessage, and each type overrides only what differs: EventDescription for display
 * text, BuildString for the event word of the string form, and, for SetTimeCommandMessage, Put
 * plus a ByteArrayReader constructor for payload bytes. Reader constructors let the base consume
 * the header first and then read the rest. Several fault and diagnostic types report
 * IsLoggedByFireAlarm as false.
 */
using System;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    /// Ping message with no payload; its string form carries the PING event word, and it produces
    /// no event log record.
    /// </summary>
    public
        class Poll :
        Message
    {
        public Poll()
            : base(0)
        {
        }

        public override string EventDescription
        {
            get
            {
                return ResManager.Win128String_POLL;
            }
        }

        protected override string BuildString()
        {
            string res = base.BuildString();
            // The helper takes res by ref and leaves the string with the event field set to PING
            // in it, so the base text must be built first.
            G3.Messages.V1_1.BuildStringHelper.SetEvent(ref res, "PING");
            return res;
        }

        public override EventLogRecord GetEventLogRecord()
        {
            // Returns null rather than a record, so any caller of GetEventLogRecord has to handle
            // a null result for a poll.
            return null;
        }

        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Uses event code 255 and does not override EventDescription, so its description comes from
    /// the base class.
    /// </summary>
    public
        class StopPort :
        Message
    {
        // constructors

        public StopPort()
            : base(255)
        {
        }
        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Keeps the payload bytes that follow the header undecoded, so they can be shown in hex in the
    /// description.
    /// </summary>
    public
        class DataMessage :
        Message
    {
        // members

        protected byte[] Data;

        public DataMessage()
            : base(0)
        {
            Data = new byte[0];
        }

        public DataMessage(ByteArrayReader theData)
            : base(theData)
        {
            // base(theData) has already consumed the header, so Remaining is exactly the payload
            // size; the loop then drains the reader, and an empty payload gives a zero-length
            // array.
            Data = new byte[theData.Remaining];

            int index = 0;

            while (theData.Remaining > 0) Data[index++] = theData.NextByte();
        }

        public override string EventDescription
        {
            get
            {
                // Example: ExtendedId 7 gives "Id: 0007 " plus the data text, then each byte as
                // two hex digits and a space, so 0x0A adds "0A ". Output stops at the smaller of
                // the array length and Length, so neither bound is overrun.
                string s = String.Format("Id: {0:0000} {1}", this.ExtendedId, ResManager.Win128String_DATA);

                for (int i = 0; i < Math.Min(this.Data.Length, this.Length); i++)
                    s += String.Format("{0:X2} ", this.Data[i]);

                return s;
            }
        }
        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    public
        class OddLengthMessage :
        Message
    {
        // constructors

        public OddLengthMessage()
            : base(255)
        {
        }

        public override string EventDescription
        {
            get
            {
                return ResManager.Win128String_ODDLENGTHMESSAGE;
            }
        }
        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    public
        class CommunicationFault :
        Message
    {
        // constructors

        public CommunicationFault()
            : base(255)
        {
        }

        public override string EventDescription
        {
            get
            {
                // Unlike the neighbouring types, this text is a literal and is not taken from
                // ResManager.
                return "Communication fault";
            }
        }
        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    public
        class NoReplyMessage :
        Message
    {
        // constructors

        public NoReplyMessage()
            : base(0)
        {
        }
        public override string EventDescription
        {
            get
            {
                return ResManager.Win128String_NOREPLY;
            }
        }
        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    #region SetTimeCommandMessage

    /// <summary>
    /// Carries seven payload bytes after the header: year minus 2000, month, day, weekday from 1
    /// (Monday) to 7 (Sunday), hour, minute and second.
    /// </summary>
    public
        class SetTimeCommandMessage :
        Message
    {
        // members

        private DateTime _Time;

        // properties

        public DateTime Time
        {
            get
            {
                return _Time;
            }
            set
            {
                _Time = value;
            }
        }

        // constructors

        public SetTimeCommandMessage()
            : base(1015)
        {
            // Without an argument, the message carries the local clock time at construction.
            _Time = DateTime.Now;
        }

        public SetTimeCommandMessage(DateTime theTime)
            : base(1015)
        {
            _Time = theTime;
        }

        public SetTimeCommandMessage(ByteArrayReader D)
            : base(D)
        {

            // The year is one byte offset from 2000, so it can only be 2000 to 2255. The weekday
            // byte is read and dropped, because DateTime derives the weekday from the date.
            int year = 2000 + D.NextByte();
            int month = D.NextByte();

            int day = D.NextByte();
            D.NextByte(); // day of the week ;
            int hour = D.NextByte();

            int minute = D.NextByte();
            int second = D.NextByte();
            // A zero month or day would make DateTime throw, so both are forced to 1 together;
            // month 3 with day 0 therefore becomes January 1, not March 1.
            if (month == 0 || day == 0)
            {
                month = 1; day = 1;
            }

            // Any other out-of-range field, such as month 13 or hour 24, throws in the DateTime
            // constructor; the catch substitutes a fixed time instead of failing the whole parse.
            try
            {
                _Time = new DateTime(year, month, day, hour, minute, second);
            }
            catch
            {
                _Time = new DateTime(2001, 1, 1, 1, 1, 1);
            }
        }

        /// <summary>
        /// Maps DayOfWeek, where Sunday is 0, to a Monday-first numbering from 1 to 7; Sunday
        /// therefore becomes 7.
        /// </summary>
        private byte ToEBL128DayOfWeek(DayOfWeek D)
        {
            switch (D)
            {
                case DayOfWeek.Monday:
                    return (byte)1;
                case DayOfWeek.Tuesday:
                    return (byte)2;
                case DayOfWeek.Wednesday:
                    return (byte)3;
                case DayOfWeek.Thursday:
                    return (byte)4;
                case DayOfWeek.Friday:
                    return (byte)5;
                case DayOfWeek.Saturday:
                    return (byte)6;
                case DayOfWeek.Sunday:
                    return (byte)7;
            }
            return (byte)6; // we know that 01 jan 2000 was a saturday.. and if something goes wrong we'll return 6 (saturday).
        }

        /// <summary>
        /// Writes after the base header in the same order the reader constructor consumes,
        /// including the weekday the reader skips. The year is reduced by 2000 and cast to a byte,
        /// so only years 2000 to 2255 round-trip.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextByte = (byte)(this._Time.Year - 2000);
            B.NextByte = (byte)this._Time.Month;
            B.NextByte = (byte)this._Time.Day;
            B.NextByte = ToEBL128DayOfWeek(_Time.DayOfWeek);
            B.NextByte = (byte)this._Time.Hour;
            B.NextByte = (byte)this._Time.Minute;
            B.NextByte = (byte)this._Time.Second;
        }

        public override string EventDescription
        {
            get
            {
                return Latest.Texts.SetTimeCommEventString;
            }

        }
    }

    #endregion

    public
        class CRC16FaultMessage :
        Message
    {
        /// <summary>
        /// Holds a copy of the checked bytes together with the computed and received CRC values so
        /// the description can show all three.
        /// </summary>
        protected byte[] Data;

        private ushort ComputedCRC;

        private ushort ReceivedCRC;

        /// <summary>
        /// The empty array and zero CRCs keep EventDescription usable: it then shows both CRCs as 0
        /// and no data bytes.
        /// </summary>
        public CRC16FaultMessage()
            : base(0)
        {
            ComputedCRC = 0;

            ReceivedCRC = 0;

            Data = new byte[0];
        }

        public CRC16FaultMessage(byte[] theData, ushort theComputedCRC, ushort theReceivedCRC)
            : base(0)
        {
            ComputedCRC = theComputedCRC;

            ReceivedCRC = theReceivedCRC;

            // Copying means later changes to the caller's array do not alter this message; a null
            // theData throws when Length is read.
            Data = new byte[theData.Length];

            theData.CopyTo(Data, 0);
        }

        // properties

        public override string EventDescription
        {
            get
            {
                string s = "";
                for (int i = 0; i < this.Data.Length; i++)
                    s += String.Format(ResManager.Win128String_0000, Data[i]);
                // Each byte is formatted through the Win128String_0000 resource and appended; both
                // CRCs are printed as decimal numbers.
                return ResManager.Win128String_COMPUTEDCRC16
                    + ComputedCRC.ToString()
                    + ResManager.Win128String_RECEIVEDCRC16
                    + ReceivedCRC.ToString()
                    + ResManager.Win128String_DATA1 + s;
            }
        }
        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }

    #region SomethingBlocked/UnBlockedByTimeChannelMessage

    /// <summary>
    /// Block and unblock notices carry only the control unit held by ControlUnitMessage and differ
    /// only in event code and text.
    /// </summary>
    public
        class SomethingBlockedByTimeChannelMessage :
        ControlUnitMessage
    {
        public SomethingBlockedByTimeChannelMessage()
            : base(
                1060,
                0)
        {
        }

        public SomethingBlockedByTimeChannelMessage(byte theControlUnit)
            : base(
                1060,
                theControlUnit)
        {
        }

        public SomethingBlockedByTimeChannelMessage(ByteArrayReader theData)
            : base(theData)
        {
        }

        public override string EventDescription
        {
            get
            {
                // The pattern receives the control unit as argument 0.
                return string.Format(Latest.Texts.SomethingBlockedByTCPattern,
                    this.ControlUnit);

            }
        }
    }

    public
        class SomethingUnBlockedByTimeChannelMessage :
        ControlUnitMessage
    {
        public SomethingUnBlockedByTimeChannelMessage()
            : base(
                1061,
                0)
        {
        }

        public SomethingUnBlockedByTimeChannelMessage(byte theControlUnit)
            : base(
                1061,
                theControlUnit)
        {
        }

        public SomethingUnBlockedByTimeChannelMessage(ByteArrayReader theData)
            : base(theData)
        {
        }

        public override string EventDescription
        {
            get
            {
                return string.Format(Latest.Texts.SomethingUnBlockedByTCPattern,
                    this.ControlUnit);

            }
        }
    }
    #endregion

    /// <summary>
    /// The alert-annunciation types use the four-argument base constructor when origin, timestamp
    /// and sync flag are known, and the reader constructor when parsing; none of them adds payload
    /// fields.
    /// </summary>
    public class DisableAlertAnnunciationRequest : Message
    {
        public DisableAlertAnnunciationRequest()
            : base(1178)
        {
        }
        public DisableAlertAnnunciationRequest(
            byte origin,
            DateTime dt,
            bool isSyncMessage) : base(origin, 1178, dt, isSyncMessage)
        {
        }


        public DisableAlertAnnunciationRequest(ByteArrayReader D) : base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                // string.Format with no arguments returns the pattern as it is, apart from turning
                // doubled braces into single ones.
                return string.Format(Latest.Texts.DisableAlertAnnunciationCommandString);
            }
        }

        protected override string BuildString()
        {
            string res = base.BuildString();
            G3.Messages.V1_1.BuildStringHelper.SetEvent(ref res, "ALERT ANN DISABLED");
            return res;
        }
    }

    public class EnableAlertAnnunciationRequest : Message
    {
        public EnableAlertAnnunciationRequest()
            : base(1179)
        {
        }

        public EnableAlertAnnunciationRequest(
            byte origin,
            DateTime dt,
            bool isSyncMessage) : base(origin, 1179, dt, isSyncMessage)
        {
        }
        public EnableAlertAnnunciationRequest(ByteArrayReader D) : base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                return string.Format(Latest.Texts.ReenableAlertAnnunciationCommandString);
            }
        }

        protected override string BuildString()
        {
            string res = base.BuildString();
            G3.Messages.V1_1.BuildStringHelper.SetEvent(ref res, "ALERT ANN ENABLED");
            return res;
        }
    }

    public class AlertAnnunciationDisabledFeedbackEvent : Message
    {
        public AlertAnnunciationDisabledFeedbackEvent() : base(1172)
        {
        }

        public AlertAnnunciationDisabledFeedbackEvent(
           byte origin,
           DateTime dt,
           bool isSyncMessage) : base(origin, 1172, dt, isSyncMessage)
        {
        }

        public AlertAnnunciationDisabledFeedbackEvent(ByteArrayReader D) : base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                // OriginString is supplied by the base and is inserted as argument 0.
                return string.Format("Disable Alert Annunciation feedback from {0}",
                this.OriginString);
            }
        }
    }
}
