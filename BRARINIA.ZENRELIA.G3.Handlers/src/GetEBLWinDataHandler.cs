/*
 * Fetches EBLWin data from a list of control units one at a time. Execute resets the index and
 * calls Next, which posts a request for the current unit and restarts a 7000 timer. A matching
 * reply or a timer expiry advances the index and calls Next again. When the index passes the end,
 * or the protocol is not running, Next stops the timer and fires completion. The reply path and
 * the timer path share _IndexLock, so only one of them advances for a given unit.
 */
using System.Collections.Generic;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Protocol;

namespace BRARINIA.ZENRELIA.G3.Handlers
{
    public delegate void EBLWinDataReceived(int cu, byte[] data);

    public class GetEBLWinDataHandler : Handler
    {
        public List<EBLWinDataRecord> Records => _Records;
        private List<EBLWinDataRecord> _Records;
        private int _CurrentIndex;
        private readonly object _IndexLock = new object();

        public GetEBLWinDataHandler(List<EBLWinDataRecord> records, IProtocol protocol, IMessageFactory messageFactory)
        : base(protocol, messageFactory)
        {
            Debug.WriteLine($"New EBLWinDataHandler, records = {records.Count}", "GetEBLWinDataHandler", ".ctor");
            // The caller's list is kept by reference, so results written here are visible through
            // it.
            _Records = records;
            _CurrentIndex = 0;
        }

        public override void Execute()
        {
            base.Execute();
            _CurrentIndex = 0;
            Next();
        }

        /// <summary>
        /// The value is narrowed to a byte for both the request and reply matching, so unit 257
        /// becomes 1.
        /// </summary>
        private byte CurrentCU => (byte)_Records[_CurrentIndex].ControlUnit;

        private void Next()
        {
            try
            {
                if (_CurrentIndex < _Records.Count && _Protocol.Running)
                {
                    _Protocol.PostMessage(_MessageFactory.CreateEBLWinDataRequest((int)CurrentCU));
                    RestartTimer(7000);
                }
                else
                {
                    StopTimer();
                    FireOnOperationCompleted();
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        protected override void OnTimerElapsed()
        {
            base.OnTimerElapsed();
            lock (_IndexLock)
            {
                StopTimer();
                // The timer can still fire after the last unit is done, and then there is nothing
                // to mark.
                if (_CurrentIndex >= _Records.Count)
                    return;
                _Records[_CurrentIndex].TimedOut = true;
                _CurrentIndex++;
                Next();
            }
        }

        public override void OnMessage(IMessage Msg)
        {
            try
            {
                base.OnMessage(Msg);
                lock (_IndexLock)
                {
                    // Replies from any unit other than the current one are ignored.
                    if (_MessageFactory.IsEBLWinDataReply(Msg) && _CurrentIndex < _Records.Count && Msg.GetControlUnitParameter() == CurrentCU)
                    {
                        _Records[_CurrentIndex].Data = Msg.GetReplyData();
                        FireOnEBLWinDataReceived(_Records[_CurrentIndex].ControlUnit, _Records[_CurrentIndex].Data);
                        _CurrentIndex++;
                        Next();
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        //EBLWin data received event
        public event EBLWinDataReceived OnEBLWinDataReceived;
        private void FireOnEBLWinDataReceived(int cu, byte[] data)
        {
            if (OnEBLWinDataReceived != null)
            {
                OnEBLWinDataReceived(cu, data);
            }
        }
    }
}
