/*
 * A ControlUnitDownloader variant that reports a message length of 64 and a block counter size of
 * 16. It builds its data messages as LargeSSDDataMessage, numbered in 16-byte units. Both
 * constructors pass everything unchanged to the matching ControlUnitDownloader constructor, so
 * reply validation and all other messages are inherited.
 */
using System.Windows.Forms;
using Log = log4net;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages.V3_0;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using Debug = BRARINIA.ZENRELIA.Debug;

namespace BRARINIA.ZENRELIA
{
    public class FastControlUnitDownloader : ControlUnitDownloader
    {
        /// <summary>
        /// Replaces the base message length with 64. The inherited block-number rule would divide
        /// by this value, but this class's CreateDataMessage divides by BlockCounterSize instead.
        /// </summary>
        protected override int MessageLength { get { return 64; } }

        /// <summary>
        /// Bytes counted per block number; if messages start 64 bytes apart, consecutive block
        /// numbers differ by 4.
        /// </summary>
        protected override int BlockCounterSize { get { return 16; } }

        /// <summary>
        /// Has no document, so the control unit type check is skipped during validation.
        /// </summary>
        public FastControlUnitDownloader(
            Control FeedbackControl,
            IProtocol port,
            byte[] theData,
            ControlUnit theControlUnit,
            eMemoryType theMemoryType,
            int theSleepTimeBeforePrepareMessage,
            int thePrepareTimeout,
            int theGoSleepTimeout,
            int theSystemInformationTimeout,
            int theSleepTimeBetweenMessages,
            int theNumberOfLoopUnits)
            : base(FeedbackControl,
                    port,
                    theData,
                    theControlUnit,
                    theMemoryType,
                    theSleepTimeBeforePrepareMessage,
                    thePrepareTimeout,
                    theGoSleepTimeout,
                    theSystemInformationTimeout,
                    theSleepTimeBetweenMessages,
                    theNumberOfLoopUnits)
        {
        }

        /// <summary>
        /// Takes a document, so ValidateInformationReply also compares the control unit type.
        /// </summary>
        public FastControlUnitDownloader(
            Control FeedbackControl,
            BRARINIA.ZENRELIA.Data.IDocument document,
            IProtocol port,
            byte[] theData,
            ControlUnit theControlUnit,
            eMemoryType theMemoryType,
            int theSleepTimeBeforePrepareMessage,
            int thePrepareTimeout,
            int theGoSleepTimeout,
            int theSystemInformationTimeout,
            int theSleepTimeBetweenMessages,
            int theNumberOfLoopUnits)
            : base(FeedbackControl,
                    document,
                    port,
                    theData,
                    theControlUnit,
                    theMemoryType,
                    theSleepTimeBeforePrepareMessage,
                    thePrepareTimeout,
                    theGoSleepTimeout,
                    theSystemInformationTimeout,
                    theSleepTimeBetweenMessages,
                    theNumberOfLoopUnits)
        {
        }

        protected override IMessage CreateDataMessage(byte[] DataArray, int FromIndex, byte Length)
        {
            // For example, FromIndex 128 gives block 8 and FromIndex 192 gives block 12.
            ushort iBlockNumber = (ushort)(FromIndex / BlockCounterSize);

            return new LargeSSDDataMessage(ControlUnit, _MemoryType, Length, DataArray, (uint)FromIndex, iBlockNumber);
        }
    }
}
