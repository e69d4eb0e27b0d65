/*
 * Runs as a background task that sends an SSD to a control unit over an IProtocol port and reports
 * progress and outcome through task events. ThreadProcedure subscribes OnMessage to the port,
 * optionally requests system information, then builds the message list. It uses a cached block
 * list when SSDCache gives one and a full download is not forced; otherwise it cuts the SSD bytes
 * into 16-byte data messages and packed runs. It then asks the unit to sleep, to prepare, posts
 * every message, sends the end message and waits for the unit to start up. OnMessage sets the
 * shared flags and reply fields, and each wait loop polls them every 250 ms against the timeout
 * set by SetTimeOut. The message-building and message-testing members here are virtual; the
 * builders return null and are meant to be overridden.
 */
using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.G3.Messages;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.SSD;

using System.Diagnostics;
using BRARINIA.ZENRELIA.Common;
using System.Threading;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data.Units;




namespace BRARINIA.ZENRELIA
{
    public class DifferentialSSDDownloader : BRARINIA.ZENRELIA.Tasks.Task, ISSDDownloader
    {
        /// <summary>
        /// Set by OnMessage when the matching reply arrives and polled by the wait loops; the
        /// constructor clears them and nothing resets them afterwards.
        /// </summary>
        protected bool ReadyForDownload;
        protected bool AppSleeping;
        protected bool GotEndSSDDataReply;
		protected IDocument _Document;
        protected IProtocol _Protocol;

        /// <summary>
        /// Cursor shared by the message builders: an index into the block list or a byte offset
        /// into the SSD data; both CreateMessagesFrom methods reset it to 0.
        /// </summary>
        protected uint _CurrentIx;

        /// <summary>
        /// Timeouts in milliseconds, handed to SetTimeOut by the wait methods.
        /// </summary>
        protected int SystemInformationTimeout;
        protected int PrepareTimeout;
        protected int GoSleepTimeout;
        /// <summary>
        /// Delays in milliseconds passed to Thread.Sleep; a zero SleepTimeBeforePrepareMessage
        /// skips the initial delay.
        /// </summary>
        protected int SleepTimeBeforePrepareMessage;
        protected int SleepTimeBetweenMessages;
        protected bool AppStartedUp;

        protected bool _ForceFullDownload;

        /// <summary>
        /// fAborted is set by Abort or at the end of ThreadProcedure, fNoReply by an incoming
        /// NoReplyMessage, and fEndChecksumError from the status of the end-of-data reply.
        /// </summary>
        protected bool fAborted;
        protected bool fNoReply;
        protected bool fEndChecksumError;

        /// <summary>
        /// Compared with k in GetNextMessageFromData, which counts 16-byte blocks, so one packed
        /// message covers at most 750 blocks.
        /// </summary>
        protected const int MaxNumberOfRepeatedBlocks = 750;
        /// <summary>
        /// Checksum taken from the information reply and passed to SSDCache.CreateBlockList when
        /// building the messages.
        /// </summary>
        protected ushort _CUChecksum;

        /// <summary>
        /// Null until a system or display-unit information reply arrives; RequestInformation clears
        /// it before asking.
        /// </summary>
        protected IMessage InformationReply;

        public bool IgnoreSystemInformationReply { get; set; }
        public int NumberOfMessages { get; set; }
        public EBLObject CurrentDownloadingUnit { get; set; }
        public ISSD CurrentSSD { get; set; }
        /// <summary>
        /// Work queue that Download consumes from the front; NumberOfMessages keeps the original
        /// count for progress.
        /// </summary>
        public List<IMessage> Messages { get; set; }

        public DifferentialSSDDownloader
        (
            string taskname,
			Control FeedbackControl,
            IProtocol port,
			BRARINIA.ZENRELIA.Data.IDocument doc,         
            BRARINIA.ZENRELIA.Data.Units.EBLObject theUnit,
            ISSD ssd,
            bool forcefulldownload,
            int theSleepTimeBeforePrepareMessage,
            int thePrepareTimeout,
            int theGoSleepTimeout,
            int theSystemInformationTimeout,
            int theSleepTimeBetweenMessages
            )
            : base(taskname, FeedbackControl)
		{
            Trace.WriteLine("Sleep bef. prepare: " + theSleepTimeBeforePrepareMessage.ToString());
            Trace.WriteLine("Prepare timeout: " + thePrepareTimeout.ToString());
            Trace.WriteLine("Sleep betw. msgs: " + theSleepTimeBetweenMessages.ToString());

            _Protocol = port;
			_Document = doc;
            CurrentSSD = ssd;
            _ForceFullDownload = forcefulldownload;
            ReadyForDownload = false;
            GotEndSSDDataReply = false;
            AppSleeping = false;
            AppStartedUp = false;
            SleepTimeBeforePrepareMessage = theSleepTimeBeforePrepareMessage;
            SleepTimeBetweenMessages = theSleepTimeBetweenMessages;
            GoSleepTimeout = theGoSleepTimeout;
            PrepareTimeout = thePrepareTimeout;
            SystemInformationTimeout = theSystemInformationTimeout;
            CurrentDownloadingUnit = theUnit;
            fAborted = false;
            fNoReply = false;


        }


        protected void Progress(int Percentage)
        {
            TaskProgress(Percentage);
        }


        //This one creates a simple data message  on 16 bytes
        protected virtual IMessage CreateDataMessage(byte[] DataArray, int FromIndex, byte Length)
        {
            return null;
        }
        protected virtual IMessage CreateDataMessage(Block b)
        {
            return null;
        }

        //This one packs several blocks (repetitions of the same byte)
        protected virtual IMessage CreatePackedDataMessage(byte B, int BlockNumber, int NumberOfBlocks)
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

        protected virtual IMessage CreateAbortDownloadMessage()
        {
            return null;
        }

        /// <summary>
        /// Posts the prepare message, then polls ReadyForDownload until it is set, the timeout
        /// expires or the task stops running. It raises a Timeout or Abort event in the last two
        /// cases and returns whether the unit reported ready.
        /// </summary>
        protected bool PrepareAndWait(int TimeOutInMilliSeconds)
        {
            _Protocol.PostMessage(CreatePrepareDownloadMessage());

            SetTimeOut(TimeOutInMilliSeconds);
            while (!ReadyForDownload && !TimedOut && Running)
            {
                Thread.Sleep(250);
            }

            if (TimedOut) base.TaskEvent(new DownloadEvent(DownloadEvent.Type.Timeout, null, (int)(CurrentDownloadingUnit.Id)));
            else if (!Running) base.TaskEvent(new DownloadEvent(DownloadEvent.Type.Abort, null, (int)(CurrentDownloadingUnit.Id)));
            return ReadyForDownload;
        }

        /// <summary>
        /// Same pattern as PrepareAndWait, but for the sleep request and the AppSleeping flag.
        /// </summary>
        protected bool GoSleepAndWait(int TimeOutInMilliSeconds)
        {

            IMessage M = CreateGoSleepMessage();

            _Protocol.PostMessage(M);

            SetTimeOut(TimeOutInMilliSeconds);
            while (!AppSleeping && !TimedOut && Running)
            {
                Thread.Sleep(250);
            }

            if (TimedOut) base.TaskEvent(new DownloadEvent(DownloadEvent.Type.Timeout, null, (int)(CurrentDownloadingUnit.Id)));
            else if (!Running) base.TaskEvent(new DownloadEvent(DownloadEvent.Type.Abort, null, (int)(CurrentDownloadingUnit.Id)));
            return AppSleeping;
        }



        /// <summary>
        /// Produces one data message per cached block; it returns null once the cursor reaches the
        /// end of the list, which ends the loop in CreateMessagesFromBlocks.
        /// </summary>
        private IMessage GetNextMessageFromBlocks(List<Block> blocks)
        {
            if (_CurrentIx == blocks.Count) return null;

            IMessage m = CreateDataMessage((Block)blocks[(int)_CurrentIx]);
            _CurrentIx+=1;
            return m;
        }


        /// <summary>
        /// Example with 100 bytes whose first 48 are equal: the scan stops at 48, k = 3, and one
        /// packed message for blocks 0 to 2 is made, leaving the cursor at 48. If bytes 48 to 63
        /// differ, k = 0 and a plain 16-byte message follows, leaving the cursor at 64. At offset
        /// 96 only 4 bytes remain, so a 4-byte message is sent and the next call returns null.
        /// </summary>
        private IMessage GetNextMessageFromData(byte[] data)
        {
            // Block number is the byte offset divided by 16; offsets stay multiples of 16 until
            // the short tail.
            ushort _BlockNumber = (ushort)(_CurrentIx / 16);

            if (_CurrentIx == data.Length) return null;

            if (data.Length - _CurrentIx < 16)
            // if this is the final block, process that as a DataMessage
            {
                IMessage m = CreateDataMessage(data, (int)(_CurrentIx), (byte)(data.Length - _CurrentIx));
                _CurrentIx += (uint)(data.Length - _CurrentIx);
                return m;
            }

            //Test for repetitions of presetBytes, and create a correspondenting packed data block message
            //Make sure that we take to account that there might be a padding at the end of the binary.
            //Also, make a block always a maximum of 750 bytes long. This is to avoid stack overflows 
            //in some VME routines in the control unit

            uint i;
            i = _CurrentIx;

            byte B = data[i++];

            while ( (i < (data.Length / 16) * 16) && (data[i] == B) ) i++;

            // Only whole blocks count: a run of 40 equal bytes gives k = 2 and consumes 32 bytes,
            // so the next message starts at offset 32. A run of one block or less is sent as a
            // plain 16-byte message.
            ushort k = (ushort)((i - _CurrentIx) / (uint)16);
            if (k>1)
            {
                if (k > MaxNumberOfRepeatedBlocks) k = MaxNumberOfRepeatedBlocks;
                IMessage m = CreatePackedDataMessage(B, _BlockNumber, k);
                _CurrentIx += (uint)(k*16);
                return m;
            }
            //Else, create a default data message
            IMessage m2 = CreateDataMessage(data, (int)_CurrentIx, (byte)16);
            _CurrentIx += 16;
            return m2;

        }


       
        private void CreateMessagesFromBlocks(List<Block> blocks)
        {

            Messages = new List<IMessage>();

            //We always start at block 0
            _CurrentIx = 0;

            IMessage m;
            while ((m = GetNextMessageFromBlocks(blocks)) != null) Messages.Add(m);
            NumberOfMessages = Messages.Count;

        }

		private void CreateMessagesFromData(ISSD _SSD)
        {

            Messages = new List<IMessage>();

            //We always start at block 0
            _CurrentIx = 0;

            byte[] data=_SSD.ToBytes();

            IMessage m;
            while ((m = GetNextMessageFromData(data)) != null) Messages.Add(m);
            NumberOfMessages = Messages.Count;

        }



        /// <summary>
        /// A non-null list from SSDCache is used for a differential download unless
        /// _ForceFullDownload is set; a null list or a forced download sends the whole SSD.
        /// </summary>
        protected void CreateMessageArray()
        {

            //Check the cache here...

			List<Block> l = SSDCache.CreateBlockList(_Document.SiteIdentifier.ToString(), (int)CurrentDownloadingUnit.Id, CurrentSSD, _CUChecksum);

            if ((l != null) && (!_ForceFullDownload))
            {
                CreateMessagesFromBlocks(l);
                return;
            }
            
            //Nah, just create the full SSD
			CreateMessagesFromData(this.CurrentSSD);

        }




        /// <summary>
        /// Fixed 20-second wait for the end-of-data reply, reporting a Timeout or Abort event the
        /// same way as the other waits.
        /// </summary>
        protected void WaitForEndSSDDataReply()
        {
            SetTimeOut(20000);
            while (!GotEndSSDDataReply && !TimedOut && Running)
            {
                Thread.Sleep(250);
            }

            if (TimedOut) base.TaskEvent(new DownloadEvent(DownloadEvent.Type.Timeout, null, (int)(CurrentDownloadingUnit.Id)));
            else if (!Running) base.TaskEvent(new DownloadEvent(DownloadEvent.Type.Abort, null, (int)(CurrentDownloadingUnit.Id)));
        }

		/// <summary>
		/// Posts the queued messages one by one, waiting each time until the port's outgoing queue
		/// is empty. It stops early on ShouldStop, Abort or a no-reply message. Afterwards it
		/// reports no-reply, sends an abort message if any were left unsent, or sends the end
		/// message and waits for its reply.
		/// </summary>
		protected bool Download()
        {

            Progress(0);
            while (Messages.Count > 0 && !ShouldStop && !fAborted && !fNoReply)
            {

                /*
                 * In a previous implementation, this task would wait for an acknowledge to each of the messages sent
                 * In this version, we wait until the outgoing buffer of the port is empty, and then we sleep for a fixed time
                 * */
                while (_Protocol.OutQueueSize > 0)
                {
                    Thread.Sleep(25);
                }

                if (Messages.Count > 0)
                {

					IMessage im = Messages[0];
                    _Protocol.PostMessage(im);
                    Messages.RemoveAt(0);

                    // Integer percentage of messages posted, for example 50 of 200 gives 25;
                    // NumberOfMessages cannot be zero here because the loop only runs while
                    // messages remain.
                    Progress(100 * (NumberOfMessages - Messages.Count) / NumberOfMessages);

                    //take a nap to make sure the other side has the chance to catch up...
                    Thread.Sleep(SleepTimeBetweenMessages); 

                }


            }

            if (fNoReply)
            { 
                base.TaskEvent(new DownloadEvent(DownloadEvent.Type.NoReplyFromControlUnit,
                                                                        null,
                                                                        (int)CurrentDownloadingUnit.Id));

            } else if (fAborted || Messages.Count > 0)
            {
                // The abort message is only posted when a subclass supplies one; the base returns
                // null.
                IMessage abortmessage = CreateAbortDownloadMessage();
                if (abortmessage != null) _Protocol.PostMessage(abortmessage);
            } else
            {
                _Protocol.PostMessage(CreateEndDownloadMessage());
                WaitForEndSSDDataReply();
            }

            // True only when every message was handed to the port and the unit accepted the end
            // reply's checksum.
            return (Messages.Count == 0 && GotEndSSDDataReply && !fEndChecksumError);
        }

        protected virtual IMessage CreateInformationRequest()
        {
            return null;
        }

        /// <summary>
        /// The base accepts every reply; subclasses can reject one and so skip the download.
        /// </summary>
        protected virtual bool ValidateInformationReply(IMessage Reply)
        {
            return true;
        }


        /// <summary>
        /// Clears InformationReply and posts the request, then waits for a reply, ShouldStop or the
        /// timeout. It returns true unless the wait timed out or the task stopped running;
        /// InformationReply can still be null when it returns true.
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

            if (TimedOut) base.TaskEvent(new DownloadEvent(DownloadEvent.Type.Timeout, null, (int)(CurrentDownloadingUnit.Id)));
            else if (!Running) base.TaskEvent(new DownloadEvent(DownloadEvent.Type.Abort, null, (int)(CurrentDownloadingUnit.Id)));

            return !(TimedOut || !Running);
        }



        protected override void ThreadProcedure()
        {
            bool Ok = true;
            bool Downloaded = false;

            // The handler is kept so Cleanup can remove the same delegate from the port.
            MessageDelegate newhandler = new MessageDelegate(OnMessage);
            _Protocol.OnIncomingMessage += newhandler;
			

			base.TaskStarted();

            if (SleepTimeBeforePrepareMessage != 0) Thread.Sleep(SleepTimeBeforePrepareMessage);

            if (!IgnoreSystemInformationReply) Ok = RequestInformation();

			if (Ok)
			{
					if (IgnoreSystemInformationReply ||
						(InformationReply != null && ValidateInformationReply(InformationReply)))
				{

					// InformationReply is read only when a reply arrived; when
					// IgnoreSystemInformationReply is set and no request was made, the checksum keeps its value.
					if (InformationReply != null) _CUChecksum = (ushort)InformationReply.GetSSDChecksumParameter();

					CreateMessageArray();					

					DebugMessageArray();

                    // Each stage runs only if the one before it succeeded: sleep, prepare,
                    // download, then startup.
                    if (GoSleepAndWait(GoSleepTimeout))
                    {
                        if (PrepareAndWait(PrepareTimeout))
                        {
							if (Download())
							{
								Downloaded = true;
								// A timeout here raises StartingApplicationFailed but leaves
								// Downloaded true. Because TimedOut is then set, Cleanup still
								// reports DownloadTimeOut.
								WaitForEBLStartUp(60000);
							}
						}
					} 
				}	
			}
		
              
            // A download that did not go through ends as aborted unless no reply or a timeout
            // already tells why.
            if (!Downloaded && !fNoReply && !TimedOut)
                fAborted = true;

            Cleanup(newhandler);
        }

        private void DebugMessageArray()
        {


            foreach(IMessage m in Messages)
            {
            }

        }

        /// <summary>
        /// Unsubscribes OnMessage before reporting, so no flags change after completion, and hands
        /// the chosen result to TaskCompleted.
        /// </summary>
        protected void Cleanup(BRARINIA.ZENRELIA.Protocol.MessageDelegate Incoming)
        {
            _Protocol.OnIncomingMessage -= Incoming;

            TaskResult tr = null;


            // Abort takes priority over no-reply, and no-reply over timeout. A null result means
            // none of these were seen: the download went through.
            if (fAborted) tr = new TaskResult("Aborted", (int)(int)DownloadEvent.Type.Abort);
            else if (fNoReply) tr = new TaskResult("NoReplyFromControlUnit", (int)DownloadEvent.Type.NoReplyFromControlUnit);
            else if (TimedOut) tr = new TaskResult("DownloadTimeOut", (int)(int)DownloadEvent.Type.Timeout);

            base.TaskCompleted(tr);

        }

		/// <summary>
		/// Clears AppStartedUp first so only a startup message arriving during this wait counts. It
		/// returns false only on timeout; the event carries no unit id.
		/// </summary>
		private bool WaitForEBLStartUp(int TimeOutInMilliSeconds)
		{
			AppStartedUp = false;
			SetTimeOut(TimeOutInMilliSeconds);
			while (!AppStartedUp && !ShouldStop && !TimedOut)
			{
				Thread.Sleep(250);
			}

			if (TimedOut)
			{
				base.TaskEvent(new DownloadEvent(DownloadEvent.Type.StartingApplicationFailed, null));
				return false;
			};

			return true;
		}


        /// <summary>
        /// Only sets the flag: Download checks it before each message, while the other wait loops
        /// watch Running or ShouldStop instead.
        /// </summary>
        public void Abort()
        {
            fAborted = true;
        }

        private void CleanUp(MessageDelegate Incoming)
        {
        }

        /// <summary>
        /// Type tests that subclasses can override for other message families; OnMessage uses them
        /// to route each incoming message.
        /// </summary>
        protected virtual bool IsReadyForDownloadReply(IMessage M)
        {
            return M as ReadyForDownloadReply != null;
        }

        protected virtual bool IsNoReply(IMessage M)
        {
            return M as NoReplyMessage != null;
        }

        protected virtual bool IsApplicationSleepingMessage(IMessage M)
        {
            return M as ApplicationSleepingMessage != null;
        }
        protected virtual bool IsEndSSDDataReply(IMessage M)
        {
            return M as EndSSDDataReply != null;
        }

        protected virtual bool IsSystemInformationReply(IMessage M)
        {
            return M as SystemInformationReply != null;
        }

        /// <summary>
        /// Messages that are not ControlUnitMessage give 255 as the unit number in events.
        /// </summary>
        protected virtual byte GetControlUnit(IMessage M)
        {
            if (M is ControlUnitMessage) return ((ControlUnitMessage)M).ControlUnit;
            return (byte)255;
        }
        /// <summary>
        /// Anything other than an EndSSDDataReply, including an EndRS485UnitSSDDataReply unless it
        /// derives from it, gives 0xffff, which OnMessage treats as a checksum failure.
        /// </summary>
        protected virtual ushort GetEndSSDChecksumStatus(IMessage M)
        {
            if (M is EndSSDDataReply) return ((EndSSDDataReply)M).Status;
            return (ushort)0xffff;
        }

        /// <summary>
        /// Called by the port's OnIncomingMessage event; the branches are tested in order and only
        /// the first match acts.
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
                base.TaskEvent(new DownloadEvent(DownloadEvent.Type.UnitReadyForDownloadInformation, null, GetControlUnit(theMessage)));
                
            }
            else if (IsApplicationSleepingMessage(theMessage))
            {
                AppSleeping = true;
            }
            else if (IsEndSSDDataReply(theMessage) || (theMessage is EndRS485UnitSSDDataReply))
            {
                //If we have an incoming end-ssd-data...
                fEndChecksumError = GetEndSSDChecksumStatus(theMessage) != 0;
                // Set after fEndChecksumError so the status is already recorded when
                // WaitForEndSSDDataReply sees the reply and Download reads both flags.
                GotEndSSDDataReply = true;

                //and everything went well...
                if (GetEndSSDChecksumStatus(theMessage) != 0)
                {
                    base.TaskEvent(new DownloadEvent(DownloadEvent.Type.CouldNotDownload, null, GetControlUnit(theMessage)));

                }
                else
                {

                    // On a zero status the SSD is saved to SSDCache under the same site and unit
                    // keys that CreateMessageArray passes to CreateBlockList.
                    base.TaskEvent(new DownloadEvent(DownloadEvent.Type.DownloadSuccess, null, (int)(GetControlUnit(theMessage))));

                    //Save to SSD cache
                    SSDCache.Save(
						_Document.SiteIdentifier.ToString(), 
						(int)CurrentDownloadingUnit.Id, 
						CurrentSSD);

                }


            }
            else if (IsSystemInformationReply(theMessage) || (theMessage is DisplayUnitInformationReply))
            {
                // Either reply type is stored for RequestInformation and ThreadProcedure to read.
                InformationReply = theMessage;
            }
            else if (theMessage is ApplicationStartupMessage)
            {

                // Ends the WaitForEBLStartUp loop.
                AppStartedUp = true;
                base.TaskEvent(new DownloadEvent(DownloadEvent.Type.ApplicationStarted, null, GetControlUnit(theMessage)));
            }
        }


    }


}
