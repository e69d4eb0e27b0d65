/*
 * Runs a background task that exchanges line-based ASCII text over an ILowLevelPort. Each outgoing
 * IMessage is turned into text with GetString and written, and incoming bytes are collected until
 * a CRLF, then each line goes to the message factory. Other threads hand messages over through
 * PostMessage (back of the queue) or SendMessage (front), both locking the shared MessageQueue,
 * which the worker thread drains at most one message per loop pass. When no line has arrived and
 * no poll was sent for over ten seconds, a poll message is queued. On stop, pending messages are
 * dropped, a close request is written and the port is closed.
 */
using BRARINIA.ZENRELIA.Common;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Protocol;
using System;
using System.Text;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.MonitoringSystem
{
    public class Protocol : Tasks.Task, IProtocol
    {
        public IMessageFactory _MessageFactory;
        private ILowLevelPort _Port;

        private int _OriginId;
        private const string MSG_DELIMITER = "\r\n";

        /// <summary>
        /// Raises d with one argument. When UseInvoke() is true, Control.BeginInvoke queues it on
        /// _InvokeControl's thread and returns at once; otherwise DynamicInvoke runs every handler
        /// synchronously on the calling thread, and a handler's exception comes back wrapped in
        /// TargetInvocationException, where the worker loop's catch reports it.
        /// </summary>
        protected void InvokeDelegate(Delegate d, object p)
        {
            if (d != null)
            {
                if (UseInvoke())
                {
                    _InvokeControl.BeginInvoke(d, new object[] { p });
                }
                else
                {
                    d.DynamicInvoke(new object[] { p });
                }
            }
        }

        public IMessageFactory MessageFactory
        {
            get { return _MessageFactory; }
            set
            {
                _MessageFactory = value;
            }
        }

        private event ExceptionDelegate _OnException;
        public event ExceptionDelegate OnException
        {
            add
            {
                _OnException += value;
            }
            remove
            {
                _OnException -= value;
            }
        }

        private event ExceptionDelegate _OnStartException;
        public event ExceptionDelegate OnStartException
        {
            add
            {
                _OnStartException += value;
            }
            remove
            {
                _OnStartException -= value;
            }
        }

        private event MessageDelegate _OnIncomingMessage;
        public event MessageDelegate OnIncomingMessage
        {
            add
            {
                _OnIncomingMessage += value;
            }
            remove
            {
                _OnIncomingMessage -= value;
            }
        }

        private event MessageDelegate _OnOutgoingMessage;
        public event MessageDelegate OnOutgoingMessage
        {
            add
            {
                _OnOutgoingMessage += value;
            }
            remove
            {
                _OnOutgoingMessage -= value;
            }
        }

        public event EventHandler OnStopped;

        public ILowLevelPort Port { get { return _Port; } set { _Port = value; } }

        /// <summary>
        /// Stamped onto each message just before it is written; a value outside 80 to 89 throws
        /// ArgumentOutOfRangeException and keeps the previous value.
        /// </summary>
        public int OriginId
        {
            get { return _OriginId; }
            set
            {
                if ((value < 80) || (value > 89))
                {
                    throw new System.ArgumentOutOfRangeException("OriginId", "OriginId out of range. Valid range is 80 <= OriginId <= 89");
                }
                _OriginId = value;
            }
        }

        /// <summary>
        /// Text received after the last CRLF, carried over between Receive calls until its line is
        /// complete.
        /// </summary>
        private string _ReceiveString = string.Empty;
        /// <summary>
        /// Both tick counts start at construction, so the first poll can come no sooner than about
        /// ten seconds after the object is created.
        /// </summary>
        private int _TimeLastReceivedString = Environment.TickCount;
        private int _TimeLastPoll = Environment.TickCount;
        /// <summary>
        /// Shared by caller threads and the worker; each enqueue, dequeue and clear here locks on
        /// this instance.
        /// </summary>
        public MessageQueue _OutQueue = new MessageQueue();


        public Protocol() { }

        public Protocol(Control invokeControl) : base("MonitoringSystemProtocol", invokeControl)
        {
        }

        protected byte[] StringToBytes(string S)
        {
            return Encoding.ASCII.GetBytes(S);
        }

        protected string BytesToString(byte[] B)
        {
            return Encoding.ASCII.GetString(B);
        }

        /// <summary>
        /// Appends M behind all waiting messages; a null M is ignored.
        /// </summary>
        public void PostMessage(IMessage M)
        {
            if ((M != null) && (_OutQueue != null))
            {
                lock (_OutQueue)
                {
                    _OutQueue.Enqueue(M);
                }
            }
        }

        /// <summary>
        /// Puts M at the front so it is the next one written; a later SendMessage goes ahead of
        /// this one.
        /// </summary>
        public void SendMessage(IMessage M)
        {
            if ((M != null) && (_OutQueue != null))
            {
                lock (_OutQueue)
                {
                    _OutQueue.EnqueueFirst(M);
                }
            }
        }

        /// <summary>
        /// True only when more than 10000 ms have passed both since the last received line and
        /// since the last poll. The TickCount subtraction wraps in unchecked arithmetic, so elapsed
        /// time stays right when TickCount rolls over; OR with 0 leaves the value unchanged.
        /// </summary>
        protected bool ShouldPoll()
        {
            return ((0|Environment.TickCount - _TimeLastReceivedString) > 10000) && ((0|Environment.TickCount - _TimeLastPoll) > 10000);
        }

        /// <summary>
        /// If opening the port throws, OnStartException is raised and the loop, the close request
        /// and the port close are all skipped, but OnStopped is still raised.
        /// </summary>
        protected override void ThreadProcedure()
        {
            bool fStart = true;

            try
            {
                _Port.Open();
            }
            catch (Exception E)
            {
                fStart = false;
                InvokeDelegate(_OnStartException, E);
            }

            if (fStart)
            {
                while (!this.ShouldStop)
                {
                    try
                    {
                        // Receive runs only when bytes are waiting, so an idle pass costs only the
                        // count query.
                        if (_Port.GetNumberOfBytesInRx() > 0)
                        {
                            Receive();
                        }
                        // Each pass writes at most one message; the 600 ms pause after a write
                        // spaces messages out, while an empty queue waits only 150 ms before
                        // checking the port again.
                        if (OutQueueSize > 0)
                        {
                            SendMessagesInOutQueue();
                            Sleep(600);
                        }
                        else
                        {
                            Sleep(150);
                        }
                        if (ShouldPoll())
                        {
                            // The poll time is stamped before the factory call, so if
                            // CreatePollMessage throws, the next attempt still waits another ten
                            // seconds. The poll goes to the back, behind pending messages.
                            _TimeLastPoll = Environment.TickCount;
                            PostMessage(_MessageFactory.CreatePollMessage());
                        }
                    }
                    catch (Exception E)
                    {
                        InvokeDelegate(_OnException, E);
                        // The partial line is dropped after any error so a broken fragment is not
                        // joined to the next data.
                        _ReceiveString = string.Empty;
                    }
                }

                try
                {
                    // Pending messages are discarded under the lock so only the close request is
                    // written, without raising OnOutgoingMessage. Errors are swallowed so the port
                    // close below still runs.
                    lock (_OutQueue)
                    {
                        OutQueue.Clear();
                    }
                    PostMessage(_MessageFactory.CreateCloseCommunicationRequest());
                    SendMessagesInOutQueue(false);
                }
                catch (Exception) { }

                try
                {
                    _Port.Close();
                }
                catch (Exception) { }
            }

            // Raised directly on the worker thread, not through InvokeDelegate, so handlers run
            // there even when an invoke control is set.
            if (OnStopped != null)
            {
                OnStopped.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The loop bound q &lt; 1 limits each call to at most one message. The lock is held
        /// through the port write, so PostMessage and SendMessage block until the write returns.
        /// </summary>
        private void SendMessagesInOutQueue(bool fFireOnOutgoing = true)
        {
            if (_OutQueue != null)
            {
                lock (_OutQueue)
                {
                    for (int q = 0; ((_OutQueue.Count > 0) && (q < 1)); q++)
                    {
                        IMessage M = _OutQueue.Dequeue();
                        M.OriginId = _OriginId;
                        byte[] B = StringToBytes(M.GetString());
                        _Port.Write(B, (uint)B.Length);
                        if (fFireOnOutgoing)
                        {
                            InvokeDelegate(_OnOutgoingMessage, M);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends newly read text, then handles each complete CRLF-ended line in order. Example:
        /// buffer "AB\r\n\r\nC" handles "AB", skips the empty line between the two delimiters and
        /// keeps "C" for the next call.
        /// </summary>
        private void Receive()
        {
            _ReceiveString += ReadFromLowLevelPort();

            int P = _ReceiveString.IndexOf(MSG_DELIMITER);

            while (P >= 0)
            {
                string MsgString = _ReceiveString.Substring(0, P);
                if (MsgString != string.Empty)
                {
                    HandleString(MsgString);
                }
                _ReceiveString = _ReceiveString.Substring(P + MSG_DELIMITER.Length, _ReceiveString.Length - P - MSG_DELIMITER.Length);
                P = _ReceiveString.IndexOf(MSG_DELIMITER);
            }
        }

        private void HandleString(string S)
        {
            // Any non-empty line resets the poll timer, even one the factory turns into null.
            _TimeLastReceivedString = Environment.TickCount;
            // The line's ASCII bytes, without the CRLF, go to the factory; a null result raises no
            // event.
            IMessage M = _MessageFactory.CreateMessage(StringToBytes(S));
            if (M != null)
            {
                InvokeDelegate(_OnIncomingMessage, M);
            }
        }

        /// <summary>
        /// Reads exactly the count reported at this moment; ASCII decoding turns any byte above
        /// 0x7F into '?'.
        /// </summary>
        private string ReadFromLowLevelPort()
        {
            uint Count = _Port.GetNumberOfBytesInRx();
            byte[] Data = new byte[Count];
            _Port.ReadBuffer(Data, Count);
            return BytesToString(Data);
        }

        protected override void OnTimeOut(object state) { }
        public MessageQueue OutQueue => _OutQueue;
        public int OutQueueSize => _OutQueue.Count;
        public int MessageInterval { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
    }
}
