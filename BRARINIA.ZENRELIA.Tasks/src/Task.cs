using System;
using System.Windows.Forms;
using Debug = BRARINIA.ZENRELIA.Debug;
using System.Threading;

namespace BRARINIA.ZENRELIA.Tasks
{
	/// <summary>
	/// Every handler gets the raising task as its first argument, so one handler can serve several
	/// tasks.
	/// </summary>
	public delegate void TaskStartedEventHandler( ITask T );
	public delegate void ProgressEventHandler( ITask T, double Percentage );
	public delegate void TaskCompletedEventHandler( ITask T, TaskResult Result );
	public delegate void TaskEventEventHandler( ITask T, Object Event );
	public delegate void TaskExceptionHandler( ITask T, Exception Ex );
	
	/// <summary>
	/// Result of a task, consisting of a description and a code
	/// </summary>
	public class TaskResult
	{
		private string		mDescription;
		private int			mCode;
		
		public string Description
		{
			get{ return mDescription; }
			set{ mDescription = value; }
		}
		public int Code
		{
			get{ return mCode; }
			set{ mCode = value; }
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="theDescription"></param>
		/// <param name="theCode"></param>
		public TaskResult(string theDescription, int theCode)
		{
			mCode = theCode;
			mDescription = theDescription;
		}
	}
	
	/// <summary>
	/// The base class for agent tasks. It defines events, protected variables, and some useful methods
	/// to conveniently create tasks that interact with the main application
	/// </summary>
	public abstract class Task: IDisposable, ITask
	{		
		// Protected variables
		
        protected Thread				_TaskThread		= null;
        private bool					_ShouldStop		= false;
        protected Control				_InvokeControl;
        protected System.Threading.Timer		_TimeOutTimer	= null;

		/// <summary>
		/// Gets the <see cref="Thread"/> instance used to run this task.
		/// </summary>
		public Thread TaskThread
		{
			get { return _TaskThread; }
		}
		
		/// <summary>
		/// Gets a value that indicates wether Stop() has been called and the task should come to an end soon.
		/// </summary>
		protected bool ShouldStop
		{
			get{ return _ShouldStop; } 
		}
		/// <summary>
		/// Gets a reference to the user-specified control that provides the InvokeRequired method and the Invoke
		/// mechanism to ensure thread-safety while signaling events to the application.
		/// </summary>
		public Control InvokeControl
		{
			get{ return _InvokeControl; }
		}
		/// <summary>
		/// Returns wether calls to the event handlers should be wrapped inside Invoke-Calls provided by the
		/// specified feedback control.
		/// </summary>
		/// <returns></returns>
		public bool UseInvoke()
		{
			// True only when there is a control with a live window handle and the caller is not on
			// that control's thread.
			return _InvokeControl != null && _InvokeControl.IsHandleCreated && _InvokeControl.InvokeRequired;
		}

		// Events
		
        protected event TaskStartedEventHandler onTaskStarted;
        public event TaskStartedEventHandler OnTaskStarted
		{
			add{ onTaskStarted += value; }
			remove{ onTaskStarted -= value; }
		}

        protected event ProgressEventHandler onTaskProgress;
        public event ProgressEventHandler OnTaskProgress
		{
			add{ onTaskProgress += value; }
			remove{ onTaskProgress -= value; }
		}

        protected event TaskCompletedEventHandler onTaskCompleted;
        public event TaskCompletedEventHandler OnTaskCompleted
		{
			add{ onTaskCompleted += value; }
			remove{ onTaskCompleted -= value; }
		}
        protected event TaskEventEventHandler onTaskEvent;
        public event TaskEventEventHandler OnTaskEvent
		{
			add{ onTaskEvent += value; }
			remove{ onTaskEvent -= value; }
		}

        protected event TaskExceptionHandler onTaskException;
        public event TaskExceptionHandler OnTaskException
		{
			add{ onTaskException += value; }
			remove{ onTaskException -= value; }
		}

		/// <summary>
		/// The procedure implementing the agent task function. 
		/// This is the threads main function and should check the ShouldStop flag regulary to see if it
		/// should come to an end.
		/// </summary>
		protected abstract void ThreadProcedure( );

        private string _TaskName;
        /// <summary>
		/// Default c-tor, no control bound. In that case feedback events can be sent, but chances 
		/// are that the user interface won't get updated until some event is triggered from somewhere else.
		/// In a .NET winforms application this can turn deadly. Use with caution/
		/// </summary>
		public Task ()
            : this("", null)
		{
			
		}

        /// <summary>
        /// C-tor that assigned the task a visual representation (the control) so event feedback can be sent 
        /// in a thread-safe manner.
        /// </summary>
        /// <param Name="invokeControl">The Winforms-containing control this task should interact with</param>
        public Task( Control invokeControl )
            : this("", invokeControl)
        {

        }

        /// <summary>
        /// C-tor that assigned the task a visual representation (the control) and a name for its thread so event feedback can be sent 
        /// in a thread-safe manner.
        /// </summary>
        /// <param Name="taskName">The name given to the task's thread</param>
        /// <param Name="invokeControl">The Winforms-containing control this task should interact with</param>
        public Task(string taskName, Control invokeControl)
		{
            _TaskName = taskName;
			_InvokeControl = invokeControl;
            
            if (_InvokeControl != null)
            {
                // Losing the control's handle stops the task, so the task does not keep posting to
                // a window that is gone.
                _InvokeControl.HandleDestroyed += new EventHandler(OnInvokeControlHandleDestroyed);
            }
		}

        private object _MonitorWaitObject=new object();
        private void OnInvokeControlHandleDestroyed(object sender, EventArgs e)
        {
            // Cleared first so the message below is delivered by a direct call rather than posted
            // to the destroyed handle.
            _InvokeControl = null;
            TaskEvent("Feedback control disposed but task is still running. Aborting.");
            Stop();
        }

		/// <summary>
		/// Starts the agent task in a separate thread.
		/// </summary>
		public virtual void Start( )
		{
			// These flags are reset before the thread starts so its first checks do not see a stop
			// request or timeout from an earlier run.
			_ShouldStop = false;

            mTimeOut = false;
			// A thread can't be reused, so a new one is created on each start
            _TaskThread = new Thread(new ThreadStart(ThreadProcedureWrapper));
            _TaskThread.Name = _TaskName;
            // A background thread does not keep the process alive once the application's
            // foreground threads have ended.
            _TaskThread.IsBackground = true;

            if (_TimeOutTimer != null)
            {
                _TimeOutTimer.Dispose();
            }
            _TimeOutTimer = null;

            _TaskThread.Start();
		}

		/// <summary>
		/// Resumes a suspended thread and signals the task to stop
		/// </summary>
		public virtual void Stop( )
		{
			// A suspended thread could never check ShouldStop, so it is resumed before the flag is
			// set.
			if( _TaskThread!=null && _TaskThread.ThreadState==ThreadState.Suspended )
			{
                _TaskThread.Resume();
			}
			// This is only a request: it takes effect when ThreadProcedure next reads ShouldStop,
			// and Stop returns without waiting. Use Join to wait.
			_ShouldStop = true;
		}

        /// <summary>
        /// Calls the thread join
        /// </summary>
        public void Join()
        {
            if(_TaskThread!=null)
            {
                // Blocks until ThreadProcedure returns. If the task was never started, it returns
                // at once.
                _TaskThread.Join();
            }
        }

		/// <summary>
		/// Returns wether the task is currently running, either busy working or waiting for something to do
		/// </summary>
		public bool Running
		{
			// False before the first Start. Also false once the wrapper has cleared the thread
			// field.
			get{ return _TaskThread!=null && _TaskThread.IsAlive; }
		}
        private bool mTimeOut = false;
		/// <summary>
		/// returns wether the timeout has elapsed
		/// </summary>
		public bool TimedOut
		{
			get{ return mTimeOut; }
		}
        /// <summary>
        /// starts monitoring for timeouts
        /// </summary>
        /// <param Name="MilliSeconds"></param>
        protected void SetTimeOut(int MilliSeconds)
        {
            if (_TimeOutTimer == null)
            {
                // The period is Infinite, so the timer fires once, on a thread-pool thread.
                // Calling this again restarts the countdown from zero.
                _TimeOutTimer = new System.Threading.Timer(PrivateOnTimeOut, null, MilliSeconds, System.Threading.Timeout.Infinite);
            }
            else
            {
                _TimeOutTimer.Change(MilliSeconds, System.Threading.Timeout.Infinite);
            }

            // Arming a new timeout discards any earlier expiry.
            mTimeOut = false;

        }

        /// <summary>
        /// clears timeouts
        /// </summary>
        protected void ClearTimeOut()
        {
			if(_TimeOutTimer!=null)
            {
                // Disarmed rather than disposed, so a later SetTimeOut can reuse the same timer.
                _TimeOutTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }

			mTimeOut = false;
        }

        /// <summary>
        /// event which is called when the task begins
        /// </summary>
        protected void TaskStarted()
		{
			if( onTaskStarted!=null )
			{
				if( _InvokeControl!=null && _InvokeControl.IsHandleCreated )
				{
					// BeginInvoke queues the handlers on the UI thread and returns without
					// waiting. Without a handle, the handlers run right away on the calling
					// thread, which is usually the task thread.
					_InvokeControl.BeginInvoke( onTaskStarted, new object[]{ this} );
				}
				else
				{
					onTaskStarted( this );
				}
			}
		}
        /// <summary>
        /// event which is called when task is progressing
        /// </summary>
        /// <param Name="Percentage"></param>
        public void TaskProgress( double Percentage )
		{
			if( onTaskProgress!=null )
			{
				if( _InvokeControl!=null && _InvokeControl.IsHandleCreated )
				{
					_InvokeControl.BeginInvoke( onTaskProgress, new object[]{ this, Percentage } );
				}
				else
				{
					onTaskProgress( this, Percentage );
				}
			}
		}
        /// <summary>
        /// event which is called when something has happened that the task wants to communicate
        /// </summary>
        /// <param Name="Event"></param>
        protected void TaskEvent( object Event )
		{
            if (onTaskEvent != null)
            {
                if (_InvokeControl != null && _InvokeControl.IsHandleCreated )
                {
                    _InvokeControl.BeginInvoke(onTaskEvent, new object[] { this, Event });
                }
                else
                {
                    // Has the same effect as calling the delegate directly, but goes through
                    // reflection.
                    onTaskEvent.DynamicInvoke(this, Event);
                }
            }
		}
        /// <summary>
        /// event which is called when the task has completed
        /// </summary>
        /// <param Name="Result"></param>
        protected void TaskCompleted( TaskResult Result )
		{
            if (onTaskCompleted != null)
            {
                if (_InvokeControl != null && _InvokeControl.IsHandleCreated)
                {
                    _InvokeControl.BeginInvoke(onTaskCompleted, new object[] { this, Result });
                }
                else
                {
                    onTaskCompleted(this, Result);
                }
            }
		}
        /// <summary>
        /// event which is called upon serious error
        /// </summary>
        /// <param Name="Ex"></param>
        protected void TaskException( Exception Ex )
		{
            if (onTaskException != null)
            {
                if (_InvokeControl != null && _InvokeControl.IsHandleCreated)
                {
                    _InvokeControl.BeginInvoke(onTaskException, new object[] { this, Ex });
                }
                else
                {
                    onTaskException(this, Ex);
                }
            }
		}
		
		/// <summary>
		/// Wrapper around the task's function. This wrapper is handed off to the thread as the starting point
		/// </summary>
		protected void ThreadProcedureWrapper( )
		{
            ThreadProcedure();
			// Runs only after ThreadProcedure returns, which makes Running report false.
			Interlocked.CompareExchange(ref _TaskThread, null, Thread.CurrentThread);
			GC.Collect();
		}

        private void PrivateOnTimeOut(Object state)
		{
			// Set before the hook runs, so an override already sees TimedOut as true. This runs on
			// the timer's thread-pool thread, not the task thread.
			mTimeOut = true;
            OnTimeOut(state);
		}

        /// <summary>
        /// some tasks need to know when a timeout has occurred
        /// </summary>
        /// <param Name="state"></param>
        protected virtual void OnTimeOut(Object state)
        {
        }

        /// <summary>
        /// simple wrapper around Thread.Sleep() to make it available from subclasses
        /// </summary>
        /// <param Name="ms"></param>
        protected void Sleep(int ms)
        {
            // Stop does not cut this short. A long sleep delays the task's response to ShouldStop.
            Thread.Sleep(ms);
        }

        protected void Wakeup()
        {
        }

		/// <summary>
		/// Disposes <see cref="Task"/> and all its use ressources
		/// </summary>
		public void Dispose( )
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
        /// <summary>
        /// Releases the timeout timer when called from Dispose()
        /// </summary>
        /// <param Name="disposing"></param>
        protected virtual void Dispose(bool disposing)
		{
            if (disposing && _TimeOutTimer != null)
            {
                
                // Passing -1 (Infinite) disarms the timer before it is disposed and also clears
                // TimedOut.
                SetTimeOut(-1);
                _TimeOutTimer.Dispose();
                _TimeOutTimer = null;

                Debug.WriteLine("Timer disposed", "Tasks", "Dispose");
            }
		}
		
		/// <summary>
		/// Finalizer called by the GC
		/// </summary>
		~Task( )
		{
			// Passes false, so the timer is not touched from the finalizer.
			Dispose( false );
		}
	}
}
