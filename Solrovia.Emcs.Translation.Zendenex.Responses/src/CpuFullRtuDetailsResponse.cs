/*
 * Builds and reads the block-7 upload-database message that carries a CPU's full RTU details, one
 * byte per entry in the tag list. The field constructor packs each value at a fixed offset through
 * BytePacker and BcdConverter, and the byte-array constructor accepts a received message. Both
 * pass the bytes to the base class, and the properties decode those same offsets through GetBytes
 * and GetMessageByte. Some bytes carry two values: bit 7 of each card byte is the port flag, and
 * bit 7 of the dial-type byte holds bit 16 of the dial timer.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Events;

    [Serializable]
    public sealed class CpuFullRtuDetailsResponse : CpuUploadDatabaseResponseBase
    {
        /// <summary>
        /// Wraps the shared static array without copying it; the 41 names label message bytes in
        /// order, so the four system-timer bytes end with one tagged blank.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(tags);
        private static string[] tags = { "block", "rtuNumberLow", "rtuNumberHigh", "sysTimerLow", "sysTimerMiddle", "sysTimerHigh", "blank", "nipCardNumber", "backupCardNumber", "pstnCardNumber", "lineMask", "reportPort", "summaryStatus", "communicationStatus", "activeStatus", "masterCode1", "masterCode2", "masterCode3", "highId0", "highId1", "highId2", "highId3", "highId4", "highId5", "highId6", "highId7", "highId8", "dialType", "dialTimerLow", "dialTimerHigh", "dialBackNo0", "dialBackNo1", "dialBackNo2", "dialBackNo3", "dialBackNo4", "dialBackNo5", "dialBackNo6", "dialBackNo7", "dialStayOnLineTime", "forwardLinkLow", "forwardLinkHigh" };

        private CpuFullRtuDetailsResponse(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Argument order fixes every offset the properties read, so masterCode must be 3 bytes and
        /// highId 9 bytes. Card numbers must stay within 0–127, since bit 7 is set when a card is
        /// not on CPU port A. The RTU number is stored one lower, so 5 becomes 0x04,0x00, while 0
        /// or less becomes two zero bytes that RtuNumber reads back as 1. A dial timer of 0x11234
        /// sets bit 7 of the dial-type byte and stores 0x34,0x12 at offsets 28–29.
        /// </summary>
        public CpuFullRtuDetailsResponse(int rtuNumber, int systemTimer, int nipCardNumber, bool nipCardOnCpuPortA, int backupCardNumber, bool backupCardOnCpuPortA, int pstnCardNumber, bool pstnCardOnCpuPortA, LineCardLineMasks lineMask, int reportPort, SystemStates summaryStatus, CommunicationsStates communicationStatus, ActiveStates activeStatus, byte[] masterCode, byte[] highId, int dialType, int dialTimer, string dialBackNumber, int dialStayOnlineTime, int forwardLink)
                : base(
                    BytePacker.ByteConcatenate(
                        new byte[] { 7 },
                        rtuNumber > 0 ? BytePacker.GetLittleEndianBytes((UInt16)(rtuNumber - 1)) : new byte[2],
                        BytePacker.GetLittleEndianBytes((UInt32)systemTimer),
                        new[] { nipCardOnCpuPortA ? (byte)nipCardNumber : (byte)(nipCardNumber | 0x80), backupCardOnCpuPortA ? (byte)backupCardNumber : (byte)(backupCardNumber | 0x80), pstnCardOnCpuPortA ? (byte)pstnCardNumber : (byte)(pstnCardNumber | 0x80), (byte)lineMask, (byte)reportPort, (byte)summaryStatus, (byte)communicationStatus, (byte)activeStatus },
                        masterCode,
                        highId,
                        new[] { 0 == (dialTimer & 0x10000) ? (byte)dialType : (byte)(dialType | 0x80) },
                        BytePacker.GetLittleEndianBytes((UInt16)(dialTimer & 0xffff)),
                        BcdConverter.ToBytes(dialBackNumber, 8),
                        new[] { (byte)dialStayOnlineTime },
                        BytePacker.GetLittleEndianBytes((UInt16)forwardLink)
                )
                )
        {

        }

        /// <summary>
        /// Makes no length check of its own; the properties read fixed offsets up to 40.
        /// </summary>
        public CpuFullRtuDetailsResponse(byte[] data) : base(data)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Rejects a null info before the base writes its state; this class adds no fields of
            // its own to serialize.
            if (info == null) throw new ArgumentNullException(nameof(info));
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Adds back the one subtracted when building, so stored 0x04,0x00 gives 5.
        /// </summary>
        public int RtuNumber => GetBytes().ToUInt16FromLittleEndian(1) + 1;
        /// <summary>
        /// Four little-endian bytes from offset 3; a stored value above int.MaxValue comes back
        /// negative after the cast.
        /// </summary>
        public int SystemTimer => (int)this.GetBytes().ToUInt32FromLittleEndian(3);
        /// <summary>
        /// The low seven bits are the card number, and the next property tests bit 7, where a clear
        /// bit means port A.
        /// </summary>
        public int NipCardNumber => GetMessageByte(7).GetMaskedData(0x7F);
        public bool NipCardOnCpuPortA => GetMessageByte(7).GetMaskedData(0x80) == 0;
        public int BackupCardNumber => GetMessageByte(8).GetMaskedData(0x7F);
        public bool BackupCardOnCpuPortA => GetMessageByte(8).GetMaskedData(0x80) == 0;
        public int PstnCardNumber => GetMessageByte(9).GetMaskedData(0x7F);
        public bool PstnCardOnCpuPortA => GetMessageByte(9).GetMaskedData(0x80) == 0;

        public LineCardLineMasks LineMask => (LineCardLineMasks)GetMessageByte(10);
        public int ReportPort => GetMessageByte(11);
        public SystemStates SummaryStatus => (SystemStates)GetMessageByte(12);
        public CommunicationsStates CommunicationStatus => (CommunicationsStates)GetMessageByte(13);
        public ActiveStates ActiveStatus => (ActiveStates)GetMessageByte(14);

        // ReSharper disable once ArrangeThisQualifier
        public byte[] MasterCode
        {
            // Returns a fresh 3-byte copy from offset 15, so changing the result leaves the
            // message untouched.
            get
            {
                var value = new byte[3];
                System.Buffer.BlockCopy(this.GetBytes(), 15, value, 0, 3);
                return value;
            }
        }

        // ReSharper disable once ArrangeThisQualifier
        public byte[] HighLevelId
        {
            get
            {
                var value = new byte[9];
                System.Buffer.BlockCopy(this.GetBytes(), 18, value, 0, 9);
                return value;
            }
        }

        public int DialType => GetMessageByte(27).GetMaskedData(0x7F);
        /// <summary>
        /// Places the flag bit of byte 27 above byte 29 (high) and byte 28 (low); with the flag
        /// clear, 0x34 and 0x12 give 0x1234, which is 4660.
        /// </summary>
        public int DialTimer => (((GetMessageByte(27).GetMaskedData(0x80) << 8) + GetMessageByte(29)) << 8) + GetMessageByte(28);
        public string PhoneNumber => BcdConverter.ToStringValue(GetBytes(), 30, 8);
        public int StayOnlineTime => GetMessageByte(38);
        /// <summary>
        /// Two little-endian bytes at offsets 39–40, the last field of the layout.
        /// </summary>
        public int ForwardLink => GetBytes().ToUInt16FromLittleEndian(39);
    }
}
