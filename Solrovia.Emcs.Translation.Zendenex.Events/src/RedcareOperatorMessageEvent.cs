namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Encoding;

    /// <summary>
    /// Encoding and decoding of a SOLROVIA RedCARE message for GMS, see RedCARE developer's guide for details.
    /// </summary>
	[Serializable]
	public sealed class RedcareOperatorMessageEvent : ThirdPartyPanelEvent
	{
        private RedcareOperatorMessageEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the RedcareOperatorMessageEvent class
		/// by copying a set of bytes.
		/// </summary>
		/// <param name="messageData">Array of bytes where bytes 1-30 comprise a
		/// RedCARE operator message.</param>
		public RedcareOperatorMessageEvent(byte[] messageData) : base(messageData)
		{}

        /// <summary>
        /// Builds the body as the two data link bytes, the little-endian year, month, day, hour and
        /// minute, a little-endian sequence number, a 'Y' or 'N' final flag, a length byte of at
        /// most 120, then the ASCII text. A null text throws here.
        /// </summary>
        public RedcareOperatorMessageEvent(DateTime time, uint commandSequenceNumber, bool final, string text)
            : base(ThirdPartyPanelEventTypeAndEncoding.Alarm, SolroviaNetworkType.RedCareProcessControl, BytePacker.ByteConcatenate(new byte[][] {
                new byte[] {
                0x00, //Data link address, must be 0x00
                0x17, //Data link function code, must be 0x17
                (byte)(time.Year & 0xFF),
                (byte)((time.Year & 0xFF00) >> 8),
                (byte)time.Month,
                (byte)time.Day,
                (byte)time.Hour,
                (byte)time.Minute,
                (byte)(commandSequenceNumber & 0x000000ff),
                (byte)((commandSequenceNumber & 0x0000ff00) >> 8),
                (byte)((commandSequenceNumber & 0x00ff0000) >> 16),
                (byte)((commandSequenceNumber & 0xff000000) >> 24),
                (byte)(final ? 'Y' : 'N'),
                (byte)(text.Length > 120 ? 120 : text.Length) },
                System.Text.Encoding.ASCII.GetBytes(text.Length > 120 ? text.Substring(0, 120) : text)      //Free form text
                }))
        {}

        public DateTime Time
        {
            get
            {
                // The getters read each field two positions later than its index in the array the
                // constructor builds, so the year's low byte is at 4 and its high byte at 5. Bytes
                // 0xD0 and 0x07 give 0x07D0.
                Int32 year = (GetMessageByte(5) << 8) + GetMessageByte(4);
                Int32 month = GetMessageByte(6);
                Int32 day = GetMessageByte(7);
                Int32 hour = GetMessageByte(8);
                Int32 minute = GetMessageByte(9);

                // Seconds are always zero and the kind is unspecified. A zero or out-of-range
                // month, day, hour or minute makes the DateTime constructor throw.
                return (new DateTime(year, month, day, hour, minute, 0));
            }
        }
 
        /// <summary>
        /// Gets the command sequence number. Sequences at 0 (alarms and notifications).
        /// </summary>
        /// <value>
        /// The command sequence number.
        /// </value>
        public UInt32 CommandSequenceNumber
        {
            get
            {
                // Little-endian: bytes 0x04, 0x03, 0x02 and 0x01 at offsets 10 to 13 give
                // 0x01020304.
                return (UInt32)(((UInt32)GetMessageByte(13) << 24) + ((UInt32)GetMessageByte(12) << 16) +
                                ((UInt32)GetMessageByte(11) << 8) + GetMessageByte(10));
            }
        }

        public Boolean Final
        {
            get
            {
                // Only 'N' means not final; 'Y', zero or any other byte reads as true.
                if (GetMessageByte(14) == 'N')
                    return false;

                return true;
            }
        }

        public String Text
        {
            get
            {
                byte[] txt = GetBytes();
                // Reads as many bytes as message byte 15 counts, from index 16 of the raw bytes. A
                // count past the end of the array throws.
                return System.Text.Encoding.ASCII.GetString(txt, 16, GetMessageByte(15));
            }
        }
        #endregion constructors
    }
}
