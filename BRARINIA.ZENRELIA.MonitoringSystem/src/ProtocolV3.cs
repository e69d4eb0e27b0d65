/*
 * Runs a background task exchanging hex text messages over an ILowLevelPort, leaving line
 * splitting to the port. Each pass takes every string the port offers through GetNextEBLnetString,
 * then writes at most one queued message, then sleeps 30 ms. Incoming hex lines are parsed into
 * bytes for CreateMessage, other lines go to CreateStringMessage, and results, sent messages and
 * errors are reported through events. Callers fill the shared MessageQueue with PostMessage or
 * SendMessage under its lock. On stop, pending messages are dropped, a close request is written
 * and the port is closed; OnStopped is raised whether or not the start succeeded.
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
    public class ProtocolV3 : Tasks.Task, IProtocol
    {
        public IMessageFactory _MessageFactory;
        private ILowLevelPort _Port;

        private int _OriginId;
        private const string MSG_DELIMITER = "\r\n";

        /// <summary>
        /// With UseInvoke() true, BeginInvoke queues the delegate on _InvokeControl's thread and
        /// returns; otherwise DynamicInvoke runs it synchronously on this thread.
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
        /// Stamped onto each message in Send; values outside 80 to 89 throw
        /// ArgumentOutOfRangeException and leave the old value.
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
        /// Shared by caller threads and the worker; each enqueue, dequeue and clear here locks on
        /// this instance.
        /// </summary>
        public MessageQueue _OutQueue = new MessageQueue();


        /// <summary>
        /// Passes a null invoke control to the base task.
        /// </summary>
        public ProtocolV3() : this(null) { }

        public ProtocolV3(Control invokeControl) : base("EBLnet protocol V3", invokeControl)
        {
        }

        /// <summary>
        /// Trims the line, splits on single spaces and converts each token with
        /// Tools.HexStringToInt, the byte cast keeping the low 8 bits. Example: "10 20 30" gives
        /// three tokens and a three-byte array; two spaces in a row make an empty token.
        /// </summary>
        protected byte[] StringToBytes(string S)
        {
            string[] Data = S.Trim().Split(' ');
            byte[] ReturnData = new byte[Data.Length];
            for(int q = 0; q < Data.Length; q++)
            {
                ReturnData[q]= (byte)Tools.HexStringToInt(Data[q]);
            }
            return ReturnData;
        }

        public MessageQueue OutQueue { get { return _OutQueue; } }

        /// <summary>
        /// The debug line reads M.ExtendedId before anything else, so M must not be null; M is then
        /// appended behind all waiting messages.
        /// </summary>
        public void PostMessage(IMessage M)
        {
            Debug.WriteLine(string.Format("PostMessage {0} {1}", M.ExtendedId, M), "ProtocolV3", "PostMessage");
            if (_OutQueue != null)
            {
                lock (_OutQueue)
                {
                    _OutQueue.Enqueue(M);
                }
            }
        }

        /// <summary>
        /// Also dereferences M for logging; M goes to the front and is written next, so a later
        /// SendMessage overtakes it.
        /// </summary>
        public void SendMessage(IMessage M)
        {
            Debug.WriteLine(string.Format("SendMessage {0} {1}", M.ExtendedId, M), "ProtocolV3", "SendMessage");
            if (_OutQueue != null)
            {
                lock (_OutQueue)
                {
                    _OutQueue.EnqueueFirst(M);
                }
            }
        }


        /// <summary>
        /// A first Receive runs right after Open inside the same try, so an error while taking the
        /// initial input counts as a start failure. fOpened tells the catch whether the opened port
        /// must be closed again before OnStartException is raised.
        /// </summary>
        protected override void ThreadProcedure()
        {
            bool fStart = true;
            bool fOpened = false;

            try
            {
                _Port.Open();
                fOpened = true;
                Receive();
            }
            catch (Exception E)
            {
                fStart = false;
                if (fOpened)
                {
                    try { _Port.Close(); } catch (Exception) { }
                }
                InvokeDelegate(_OnStartException, E);
            }

            if (fStart)
            {
                while (!this.ShouldStop)
                {
                    try
                    {
                        // Every pass takes all input, sends at most one message and sleeps 30 ms
                        // whether or not anything was queued, so a full queue drains at roughly
                        // one message per pass.
                        Receive();
                        Send(true);
                        Sleep(30);
                    }
                    catch (Exception E)
                    {
                        // The error is reported and the loop continues with the next pass.
                        InvokeDelegate(_OnException, E);
                    }
                }

                try
                {
                    // Pending messages are discarded under the lock so only the close request goes
                    // out, without OnOutgoingMessage; errors are swallowed so the port close still
                    // runs.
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

            // Raised directly on the worker thread, not through InvokeDelegate.
            if (OnStopped != null)
            {
                OnStopped.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The lock covers only the Dequeue; stamping OriginId, hex conversion and the port write
        /// run without it, so callers can queue messages while a write is in progress. At most one
        /// message is handled per call.
        /// </summary>
        private void Send(bool fFireOnOutgoing = true)
        {
            Debug.WriteLine("Send enter", "ProtocolV3", "Send");
            if (OutQueueSize > 0)
            {
                IMessage M;
                lock (_OutQueue)
                {
                    M = _OutQueue.Dequeue();
                }
                M.OriginId = _OriginId;

                byte[] msgbytes = M.GetData();
                if (null != msgbytes)
                {
                    // The count given to ToHexString is two less than the data length; 8 data
                    // bytes pass 6.
                    string msg = Tools.ToHexString(msgbytes, (msgbytes.Length-2), false) + MSG_DELIMITER;
                    Debug.WriteLine("Sending " + msg, "ProtocolV3", "Send");
                    // Outgoing text uses the system default encoding, while incoming string
                    // messages are turned into bytes with ASCII.
                    byte[] data = System.Text.Encoding.Default.GetBytes(msg);

                    if (null != data)
                    {
                        Debug.WriteLine(string.Format("Writing to port: {0}, Datalength {1}", M, data.Length), "ProtocolV3", "Send");
                        _Port.Write(data, (uint)data.Length);
                        if (fFireOnOutgoing)
                        {
                            InvokeDelegate(_OnOutgoingMessage, M);
                        }
                    }
                    else
                    {
                        Debug.WriteLine("null data to send", "ProtocolV3", "Send");
                    }
                }
                else
                {
                    // The message has already been dequeued, so it is dropped and only this log
                    // line records it.
                    Debug.WriteLine("msgbytes was null", "ProtocolV3", "Send");
                }
            }
            Debug.WriteLine("Send exit", "ProtocolV3", "Send");
        }

        /// <summary>
        /// Keeps calling GetNextEBLnetString until it returns null or an empty string, handling
        /// each string in the order the port gives them.
        /// </summary>
        private void Receive()
        {
            Debug.WriteLine("Receive enter", "ProtocolV3", "Receive");

            String ebIn = _Port.GetNextEBLnetString();

            while (!string.IsNullOrEmpty(ebIn))
            {
                HandleString(ebIn);
                ebIn = _Port.GetNextEBLnetString();
            }

            Debug.WriteLine("Receive exit", "ProtocolV3", "Receive");
        }

        private void HandleString(string S)
        {
            Debug.WriteLine(S, "ProtocolV3", "HandleString");
            IMessage M = null;
            // Hex lines become bytes through StringToBytes and go to CreateMessage; other lines go
            // to CreateStringMessage as ASCII bytes. A null result from either raises no event.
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
                M = _MessageFactory.CreateStringMessage(System.Text.Encoding.ASCII.GetBytes(S));
            }
            if (M != null)
            {
                InvokeDelegate(_OnIncomingMessage, M);
            }
        }
        public int OutQueueSize => _OutQueue.Count;
        public int MessageInterval { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

    }
}
