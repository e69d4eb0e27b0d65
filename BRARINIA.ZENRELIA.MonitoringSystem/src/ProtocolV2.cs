/*
 * Runs a background send and receive task over an ILowLevelPort that carries messages as hex text.
 * Outgoing IMessage data is converted by Tools.ToHexString and ended with CRLF, and each incoming
 * CRLF-ended line is parsed back into bytes when IsHexString accepts it, or passed on as raw ASCII
 * otherwise. Callers queue messages with PostMessage (back) or SendMessage (front) under a lock on
 * the shared MessageQueue, and the worker thread writes at most one per loop pass, with no
 * polling. Incoming messages, sent messages and errors are reported through events. On stop, the
 * queue is emptied, a close request is written and the port is closed.
 */
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Protocol;
using System;
using System.Text;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.MonitoringSystem
{
    public class ProtocolV2 : Tasks.Task, IProtocol
    {
        public IMessageFactory _MessageFactory;
        private ILowLevelPort _Port;

        private int _OriginId;
        private const string MSG_DELIMITER = "\r\n";

        /// <summary>
        /// When UseInvoke() is true the delegate is queued with BeginInvoke on _InvokeControl's
        /// thread and this returns at once; otherwise DynamicInvoke runs it synchronously here,
        /// wrapping handler exceptions in TargetInvocationException.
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
        /// Written into each message as it is sent; values outside 80 to 89 throw
        /// ArgumentOutOfRangeException and the old value stays.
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
        /// Holds the text after the last CRLF between Receive calls; it is cleared when the worker
        /// loop catches an error.
        /// </summary>
        private string _ReceiveString = string.Empty;
        private int _TimeLastReceivedString = Environment.TickCount;
        private int _TimeLastPoll = Environment.TickCount;
        /// <summary>
        /// Shared by caller threads and the worker; every add, dequeue and clear here locks on this
        /// instance.
        /// </summary>
        public MessageQueue _OutQueue = new MessageQueue();


        /// <summary>
        /// Passes a null invoke control to the base task.
        /// </summary>
        public ProtocolV2() : this(null) { }

        public ProtocolV2(Control invokeControl) : base("EBLnet protocol V2", invokeControl)
        {
        }

        /// <summary>
        /// Trims the line, splits it on single spaces and converts each token with
        /// Tools.HexStringToInt, keeping only the low 8 bits through the byte cast. Example: " 0A
        /// 1F " trims to "0A 1F", giving two tokens and a two-byte array. Two spaces in a row
        /// produce an empty token.
        /// </summary>
        protected byte[] StringToBytes(string S)
        {
            string[] Data = S.Trim().Split( ' ' );
            byte[] ReturnData = new byte[Data.Length];
            for (int q = 0; q < Data.Length; q++)
            {
                ReturnData[q] = (byte)Tools.HexStringToInt(Data[q]);
            }
            return ReturnData;
        }

        public MessageQueue OutQueue { get { return _OutQueue; } }

        /// <summary>
        /// Appends M behind all waiting messages, as given.
        /// </summary>
        public void PostMessage(IMessage M)
        {
            if (_OutQueue != null)
            {
                lock (_OutQueue)
                {
                    _OutQueue.Enqueue(M);
                }
            }
        }

        /// <summary>
        /// Puts M at the front so it is written next; a later SendMessage goes ahead of it.
        /// </summary>
        public void SendMessage(IMessage M)
        {
            if (_OutQueue != null)
            {
                lock (_OutQueue)
                {
                    _OutQueue.EnqueueFirst(M);
                }
            }
        }


        /// <summary>
        /// Same lifecycle as the text protocol without polling: if Open throws, OnStartException is
        /// raised and control goes straight to OnStopped.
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
                        // Receive runs only when the port reports waiting bytes.
                        if (_Port.GetNumberOfBytesInRx() > 0)
                        {
                            Receive();
                        }
                        // At most one message per pass, then 600 ms of pause; an idle pass waits
                        // 150 ms.
                        if (OutQueueSize > 0)
                        {
                            Send();
                            Sleep(600);
                        }
                        else
                        {
                            Sleep(150);
                        }
                    }
                    catch (Exception E)
                    {
                        InvokeDelegate(_OnException, E);
                        // Dropping the partial line after any error keeps a broken fragment from
                        // being joined to later data.
                        _ReceiveString = string.Empty;
                    }
                }

                try
                {
                    // Pending messages are discarded under the lock so the close request is the
                    // only thing written, without OnOutgoingMessage. Errors are swallowed so the
                    // port is still closed.
                    lock (_OutQueue)
                    {
                        OutQueue.Clear();
                    }
                    PostMessage(_MessageFactory.CreateCloseCommunicationRequest());
                    Send(false);
                }
                catch (Exception) { }

                try
                {
                    _Port.Close();
                }
                catch (Exception) { }
            }

            // Raised on the worker thread directly, not through InvokeDelegate.
            if (OnStopped != null)
            {
                OnStopped.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Takes at most one message (q &lt; 1), stamps OriginId on it and writes its data as hex
        /// text plus CRLF. A message whose GetData returns null is still dequeued, but nothing is
        /// written and no event is raised for it.
        /// </summary>
        private void Send(bool fFireOnOutgoing = true)
        {
            if (_OutQueue != null)
            {
                lock (_OutQueue)
                {
                    for (int q = 0; ((_OutQueue.Count > 0) && (q < 1)); q++)
                    {
                        IMessage M = _OutQueue.Dequeue();
                        M.OriginId = _OriginId;

                        byte[] msgbytes = M.GetData();
                        if (null != msgbytes)
                        {
                            // The count given to ToHexString is two less than the data length; for
                            // 6 data bytes, 4 is passed.
                            string msg = Tools.ToHexString(msgbytes, (msgbytes.Length-2), false) + MSG_DELIMITER;
                            Debug.WriteLine("Sending " + msg, "ProtocolV2", "Send");
                            // Outgoing text is encoded with the system default encoding, while
                            // incoming text is decoded as ASCII.
                            byte[] data = System.Text.Encoding.Default.GetBytes(msg);

                            if (null != data)
                            {
                                // The queue lock is still held here, so callers queueing messages
                                // wait until the write returns.
                                _Port.Write(data, (uint)data.Length);
                                if (fFireOnOutgoing)
                                {
                                    InvokeDelegate(_OnOutgoingMessage, M);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends new text and handles each complete CRLF-ended line. Example: "01 02\r\n\r\nOK"
        /// handles "01 02", skips the empty line between the delimiters and keeps "OK" until its
        /// CRLF arrives.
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
            _TimeLastReceivedString = Environment.TickCount;
            IMessage M = null;

            // Lines accepted by IsHexString become bytes through StringToBytes and go to
            // CreateMessage; all other lines go to CreateStringMessage as ASCII bytes. Either
            // factory call may return null, and then no event is raised.
            if (S.IsHexString())
            {
                byte[] msgbytes = StringToBytes(S);
                if (msgbytes != null)
                {
                    M = _MessageFactory.CreateMessage(msgbytes);
                }
            }
            else
            {
                M = _MessageFactory.CreateStringMessage(Encoding.ASCII.GetBytes(S));
            }

            if (M != null)
            {
                InvokeDelegate(_OnIncomingMessage, M);
            }
        }

        /// <summary>
        /// Reads exactly the count reported now; ASCII decoding turns bytes above 0x7F into '?'.
        /// </summary>
        private string ReadFromLowLevelPort()
        {
            uint Count = _Port.GetNumberOfBytesInRx();
            byte[] Data = new byte[Count];
            _Port.ReadBuffer(Data, Count);
            return Encoding.ASCII.GetString(Data);
        }

        protected override void OnTimeOut(object state) { }
        public int OutQueueSize => _OutQueue.Count;
        public int MessageInterval { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

    }
}
