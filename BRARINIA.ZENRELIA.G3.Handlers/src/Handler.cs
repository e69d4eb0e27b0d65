/*
 * Serves as a base for message handlers: it subscribes to a protocol's incoming messages, offers a
 * one-shot timer and raises a completion event. The constructor routes each incoming message to
 * the virtual OnMessage, and timer expiry to the virtual OnTimerElapsed. Completion handlers run
 * on the protocol's invoke control thread when a cross-thread call is needed. Dispose removes the
 * subscription and stops the timer.
 */
using System;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Protocol;

namespace BRARINIA.ZENRELIA.G3.Handlers
{
    public delegate void OperationCompleted();

    public class Handler : System.IDisposable  
    {
        protected IMessageFactory _MessageFactory;

        protected IProtocol _Protocol;
        protected MessageDelegate _OnIncomingMessageDelegate;

        protected System.Threading.Timer _Timer;

        protected event OperationCompleted _OnOperationCompleted;
        public event OperationCompleted OnOperationCompleted
        {
            add { _OnOperationCompleted += value; }
            remove { _OnOperationCompleted -= value; }
        }
        
        public Handler(IProtocol protocol, IMessageFactory MessageFactory)
        {
            _Protocol = protocol;    
            _MessageFactory = MessageFactory;
            // Kept in a field so Dispose can unsubscribe this same delegate.
            _OnIncomingMessageDelegate = new MessageDelegate(OnMessage);
            // Created without a due time, so it never fires until RestartTimer is called.
            _Timer = new System.Threading.Timer(new System.Threading.TimerCallback(OnTimer));

            if (_Protocol != null)
            {
                _Protocol.OnIncomingMessage += _OnIncomingMessageDelegate;
            }
        }

        /// <summary>
        /// True only when a control exists, its handle is created and the caller is on another
        /// thread; a null _Protocol throws here.
        /// </summary>
        public bool UseInvoke()
        {
            return ( _Protocol.InvokeControl != null &&
                ( _Protocol.InvokeControl.IsHandleCreated &&
                _Protocol.InvokeControl.InvokeRequired == true));
        }

        protected void FireOnOperationCompleted()
        {
            if (_OnOperationCompleted != null)
            {
                if (UseInvoke())
                {
                    // Queued asynchronously, so subscribers run later on the control's thread.
                    _Protocol.InvokeControl.BeginInvoke(_OnOperationCompleted);
                }
                else
                {
                    _OnOperationCompleted.Invoke();
                }
            }
        }


        protected void RestartTimer(int millisec)
        {
            // A period of -1 makes it one-shot: RestartTimer(500) fires once after 500 ms, and
            // calling it again restarts the countdown.
            _Timer.Change(millisec, -1);
        }

        protected void StopTimer()
        {
            _Timer.Change(-1, -1);
        }

        protected virtual void OnTimerElapsed()
        {
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the control's thread.
        /// </summary>
        private void OnTimer(object state)
        {
            OnTimerElapsed();
        }


        // IDisposable
        public void Dispose()
        {            
            Dispose(true);
            GC.SuppressFinalize(this);            
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_Protocol != null)
                {
                    _Protocol.OnIncomingMessage -= _OnIncomingMessageDelegate;
                }

                // Free managed resources & other referenced objects
                StopTimer();
            }
        }
        /// <summary>
        /// Dispose(false) does nothing here, so finalization skips unsubscribing.
        /// </summary>
        ~Handler()
        {
            Dispose(false);
        }


        public virtual void Execute() {}
        public virtual void OnMessage(IMessage Msg) {}

 
    }
}
