/*
 * Runs a background worker that exchanges framed messages with a device over an ILowLevelPort and
 * reports traffic through events. Callers queue messages with PostMessage; the DoRun loop takes
 * one at a time, frames it with a start byte, an end byte and byte stuffing, writes it, then polls
 * the port for a reply. A missing reply causes the same message to be resent, up to MaxRetries
 * times. When nothing is queued, the loop posts poll messages from the factory itself. Replies go
 * out through OnIncomingMessage, marshalled via the invoke control when one is in use, or through
 * an in-queue read by GetReply.
 */
using log4net;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Tasks;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
namespace BRARINIA.ZENRELIA.Protocol
{
  public class SerialProtocol : Task, IProtocol
  {
    private static readonly ILog Log = LogManager.GetLogger(typeof(SerialProtocol));

    /// <summary>
    /// Shared by every instance: how many unanswered sends of one message are allowed before a
    /// no-reply message is reported.
    /// </summary>
    protected static byte _MaxRetries = 3;
    /// <summary>
    /// Reply wait in milliseconds, shared by every instance. DoRun sleeps 10 ms per empty read, so
    /// 2000 gives about 2000 / 10 = 200 attempts.
    /// </summary>
    protected static int _Timeout = 2000;

    public static byte MaxRetries
    {
      get => _MaxRetries;
      set => _MaxRetries = value;
    }

    public static int Timeout
    {
      get => _Timeout;
      set => _Timeout = value;
    }

    public int MessageInterval { get; set; } = 100;

    /// <summary>
    /// Read-ahead cache for ReadOneByte. LocalBufferStart and LocalBufferEnd mark the bytes not yet
    /// consumed.
    /// </summary>
    private readonly byte[] LocalBuffer = new byte[100];

    /// <summary>
    /// Time of the last send. The idle branch of DoRun compares it with 25 ms to decide when to
    /// post a poll.
    /// </summary>
    private int _TimeLastSentPollOrRealMessage = Environment.TickCount;

    private Queue<IMessage> _OutQueue;

    private Queue<IMessage> _InQueue;

    protected IMessage CurrentOutgoingMessage;

    /// <summary>
    /// Consecutive unanswered sends of CurrentOutgoingMessage. It is reset when a new message is
    /// dequeued or after MaxRetries failures.
    /// </summary>
    protected int SendCount;

    protected int CurrentBufferPos;

    /// <summary>
    /// Alternates between 0 and 1. A resent message keeps its number; the number flips only after a
    /// reply or after giving up.
    /// </summary>
    protected byte CurrentSequenceNumber;

    private byte[] Buffer;

    /// <summary>
    /// Time of the last reply. After 30000 ms without one, DoRun reports a single
    /// communication-fault message.
    /// </summary>
    private int TimeLastMessage;

    private bool fSentCommunicationFault;

    private IMessage _LastMessage;

    private uint LocalBufferStart;

    private uint LocalBufferEnd;

    public SerialProtocol()
    : base("Serial protocol", null)
    {
    }

    public SerialProtocol(Control invokeControl)
    : base("Serial protocol", invokeControl)
    {
    }

    /// <summary>
    /// Must run on the worker thread before DoRun. It opens and purges the port, so a failure here
    /// ends the thread through the catch in ThreadProcedure. The in-queue exists only without an
    /// invoke control.
    /// </summary>
    protected void Init()
    {
      if (!UseInvoke())
      {
        _InQueue = new Queue<IMessage>();
      }
      _OutQueue = new Queue<IMessage>();
      Buffer = new byte[BufferSize];
      CurrentBufferPos = 0;
      CurrentSequenceNumber = 0;
      TimeLastMessage = Environment.TickCount;
      fSentCommunicationFault = false;
      _LastMessage = _MessageFactory.CreatePollMessage();
      Port.Open();
      Port.PurgeRx();
      Port.PurgeTx();
    }

    /// <summary>
    /// Clears and nulls the out-queue. Afterwards PostMessage silently drops messages and
    /// OutQueueSize reports 0.
    /// </summary>
    protected void Exit()
    {
      Log?.Debug("Exit()");
      Port.Close();
      lock (_OutQueue)
      {
        _OutQueue.Clear();
      }
      _OutQueue = null;
      Buffer = null;
    }

    /// <summary>
    /// A fixed value; the setter discards its input. PostMessage stamps this value onto every
    /// outgoing message.
    /// </summary>
    public int OriginId
    {
      get => 99;
      set { }
    }

    public IMessage GetReply()
    {
      lock (_InQueue)
      {
        if (_InQueue.Count > 0)
        {
          return _InQueue.Dequeue();
        }
      }
      return null;
    }

    public int OutQueueSize
    {
      get
      {
        int SIZE = 0;
        if (_OutQueue == null)
        {
          return 0;
        }
        lock (_OutQueue)
        {
          SIZE = _OutQueue.Count;
        }
        return SIZE;
      }
    }

    private void IncSequenceNumber()
    {
      if (CurrentSequenceNumber == 0)
      {
        CurrentSequenceNumber = 1;
        return;
      }
      CurrentSequenceNumber = 0;
    }

    public void PostMessage(IMessage M)
    {
      M.OriginId = OriginId;
      if (_OutQueue != null)
      {
        lock (_OutQueue)
        {
          _OutQueue.Enqueue(M);
        }
      }
    }

    /// <summary>
    /// Busy-waits until the out-queue is empty or the timeout passes. The queue empties when DoRun
    /// dequeues the message before sending it, not when a reply arrives.
    /// </summary>
    public void SendMessage(IMessage M, int Timeout)
    {
      int T = Environment.TickCount + Timeout;
      PostMessage(M);
      do
      {
      }
      while (OutQueueSize > 0 && Environment.TickCount < T);
    }

    /// <summary>
    /// Returns the message still being retried if there is one; otherwise it dequeues the next
    /// message and resets SendCount to 0. It returns null when nothing is pending.
    /// </summary>
    protected IMessage GetRequestMessage()
    {
      if (CurrentOutgoingMessage == null)
      {
        lock (_OutQueue)
        {
          if (OutQueueSize > 0)
          {
            CurrentOutgoingMessage = _OutQueue.Dequeue();
            SendCount = 0;
          }
        }
      }
      return CurrentOutgoingMessage;
    }

    /// <summary>
    /// Refills the cache with up to 100 bytes once it is drained. It returns false when the port
    /// yields nothing, which ends the current scan in GetReplyMessage.
    /// </summary>
    private bool ReadOneByte(ref byte b)
    {
      if (LocalBufferStart == LocalBufferEnd)
      {
        LocalBufferEnd = Port.ReadBuffer(LocalBuffer, 100u);
        LocalBufferStart = 0u;
      }
      if (LocalBufferStart < LocalBufferEnd)
      {
        b = LocalBuffer[(int)LocalBufferStart++];
        return true;
      }
      return false;
    }

    /// <summary>
    /// Consumes at most 20 bytes per call, so a frame may take several calls. Partial data persists
    /// in Buffer and CurrentBufferPos between calls.
    /// </summary>
    protected IMessage GetReplyMessage()
    {
      IMessage theMessage = null;
      byte b = 0;
      int i = 0;
      bool EOM_RECEIVED = false;
      for (; !EOM_RECEIVED && i < 20 && ReadOneByte(ref b); i++)
      {
        // Any start byte restarts the frame at position 0. An end byte completes the frame only if
        // Buffer[0] holds a start byte.
        if (b == 83)
        {
          CurrentBufferPos = 0;
        }
        else if (b == 69 && Buffer[0] == 83)
        {
          EOM_RECEIVED = true;
        }
        Buffer[CurrentBufferPos++] = b;
        if (CurrentBufferPos == BufferSize)
        {
          CurrentBufferPos = 0;
        }
      }
      if (EOM_RECEIVED)
      {
        // Unstuffs in place from index 1 up to the end byte, compacting into Buffer from index 0.
        // Example: stored bytes 83,10,66,84,69 leave 10,83 at Buffer[0..1].
        i = 1;
        int bi = 0;
        for (; i < BufferSize && Buffer[i] != 69; i++)
        {
          if (Buffer[i] == 66)
          {
            Buffer[bi] = (byte)(--Buffer[i + 1]);
            i++;
          }
          else
          {
            Buffer[bi] = Buffer[i];
          }
          bi++;
        }
        theMessage = _MessageFactory.CreateMessage(Buffer);
        CurrentBufferPos = 0;
      }
      return theMessage;
    }

    /// <summary>
    /// Compares the message's data with the previous one and then makes it the new previous one.
    /// Init seeds the previous message with a poll message.
    /// </summary>
    private bool CheckRepeated(IMessage theMessage)
    {
      byte[] D1 = theMessage.GetData();
      byte[] D2 = _LastMessage.GetData();
      _LastMessage = theMessage;
      if (D1.Length != D2.Length)
      {
        return false;
      }
      for (int i = 0; i < D1.Length; i++)
      {
        if (D1[i] != D2[i])
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Only messages the factory calls real are queued and raised. Clearing CurrentOutgoingMessage
    /// lets GetRequestMessage move on to the next queued message.
    /// </summary>
    protected void HandleReply(IMessage theRequest, IMessage theReply)
    {
      if (_MessageFactory.IsRealMessage(theReply))
      {
        // The follow-up poll is added only when nothing else is queued, so it never delays caller
        // messages.
        if (_MessageFactory.ShouldPollImmediatelyAfterMessage(theReply) && ((OutQueueSize == 0)))
        {
          PostMessage(_MessageFactory.CreatePollMessage());
        }
        if (!UseInvoke())
        {
          lock (_InQueue)
          {
            _InQueue.Enqueue(theReply);
          }
        }
        FireOnIncoming(theReply);
      }
      CurrentOutgoingMessage = null;
    }

    /// <summary>
    /// Raises a factory-made no-reply message in place of an answer and drops the request.
    /// </summary>
    protected void HandleNoReply(IMessage theRequest)
    {
      FireOnIncoming(_MessageFactory.CreateNoReplyMessage());
      CurrentOutgoingMessage = null;
    }

    /// <summary>
    /// Builds the frame as start byte, stuffed data, end byte. Example: data 10,83 becomes
    /// 83,10,66,84,69. GetReplyMessage reverses this by decrementing the byte that follows the
    /// escape.
    /// </summary>
    protected void SendMessage(IMessage M)
    {
      ArrayList _SendArray = new ArrayList();
      M.SequenceNumber = CurrentSequenceNumber;
      _SendArray.Add((byte)83);
      var d = M.GetData();
      if (d != null)
      {
        for (int i = 0; i < d.Length; i++)
        {
          if (d[i] == 83 || d[i] == 69 || d[i] == 66)
          {
            _SendArray.Add((byte)66);
            _SendArray.Add((byte)(d[i] + 1));
          }
          else
          {
            _SendArray.Add(d[i]);
          }
        }
      }
      _SendArray.Add((byte)69);
      var Data = new byte[_SendArray.Count];
      int count;
      // Port.Write may accept fewer bytes than offered. The loop advances j by the count written
      // and copies the remaining bytes to the front of Data.
      for (int j = 0; j < _SendArray.Count; j += count)
      {
        _SendArray.CopyTo(j, Data, 0, _SendArray.Count - j);
        count = (int)Port.Write(Data, (uint)(_SendArray.Count - j));
      }
    }

    /// <summary>
    /// Runs until ShouldStop is set. Exceptions are not caught here; they propagate to
    /// ThreadProcedure, which reopens the port.
    /// </summary>
    protected virtual void DoRun()
    {
      while (!ShouldStop)
      {
        IMessage RequestMessage = GetRequestMessage();
        if (RequestMessage != null)
        {
          SendMessage(RequestMessage);
          _TimeLastSentPollOrRealMessage = Environment.TickCount;
          // A successful write resets the reconnect counter used by ThreadProcedure.
          if (trycount > 0)
          {
            trycount = 0;
            Log?.Debug($"trycount = {trycount}.");
          }
          FireOnOutgoing(RequestMessage);
          IMessage ReplyMessage;
          int rt = 0;
          // Checks for a reply, then sleeps 10 ms, for up to _Timeout / 10 rounds, and stops early
          // on a reply or a stop request.
          do
          {
            ReplyMessage = GetReplyMessage();
            if (ReplyMessage == null)
            {
              System.Threading.Thread.Sleep(maxtrycount);
            }
            if (ReplyMessage != null)
            {
              break;
            }
          }
          while (rt++ < _Timeout / maxtrycount && !ShouldStop);
          bool ReceivedReply = ReplyMessage != null;
          if (ReceivedReply)
          {
            HandleReply(RequestMessage, ReplyMessage);
            IncSequenceNumber();
            TimeLastMessage = Environment.TickCount;
            fSentCommunicationFault = false;
          }
          else
          {
            Log?.Debug("SendCount = " + SendCount.ToString());
            // CurrentOutgoingMessage stays set, so the next pass resends the same message with the
            // same sequence number.
            SendCount++;
            if (SendCount == MaxRetries)
            {
              HandleNoReply(RequestMessage);
              SendCount = 0;
              IncSequenceNumber();
            }
          }
          // Routed through HandleReply with a null request, so the fault message is raised only if
          // the factory treats it as real.
          if (Environment.TickCount - TimeLastMessage > 30000 && !fSentCommunicationFault)
          {
            HandleReply(null, _MessageFactory.CreateCommunicationFaultMessage());
            fSentCommunicationFault = true;
          }
        }
        else
        {
          // Waits up to 3 × 5 ms for work. After more than 25 ms without a send, it queues a poll.
          int i = 0;
          while (OutQueueSize == 0 && i++ < 3)
          {
            System.Threading.Thread.Sleep(5);
          }
          if (Environment.TickCount - _TimeLastSentPollOrRealMessage > 25)
          {
            PostMessage(_MessageFactory.CreatePollMessage());
          }
        }
      }
    }

    /// <summary>
    /// If Init fails, the thread reports through OnStartException and exits. Later failures close
    /// the port, wait 1000 ms, and retry until trycount reaches 10.
    /// </summary>
    protected override void ThreadProcedure()
    {
      try
      {
        Init();
      }
      catch (Exception x3)
      {
        Log?.Debug("Exception2: " + x3.Message);
        FireOnStartException(x3);
        Exit();
        return;
      }
      while (!ShouldStop && trycount < maxtrycount)
      {
        try
        {
          if (trycount > 0)
          {
            Port.Open();
          }
          DoRun();
        }
        catch (Exception x3)
        {
          Log?.Debug("Exception3: " + x3.Message);
          Trace.WriteLine(x3.Message);
          Trace.WriteLine(x3.StackTrace);
          FireException(x3);
          Port.Close();
          trycount++;
          Log?.Debug($"trycount = {trycount}.");
          System.Threading.Thread.Sleep(trycountsleeptime);
        }
      }
      Exit();
      Log?.Debug("Stopped.");
      // Raised asynchronously through the delegate's BeginInvoke rather than on this thread.
      OnStopped?.BeginInvoke(this, EventArgs.Empty, null, null);
    }

    private void FireOnStartException(Exception x)
    {
      if (UseInvoke())
      {
        if (OnStartException != null)
        {
          _InvokeControl.BeginInvoke(OnStartException, x);
        }
      }
      else
      {
        OnStartException?.Invoke(x);
      }
    }

    protected const int BufferSize = 200;

    private const int LocalBufferSize = 100;

    protected const byte SOM = 83;

    protected const byte EOM = 69;

    protected const byte BYTESTUFFED = 66;

    private const int maxtrycount = 10;

    private const int trycountsleeptime = 1000;

    private int trycount;

    private ILowLevelPort _Port;

    public ILowLevelPort Port
    {
      get => _Port;
      set => _Port = value;
    }

    private IMessageFactory _MessageFactory;

    public IMessageFactory MessageFactory
    {
      get => _MessageFactory;
      set => _MessageFactory = value;
    }

    private event ExceptionDelegate _OnException;

    public event ExceptionDelegate OnException
    {
      add => _OnException += value;
      remove => _OnException -= value;
    }

    private event MessageDelegate _OnIncomingMessage;

    public event MessageDelegate OnIncomingMessage
    {
      add => _OnIncomingMessage += value;
      remove => _OnIncomingMessage -= value;
    }

    private event MessageDelegate _OnOutgoingMessage;

    public event MessageDelegate OnOutgoingMessage
    {
      add => _OnOutgoingMessage += value;
      remove => _OnOutgoingMessage -= value;
    }

    /// <summary>
    /// With an invoke control, handlers run asynchronously on the control's thread; otherwise they
    /// run on the worker thread.
    /// </summary>
    protected void FireOnIncoming(IMessage M)
    {
      if (UseInvoke())
      {
        _InvokeControl.BeginInvoke(_OnIncomingMessage, M);
        return;
      }
      _OnIncomingMessage?.Invoke(M);
    }

    protected void FireOnOutgoing(IMessage M)
    {
      if (UseInvoke())
      {
        _InvokeControl.BeginInvoke(_OnOutgoingMessage, M);
        return;
      }
      _OnOutgoingMessage?.Invoke(M);
    }

    protected void FireException(Exception Ex)
    {
      if (UseInvoke())
      {
        _InvokeControl.BeginInvoke(_OnException, Ex);
        return;
      }
      _OnException?.Invoke(Ex);
    }

    /// <summary>
    /// The interface method only enqueues and returns without waiting.
    /// </summary>
    void IProtocol.SendMessage(IMessage M)
    {
      PostMessage(M);
    }

    public Queue<IMessage> OutQueue => _OutQueue;

    public event ExceptionDelegate OnStartException;

    public event EventHandler OnStopped;
  }
}
