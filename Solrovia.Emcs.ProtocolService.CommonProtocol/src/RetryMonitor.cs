using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
#if OTHER_VERSION
    /// <summary>
    /// EPCP Message Timeout Event arguments.
    /// </summary>
    public class MessageTimeoutEventArgs<T> : EventArgs
    {
        public T ElapsedMessage { get; set; }
    }
#endif

    /// <summary>
    /// Monitors the correctly received acknowledge of a message.
    /// </summary>
    /// <typeparam name="T">Message Object</typeparam>
    /// <typeparam name="TEventArgs">Message Timeout EventArgs for a <typeparamref name="T"/>.</typeparam>
    public class RetryMonitor<T, TEventArgs> : IDisposable
        where TEventArgs : MessageTimeoutEventArgs<T>, new()
    {
        private readonly T lastSentMessage;
        private int messageRetries;
        private readonly ProtocolTimer messageTimeoutTimer;
        private bool disposed;
        private readonly static SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ReaderWriterLock timerLock = new ReaderWriterLock();
        private event EventHandler<TEventArgs> OnMessageTimedOut;

        /// <summary>
        /// The timer is started last, after the handler and retry count are in place, so even an
        /// early elapse sees full state. timeout must be below ProtocolTimer.MaxInterval or
        /// construction throws.
        /// </summary>
        public RetryMonitor(int id, T message, int timeout, int retries, EventHandler<TEventArgs> timerHandler,
            Solrovia.Diagnostics.ICriticalPerfCategory performanceCategory)
        {
            this.lastSentMessage = message;

            // Create timer
            this.messageTimeoutTimer = new ProtocolTimer(id, timeout, performanceCategory);
            this.messageTimeoutTimer.Elapsed += messageTimeoutTimer_Elapsed;

            // Setup retries
            this.messageRetries = retries;

            // Setup events
            this.OnMessageTimedOut += timerHandler;

            // Start timer
            this.messageTimeoutTimer.Start();
        }

        /// <summary>
        /// EPCP message timeout event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void messageTimeoutTimer_Elapsed(object sender, ProtocolTimerElapsedEventArgs e)
        {
            try
            {
                // Runs on the ProtocolTimerManager thread. Restarting before raising the event
                // makes the next interval count from here rather than from the end of the handler.
                // The manager drops the timer after this returns, so the Start is applied as a
                // fresh add.
                if (this.messageRetries > 0)
                {
                    if (!this.disposed)
                    {
                        try
                        {
                            timerLock.AcquireWriterLock(Timeout.Infinite);
                            this.messageTimeoutTimer.Start();
                        }
                        finally
                        {
                            timerLock.ReleaseWriterLock();
                        }
                    }
                }

                // Raised on every elapse, including the last. With retries = 2 it fires three
                // times, and RetriesLeft reads 2, 1 and 0 inside the handler; 0 means no further
                // timeout follows. RetriesLeft ends at -1.
                if (this.OnMessageTimedOut != null)
                {
                    TEventArgs args = new TEventArgs();
                    args.ElapsedMessage = this.lastSentMessage;
                    this.OnMessageTimedOut(this, args);
                }

                // Decrement retries counter
                this.messageRetries--;
            }
            catch (Exception ex)
            {
                log.Error("EPCP message timeout Critical Exception : ", ex);
            }
        }

        /// <summary>
        /// Retries left.
        /// </summary>
        public int RetriesLeft
        {
            get { return this.messageRetries; }
        }

        /// <summary>
        /// The Last Sent Message.
        /// </summary>
        public T LastSentMessage
        {
            get { return this.lastSentMessage; }
        }

        /// <summary>
        /// Acknowledge has been recieved.
        /// </summary>
        public void ReceivedAcknowledge()
        {
            log.Debug(() => string.Format("Message Acknowledge (" + RetriesLeft.ToString() + ")"));

            // Leaves RetriesLeft unchanged and only queues the removal with the manager.
            if (!this.disposed)
            {
                try
                {
                    timerLock.AcquireWriterLock(Timeout.Infinite);
                    this.messageTimeoutTimer.Stop();
                }
                finally
                {
                    timerLock.ReleaseWriterLock();
                }
            }
        }

        #region Dispose Logic

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!this.disposed)
                {
                    this.disposed = true;
                    try
                    {
                        timerLock.AcquireWriterLock(Timeout.Infinite);
                        if (this.messageTimeoutTimer != null)
                        {
                            // Unsubscribing first stops any later elapse from reaching this
                            // monitor.
                            this.messageTimeoutTimer.Elapsed -= messageTimeoutTimer_Elapsed;

                            this.messageTimeoutTimer.Stop();
                            this.messageTimeoutTimer.Dispose();
                        }
                    }
                    finally
                    {
                        timerLock.ReleaseWriterLock();
                    }
                }
            }
           
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "For diagnositics only.")]
        ~RetryMonitor()
        {
            // Dispose(false) does nothing here; cleanup happens only through Dispose().
            Dispose(false);
            DebuggingAsserter<RetryMonitor<T, TEventArgs>>.DisplayAlertIfDebuggee(this);
        }

        #endregion
    }
}
