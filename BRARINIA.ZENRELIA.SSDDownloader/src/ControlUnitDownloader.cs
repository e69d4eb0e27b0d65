/*
 * Supplies the control unit side of an SSD download by overriding the message factories of
 * SSDDownloader: prepare, data, packed data, end, abort, system information and go-sleep. Each SSD
 * message is tagged with the memory type given at construction. The system information reply is
 * checked in a fixed order: reply type, SSD version, loop-unit count and, when a document was
 * supplied, control unit type. Each failed check after the reply type raises a DownloadEvent
 * through TaskEvent. The memory type, loop-unit count, control unit and document are set once in
 * the constructors and only read afterwards.
 */
using System.Windows.Forms;
using Log = log4net;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using Debug = BRARINIA.ZENRELIA.Debug;

namespace BRARINIA.ZENRELIA
{
    public class ControlUnitDownloader : SSDDownloader
    {
        /// <summary>
        /// Memory type placed in every prepare, data, packed data, end and abort message this class
        /// builds.
        /// </summary>
        protected eMemoryType _MemoryType;
        /// <summary>
        /// Loop-unit count this download needs; ValidateInformationReply rejects a unit whose
        /// reported MaxLoopUnits is lower.
        /// </summary>
        protected int NumberOfLoopUnits;
        private ControlUnit _ControlUnit;
        public ControlUnit DownloadingControlUnit { get { return _ControlUnit; } }

        /// <summary>
        /// Stays null when the first constructor is used, and ValidateTypeOfControlUnit then skips
        /// the type comparison.
        /// </summary>
        private BRARINIA.ZENRELIA.Data.IDocument _Document;

        /// <summary>
        /// Builds a downloader without a document, so the control unit type in the reply is never
        /// compared; the unit's Id is cast to byte for the base class.
        /// </summary>
        public ControlUnitDownloader(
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
            : base("Control unit SSD downloader",
                    FeedbackControl,
                    port,
                    (byte)theControlUnit.Id,
                    theData,
                    theSleepTimeBeforePrepareMessage,
                    thePrepareTimeout,
                    theGoSleepTimeout,
                    theSystemInformationTimeout,
                    theSleepTimeBetweenMessages)
        {
            _MemoryType = theMemoryType;
            NumberOfLoopUnits = theNumberOfLoopUnits;
            _ControlUnit = theControlUnit;
        }


        /// <summary>
        /// Same as the first constructor but keeps the document, which turns on the control unit
        /// type check during reply validation.
        /// </summary>
        public ControlUnitDownloader(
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
            : base("Control unit SSD downloader",
                    FeedbackControl,
                    port,
                    (byte)theControlUnit.Id,
                    theData,
                    theSleepTimeBeforePrepareMessage,
                    thePrepareTimeout,
                    theGoSleepTimeout,
                    theSystemInformationTimeout,
                    theSleepTimeBetweenMessages)
        {
            _MemoryType = theMemoryType;
            NumberOfLoopUnits = theNumberOfLoopUnits;
            _ControlUnit = theControlUnit;
            _Document = document;
        }

        /// <summary>
        /// Accepts exactly one SSD version for each kind of unit: 200 for units that IsWebserver
        /// matches and 370 for all others. For example, a reply of 371 from unit 10 fails.
        /// </summary>
        private bool CheckVersion(ushort version)
        {
            if (IsWebserver()) return (version == 200);
            else
            {
                return ((version == 370));
            }
        }

        private bool IsWebserver()
        {
            // Ids 50 through 69, both ends included, select the webserver branch used by the
            // version and type checks.
            return (_ControlUnit.Id >= 50 && _ControlUnit.Id <= 69);
        }

        protected override IMessage CreatePrepareDownloadMessage()
        {
            return new PrepareSSDDownloadRequest(ControlUnit, _MemoryType, (ushort)NumberOfMessages);
        }

        protected override IMessage CreateDataMessage(byte[] DataArray, int FromIndex, byte Length)
        {
            // The block number is the start offset divided by MessageLength with integer division;
            // with a length of 16, offset 48 gives block 3 and offset 50 also gives 3.
            return new SSDDataMessage(ControlUnit, _MemoryType, Length, DataArray, (uint)FromIndex, (ushort)(FromIndex / MessageLength));
        }

        protected override IMessage CreatePackedDataMessage(byte B, int BlockNumber, int NumberOfBlocks)
        {
            return new SSDPackedDataMessage(ControlUnit, _MemoryType, (ushort)NumberOfBlocks, B, (ushort)BlockNumber);
        }

        protected override IMessage CreateEndDownloadMessage()
        {
            return new EndSSDDataRequest(ControlUnit, _MemoryType);
        }

        protected override IMessage CreateAbortDownloadMessage()
        {
            return new AbortSSDDownloadEvent(ControlUnit, _MemoryType);
        }

        protected override IMessage CreateInformationRequest()
        {
            return new SystemInformationRequest(ControlUnit);
        }

        protected override IMessage CreateGoSleepMessage()
        {
            return new GoSleepRequest(ControlUnit);
        }

        protected override bool ValidateInformationReply(IMessage Reply)
        {
            // Checks stop at the first failure, and each failing check raises one DownloadEvent
            // naming the control unit from the reply. A null reply or one of another type returns
            // false without any event.
            var R = Reply as SystemInformationReply;

            if (R == null) return false;

            if (!CheckVersion(R.SSDVersion))
            {
                TaskEvent(new DownloadEvent(DownloadEvent.IncompatibleVersion, null, R.ControlUnit));
                return false;
            }

            // Equal counts pass. For example, a reply with MaxLoopUnits 100 fails when 120 loop
            // units are needed and raises TooManyLoopUnits.
            if (R.MaxLoopUnits < NumberOfLoopUnits)
            {
                TaskEvent(new DownloadEvent(DownloadEvent.TooManyLoopUnits, null, R.ControlUnit));
                return false;
            }

            if (!ValidateTypeOfControlUnit(R))
            {
                TaskEvent(new DownloadEvent(DownloadEvent.WrongTypeOfControlUnit, null, R.ControlUnit));
                return false;
            }

            return true;
        }

        /// <summary>
        /// An installation document (G3, 128 or EBL One) needs the type its control unit expects.
        /// </summary>
        private bool ValidateTypeOfControlUnit(SystemInformationReply R) 
        {
            if (_Document == null)
                return true;
            // Units in the webserver id range must report MrifV2_0 whatever their own type; all
            // others must report the type their ControlUnit object gives.
            if (IsWebserver()) return (R.ControlUnitType == eControlUnitType.MrifV2_0);
            return R.ControlUnitType == this._ControlUnit.GetControlUnitType();
        }
    }
}
