namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Encoding;

    /**
     * This event is an abstract base class for communication alarm sets and resets
     * and is not intended for direct use.
     */
    [Serializable]
    public abstract class CommunicationsAlarmEvent : ZendenexEvent
    {
        /// <summary>
        /// The tag order follows the bytes read by NetworkType (0), AlarmType (1) and LineNumber
        /// (2).
        /// </summary>
        private static readonly string[] tags = new string[] { "networkType", "alarmType", "lineNumber" };
        /// <summary>
        /// A new read-only wrapper on each call keeps callers from changing the shared static
        /// array.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// Every constructor lays out the network type, the alarm type and the line byte, then a
        /// Timestamp built with local set to false and a DateStamp of the same time. The
        /// three-argument form writes 0 to the line byte, so LineNumber and CpuPort both read 0.
        /// </summary>
        protected CommunicationsAlarmEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #region Constructors
        /**
         * Constructor for creating a communications alarm event from an array of bytes.
         */
        protected CommunicationsAlarmEvent(Byte[] messageData) : base(messageData) { }

        /**
         * Constructor for creating a communications alarm event when line number is not
         * specified. This constructor requires the network on which the alarm occurred,
         * the alarm type, and the time of the alarm.
         */
        protected CommunicationsAlarmEvent(SolroviaNetworkType networkType, CommunicationAlarmType alarmType, DateTime time) : base(BytePacker.ByteConcatenate(new byte[][] {
                new byte[] {(byte)networkType,
                            (byte)alarmType,
                            0},                       //Line number not specified
                new Timestamp(time, /*local*/ false).GetBytes(),
                new DateStamp(time).GetBytes()
            })) { }

        /**
         * Constructor for creating a communications alarm event when the network is RS232
         * or RS485. This constructor requires the network on which the alarm occurred,
         * the alarm type, the line number, and the time of the alarm.
         */
        protected CommunicationsAlarmEvent(SolroviaNetworkType networkType, CommunicationAlarmType alarmType, Byte lineNumber, DateTime time) : base(BytePacker.ByteConcatenate(new byte[][] {
                new byte[] {(byte)networkType,
                            (byte)alarmType,
                            lineNumber},
                new Timestamp(time, /*local*/ false).GetBytes(),
                new DateStamp(time).GetBytes()
            })) { }

        /**
         * Constructor for creating a communications alarm event to specify either the
         * CCU port or SCU port (i.e. when the line number specifies the type of
         * network port). This constructor requires the network on which the alarm
         * occurred, the alarm type, the line number, the CPU port number, and the
         * time of the alarm.
         */
        protected CommunicationsAlarmEvent(SolroviaNetworkType networkType, CommunicationAlarmType alarmType, Byte lineNumber, Byte cpuPort, DateTime time) : base(BytePacker.ByteConcatenate(new byte[][] {
                new byte[] {(byte)networkType,
                            (byte)alarmType,
                            BytePacker.SetUpperNibble(
                                BytePacker.SetLowerNibble((byte)0, lineNumber),      //Lower nibble
                                cpuPort                                              //Upper nibble
                            )},
                new Timestamp(time, /*local*/ false).GetBytes(),
                new DateStamp(time).GetBytes()
            })) { }
        #endregion constructors

        /**
         * Gets the network on which the alarm occurred.
         */
        [KeyProperty]
        public SolroviaNetworkType NetworkType { get { return (SolroviaNetworkType)GetMessageByte(0); } }

        /**
         * Gets the communications alarm type.
         */
        [KeyProperty]
        public CommunicationAlarmType AlarmType { get { return (CommunicationAlarmType)GetMessageByte(1); } }

        /**
         * Gets the line number of the communications line involved in this event.
         *
         * A 0 is returned if line number was not specified.  Otherwise, if applicable, 
         * a value between 0 and 15 will be returned.
         *
         * CAUTION: This value may mean SCU port number instead of line number, depending
         * on whether alarm type was RTU in XOFF State (relay event) or Connect CCU.
         */
        public Byte LineNumber
        {
            get
            {
                if (AlarmType == CommunicationAlarmType.RtuInXoffState ||
                    AlarmType == CommunicationAlarmType.ConnectCcu)
                    return BytePacker.GetLowerNibble(GetMessageByte(2));
                else
                    return GetMessageByte(2);
            }
        }

        /**
         * Gets the CPU port if one is specified (a 4-bit number possibly between 1 and 15).
         *
         * The return value will be 0 if no port number was specified (line number was).
         */
        public Byte CpuPort { get { return BytePacker.GetUpperNibble(GetMessageByte(2)); } }

        public override String ToDebugString()
        {
            // The order here is alarm type, network type, then line, not the byte order, and
            // nothing separates it from the base string.
            String str = base.ToDebugString() + this.AlarmType.ToString() + ", " + this.NetworkType.ToString() + ", " + this.LineNumber.ToString();
            return str;
        }
    }
}
