using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    ///     Base class for all NIP database upload messages.
    /// </summary>
    [Serializable]
    public class NipUploadDatabaseResponseBase : ZendenexMessageBase
    {
        /// <summary>
        /// Byte 0 packs line and segment information and byte 1 is the block code, so the tags
        /// follow that order.
        /// </summary>
        private static readonly string[] tags = new[] { "line", "block" };

        /// <inheritdoc />
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        ///     Construct instance
        /// </summary>
        /// <param name="messageData">RCOMMAND message data.</param>
        public NipUploadDatabaseResponseBase(byte[] messageData) : base(messageData) { }

        /// <summary>
        ///     Construct instance.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected NipUploadDatabaseResponseBase(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        /// <inheritdoc />
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.NipUploadDatabaseResponse; }
        }

        /// <summary>
        ///     NIP line.
        /// </summary>
        /// <remarks>
        ///     The NIP line.
        /// </remarks>
        public int Line
        {
            // Bits 0 to 2 of byte 0 carry the line, so only eight lines can be told apart.
            get { return BytePacker.GetMaskedData(GetMessageByte(0), 0x07); }
        }

        /// <summary>
        ///     Segment of NIP line.
        /// </summary>
        public int Segment
        {
            // Bits 4 to 7 of byte 0 carry the segment. They share the byte with the line and the
            // last-segment flag.
            get { return BytePacker.GetMaskedData(GetMessageByte(0), 0xF0); }
        }

        /// <summary>
        ///     Is this the last segment?
        /// </summary>
        public bool LastSegment
        {
            // A clear bit 3 marks the final segment, and a set bit 3 means more segments follow.
            get { return BytePacker.GetMaskedData(GetMessageByte(0), 0x08) == 0; }
        }

        /// <summary>
        ///     Block specific to the response.
        /// </summary>
        public LineCardDatabaseBlock Block
        {
            get { return GetMessageByte<LineCardDatabaseBlock>(1); }
        }

        /// <summary>
        ///     Checks the block type from the data.
        /// </summary>
        /// <param name="data">Data to check </param>
        /// <returns>Returns the required type.</returns>
        public static Type GetResponseType(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // Two bytes are needed because the block code sits in the second byte.
            if (data.Length < 2)
                throw new ArgumentOutOfRangeException("data");

            // The block is read from byte 1, unlike the CCU responses, because byte 0 holds the
            // line and segment bits.
            var blockSentCode = (LineCardDatabaseBlock)data[1];

            switch (blockSentCode)
            {
                case LineCardDatabaseBlock.NipTransferAccountToCpu:
                    return typeof(NipUploadAccountsToCpuResponse);
                case LineCardDatabaseBlock.NipTransferAccountToGms:
                    return typeof(NipUploadAccountsToGmsResponse);
                case LineCardDatabaseBlock.NipActivateAccount:
                    return typeof(NipActivateAccountResponse);
                case LineCardDatabaseBlock.NipInhibitAccount:
                    return typeof(NipDeactivateAccountResponse);
                case LineCardDatabaseBlock.NipListActiveRtus:
                    return typeof(NipListActiveRtusWithGraphicStatusResponse);
                default:
                    // Unrecognised blocks still map to this base type, so Line, Segment and Block
                    // remain readable.
                    return typeof(NipUploadDatabaseResponseBase);
            }
        }

        /// <inheritdoc />
        public override string ToDebugString()
        {
            // GetType() gives the runtime type, so subclasses report their own name here.
            return base.GetType().Name + ", Block : " + this.Block.ToString();
        }
    }
}
