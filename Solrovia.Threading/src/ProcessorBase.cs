using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Solrovia.Diagnostics;

namespace Solrovia.Threading
{
    /// <summary>
    /// Runs <see cref="Process"/> on a worker thread each time one of the handles from
    /// <see cref="BuildWaitHandles"/> is signalled (trigger index 1 for the first handle, 2 for the
    /// next ...) and with trigger index 0 each time <see cref="WaitTimeout"/> milliseconds pass
    /// without a signal.
    /// </summary>
    public abstract class ProcessorBase : IProcessor, IDisposable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly object sync = new object();
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        private Thread worker;
        private volatile bool running;
        private int disposed;

        /// <summary>Raised on the worker thread each time processing starts, before the first wait.</summary>
        public event EventHandler OnStarted;

        /// <summary>The handles whose signals trigger processing; read at each start.</summary>
        protected abstract ICollection<WaitHandle> BuildWaitHandles();

        /// <summary>Milliseconds without a signal before a timeout pass (trigger index 0); -1 waits forever.</summary>
        protected abstract int WaitTimeout { get; }

        protected abstract void Process(int triggerIndex);

        /// <summary>Runs on the worker thread when processing starts, before the first wait.</summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>Runs on the worker thread when processing ends, after the last pass.</summary>
        protected virtual void Shutdown()
        {
        }

        public bool IsRunning
        {
            get { return running; }
        }

        /// <summary>True on the worker thread.</summary>
        protected bool IsProcessingThread
        {
            get { return worker == Thread.CurrentThread; }
        }

        public virtual void StartProcessing()
        {
            lock (sync)
            {
                if (running)
                    return;
                // A worker still finishing its last pass after a stop is waited for first.
                if (worker != null && worker != Thread.CurrentThread)
                    worker.Join();
                stopEvent.Reset();
                running = true;
                var handles = new List<WaitHandle> { stopEvent };
                handles.AddRange(BuildWaitHandles() ?? new WaitHandle[0]);
                worker = new Thread(() => run(handles.ToArray())) { IsBackground = true, Name = GetType().Name };
                worker.Start();
            }
        }

        public virtual void StopProcessing()
        {
            Thread thread;
            lock (sync)
            {
                thread = worker;
                if (thread == null || !running)
                    return;
                running = false;
                stopEvent.Set();
            }
            // A stop from inside Process returns at once; the loop ends after that pass.
            if (thread != Thread.CurrentThread)
                thread.Join();
        }

        private void run(WaitHandle[] handles)
        {
            try
            {
                Initialize();
                var started = OnStarted;
                if (started != null)
                    started(this, EventArgs.Empty);
            }
            catch (Exception exception)
            {
                log.Error(GetType().Name + " start handler failed.", exception);
            }
            while (true)
            {
                int index;
                try
                {
                    index = WaitHandle.WaitAny(handles, WaitTimeout, false);
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                if (index == 0)
                    break;
                try
                {
                    Process(index == WaitHandle.WaitTimeout ? 0 : index);
                }
                catch (Exception exception)
                {
                    log.Error(GetType().Name + " processing failed.", exception);
                }
                if (!running)
                    break;
            }
            try
            {
                Shutdown();
            }
            catch (Exception exception)
            {
                log.Error(GetType().Name + " shutdown failed.", exception);
            }
            running = false;
        }

        /// <summary>
        /// Ends the process at once, for faults it cannot recover from; the service host restarts it.
        /// </summary>
        public static void PerformSuicide()
        {
            log.Fatal("Process terminating itself.");
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Interlocked.Exchange(ref disposed, 1) == 1)
                return;
            if (disposing)
            {
                StopProcessing();
                stopEvent.Close();
            }
        }
    }
}
