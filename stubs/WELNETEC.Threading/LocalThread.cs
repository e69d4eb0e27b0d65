// Stand-in for the host's threading library: each device handler has one local thread that runs
// its timers, method calls and the protocol events marked [RunInLocalThread], one at a time.
using System;
using System.Collections.Generic;
using System.Threading;

namespace WELNETEC.Threading
{
    /// <summary>Marks a handler that the host runs on the device's local thread.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RunInLocalThreadAttribute : Attribute
    {
    }

    /// <summary>A thread that runs queued work items in order.</summary>
    public class LocalThread : IDisposable
    {
        private readonly Queue<Action> m_pQueue = new Queue<Action>();
        private readonly Thread m_pThread;
        private bool m_bStop;

        /// <summary>Raised with the exception of a work item that threw.</summary>
        public event Action<Exception> OnException;

        public LocalThread(string strName)
        {
            m_pThread = new Thread(Run) { IsBackground = true, Name = strName };
            m_pThread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == m_pThread;

        public void Post(Action pAction)
        {
            lock (m_pQueue)
            {
                m_pQueue.Enqueue(pAction);
                Monitor.Pulse(m_pQueue);
            }
        }

        /// <summary>Runs the action on this thread and waits for it (at once when called from it).</summary>
        public void Invoke(Action pAction)
        {
            if (IsCurrent)
            {
                pAction();
                return;
            }
            Exception pError = null;
            using (var done = new ManualResetEvent(false))
            {
                Post(() =>
                {
                    try { pAction(); }
                    catch (Exception ex) { pError = ex; }
                    finally { done.Set(); }
                });
                done.WaitOne();
            }
            if (pError != null)
                throw pError;
        }

        private void Run()
        {
            while (true)
            {
                Action pAction;
                lock (m_pQueue)
                {
                    while (m_pQueue.Count == 0 && !m_bStop)
                        Monitor.Wait(m_pQueue);
                    if (m_pQueue.Count == 0)
                        return;
                    pAction = m_pQueue.Dequeue();
                }
                try
                {
                    pAction();
                }
                catch (Exception ex)
                {
                    OnException?.Invoke(ex);
                }
            }
        }

        /// <summary>Runs what is queued, then ends the thread.</summary>
        public void Dispose()
        {
            lock (m_pQueue)
            {
                m_bStop = true;
                Monitor.Pulse(m_pQueue);
            }
            if (!IsCurrent)
                m_pThread.Join(5000);
        }
    }
}
