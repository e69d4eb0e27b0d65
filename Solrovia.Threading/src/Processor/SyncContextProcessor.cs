using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Solrovia.Diagnostics;

namespace Solrovia.Threading.Processor
{
    /// <summary>
    /// A processor thread that runs posted and sent delegates in the order they arrive, so the state
    /// they touch is only ever used by one thread.
    /// </summary>
    public class SyncContextProcessor : ProcessorBase, ISyncContextProcessor
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Queue<Action> work = new Queue<Action>();
        private readonly AutoResetEvent workQueued = new AutoResetEvent(false);
        private readonly string name;

        public SyncContextProcessor(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }

        protected override ICollection<WaitHandle> BuildWaitHandles()
        {
            return new WaitHandle[] { workQueued };
        }

        protected override int WaitTimeout
        {
            get { return Timeout.Infinite; }
        }

        protected override void Process(int triggerIndex)
        {
            while (true)
            {
                Action action;
                lock (work)
                {
                    if (work.Count == 0)
                        return;
                    action = work.Dequeue();
                }
                action();
            }
        }

        /// <summary>Queues the action and returns at once; a failure is logged.</summary>
        public void Post(Action action)
        {
            enqueue(() =>
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    log.Error(name + ": posted call failed.", exception);
                }
            });
        }

        public void Post(SendOrPostCallback callback, object state)
        {
            Post(() => callback(state));
        }

        /// <summary>
        /// Runs the action on the processor thread and waits for it; its exception is thrown here.
        /// On the processor thread itself, or while stopped, the action runs at once.
        /// </summary>
        public void Send(Action action)
        {
            if (IsProcessingThread || !IsRunning)
            {
                action();
                return;
            }
            Exception failure = null;
            using (var done = new ManualResetEvent(false))
            {
                enqueue(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception exception)
                    {
                        failure = exception;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.WaitOne();
            }
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        private void enqueue(Action action)
        {
            lock (work)
            {
                work.Enqueue(action);
            }
            workQueued.Set();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                workQueued.Close();
        }
    }
}
