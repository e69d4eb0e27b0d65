/*
 * Base for SSD messages that belong to a numbered block. It appends a 16-bit block id after the
 * SSDMessage fields when writing, reads it from the same place, and prints it into the text line.
 * Subclasses choose the message id.
 */
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class SSDBlockMessage : SSDMessage
    {
        private UInt16 _BlockId;
        public UInt16 BlockId
        {
            get { return _BlockId; }
            set { _BlockId = value; }
        }

        /// <summary>
        /// Defaults to control unit 0, MaxMemoryType and block 0.
        /// </summary>
        public SSDBlockMessage(UInt16 theMessageId) : base(theMessageId, 0, Types.eMemoryType.MaxMemoryType)
        {
            _BlockId = 0;
        }

        public SSDBlockMessage(UInt16 theMessageId, byte theControlUnit, Types.eMemoryType theSSDMemory,
            UInt16 theBlockId)
            : base(theMessageId, theControlUnit, theSSDMemory)
        {
            _BlockId = theBlockId;
        }

        public SSDBlockMessage(Common.Tools.ByteArrayReader theData)
            : base(theData)
        {
            _BlockId = theData.NextWord();
        }

        protected override void Put(Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextWord = _BlockId;
        }

        protected override string BuildString()
        {
            string m = base.BuildString();

            // Block id at column 40 as five zero-padded digits, e.g. block 7 gives "00007".
            ZENRELIA.Messages.BuildStringHelper.Overwrite(ref m, 40, "{0:00000}", this._BlockId);

            return m;
        }
    }
}
