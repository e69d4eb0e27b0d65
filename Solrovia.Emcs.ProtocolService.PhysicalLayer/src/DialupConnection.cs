/*
 * Presents a dialup session held by a DialupManager to the upper layers as a protocol connection.
 * Send, Connect, Disconnect, ConnectionStatus and PhysicalAddress are forwarded to the manager.
 * Two local gates guard that path: IsClearToSend, which starts false and changes only through
 * SetIsClearToSend or Dispose, and the disposed flag. Send reaches the manager only while the
 * connection is clear to send and not disposed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    /// <summary>
    /// A dialup connected wraps a dialup session. The connection is presented to the upper layers.
    /// </summary>
    internal class DialupConnection : ProtocolConnection
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private readonly DialupManager manager;
        /// <summary>
        /// Set by Dispose(true). From then on Send returns SendError and Connect returns false,
        /// while Disconnect still reaches the manager.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="counters">Performance counters to be used.</param>
        /// <param name="manager">The dialing session.</param>
        public DialupConnection(IPortPerformanceCounters counters, DialupManager manager) : base(null, counters)
        {
            this.manager = manager;
            IsClearToSend = false;
        }

        #region IProtocolConnection Members

        public override SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            if (!IsClearToSend || disposed)
            {
                return SendResult.SendError;
            }

            return manager.Send(message, moreDataPending);
        }

        /// <summary>
        /// Returns true without dialing when already connected and false while a connection is
        /// under way, so a repeated call does not start a second dial through the manager.
        /// </summary>
        public override bool Connect()
        {
            if (disposed) return false;

            if (ConnectionStatus == ConnectionState.Connected)
                return true;
            if (ConnectionStatus == ConnectionState.Connecting)
                return false;

            return manager.Connect();
        }

        public override bool Disconnect()
        {
            return manager.Disconnect();
        }

        public override ConnectionState ConnectionStatus
        {
            get
            {
                // An ObjectDisposedException from the manager is logged, counted as an other error
                // and reported as Disconnected. The inner empty catch keeps a logging or counter
                // failure from escaping the getter.
                try
                {
                    return manager.ConnectionStatus;
                }
                catch (ObjectDisposedException ode)
                {
                    try
                    {
                        log.Error("DialupConnection.ConnectionState ObjectDisposedException occurred." + ode);
                        if (Counters!=null)
                            Counters.IncrementCounter(DialupCounters.OtherErrorsName);
                    }
                    catch
                    {
                    }
                }

                return ConnectionState.Disconnected;
            }
        }

        public override FlowControlState FlowControlStatus
        {
            get { return FlowControlState.None; }
            set { }
        }

        public override string PhysicalAddress
        {
            get { return manager.PhysicalAddress; }
        }

        #endregion

        public override TimeSpan MaximumConnectionTime
        {
            // Two minutes, since the TimeSpan arguments are hours, minutes and seconds.
            get { return new TimeSpan(0, 2, 0); }
        }

        public override bool IsDialup
        {
            get { return true; }
        }

        public void SetIsClearToSend(bool isClearToSend)
        {
            IsClearToSend = isClearToSend;
        }

        #region Implementation of IDisposable

        /// <summary>
        /// The disposed flag is set and IsClearToSend cleared before hanging up, so no new send
        /// gets through while the manager disconnects. Any exception is logged and counted, and
        /// base.Dispose runs in finally either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && !disposed)
                {
                    disposed = true;
                    IsClearToSend = false;
                    manager.Disconnect();
                    Disconnected();
                }
            }
            catch (Exception e)
            {
                log.Error("DialupConnection.Dispose Exception occurred." + e);
                try
                {
                    if (Counters!=null)
                        Counters.IncrementCounter(DialupCounters.OtherErrorsName);
                }
                catch
                {
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~DialupConnection()
        {
            // Passing false skips the cleanup block, which runs only when disposing is true, so
            // the finalizer does not touch the manager.
            Dispose(false);
            DebuggingAsserter<DialupConnection>.DisplayAlertIfDebuggee(this);
        }

        #endregion
    }
}
