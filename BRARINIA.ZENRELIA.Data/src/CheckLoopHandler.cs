/*
 * Runs a check-loop sequence over a list of loops through a protocol port, then turns the gathered
 * reply bytes into unit and isolator records. Start posts a check-loop request for the current
 * loop. OnMessage then sorts each incoming message (loop blocked, check-loop reply, loop
 * unblocked), counts progress, rearms one shared timer and hands the message to the matching
 * handler. Reply payloads are copied into a flat buffer of 432 bytes per loop, and each unblocked
 * message moves on to the next loop until all are done. If the timer expires first, the handler
 * unsubscribes and raises OnTimeout; CreateLists is meant to read the buffer once the run has
 * completed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using System.Diagnostics;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA
{
    public class CheckLoopHandler
    {

        private List<Loop> _Loops;
        private IProtocol _Port;
        private IMessageFactory _MessageFactory;
        /// <summary>
        /// Each check-loop reply carries 16 data bytes, and 432 = 27 × 16, so one loop's slice of
        /// the buffer holds reply sequence numbers 1 to 27.
        /// </summary>
        private const int BytesPerReply = 16;
        public const int BytesPerLoop = 432;
        private const int WaitingForLoopBlocked = 0;
        private const int Running = 1;
        private const int Stopping = 2;
        /// <summary>
        /// Holds WaitingForLoopBlocked, Running or Stopping; only Stopping changes behaviour, by
        /// keeping OnLoopUnBlockedMessage from starting the next loop.
        /// </summary>
        private int _State;

        protected int Progress;

        private int _CurrentLoop;
        private byte[] _ReplyData;
        public int TimeoutFromStartToLoopBlocked = 10 * 1000;
        /// <summary>
        /// 2 × 60 × 12 × 1000 = 1,440,000 ms, that is 24 minutes allowed between the loop-blocked
        /// message and the first reply.
        /// </summary>
        public int TimeoutFromLoopBlockedToCheckLoopReply = 2 * 60 * 12 * 1000;
        public int TimeoutBetweenEachCheckLoopReply = 10 * 1000;
        public int TimeoutAfterLoopUnBlocked = 10 * 1000;

        private Timer _Timer;
        public event OperationResultDelegate OnTimeout;
        public event OperationResultDelegate OnCompleted;
        public event ProgressEventHandler OnProgress;
        public event OperationResultDelegate OnStarted;
        public delegate void OperationResultDelegate();
        public delegate void ProgressEventHandler(double Percentage);

        private MessageDelegate OnIncomingMessageDelegate;

        private void FireOnTimeout()
        {
            // The OnCheckLoopRequestTimeOut hook runs only when something is subscribed to
            // OnTimeout.
            if (OnTimeout != null)
            {
                OnCheckLoopRequestTimeOut();
                OnTimeout();
            }
        }
        private void FireOnCompleted()
        {
            if (OnCompleted != null)
            {
                OnCompleted();
            }
        }

        private void FireOnProgress()
        {
            if (OnProgress != null)
            {
                // Percentage of the fixed 29 steps; for example, Progress 1 gives about 3.45 and
                // Progress 29 gives 100.
                OnProgress((100.0 * Progress) / NumberOfProgressSteps);
            }
        }

        private void FireOnStarted()
        {
            if (OnStarted != null)
            {
                OnStarted();
            }
        }

        public CheckLoopHandler(IProtocol Port, IMessageFactory MessageFactory, List<Loop> Loops)
        {
            _Port = Port;
            _MessageFactory = MessageFactory;
            _Loops = Loops;
            // The buffer is sized once from the loop count given here, so the list must already
            // hold every loop to be checked.
            _ReplyData = new byte[BytesPerLoop * _Loops.Count];
            _Timer = new Timer();
            _Timer.Tick += new EventHandler(_Timer_Tick);
            _CurrentLoop = 0;
            OnIncomingMessageDelegate = new MessageDelegate(OnMessage); 
            // Subscribing here means messages are counted and dispatched as soon as the handler
            // exists, even before Start is called.
            _Port.OnIncomingMessage += OnIncomingMessageDelegate;
        }


        /// <summary>
        /// SetTimeout restarts the timer on every message, so a tick means no message came within
        /// the current interval; the timer is stopped and the port handler detached so the tick
        /// acts only once and later messages are ignored.
        /// </summary>
        void _Timer_Tick(object sender, EventArgs e)
        {
            _Timer.Stop();
            _Port.OnIncomingMessage -= OnIncomingMessageDelegate;
            Progress = NumberOfProgressSteps;
            FireOnProgress();
            FireOnTimeout();
        }



        protected virtual void OnLoopBlockedMessage(IMessage theMessage)
        {
            byte ControlUnitFromLoopBlockedMessage;
            byte LoopFromLoopBlockedMessage;
            ControlUnitFromLoopBlockedMessage = _MessageFactory.GetControlUnitFromLoopBlockedMessage(theMessage);
            LoopFromLoopBlockedMessage = _MessageFactory.GetLoopFromLoopBlockedMessage(theMessage);
            if (_CurrentLoop >= _Loops.Count)
                return;
            // Only a blocked message naming the current loop's control unit and loop id marks the
            // run as started; other loops' messages still counted as progress in OnMessage.
            if ((ControlUnitFromLoopBlockedMessage == _Loops[_CurrentLoop].ParentControlUnit.Id) &&
                (LoopFromLoopBlockedMessage == _Loops[_CurrentLoop].Id))
            {
                _State = Running;
                FireOnStarted();
            }
        }

        protected virtual void OnLoopUnBlockedMessage(IMessage theMessage)
        {
            // Any unblocked message advances the loop index, whichever loop it names.
            _CurrentLoop++;
            if (_CurrentLoop == _Loops.Count)
            {
                _State = Stopping;
                _Port.OnIncomingMessage -= OnIncomingMessageDelegate;
                _Timer.Stop();
                FireOnCompleted();
            }
            else
            {
                // After Stop, the loop index still advances, but no request is posted for the next
                // loop.
                if (_State != Stopping)
                {
                    Start();
                }
            }
        }

        public string StatusMessage
        {

            get
            {
                // Always returns an empty string.
                return string.Empty;
            }
        }

        protected virtual void OnCheckLoopReply(IMessage theMessage)
        {
            // Replies that arrive after the last loop has finished are ignored.
            if (_CurrentLoop >= _Loops.Count)
                return;
            try
            {
                byte ControlUnitFromCheckLoopReply = _MessageFactory.GetControlUnitFromCheckLoopReply(theMessage);
                byte LoopFromCheckLoopReply = _MessageFactory.GetLoopFromCheckLoopReply(theMessage);
                if ((ControlUnitFromCheckLoopReply == _Loops[_CurrentLoop].ParentControlUnit.Id) &&
                    (LoopFromCheckLoopReply == _Loops[_CurrentLoop].Id))
                {
                    int ReplySequenceNumberFromCheckLoopReply = _MessageFactory.GetReplySequenceNumberFromCheckLoopReply(theMessage);
                    LoopStatus = _MessageFactory.GetStatusFromCheckLoopReply(theMessage);
                    for (int index = 0; index < BytesPerReply; index++)
                    {
                        byte[] Data = _MessageFactory.GetDataFromCheckLoopReply(theMessage);
                        // The reply sequence number starts at 1; for example, loop 1, sequence 3,
                        // byte 5 gives 432 + 2 × 16 + 5 = 469. A sequence number outside 1 to 27
                        // goes out of range and throws, which the catch below only traces.
                        int Offset = BytesPerLoop * _CurrentLoop + (ReplySequenceNumberFromCheckLoopReply - 1) * BytesPerReply + index;
                        _ReplyData[Offset] = Data[index];
                    }
                }

                // Progress is reported for every reply, including replies for other loops whose
                // data was not stored.
                FireOnProgress();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }

        }

        protected virtual void OnCheckLoopRequestTimeOut() { }

        /// <summary>
        /// Each message type first counts a progress step and then rearms the timer with the
        /// interval for the next expected message, before the type-specific handler runs.
        /// </summary>
        protected void OnMessage(IMessage theMessage)
        {
            if (_MessageFactory.IsLoopBlockedMessage(theMessage))
            {
                Progress++;
                FireOnProgress();
                SetTimeout(TimeoutFromLoopBlockedToCheckLoopReply);
                OnLoopBlockedMessage(theMessage);
                return;
            }
            if (_MessageFactory.IsLoopUnBlockedMessage(theMessage))
            {
                Progress++;
                FireOnProgress();
                SetTimeout(TimeoutAfterLoopUnBlocked);
                OnLoopUnBlockedMessage(theMessage);
                return;
            }

            if (_MessageFactory.IsCheckLoopReply(theMessage))
            {
                Progress++;
                FireOnProgress();
                SetTimeout(TimeoutBetweenEachCheckLoopReply);
                OnCheckLoopReply(theMessage);
            }
        }

        /// <summary>
        /// Overwritten by each matching reply, so it holds the status of the most recent one.
        /// </summary>
        public eCheckLoopReplyStatus LoopStatus { get; set; }

        public void Start()
        {
            // Progress restarts at zero for each loop, so the percentage covers only the current
            // loop.
            Progress = 0;
            FireOnProgress();
            _State = WaitingForLoopBlocked;
            // Indexes the current loop, so calling this after every loop has finished throws.
            _Port.PostMessage(_MessageFactory.CreateCheckLoopRequest((byte)_Loops[_CurrentLoop].ParentControlUnit.Id, (byte)_Loops[_CurrentLoop].Id));
            SetTimeout(TimeoutFromStartToLoopBlocked);

        }

        public void Stop()
        {
            _State = Stopping;
            // Asks the device to re-enable the current loop; OnCompleted still depends on the
            // loop-unblocked message that follows.
            _Port.PostMessage(_MessageFactory.CreateEnableLoopRequest((byte)_Loops[_CurrentLoop].ParentControlUnit.Id, (byte)_Loops[_CurrentLoop].Id));
        }

        protected void SetTimeout(int timeOutInMilliSeconds)
        {
            if (_Timer != null)
            {
                // Stopping before changing the interval restarts the countdown in full, not from
                // the time already spent.
                _Timer.Stop();
                _Timer.Interval = timeOutInMilliSeconds;
                _Timer.Start();
            }

        }



        protected int NumberOfProgressSteps
        {
            get
            {
                return 29;
            }
        }

        public byte[] ReplyData { get { return _ReplyData; } }

        private bool _Has4383;
        public bool Has4383 { get { return _Has4383; } }

        /// <summary>
        /// Appends to the caller's lists rather than clearing them; each loop adds 255 unit records
        /// for addresses 1 to 255, read from buffer bytes 1 to 255 of that loop's slice.
        /// </summary>
        public void CreateLists(List<CheckLoopUnitsRecord> Records, List<CheckLoopIsolatorRecord> IsolatorRecords)
        {
            CheckLoopUnitsRecord R = null;
            _Has4383 = false;

            for (int LoopIndex = 0; LoopIndex < _Loops.Count; LoopIndex++)
            {
                int FirstRecord = Records.Count;
                for (int UnitIndex = 1; UnitIndex < 256; UnitIndex++)
                {
                    byte UnitTypeCode = ReplyData[UnitIndex + (LoopIndex * BytesPerLoop)];
                    LoopUnit Lu = CheckLoopHelper.CreateLoopUnitFromSSDTypeCode(UnitTypeCode);
                    // 0xFF produces a record with no unit and no text, and 0xFE produces one with
                    // no unit and an explanatory text; every other code produces a record, even
                    // when no unit could be created.
                    if (UnitTypeCode == 0xFF)
                    {
                        R = new CheckLoopUnitsRecord(null, UnitIndex, string.Empty);
                        Records.Add(R);
                        continue;
                    }
                    if (UnitTypeCode == 0xfe)
                    {
                        R = new CheckLoopUnitsRecord(null, UnitIndex, "Several replies (or unknown loop unit type)");
                        Records.Add(R);
                        continue;
                    }

                    R = new CheckLoopUnitsRecord(Lu, UnitIndex, string.Empty);
                    Records.Add(R);
                    // Has4383 becomes true if any unit on any loop has type 0x52.
                    if ((Lu != null) && (Lu.Type == 0x52))
                        _Has4383 = true;
                }
                int NbrOfIsolator = 0;
                int FirstIsolator = IsolatorRecords.Count;

                // Scans the last 128 bytes of each loop slice, offsets 304 to 431; each nonzero
                // byte adds a record built from that byte and a per-loop counter starting at 0.
                for (int index = CheckLoopHandler.BytesPerLoop - 16 * 8; index < CheckLoopHandler.BytesPerLoop; index++)
                {
                    byte SerNumber = ReplyData[index + (LoopIndex * BytesPerLoop)];
                    if (SerNumber != 0)
                    {
                        IsolatorRecords.Add(new CheckLoopIsolatorRecord((int)SerNumber, NbrOfIsolator++));
                    }
                }

                // SeqNbr counts this loop's records from 1, so it matches the unit address, and is
                // looked up only among this loop's isolators.
                List<CheckLoopIsolatorRecord> LoopIsolators = IsolatorRecords.GetRange(FirstIsolator, IsolatorRecords.Count - FirstIsolator);
                uint SeqNbr = 1;
                for (int RecordIndex = FirstRecord; RecordIndex < Records.Count; RecordIndex++)
                {
                    CheckLoopUnitsRecord R1 = Records[RecordIndex];
                    // Only units that implement IShortCircuitIsolator get a sequence number; the
                    // other units keep whatever their record already holds.
                    if (R1.LoopUnitOnLoop is IShortCircuitIsolator)
                        R1.SequenceNumber = FindSequenceNumberForIsolator(SeqNbr, LoopIsolators).ToString();
                    SeqNbr++;
                }
            }
        }

        /// <summary>
        /// Linear search that returns the Id of the first record whose Address equals the unit
        /// address, or 255 when none matches.
        /// </summary>
        private uint FindSequenceNumberForIsolator(uint theAddress, List<CheckLoopIsolatorRecord> IsolatorRecords)
        {
            foreach (CheckLoopIsolatorRecord CLU in IsolatorRecords)
            {
                if (CLU.Address == theAddress)
                {
                    return (uint)CLU.Id;
                }
            }
            return 255;
        }

          
   }
}
