/*
 * Downloads an SSD image to a display unit. Every message names the unit by its RS485 unit address
 * together with the control unit. ThreadProcedure overrides the base sequence so that, in
 * modified-only mode, no data is sent when the checksum the unit reports equals the checksum given
 * for the new data. DisplayUnitDownloaderV2 keeps that sequence but builds V3_0 messages that also
 * carry the display unit's channel, requires SSD version 2, and overrides the reply-type tests to
 * match V3_0 replies. Reply validation stores the unit's current checksum in _OldChecksum, which
 * ThreadProcedure then compares with _Checksum.
 */
using System.Threading;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Common;
using Debug = BRARINIA.ZENRELIA.Debug;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

using Log = log4net;

namespace BRARINIA.ZENRELIA
{
    public class DisplayUnitDownloader : SSDDownloader
    {
        protected ControlUnit _ControlUnit;
        public ControlUnit DownloadingControlUnit { get { return _ControlUnit; } }
        protected DisplayUnit _DisplayUnit;
        public DisplayUnit DownloadingDisplayUnit { get { return _DisplayUnit; } }
        protected byte _RS485UnitAddress;
        public byte RS485UnitAddress { get { return _RS485UnitAddress; } }

        protected static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(DisplayUnitDownloader));

        protected bool _WaitForCUStartUp;

        /// <summary>
        /// When true, ThreadProcedure sends data only if _OldChecksum differs from _Checksum.
        /// </summary>
        protected bool _DownloadModifiedOnly;
        /// <summary>
        /// Checksum reported by the unit; starts at 0xFFFF and keeps that value unless an
        /// information reply is validated.
        /// </summary>
        protected ushort _OldChecksum;
        /// <summary>
        /// Checksum of the data to send, set in the constructor or through Checksum, and compared
        /// with _OldChecksum.
        /// </summary>
        protected ushort _Checksum;
        public ushort Checksum { get { return _Checksum; } set { _Checksum = value; } }

        /// <summary>
        /// Passes 0 as the go-sleep timeout to the base and keeps the control unit, display unit
        /// and RS485 address for message building.
        /// </summary>
        public DisplayUnitDownloader(Control FeedbackControl,
            IProtocol port,
            ControlUnit theControlUnit,
            DisplayUnit du,
            byte[] data,
            ushort theChecksum,
            byte theRS485UnitAddress,
            int theSleepTimeBeforePrepareMessage,
            int thePrepareTimeout,
            int theSystemInformationTimeout,
            int theSleepTimeBetweenMessages,
            bool DownloadModifiedOnly,
            bool WaitForCUStartUp)
            : base("Display unit SSD downloader", FeedbackControl, port, (byte)theControlUnit.Id, data, theSleepTimeBeforePrepareMessage, thePrepareTimeout, 0/*theGoSleepTimeOut*/, theSystemInformationTimeout, theSleepTimeBetweenMessages)
        {
            _ControlUnit = theControlUnit;
            _DisplayUnit = du;
            _RS485UnitAddress = theRS485UnitAddress;

            _WaitForCUStartUp = WaitForCUStartUp;

            _DownloadModifiedOnly = DownloadModifiedOnly;
            _OldChecksum = 0xFFFF;
            _Checksum = theChecksum;
        }

        protected override IMessage CreatePrepareDownloadMessage()
        {
            return new PrepareRS485UnitSSDDownloadRequest(RS485UnitAddress, ControlUnit, (ushort)NumberOfMessages);
        }

        protected override IMessage CreateDataMessage(byte[] DataArray, int FromIndex, byte Length)
        {
            // The block number is offset / 16 with integer division, so offset 64 gives block 4.
            return new RS485UnitSSDDataMessage(RS485UnitAddress, ControlUnit, Length, DataArray, (uint)FromIndex, (ushort)(FromIndex / 16));
        }

        protected override IMessage CreatePackedDataMessage(byte B, int BlockNumber, int NumberOfBlocks)
        {
            return new RS485UnitSSDPackedDataMessage(RS485UnitAddress, ControlUnit, (ushort)NumberOfBlocks, B, (ushort)BlockNumber);
        }

        protected override IMessage CreateEndDownloadMessage()
        {
            return new EndRS485UnitSSDDataRequest(RS485UnitAddress, ControlUnit);
        }

        protected override IMessage CreateInformationRequest()
        {
            return new DisplayUnitInformationRequest(RS485UnitAddress, ControlUnit);
        }

        /// <summary>
        /// Accepts SSD versions 0 and 1 only; a higher version raises IncompatibleVersion without
        /// naming a unit. The reported checksum is recorded only when the reply passes.
        /// </summary>
        protected override bool ValidateInformationReply(IMessage Reply)
        {
            var R = Reply as DisplayUnitInformationReply;
            if (R == null) return false;
            if (R.SSDVersion > 1)
            {
                TaskEvent(new DownloadEvent(DownloadEvent.IncompatibleVersion, null));
                return false;
            }
            _OldChecksum = R.SSDChecksum;
            return true;
        }

        protected override ushort GetEndSSDChecksumStatus(IMessage M)
        {
            // Returns the Status of an end-data reply, and 0xFFFF for any other message.
            if (M is EndRS485UnitSSDDataReply) return ((EndRS485UnitSSDDataReply)M).Status;
            return 0xFFFF;
        }

        protected override void ThreadProcedure()
        {
            bool bSuccess = true;
            MessageDelegate dlg = new MessageDelegate(OnMessage);
            // Subscribes before any request is sent, so replies reach OnMessage from the first
            // request on; the same delegate is handed to Cleanup at the end.
            _Protocol.OnIncomingMessage += dlg;

            TaskStarted();

            if (SleepTimeBeforePrepareMessage != 0)
                Thread.Sleep(SleepTimeBeforePrepareMessage);

            // When replies are ignored, no request is sent and _OldChecksum keeps its initial
            // 0xFFFF.
            if (!IgnoreSystemInformationReply)
                bSuccess = RequestInformation();

            if (bSuccess)
            {
                // validate information reply
                if (IgnoreSystemInformationReply || ((InformationReply != null) && ValidateInformationReply(InformationReply)))
                {
                    // Data is always sent when modified-only is off, and otherwise only if the
                    // checksums differ. If the unit reports 0x1234 and _Checksum is 0x1234, the
                    // download is skipped and DownloadCompletedSuccessfully is raised. With
                    // replies ignored, _OldChecksum is 0xFFFF, so data goes unless _Checksum is
                    // also 0xFFFF.
                    bool bContinueDownload = false;

                    if (!_DownloadModifiedOnly)
                        bContinueDownload = true;
                    else if (_OldChecksum != _Checksum)
                        bContinueDownload = true;

                    if (bContinueDownload)
                    {
                        // The message array is built only when data will be sent. Download runs
                        // only if PrepareAndWait succeeds within PrepareTimeout.
                        CreateMessageArray();
                        if (PrepareAndWait(PrepareTimeout))
                            bSuccess = Download();
                    }
                    else
                        TaskEvent(new DownloadEvent(DownloadEvent.DownloadCompletedSuccessfully, null, 0));
                }
            }

            // Reached on every path: failed information request, rejected reply, skipped download
            // or finished download.
            Cleanup(dlg);
        }
    }

    /// <summary>
    /// Same download sequence as DisplayUnitDownloader, but using V3_0 messages that add the
    /// display unit's channel.
    /// </summary>
    public class DisplayUnitDownloaderV2 : DisplayUnitDownloader
    {
        /// <summary>
        /// Takes the same arguments as the base, then logs the data length and the last ten bytes
        /// of Data as hex.
        /// </summary>
        public DisplayUnitDownloaderV2(Control FeedbackControl,
            IProtocol port,
            ControlUnit theControlUnit,
            DisplayUnit du,
            byte[] data,
            ushort theChecksum,
            byte theRS485UnitAddress,
            int theSleepTimeBeforePrepareMessage,
            int thePrepareTimeout,
            int theSystemInformationTimeout,
            int theSleepTimeBetweenMessages,
            bool DownloadModifiedOnly,
            bool WaitForCUStartUp)
            : base(FeedbackControl, port, theControlUnit, du, data, theChecksum, theRS485UnitAddress, theSleepTimeBeforePrepareMessage, thePrepareTimeout, theSystemInformationTimeout, theSleepTimeBetweenMessages, DownloadModifiedOnly, WaitForCUStartUp)
        {
            Debug.WriteLine($"data length = {data.Length}", "SSD", ".ctor");
            var s = Tools.ToHexString(Data, (data.Length - 10), data.Length, true);
            Debug.WriteLine($"10 last bytes = " + s, "SSD", ".ctor");
        }

        protected override IMessage CreatePrepareDownloadMessage()
        {
            // Each V3_0 message adds the display unit's Channel, cast to byte, after the control
            // unit; the other fields match the base version.
            return new BRARINIA.ZENRELIA.Messages.V3_0.PrepareRS485UnitSSDDownloadRequest(RS485UnitAddress, ControlUnit, (byte)_DisplayUnit.Channel, (ushort)NumberOfMessages);
        }

        protected override IMessage CreateDataMessage(byte[] DataArray, int FromIndex, byte Length)
        {
            // Same block numbering as the base: offset / 16.
            return new BRARINIA.ZENRELIA.Messages.V3_0.RS485UnitSSDDataMessage(RS485UnitAddress, ControlUnit, (byte)_DisplayUnit.Channel, Length, DataArray, (uint)FromIndex, (ushort)(FromIndex / 16));
        }

        protected override IMessage CreatePackedDataMessage(byte B, int BlockNumber, int NumberOfBlocks)
        {
            return new BRARINIA.ZENRELIA.Messages.V3_0.RS485UnitSSDPackedDataMessage( RS485UnitAddress, ControlUnit, (byte)_DisplayUnit.Channel, (ushort)NumberOfBlocks, B, (ushort)BlockNumber);
        }

        protected override IMessage CreateEndDownloadMessage()
        {
            return new BRARINIA.ZENRELIA.Messages.V3_0.EndRS485UnitSSDDataRequest(RS485UnitAddress, ControlUnit, (byte)_DisplayUnit.Channel);
        }

        protected override IMessage CreateInformationRequest()
        {
            return new BRARINIA.ZENRELIA.Messages.V3_0.DisplayUnitInformationRequest(RS485UnitAddress, ControlUnit, (byte)_DisplayUnit.Channel);
        }

        protected override bool ValidateInformationReply(IMessage Reply)
        {
            var R = Reply as BRARINIA.ZENRELIA.Messages.V3_0.DisplayUnitInformationReply;
            if (R == null) return false;
            // Only SSD version 2 passes; versions 1 and 3 both raise IncompatibleVersion.
            if (R.SSDVersion != 2)
            {
                TaskEvent(new DownloadEvent(DownloadEvent.IncompatibleVersion, null));
                return false;
            }
            _OldChecksum = R.SSDChecksum;
            return true;
        }

        protected override ushort GetEndSSDChecksumStatus(IMessage M)
        {
            if (M is BRARINIA.ZENRELIA.Messages.V3_0.EndRS485UnitSSDDataReply) 
                return ((BRARINIA.ZENRELIA.Messages.V3_0.EndRS485UnitSSDDataReply)M).Status;
            return 0xFFFF;
        }

        /// <summary>
        /// This test and the two below make the V3_0 reply types count as the information,
        /// ready-for-download and end-data replies.
        /// </summary>
        protected override bool IsSystemInformationReply(IMessage M)
        {
            return (M as BRARINIA.ZENRELIA.Messages.V3_0.DisplayUnitInformationReply) != null;
        }

        protected override bool IsReadyForDownloadReply(IMessage M)
        {
            return M is BRARINIA.ZENRELIA.Messages.V3_0.RS485UnitReadyForDownloadReply;
        }

        protected override bool IsEndSSDDataReply(IMessage M)
        {
            return M is BRARINIA.ZENRELIA.Messages.V3_0.EndRS485UnitSSDDataReply;
        }
    }
}
