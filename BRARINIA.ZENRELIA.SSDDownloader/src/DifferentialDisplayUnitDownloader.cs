/*
 * Downloads site data to a display panel taken from an ISSD, addressing every message by the
 * panel's Id and its parent control unit's Id. The base class drives the transfer through the
 * message factory overrides here. This class supplies RS485 display messages, validates the
 * panel's information reply and replaces the thread procedure. The panel's stored checksum is kept
 * from that reply, so the transfer can be skipped when only modified data is wanted and the panel
 * already holds the expected checksum.
 */
using System.Threading;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Tasks;
using Debug = BRARINIA.ZENRELIA.Debug;

using Log = log4net;

namespace BRARINIA.ZENRELIA
{
    /// <summary>
    /// Display panel downloader for units taken from an ISSD; messages are addressed by the panel
    /// Id and its parent control unit Id.
    /// </summary>
    public class DifferentialDisplayUnitDownloader : DifferentialSSDDownloader
    {
        private bool _WaitForCUStartUp;

        /// <summary>
        /// When true, the transfer runs only if the checksum reported by the panel differs from
        /// Checksum.
        /// </summary>
        private bool _DownloadModifiedOnly;
        private ushort _OldChecksum;
        private ushort _Checksum;
        /// <summary>
        /// ThreadProcedure reads _Checksum when it decides, so a value set here before the run
        /// replaces the constructor's.
        /// </summary>
        public ushort Checksum { get { return _Checksum; } set { _Checksum = value; } }

        /// <summary>
        /// The go-sleep timeout is fixed at 0 for display panels.
        /// </summary>
        public DifferentialDisplayUnitDownloader(Control FeedbackControl,
            IProtocol port,
            EBLObject theUnit,
            BRARINIA.ZENRELIA.Data.IDocument doc,
            ISSD ssd,
            bool forcefulldownload,
            ushort theChecksum,
            int theSleepTimeBeforePrepareMessage,
            int thePrepareTimeout,
            int theSystemInformationTimeout,
            int theSleepTimeBetweenMessages,
            bool DownloadModifiedOnly,
            bool WaitForCUStartUp)
            : base("Display unit SSD downloader", FeedbackControl, port, doc, theUnit, ssd, forcefulldownload, theSleepTimeBeforePrepareMessage, thePrepareTimeout, 0/*theGoSleepTimeOut*/, theSystemInformationTimeout, theSleepTimeBetweenMessages)
        {
            _WaitForCUStartUp = WaitForCUStartUp;

            _DownloadModifiedOnly = DownloadModifiedOnly;
            // 0xFFFF means no checksum has been read yet, until a valid information reply replaces
            // it.
            _OldChecksum = 0xFFFF;
            _Checksum = theChecksum;
        }

        protected override IMessage CreatePrepareDownloadMessage()
        {
            // Parent must be set on the current unit, since every message reads Parent.Id.
            return new PrepareRS485UnitSSDDownloadRequest((byte)CurrentDownloadingUnit.Id, (byte)CurrentDownloadingUnit.Parent.Id, (ushort)NumberOfMessages);
        }

        /// <summary>
        /// Block numbers count 16-byte steps from the start of the data, e.g. FromIndex 48 gives
        /// block 3.
        /// </summary>
        protected override IMessage CreateDataMessage(byte[] DataArray, int FromIndex, byte Length)
        {
            return new RS485UnitSSDDataMessage((byte)CurrentDownloadingUnit.Id, (byte)CurrentDownloadingUnit.Parent.Id, Length, DataArray, (uint)FromIndex, (ushort)(FromIndex / 16));
        }

        protected override IMessage CreatePackedDataMessage(byte B, int BlockNumber, int NumberOfBlocks)
        {
            return new RS485UnitSSDPackedDataMessage((byte)CurrentDownloadingUnit.Id, (byte)CurrentDownloadingUnit.Parent.Id, (ushort)NumberOfBlocks, B, (ushort)BlockNumber);
        }

        protected override IMessage CreateEndDownloadMessage()
        {
            return new EndRS485UnitSSDDataRequest((byte)CurrentDownloadingUnit.Id, (byte)CurrentDownloadingUnit.Parent.Id);
        }

        protected override IMessage CreateInformationRequest()
        {
            return new DisplayUnitInformationRequest((byte)CurrentDownloadingUnit.Id, (byte)CurrentDownloadingUnit.Parent.Id);
        }

        protected override bool ValidateInformationReply(IMessage Reply)
        {
            var R = Reply as DisplayUnitInformationReply;
            // A reply of another message type fails without raising any event.
            if (R == null) return false;
            // Versions above 1 are rejected and reported; 0 and 1 pass.
            if (R.SSDVersion > 1)
            {
                TaskEvent(new DownloadEvent(DownloadEvent.IncompatibleVersion, null));
                return false;
            }
            // Stored only after the version check passes, so a rejected reply leaves the old value
            // in place.
            _OldChecksum = R.SSDChecksum;
            return true;
        }

        /// <summary>
        /// Any message other than an end reply yields 0xFFFF.
        /// </summary>
        protected override ushort GetEndSSDChecksumStatus(IMessage M)
        {
            if (M is EndRS485UnitSSDDataReply) return ((EndRS485UnitSSDDataReply)M).Status;
            return 0xFFFF;
        }

        /// <summary>
        /// Same sequence as DisplayUnitDownloader: handler first, optional delay, information
        /// request, checksum decision, then prepare and download. Cleanup runs on every path.
        /// </summary>
        protected override void ThreadProcedure()
        {
            bool bSuccess = true;
            // Cleanup receives this same delegate instance so it can detach the handler.
            MessageDelegate dlg = new MessageDelegate(OnMessage);
            _Protocol.OnIncomingMessage += dlg;

            TaskStarted();

            if (SleepTimeBeforePrepareMessage != 0)
                Thread.Sleep(SleepTimeBeforePrepareMessage);

            // With the reply ignored, no checksum is read, so _OldChecksum stays 0xFFFF and the
            // modified-only test compares against that.
            if (!IgnoreSystemInformationReply)
                bSuccess = RequestInformation();

            // A failed request or a rejected reply skips the download, and ThreadProcedure raises
            // no event of its own before Cleanup.
            if (bSuccess)
            {
                // validate information reply
                if (IgnoreSystemInformationReply || ((InformationReply != null) && ValidateInformationReply(InformationReply)))
                {
                    bool bContinueDownload = false;

                    // Example: with modified-only set, a panel reporting 0x1A2B against a Checksum
                    // of 0x1A2B sends nothing and reports success, while 0x1A2C triggers the full
                    // transfer.
                    if (!_DownloadModifiedOnly)
                        bContinueDownload = true;
                    else if (_OldChecksum != _Checksum)
                        bContinueDownload = true;

                    // The skipped case reports success with control unit 0 rather than -1.
                    if (bContinueDownload)
                    {
                        // Built before PrepareAndWait because the prepare request carries
                        // NumberOfMessages.
                        CreateMessageArray();
                        if (PrepareAndWait(PrepareTimeout))
                            bSuccess = Download();
                    }
                    else
                        TaskEvent(new DownloadEvent(DownloadEvent.DownloadCompletedSuccessfully, null, 0));
                }
            }

            Cleanup(dlg);
        }
    }
}
