/*
 * Sends a byte array to a control unit as a background task, in this sequence: an optional
 * information request, building the message list, a go-sleep handshake, a prepare handshake, the
 * data messages, an end message, and a wait for the application to start. OnMessage is attached to
 * the protocol's incoming messages, and it only sets flags and reply fields. The wait loops on the
 * task thread check those fields every 250 ms against a timeout from the base task. The message
 * factories and reply tests are virtual, so a subclass supplies the real protocol messages.
 * Cleanup detaches the handler and turns the flags into one task result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using log4net;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.Tasks;

namespace BRARINIA.ZENRELIA
{
    public class SSDDownloader : Task
    {
        // The codes of the events and the result this task reports (DownloadEvent).
        protected const int TASK_STARTED = DownloadEvent.DownloadStart;
        protected const int TASK_DOWNLOAD_TIMEOUT = DownloadEvent.DownloadTimeOut;
        protected const int TASK_ABORTED = DownloadEvent.Aborted;
        protected const int TASK_NOREPLY = DownloadEvent.NoReplyFromControlUnit;
        protected const int TASK_COMPLETED = DownloadEvent.DownloadCompletedSuccessfully;
        protected const int TASK_ENDDATA_CHECKSUM_ERROR = DownloadEvent.ChecksumError;
        protected const int TASK_READY_FOR_DOWNLOAD = DownloadEvent.ReadyForDownload;
        protected const int TASK_APPLICATION_STARTED = DownloadEvent.Restart;
        protected const int TASK_APPLICATION_NOT_STARTED = DownloadEvent.RestartTimeOut;

        /// <summary>
        /// Handshake flags written by OnMessage when the matching reply arrives; the wait loops on
        /// the task thread poll them, and each loop treats true as success.
        /// </summary>
        protected bool ReadyForDownload;
        protected bool AppSleeping;
        protected bool GotEndSSDDataReply;
        protected IProtocol _Protocol;

        /// <summary>
        /// The bytes to send; GetNextMessage walks through them from CurrentIx to the end.
        /// </summary>
        protected byte[] Data;

        /// <summary>
        /// CurrentIx is the next unsent byte of Data. It stays a multiple of BlockCounterSize until
        /// the final short message moves it to Data.Length. NumberOfMessages holds the count from
        /// CreateMessageArray and is the base of the progress percentage, while Download takes
        /// Messages from the front.
        /// </summary>
        protected int CurrentIx;
        protected int NumberOfMessages;
        protected List<IMessage> Messages;

        /// <summary>
        /// Wait and pause times in milliseconds. All of them come from the constructor except
        /// EBLWinDataTimeout, which is fixed at 10000.
        /// </summary>
        protected int SystemInformationTimeout;
        protected int EBLWinDataTimeout;
        protected int PrepareTimeout;
        protected int GoSleepTimeout;
        protected int SleepTimeBeforePrepareMessage;
        protected int SleepTimeBetweenMessages;

        /// <summary>
        /// AppStartedUp is set by the startup message. fAborted is set by Abort or by
        /// ThreadProcedure on failure, fNoReply by a no-reply message, and fEndChecksumError from
        /// the end reply's status. Cleanup checks fAborted and fNoReply in that order.
        /// </summary>
        protected Boolean AppStartedUp;
        protected Boolean fAborted;
        protected Boolean fNoReply;
        protected Boolean fEndChecksumError;
        protected Byte ControlUnit;

        private static readonly ILog Log = LogManager.GetLogger(typeof(SSDDownloader));

        /// <summary>
        /// Upper limit on the blocks one packed message may cover. A longer run is cut at this
        /// limit, and the next call packs the rest again.
        /// </summary>
        protected const int MaxNumberOfRepeatedBlocks = 750;

        /// <summary>
        /// When true, ThreadProcedure skips both the information request and its validation.
        /// </summary>
        public Boolean IgnoreSystemInformationReply { get; set; }
        /// <summary>
        /// Bytes in one plain data message; a plain message advances CurrentIx by this amount.
        /// </summary>
        protected virtual Int32 MessageLength
        {
            get { return 16; }
        }

        /// <summary>
        /// Bytes per counted block. Packed runs are measured in these, the block number is
        /// CurrentIx divided by this, and only whole blocks are scanned for runs. With the default
        /// of 16 for both sizes, a plain message covers exactly one block.
        /// </summary>
        protected virtual Int32 BlockCounterSize
        {
            get { return 16; }
        }

        public SSDDownloader(string taskname, Control FeedbackControl, IProtocol port, Byte theControlUnit, Byte[] data, Int32 theSleepTimeBeforePrepareMessage, Int32 thePrepareTimeout, Int32 theGoSleepTimeout, Int32 theSystemInformationTimeout, Int32 theSleepTimeBetweenMessages)
            : base(taskname, FeedbackControl)
        {
            Trace.WriteLine("Sleep bef. prepare: " + theSleepTimeBeforePrepareMessage);
            Trace.WriteLine("Prepare timeout: " + thePrepareTimeout);
            Trace.WriteLine("Sleep betw. msgs: " + theSleepTimeBetweenMessages);

            _Protocol = port;
            Data = data;

            ReadyForDownload = false;
            GotEndSSDDataReply = false;
            AppSleeping = false;
            AppStartedUp = false;

            SleepTimeBeforePrepareMessage = theSleepTimeBeforePrepareMessage;
            SleepTimeBetweenMessages = theSleepTimeBetweenMessages;
            GoSleepTimeout = theGoSleepTimeout;
            PrepareTimeout = thePrepareTimeout;
            SystemInformationTimeout = theSystemInformationTimeout;
            EBLWinDataTimeout = 10000;

            ControlUnit = theControlUnit;

            fAborted = false;
            fNoReply = false;
        }

        protected void Progress(int Percentage)
        {
            TaskProgress(Percentage);
        }

        /// <summary>
        /// The base class builds no messages itself: each factory here returns null, and a subclass
        /// supplies the messages for its unit.
        /// </summary>
        protected virtual IMessage CreateDataMessage(Byte[] DataArray, Int32 FromIndex, Byte Length)
        {
            return null;
        }

        protected virtual IMessage CreatePackedDataMessage(Byte B, Int32 BlockNumber, Int32 NumberOfBlocks)
        {
            return null;
        }

        protected virtual IMessage CreateGoSleepMessage()
        {
            return null;
        }

        protected virtual IMessage CreatePrepareDownloadMessage()
        {
            return null;
        }

        protected virtual IMessage CreateEndDownloadMessage()
        {
            return null;
        }

        /// <summary>
        /// A subclass may keep this null, because Download posts the abort message only when one is
        /// returned.
        /// </summary>
        protected virtual IMessage CreateAbortDownloadMessage()
        {
            return null;
        }

        /// <summary>
        /// Posts the prepare message, then polls every 250 ms until OnMessage sets
        /// ReadyForDownload, the timeout passes or the task stops running. A timeout or a stop is
        /// reported as an event, and the flag itself is the result.
        /// </summary>
        protected bool PrepareAndWait(Int32 TimeOutInMilliSeconds)
        {
            _Protocol.PostMessage(CreatePrepareDownloadMessage());

            SetTimeOut(TimeOutInMilliSeconds);

            while (!ReadyForDownload && !TimedOut && Running)
            {
                Thread.Sleep(250);
            }

            if (TimedOut)
            {
                TaskEvent(new DownloadEvent(TASK_DOWNLOAD_TIMEOUT, null, ControlUnit));
            }
            else if (!Running)
            {
                TaskEvent(new DownloadEvent(TASK_ABORTED, null, ControlUnit));
            }

            return ReadyForDownload;
        }

        /// <summary>
        /// Uses the same pattern as PrepareAndWait for the go-sleep handshake, waiting for
        /// AppSleeping.
        /// </summary>
        protected bool GoSleepAndWait(Int32 TimeOutInMilliSeconds)
        {
            IMessage Message = CreateGoSleepMessage();

            _Protocol.PostMessage(Message);

            SetTimeOut(TimeOutInMilliSeconds);

            while (!AppSleeping && !TimedOut && Running)
            {
                Thread.Sleep(250);
            }

            if (TimedOut)
            {
                TaskEvent(new DownloadEvent(TASK_DOWNLOAD_TIMEOUT, null, ControlUnit));
            }
            else if (!Running)
            {
                TaskEvent(new DownloadEvent(TASK_ABORTED, null, ControlUnit));
            }

            return AppSleeping;
        }

        protected IMessage GetNextMessage()
        {
			// Block number of the first byte this call sends, taken before CurrentIx moves; only a
			// packed message uses it.
			UInt16 blockNumber = (UInt16)(CurrentIx / BlockCounterSize);

            // All bytes are sent, so returning null ends the loop in CreateMessageArray.
            if (CurrentIx == Data.Length)
                return null;

            // Fewer than MessageLength bytes are left, so the tail goes out as one short message.
            // For 100 bytes with 96 already sent, this sends bytes 96 to 99 with length 4, and the
            // next call returns null.
            if (Data.Length - CurrentIx < MessageLength)
            {
                IMessage LastMessage = CreateDataMessage(Data, CurrentIx, (Byte)(Data.Length - CurrentIx));
                CurrentIx = Data.Length;

                return LastMessage;
            }

            Int32 EndIx = CurrentIx;

            Byte DataByte = Data[EndIx++];

            // Extends EndIx over the run of bytes equal to the first one. The run stops at
            // Data.Length rounded down to whole blocks, so the trailing partial block is never
            // packed; for 100 bytes the bound is 96.
            for (; EndIx < Data.Length / BlockCounterSize * BlockCounterSize && Data[EndIx] == DataByte; EndIx++)
            {
            }

            // Counts whole blocks in the run. A partial block at the run's end is dropped here and
            // goes out in a later message. From CurrentIx 0 with 40 equal bytes, EndIx is 40 and
            // NumberOfBlocks is 2.
            Int32 NumberOfBlocks = (EndIx - CurrentIx) / BlockCounterSize;

            // Only runs of two or more blocks are packed. A single block, or a run shorter than
            // one block, goes out as a plain message of MessageLength bytes.
            if (NumberOfBlocks > 1)
            {
                if (NumberOfBlocks > MaxNumberOfRepeatedBlocks)
                    NumberOfBlocks = MaxNumberOfRepeatedBlocks;
                
                IMessage Message = CreatePackedDataMessage(DataByte, blockNumber, NumberOfBlocks);
                // In the example above, CurrentIx moves to 32, and later calls send bytes 32 to
                // 39.
                CurrentIx += (NumberOfBlocks * BlockCounterSize);

                return Message;
            }
            else
            {
                IMessage Message = CreateDataMessage(Data, CurrentIx, (Byte)MessageLength);
                CurrentIx += MessageLength;

                return Message;
            }
        }

        /// <summary>
        /// Builds the whole message list before any handshake and replaces any earlier list.
        /// </summary>
        protected void CreateMessageArray()
        {
            Messages = new List<IMessage>();

            IMessage M;

            while ((M = GetNextMessage()) != null)
            {
                Messages.Add(M);
                Log.Debug(String.Format("Created message: {0}", M));
            }

            NumberOfMessages = Messages.Count;

            Log.Debug(String.Format("Total number of messages created: {0}", NumberOfMessages));
        }

        /// <summary>
        /// Waits a fixed 20000 ms for the end reply, reporting a timeout or stop as an event.
        /// Download reads GotEndSSDDataReply afterwards.
        /// </summary>
        protected void WaitForEndSSDDataReply()
        {
            SetTimeOut(20000);

            while (!GotEndSSDDataReply && !TimedOut && Running)
            {
                Thread.Sleep(250);
            }

            if (TimedOut)
            {
                TaskEvent(new DownloadEvent(TASK_DOWNLOAD_TIMEOUT, null, ControlUnit));
            }
            else if (!Running)
            {
                TaskEvent(new DownloadEvent(TASK_ABORTED, null, ControlUnit));
            }
        }

        protected bool Download()
        {
            Progress(0);

            // Sends messages one by one until the list is empty, the task should stop, Abort was
            // called or the unit stopped replying.
            while (Messages.Count > 0 && !ShouldStop && !fAborted && !fNoReply)
            {
                // Waits until OutQueueSize reports zero before each post, checking every 25 ms.
                while (_Protocol.OutQueueSize > 0)
                {
                    Thread.Sleep(25);
                }

                _Protocol.PostMessage(Messages[0]);
                Log.Debug(String.Format("Posted message: {0}", Messages[0]));
                // The message is removed only after posting. A leftover count after the loop
                // therefore marks the download as incomplete.
                Messages.RemoveAt(0);

                // Progress is the share of messages posted so far. With 200 messages and 50
                // posted, it is 100 * 50 / 200 = 25. With an empty list the loop never runs, so no
                // division by zero occurs.
                Progress((100 * (NumberOfMessages - Messages.Count)) / NumberOfMessages);

                // Ensure some time between messages
                Thread.Sleep(SleepTimeBetweenMessages);
            }

            // No reply is reported as an event. An abort or an early stop sends the abort message,
            // if any. Only a full send posts the end message and waits for its reply.
            if (fNoReply)
            {
                TaskEvent(new DownloadEvent(TASK_NOREPLY, null, ControlUnit));
            }
            else if (fAborted || Messages.Count > 0)
            {
                IMessage AbortMessage = CreateAbortDownloadMessage();

                if (AbortMessage != null)
                    _Protocol.PostMessage(AbortMessage);
            }
            else
            {
                _Protocol.PostMessage(CreateEndDownloadMessage());
                WaitForEndSSDDataReply();
            }

            // Succeeds only if every message was sent, the end reply arrived and its status showed
            // no checksum error.
            return Messages.Count == 0 && GotEndSSDDataReply && !fEndChecksumError;
        }

        protected virtual IMessage CreateEBLWinDataRequest()
        {
            return null;
        }

        protected virtual IMessage CreateInformationRequest()
        {
            return null;
        }

        protected virtual Boolean ValidateEBLWinDataReply(IMessage Reply)
        {
            return true;
        }

        protected virtual Boolean ValidateInformationReply(IMessage Reply)
        {
            return true;
        }

        protected IMessage InformationReply;

        /// <summary>
        /// Clears InformationReply before posting, so a reply left from an earlier request is not
        /// taken for this one. The loop ends on a reply, a stop request or a timeout, and a timeout
        /// is checked before a stop.
        /// </summary>
        protected bool RequestInformation()
        {
            InformationReply = null;
            _Protocol.PostMessage(CreateInformationRequest());

            SetTimeOut(SystemInformationTimeout);

            while (InformationReply == null && !ShouldStop && !TimedOut)
            {
                Thread.Sleep(250);
            }

            if (TimedOut)
            {
                TaskEvent(new DownloadEvent(TASK_DOWNLOAD_TIMEOUT, null, ControlUnit));
                return false;
            }
            if (!Running)
            {
                TaskEvent(new DownloadEvent(TASK_ABORTED, null, ControlUnit));
                return false;
            }

            return true;
        }

        protected IMessage EBLWinDataReply;

        /// <summary>
        /// Posts the EBLWin data request and polls EBLWinDataReply for up to EBLWinDataTimeout,
        /// with the same outcome checks as RequestInformation.
        /// </summary>
        protected bool RequestEBLWinData()
        {
            InformationReply = null;
            _Protocol.PostMessage(CreateEBLWinDataRequest());

            SetTimeOut(EBLWinDataTimeout);

            while (EBLWinDataReply == null && !ShouldStop && !TimedOut)
            {
                Thread.Sleep(250);
            }

            if (TimedOut)
            {
                TaskEvent(new DownloadEvent(TASK_DOWNLOAD_TIMEOUT, null, ControlUnit));
                return false;
            }
            if (!Running)
            {
                TaskEvent(new DownloadEvent(TASK_ABORTED, null, ControlUnit));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each step runs only when the one before it succeeded. The handler is attached before the
        /// first request so that no reply is lost.
        /// </summary>
        protected override void ThreadProcedure()
        {
            Boolean ReplyOk = true;
            Boolean Downloaded = false;

            // Kept in a variable so Cleanup removes the same delegate instance it added.
            MessageDelegate Incoming = OnMessage;

            _Protocol.OnIncomingMessage += Incoming;

            TaskStarted();
            TaskEvent(new DownloadEvent(TASK_STARTED, null, ControlUnit));

            if (SleepTimeBeforePrepareMessage != 0)
                Thread.Sleep(SleepTimeBeforePrepareMessage);

            if (!IgnoreSystemInformationReply)
                ReplyOk = RequestInformation();

            if (ReplyOk)
            {
                // With the reply not ignored, a null reply or a reply that fails validation stops
                // the sequence here.
                if (IgnoreSystemInformationReply || (InformationReply != null && ValidateInformationReply(InformationReply)))
                {
                    CreateMessageArray();

                    if (GoSleepAndWait(GoSleepTimeout))
                    {
                        if (PrepareAndWait(PrepareTimeout))
                        {
                            if (Download())
                            {
                                Downloaded = true;
                                // After a successful download, reports event code 17 and waits up
                                // to 60000 ms for the startup message.
                                TaskEvent(new DownloadEvent(17, null, ControlUnit));
                                WaitForEBLStartUp(60000);
                            }
                        }
                    }
                }
            }

            // Any failure other than no reply or a timeout becomes Aborted, including a failed
            // validation or a stopped wait.
            if (!Downloaded && !fNoReply && !TimedOut)
                fAborted = true;

            Cleanup(Incoming);
        }

        /// <summary>
        /// Picks one result by precedence: aborted, then no reply, then timeout, then success. A
        /// run that both timed out and was aborted is reported as Aborted.
        /// </summary>
        protected void Cleanup(MessageDelegate Incoming)
        {
            _Protocol.OnIncomingMessage -= Incoming;

            TaskResult Result = null;

            if (fAborted)
                Result = new TaskResult("Aborted", TASK_ABORTED);
            else if (fNoReply)
                Result = new TaskResult("NoReplyFromControlUnit", TASK_NOREPLY);
            else if (TimedOut)
                Result = new TaskResult("DownloadTimeOut", TASK_DOWNLOAD_TIMEOUT);
            else
                Result = new TaskResult("CompletedSuccessfully", TASK_COMPLETED);

            TaskCompleted(Result);
        }

        /// <summary>
        /// Clears AppStartedUp first so that an earlier startup message is not counted. It returns
        /// true also when the loop ends because the task should stop.
        /// </summary>
        private Boolean WaitForEBLStartUp(Int32 TimeOutInMilliSeconds)
        {
            AppStartedUp = false;
            SetTimeOut(TimeOutInMilliSeconds);

            while (!AppStartedUp && !ShouldStop && !TimedOut)
            {
                Thread.Sleep(250);
            }

            if (TimedOut)
            {
                TaskEvent(new DownloadEvent(TASK_APPLICATION_NOT_STARTED, null));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only sets the flag. Download checks it before each message, and ThreadProcedure's
        /// Cleanup reports it.
        /// </summary>
        public void Abort()
        {
            fAborted = true;
        }

        private void CleanUp(MessageDelegate Incoming)
        {
        }

        protected virtual Boolean IsReadyForDownloadReply(IMessage M)
        {
            return M is ReadyForDownloadReply;
        }

        protected virtual Boolean IsNoReply(IMessage M)
        {
            return M is NoReplyMessage;
        }

        protected virtual Boolean IsApplicationSleepingMessage(IMessage M)
        {
            return M is ApplicationSleepingMessage;
        }

        protected virtual Boolean IsEndSSDDataReply(IMessage M)
        {
            return M is EndSSDDataReply;
        }

        protected virtual Boolean IsSystemInformationReply(IMessage M)
        {
            return M is SystemInformationReply;
        }

        /// <summary>
        /// Returns 255 for a message that is not a ControlUnitMessage.
        /// </summary>
        protected virtual Byte GetControlUnit(IMessage M)
        {
            return M is ControlUnitMessage ? ((ControlUnitMessage)M).ControlUnit : (byte)255;
        }

        /// <summary>
        /// Returns 65535 for any message that is not an EndSSDDataReply, and OnMessage counts any
        /// nonzero status as a checksum error.
        /// </summary>
        protected virtual UInt16 GetEndSSDChecksumStatus(IMessage M)
        {
            return M is EndSSDDataReply ? ((EndSSDDataReply)M).Status : (ushort)65535;
        }

        /// <summary>
        /// Runs for every incoming message while attached. The tests are tried in order, only the
        /// first match takes effect, and a message that matches none is ignored. The RS485 and
        /// display unit types are checked directly rather than through the virtual tests.
        /// </summary>
        protected void OnMessage(IMessage theMessage)
        {
            if (IsNoReply(theMessage))
            {
                fNoReply = true;
            }
            else if (IsReadyForDownloadReply(theMessage) || theMessage is RS485UnitReadyForDownloadReply)
            {
                ReadyForDownload = true;
                TaskEvent(new DownloadEvent(TASK_READY_FOR_DOWNLOAD, null, GetControlUnit(theMessage)));
            }
            else if (IsApplicationSleepingMessage(theMessage))
            {
                AppSleeping = true;
            }
            else if (IsEndSSDDataReply(theMessage) || theMessage is EndRS485UnitSSDDataReply)
            {
                // The checksum flag is set before GotEndSSDDataReply, so the result is already in
                // place once the waiting loop sees the reply.
                fEndChecksumError = GetEndSSDChecksumStatus(theMessage) != 0;
                GotEndSSDDataReply = true;

                if (GetEndSSDChecksumStatus(theMessage) != 0)
                    TaskEvent(new DownloadEvent(TASK_ENDDATA_CHECKSUM_ERROR, null, GetControlUnit(theMessage)));
                else
                    TaskEvent(new DownloadEvent(TASK_COMPLETED, null, GetControlUnit(theMessage)));
            }
            else if (IsSystemInformationReply(theMessage) || theMessage is DisplayUnitInformationReply)
            {
                // Stores the reply itself, which ends RequestInformation's loop and is later
                // passed to ValidateInformationReply.
                InformationReply = theMessage;
            }
            else if (theMessage is ApplicationStartupMessage)
            {
                AppStartedUp = true;
                TaskEvent(new DownloadEvent(TASK_APPLICATION_STARTED, null, GetControlUnit(theMessage)));
            }
        }
    }
}
