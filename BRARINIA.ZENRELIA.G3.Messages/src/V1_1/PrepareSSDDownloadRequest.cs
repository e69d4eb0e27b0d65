/*
 * Announces an SSD download to a control unit with message id 1214. It carries the memory type
 * from SSDMessage and a 16-bit count of data messages. The count is appended after the base fields
 * when writing, read back from the same place, and printed into the text line.
 */
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class PrepareSSDDownloadRequest : SSDMessage
    {
        private UInt16 _CalculatedNumberOfMessages;
        public UInt16 CalculatedNumberOfMessages
        {
            get { return _CalculatedNumberOfMessages; }
        }

        public PrepareSSDDownloadRequest() : base(1214, 0, Types.eMemoryType.MaxMemoryType)
        {
            _CalculatedNumberOfMessages = 0;
        }

        public PrepareSSDDownloadRequest(byte theControlUnit, Types.eMemoryType theSSDMemory, UInt16 theCalculatedNumberOfMessages)
            : base(1214, theControlUnit, theSSDMemory)
        {
            _CalculatedNumberOfMessages = theCalculatedNumberOfMessages;
        }

        public PrepareSSDDownloadRequest(Common.Tools.ByteArrayReader D)
            : base(D)
        {
            // The count word follows the memory byte that SSDMessage reads.
            _CalculatedNumberOfMessages = D.NextWord();
        }

        protected override void Put(Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextWord = _CalculatedNumberOfMessages;
        }


        public override string EventDescription
        {
            get
            {
                return string.Format(ControlUnitTexts.EBLG3.Texts.PrepareSSDDownloadEventPattern, this.ControlUnit);
            }
        }

        protected override string BuildString()
        {
            string m = base.BuildString();

            // The count is written at column 26 as five zero-padded digits, e.g. 42 gives "00042",
            // and the largest value, 65535, fills all five.
            ZENRELIA.Messages.BuildStringHelper.Overwrite(ref m, 26, "{0:00000}", this.CalculatedNumberOfMessages);
            ZENRELIA.Messages.BuildStringHelper.SetEvent(ref m, "SSD PREPARE");

            return m;
        }
    }
}
