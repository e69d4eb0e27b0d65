/*
 * Runs one memory upload from a control unit as a background Task. ThreadProcedure subscribes
 * OnMessage to the protocol, posts a system information request and waits for the reply. It then
 * posts a prepare-upload request and polls until the unit signals the end, refuses, times out or
 * the task is told to stop. OnMessage runs as messages arrive, sets the flags ThreadProcedure
 * polls, and copies each data block into _Data at its block offset. The Is... and Get... hooks are
 * virtual so a subclass decides how messages are recognised and read.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Protocol;

using BRARINIA.ZENRELIA.Types;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA
{
    public class SSDUploader : Task, ISSDUploader
    {


        #region ISSDUploader Members

        /// <summary>
        /// Image buffer of NumberOfBlocks × BlockSize bytes, filled in place by block offset;
        /// blocks never received keep their zero value.
        /// </summary>
        protected byte[] _Data;
        public byte[] Data
        {
            get { return _Data; }
        }

        protected IProtocol _Protocol;

        /// <summary>
        /// These flags are written by OnMessage when messages arrive and polled by ThreadProcedure;
        /// all four are cleared at the start of each run.
        /// </summary>
        protected bool UploadReady;
        protected bool SystemInformationReceived;
        protected bool BlankSSD;
        protected bool UploadRefused;
        protected int NumberOfBlocks;
        protected int BlockSize;

        /// <summary>
        /// Used only to trace gaps or repeats: a mismatch is logged, but the block is still stored.
        /// </summary>
        protected ushort ExpectedBlockNumber;

        /// <summary>
        /// Re-armed on each system information reply and each data or packed-data message, so it
        /// limits the silence between messages, not the length of the whole upload.
        /// </summary>
        private const int TimeOutInMilliSeconds = 15000;

        protected eMemoryType MemType;

        /// <summary>
        /// Constructor: Has to be supplied with the required parameter
        /// </summary>
        public SSDUploader(byte theControlUnit, eMemoryType theMemoryType, int theNumberOfBlocks, int theBlockSize, IProtocol protocol, Control theFeedBackControl)
            : base("SSDUploader", theFeedBackControl)
        {

            NumberOfBlocks = theNumberOfBlocks;
            BlockSize = theBlockSize;

            ExpectedBlockNumber = 0;

            // The buffer is sized once here; a later run reuses the same buffer without clearing
            // it.
            _Data = new byte[NumberOfBlocks * BlockSize];
            _Protocol = protocol;
            this.MemType = theMemoryType;

            for (int i = 0; i < _Data.Length; ++i) _Data[i] = 0x00;

            _ControlUnit = theControlUnit;
        }

        private byte _ControlUnit;
        public byte ControlUnit
        {
            get
            {
                return _ControlUnit;
            }
            set
            {
                _ControlUnit = value;
            }
        }

        #region Protocol dependent merhods

        /// <summary>
        /// These defaults make OnMessage treat any non-null message as the end of data. A subclass
        /// overrides the tests and getters to match its own message types.
        /// </summary>
        virtual protected bool IsEndSSDDataRequest(IMessage M)
        {
            return true;
        }

        virtual protected bool IsBlankSSD(IMessage M)
        {
            return false;
        }

        virtual protected bool IsSystemInformationReply(IMessage M)
        {
            return true;
        }

        virtual protected bool IsUploadSSDRefused(IMessage M)
        {
            return false;
        }

        virtual protected bool IsSSDDataMessage(IMessage M)
        {
            return true;
        }

        virtual protected bool IsSSDPackedDataMessage(IMessage M)
        {
            return true;
        }

        virtual protected ushort GetBlockIdFromSSDDataMessage(IMessage M)
        {
            return 1;
        }

        virtual protected ushort GetNumberOfRepeatedBlocksFromSSDPackedDataMessage(IMessage M)
        {
            return 1;
        }

        virtual protected byte GetDataValueFromSSDPackedDataMessage(IMessage M)
        {
            return 1;
        }

        virtual protected byte[] GetSSDBytes(IMessage M)
        {
            return null;
        }

        virtual protected void SaveSSDBytes(IMessage M)
        {
        }

        virtual protected IMessage CreatePrepareSSDUploadRequest()
        {
            return null;
        }

        virtual protected IMessage CreateSystemInformationRequest()
        {
            return null;
        }

        #endregion

        /// <summary>
        /// The checks run in this order and the first match wins, so if a subclass's tests overlap,
        /// the earlier branch handles the message.
        /// </summary>
        protected void OnMessage(IMessage M)
        {
            if (M != null)
            {
                if (IsEndSSDDataRequest(M))
                {
                    UploadReady = true;
                }
                else if (IsSystemInformationReply(M))
                {
                    // A reply also restarts the idle timeout, and IsBlankSSD decides whether
                    // ThreadProcedure asks for the data at all.
                    SetTimeOut(TimeOutInMilliSeconds);

                    SystemInformationReceived = true;
                    BlankSSD = IsBlankSSD(M);
                }
                else if (IsUploadSSDRefused(M))
                {
                    UploadRefused = true;
                }
                else if (IsSSDDataMessage(M))
                {
                    SetTimeOut(TimeOutInMilliSeconds);

                    ushort BlockNumber = this.GetBlockIdFromSSDDataMessage(M);

                    if (BlockNumber != ExpectedBlockNumber)
                        Trace.WriteLine(string.Format("Received block number: {0}, expected block number {1}", BlockNumber, ExpectedBlockNumber));

                    // The next expected id wraps in 16 bits: after block 65535 it becomes 0.
                    ExpectedBlockNumber = (ushort)(BlockNumber + 1);

                    try
                    {
                        // Ids at or past NumberOfBlocks are not stored but are still traced, and
                        // any exception from SaveSSDBytes is only traced.
                        if (BlockNumber < NumberOfBlocks)
                        {
                            this.SaveSSDBytes(M);

                            // Progress is the share of blocks up to and including this one: block
                            // 149 of 601 gives 100 × 150 / 601 = 24 percent.
                            TaskProgress(100*(BlockNumber+1)/NumberOfBlocks);
                        }
                    }
                    catch (Exception E)
                    {
                        Trace.WriteLine(E.Message);
                    }

                    // Traces the block id as four digits, followed by each byte as two-digit hex.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendFormat("{0:0000} ", BlockNumber);
                    byte [] ssdb = GetSSDBytes(M);
                    for (int i = 0; i < ssdb.Length; i++)
                    {
                        sb.AppendFormat("{0:X2} ", ssdb[i]);
                    }
                    Trace.WriteLine(sb.ToString());
                }
                else if (IsSSDPackedDataMessage(M))
                {
                    SetTimeOut(TimeOutInMilliSeconds);

                    ushort BlockNumber = this.GetBlockIdFromSSDDataMessage(M);
                    ushort NumberOfRepeatedBlocks = this.GetNumberOfRepeatedBlocksFromSSDPackedDataMessage(M);
                    byte DataValue = this.GetDataValueFromSSDPackedDataMessage(M);

                    if (BlockNumber != ExpectedBlockNumber)
                        Trace.WriteLine(string.Format("Received block number: {0}, expected block number {1}", BlockNumber, ExpectedBlockNumber));

                    // A packed message stands for NumberOfRepeatedBlocks blocks, so block 10
                    // repeated 5 times makes 15 the next expected id.
                    ExpectedBlockNumber = (ushort)(BlockNumber + NumberOfRepeatedBlocks);

                    try
                    {
                        // Fills the run byte by byte, starting at BlockNumber × BlockSize. If the
                        // run reaches past _Data, the index exception is caught below and the
                        // bytes already written stay in place.
                        for (int i = 0; i < (NumberOfRepeatedBlocks * BlockSize); i++)
                        {
                            _Data[(BlockNumber * BlockSize) + i] = DataValue;
                        }
                        // With block 10, 5 repeats and 601 blocks, this gives (1100 + 500) / 601 =
                        // 2 percent.
                        TaskProgress(((100*(BlockNumber+1)) + (100*NumberOfRepeatedBlocks))/NumberOfBlocks);
                    }
                    catch (Exception E)
                    {
                        Trace.WriteLine(E.Message);
                    }

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendFormat("{0:0000} ", BlockNumber);
                    sb.AppendFormat("{0:X4} {1:X2}", NumberOfRepeatedBlocks, DataValue);
                    Trace.WriteLine(sb.ToString());
                }
            }
        }


        #region Events
        public event UploadCompletedEventHandler OnUploadCompleted;
        /// <summary>
        /// When the task has an invoke control, the handlers are queued to that control's thread
        /// with BeginInvoke and run later; otherwise they run at once on the upload thread.
        /// </summary>
        protected void UploadCompleted(UploadEvent Result)
        {
            if (OnUploadCompleted != null)
            {
                if (_InvokeControl != null)
                    _InvokeControl.BeginInvoke(OnUploadCompleted, new object[] { Result });
                else
                    OnUploadCompleted(Result);
            }
        }
        #endregion

        #region Task implementation
        protected override void ThreadProcedure()
        {
            // The delegate is kept in M so the finally block can remove the same instance that was
            // added.
            MessageDelegate M = new MessageDelegate(OnMessage);
            _Protocol.OnIncomingMessage += M;
            try
            {
                TaskStarted();

                // All flags are reset at the start of each run.
                UploadReady = false;
                UploadRefused = false;
                SystemInformationReceived = false;
                BlankSSD = false;

                // The timeout is armed before the request, so a unit that never replies ends the
                // first wait.
                SetTimeOut(TimeOutInMilliSeconds);

                _Protocol.PostMessage(CreateSystemInformationRequest());

                while (!SystemInformationReceived && !TimedOut) Thread.Sleep(500);

                // The first wait does not check ShouldStop, so a stop request only takes effect in
                // the second wait; a blank memory skips the prepare request.
                if (!TimedOut && !BlankSSD)
                {
                    _Protocol.PostMessage(CreatePrepareSSDUploadRequest());

                    while (!UploadReady && !UploadRefused && !TimedOut && !ShouldStop) Thread.Sleep(2000);

                    // UploadReady is tested first, so an end message wins even if the timeout
                    // expired in the same polling interval.
                    if (UploadReady)
                    {
                        // Upload completed
                        UploadCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.Completed));
                        TaskCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.Completed));
                    }
                    else if (TimedOut)
                    {
                        // Upload interrupted because of timed out
                        UploadCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.TimedOut));
                        TaskCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.TimedOut));
                    }
                    else if (ShouldStop)
                    {
                        // Upload aborted by the user
                        UploadCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.Aborted));
                        TaskCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.Aborted));
                    }
                    else if (UploadRefused)
                    {
                        // Upload interrupted because of system failure
                        UploadCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.UploadRefused));
                        TaskCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.UploadRefused));
                    }

                }
                else if (BlankSSD)
                {
                    // Upload interrupted because of blank ssd
                    UploadCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.BlankSSD));
                    TaskCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.BlankSSD));
                }
                else
                {
                    // Upload interrupted because of timed out
                    UploadCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.TimedOut));
                    TaskCompleted(new UploadEvent(BRARINIA.ZENRELIA.Types.UploadResult.TimedOut));
                }
            }
            catch (Exception E)
            {
                // An exception ends the run through TaskException alone; OnUploadCompleted is not
                // raised in that case.
                TaskException(E);
            }
            finally
            {
                // Always unsubscribes, so a later run or another task does not receive messages
                // through this instance.
                _Protocol.OnIncomingMessage -= M;
            }
        }
        #endregion

        #endregion

    }
}
