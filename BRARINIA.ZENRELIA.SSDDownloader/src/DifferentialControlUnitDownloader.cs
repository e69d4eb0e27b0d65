/*
 * Supplies the protocol messages for a differential SSD download driven by
 * DifferentialSSDDownloader, which receives the document, unit, ISSD and full-download flag. Every
 * factory method reads the target address from the inherited CurrentDownloadingUnit when it is
 * called, so each message goes to whichever unit is current at that moment. The memory type is
 * fixed at construction. Besides offset-based data messages, a block-based overload sends one
 * Block's bytes under the block's own id. Information replies pass without any version, loop-unit
 * or control unit type check.
 */
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using Debug = BRARINIA.ZENRELIA.Debug;

using Log = log4net;

namespace BRARINIA.ZENRELIA
{
    public class DifferentialControlUnitDownloader : DifferentialSSDDownloader
    {
        protected eMemoryType _MemoryType;
        protected int NumberOfLoopUnits;

        /// <summary>
        /// The document, unit, SSD and full-download flag go to the base; the document is also
        /// stored in the inherited _Document field.
        /// </summary>
        public DifferentialControlUnitDownloader(
                Control FeedbackControl,
                BRARINIA.ZENRELIA.Data.IDocument document,
                IProtocol port,
                ISSD ssd,
                bool forcefulldownload,
                EBLObject theUnit,
                eMemoryType theMemoryType,
                int theSleepTimeBeforePrepareMessage,
                int thePrepareTimeout,
                int theGoSleepTimeout,
                int theSystemInformationTimeout,
                int theSleepTimeBetweenMessages,
                int theNumberOfLoopUnits)
            : base("Control unit SSD downloader",
                    FeedbackControl,
                    port,
                    document,
                    theUnit,
                    ssd,
                    forcefulldownload,
                    theSleepTimeBeforePrepareMessage,
                    thePrepareTimeout,
                    theGoSleepTimeout,
                    theSystemInformationTimeout,
                    theSleepTimeBetweenMessages)
        {
            _MemoryType = theMemoryType;
            NumberOfLoopUnits = theNumberOfLoopUnits;
            _Document = document;
        }

        private bool CheckVersion(ushort version)
        {
            // Same rule as the non-differential downloader: version 200 for webserver-range units
            // and 370 for all others.
            if (IsWebserver()) return (version == 200);
            else
            {
                var doctype = _Document.DocumentType;
                return ((version == 370));
            }
        }

        private bool IsWebserver()
        {
            // Reads CurrentDownloadingUnit on every call, so the answer follows the unit being
            // downloaded at that moment; ids 50 through 69 inclusive count.
            return (CurrentDownloadingUnit.Id >= 50 && CurrentDownloadingUnit.Id <= 69);
        }

        protected override IMessage CreatePrepareDownloadMessage()
        {
            // The unit id is cast to byte for the message address, as in every factory below.
            return new PrepareSSDDownloadRequest((byte)CurrentDownloadingUnit.Id, _MemoryType, (ushort)NumberOfMessages);
        }

        protected override IMessage CreateDataMessage(byte[] DataArray, int FromIndex, byte Length)
        {
            // The block number uses a fixed divisor of 16 rather than a message length property.
            // Offset 32 gives block 2, and offset 40 also gives 2.
            return new SSDDataMessage((byte)CurrentDownloadingUnit.Id, _MemoryType, Length, DataArray, (uint)FromIndex, (ushort)(FromIndex / 16));
        }

        protected override IMessage CreateDataMessage(Block b)
        {
            // The offset is always 0 and the block's own Id becomes the block number. The whole
            // Data array is sent, with its length passed as a byte.
            return new SSDDataMessage((byte)CurrentDownloadingUnit.Id, _MemoryType, (byte)b.Data.Length, b.Data, (uint)0, (ushort)b.Id);
        }

        protected override IMessage CreatePackedDataMessage(byte B, int BlockNumber, int NumberOfBlocks)
        {
            return new SSDPackedDataMessage((byte)CurrentDownloadingUnit.Id, _MemoryType, (ushort)NumberOfBlocks, B, (ushort)BlockNumber);
        }

        protected override IMessage CreateEndDownloadMessage()
        {
            return new EndSSDDataRequest((byte)CurrentDownloadingUnit.Id, _MemoryType);
        }

        protected override IMessage CreateAbortDownloadMessage()
        {
            return new AbortSSDDownloadEvent((byte)CurrentDownloadingUnit.Id, _MemoryType);
        }

        protected override IMessage CreateInformationRequest()
        {
            return new SystemInformationRequest((byte)CurrentDownloadingUnit.Id);
        }

        protected override IMessage CreateGoSleepMessage()
        {
            return new GoSleepRequest((byte)CurrentDownloadingUnit.Id);
        }

        protected override bool ValidateInformationReply(IMessage Reply)
        {
            // Every reply is accepted, including null or a reply of another type, so the download
            // goes ahead whatever the unit reports.
            return true;
        }

        private bool ValidateTypeOfControlUnit(SystemInformationReply R) 
        {
            // Always returns true; no field of the reply is examined.
            return true;
        }
    }
}
