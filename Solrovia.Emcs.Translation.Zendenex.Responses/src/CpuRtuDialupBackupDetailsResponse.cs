/*
 * Builds and reads the block-6 upload-database message for an RTU's dial-up backup details. The
 * field constructor concatenates the parts in order and passes them to the base class, and the
 * properties decode them through GetBytes and GetMessageByte. The high-level ID has a variable
 * length: when its first byte, at offset 11, is 0xFF it counts as one byte and every later field
 * sits 8 bytes earlier. So the dial-type, free-lines, phone-number and stay-online readers each
 * shift their offset and fall back to 0, false or an empty string unless DataLength exceeds it.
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
    public sealed class CpuRtuDialupBackupDetailsResponse : CpuUploadDatabaseResponseBase
    {
        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(tags);
        private static string[] tags = { "block", "rtuNumberLow", "rtuNumberHigh", "nipCardNumber", "lineMask", "reportPort", "summaryStatus", "communicationStatus", "masterCode1", "masterCode2", "masterCode3", "highId0", "highId1", "highId2", "highId3", "highId4", "highId5", "highId6", "highId7", "highId8", "dialType", "dialBackNo0", "dialBackNo1", "dialBackNo2", "dialBackNo3", "dialBackNo4", "dialBackNo5", "dialBackNo6", "dialBackNo7", "dialStayOnLineTime" };

        private CpuRtuDialupBackupDetailsResponse(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// A 9-byte highId gives the 30-byte full layout, while a single 0xFF byte gives the short
        /// layout the readers expect. Bit 7 of the card byte is set when the card is not on CPU
        /// port A, and bit 7 of the dial-type byte is set when freeLines is true. Both numbers must
        /// therefore stay within 0–127.
        /// </summary>
        public CpuRtuDialupBackupDetailsResponse(int rtuNumber, int nipCardNumber, bool cpuPortA, LineCardLineMasks lineMask, int reportPort, SystemStates summaryStatus, CommunicationsStates communicationStatus, byte[] masterCode, byte[] highId, int dialType, bool freeLines, string dialBackNumber, int dialStayOnlineTime)
                : base(
                    BytePacker.ByteConcatenate(
                        new byte[] { 6 },
                        rtuNumber > 0 ? BytePacker.GetLittleEndianBytes((UInt16)(rtuNumber - 1)) : new byte[2],
                        new byte[] { cpuPortA ? (byte)nipCardNumber : (byte)(nipCardNumber | 0x80), (byte)lineMask, (byte)reportPort, (byte)summaryStatus, (byte)communicationStatus },
                        masterCode,
                        highId,
                        new[] { freeLines ? (byte)(dialType | 0x80) : (byte)dialType },
                        BcdConverter.ToBytes(dialBackNumber, 8),
                        new[] { (byte)dialStayOnlineTime }
                )
                )
        {

        }
        public CpuRtuDialupBackupDetailsResponse(byte[] data) : base(data)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Adds back the one subtracted when building, so a non-positive input reads back as 1.
        /// </summary>
        public int RtuNumber => this.GetBytes().ToUInt16FromLittleEndian(1) + 1;
        public int NipCardNumber => GetMessageByte(3).GetMaskedData(0x7F);
        public bool CpuPortA => GetMessageByte(3).GetMaskedData(0x80) == 0;

        public LineCardLineMasks LineMask => (LineCardLineMasks)GetMessageByte(4);
        public int ReportPort => GetMessageByte(5);
        public SystemStates SummaryStatus => (SystemStates)GetMessageByte(6);
        public CommunicationsStates CommunicationStatus => (CommunicationsStates)GetMessageByte(7);

        // ReSharper disable once ArrangeThisQualifier
        public byte[] MasterCode
        {
            get
            {
                var value = new byte[3];
                System.Buffer.BlockCopy(this.GetBytes(), 8, value, 0, 3);
                return value;
            }
        }

        /// <summary>
        /// A first high-level ID byte of 0xFF marks the one-byte form, and every offset after it
        /// depends on this test.
        /// </summary>
        public bool ContainsHighLevelId => GetMessageByte(11) != 0xFF;

        // ReSharper disable once ArrangeThisQualifier
        public byte[] HighLevelId
        {
            get
            {
                // Force high Level ID within 1 byte
                var length = 9;
                if (!ContainsHighLevelId)
                    length = 1;

                // Copies 9 bytes from offset 11, or 1 byte in the short form, into a new array.
                var value = new byte[length];
                System.Buffer.BlockCopy(this.GetBytes(), 11, value, 0, length);
                return value;
            }
        }

        public int DialType
        {
            get
            {
                var dialTypeByteOffset = 20; // = 47-8(HighLevelId bytes)-19+0-based array addressing
                if (!ContainsHighLevelId) dialTypeByteOffset -= 8;

                // Reads offset 20 in the full layout and 12 in the short one, and keeps the low
                // seven bits as the dial type.
                return DataLength > dialTypeByteOffset ? GetMessageByte(dialTypeByteOffset).GetMaskedData(0x7F) : 0;
            }
        }

        public bool FreeLines
        {
            get
            {
                var dialTypeByteOffset = 20; // = 47-8(HighLevelId bytes)-19+0-based array addressing
                if (!ContainsHighLevelId) dialTypeByteOffset -= 8;

                // Tests bit 7 of the dial-type byte, and gives false when DataLength does not
                // exceed the offset.
                return DataLength > dialTypeByteOffset && GetMessageByte(dialTypeByteOffset).GetMaskedData(0x80) != 0;
            }
        }

        public string PhoneNumber
        {
            get
            {
                var offset = 21; // = 47-8(HighLevelId bytes)-19+1+0-based array addressing
                if (!ContainsHighLevelId) offset -= 8;

                // Requires DataLength above offset plus 8, one byte past the BCD field. In the
                // full layout that is more than 29, so a DataLength of exactly 29 returns an empty
                // string.
                return DataLength > (offset + 8) ? BcdConverter.ToStringValue(GetBytes(), offset, 8) : string.Empty;
            }
        }

        public int StayOnlineTime
        {
            get
            {
                var stayOnlineTimeOffset = 29;
                if (!ContainsHighLevelId) stayOnlineTimeOffset -= 8;

                // Reads the last byte, at offset 29 in the full layout and 21 in the short one,
                // and gives 0 unless DataLength exceeds that offset.
                return DataLength > stayOnlineTimeOffset ? GetMessageByte(stayOnlineTimeOffset) : 0;
            }
        }
    }
}
