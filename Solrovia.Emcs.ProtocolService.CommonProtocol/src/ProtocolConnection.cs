/*
 * Relays every upward event from the lower connection to the Receiver installed by the layer
 * above, and passes sends downward unchanged. When no receiver is set, events are dropped and
 * ReceiveData returns false. An exception from the receiver is logged and rethrown;
 * OutOfMemoryException is logged and then ProcessorBase.PerformSuicide is called. Disposal keeps a
 * flag separate from the base class's flag and always finishes in the base Dispose.
 */
using System;
using System.Threading;

using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Diagnostics;
using System.Diagnostics.CodeAnalysis;


namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
	public abstract class ProtocolConnection : ConnectionBase, IProtocolConnection
	{		
		private readonly IPortPerformanceCounters counters;
		/// <summary>
		/// Set by the upper layer's ConnectionBase constructor, which assigns itself here; null
		/// means upward events go nowhere.
		/// </summary>
		private IDataReceiver receiver;
		/// <summary>
		/// This flag is separate from the base class's disposed field and is read atomically
		/// through Interlocked.Read.
		/// </summary>
		private long disposed;
		
	    protected ProtocolConnection (IProtocolConnection lowerLayerConnection, IPortPerformanceCounters counters)
			: base (lowerLayerConnection)
		{
			this.counters = counters;
		}

		protected bool IsDisposed
		{
			get
			{
                if (Interlocked.Read(ref disposed) != 0L)
                    return true;
				return false;
			}
		}

        public IDataReceiver Receiver
        {
            get { return this.receiver; }
            set { this.receiver = value; }
        }

        public virtual bool IsActivePublisher
        {
            // With no lower layer this reports true, and the setter does nothing.
            get { return LowerLayerConnection != null ? LowerLayerConnection.IsActivePublisher : true; }
            set { if (this.LowerLayerConnection != null) { LowerLayerConnection.IsActivePublisher = value; } }
        }

        public IPortPerformanceCounters Counters
        {
            get 
            {
                return this.counters;
            }
        }

		public override void GeneratePortEvent(ConnectionEventType eventType, bool restore)
		{
			if (this.receiver != null)
				receiver.GeneratePortEvent(eventType, restore);
		}

		public override void DelayedSendFailed(byte[] data)
		{
			if (this.receiver != null)
				this.receiver.DelayedSendFailed(data);
		}

		public override void ClearToSend()
		{
			// call base class first to trip flags, other procedures depend on this
			// happening then calling us.
			base.ClearToSend();
			
			// The receiver is the layer above, whose own ClearToSend runs in turn, so the
			// notification climbs the stack.
			if (this.receiver != null)
				this.receiver.ClearToSend();
		}

		public override void Connected(ConnectData data)
		{
			if (this.receiver != null)
				this.receiver.Connected(data);
		}

		public override void Disconnected()
		{
			if (this.receiver != null)
				this.receiver.Disconnected();
		}

		/// <summary>
		/// Returns the receiver's result. With no receiver it returns false, which under the base
		/// contract means the caller frees the message.
		/// </summary>
		public override bool ReceiveData(IProtocolMessage message, bool morePending)
		{
            bool retVal = false;
			if (this.receiver != null)
			{
			    try
			    {
                    retVal = this.receiver.ReceiveData(message, morePending);
			    }
                catch (OutOfMemoryException ex)
                {
                    // Logging sits in its own try so that PerformSuicide in the finally still runs
                    // even if logging fails; retVal then stays false.
                    try
                    {
                        log.Error(ex.Message + " : " + ex.StackTrace);
                    }
                    finally
                    {
                        Solrovia.Threading.ProcessorBase.PerformSuicide();
                    }

                }
                catch (Exception ex)
                {
                   log.Error(ex.Message + " : " + ex.StackTrace);
                    throw;
                }
			}
            return retVal;
		}
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, (string)null);

		#region IProtocolConnection Members

		/// <summary>
		/// The message and the pending flag go to the lower layer unchanged, and its result is
		/// returned as is.
		/// </summary>
		public virtual SendResult Send (IProtocolMessage message, bool moreDataPending)
		{
            return this.LowerLayerConnection.Send(message, moreDataPending);
		}

		#endregion

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Only the disposing path sets this flag; a second call returns early, but the
                    // finally still runs, and base.Dispose has its own guard.
                    if (Interlocked.CompareExchange(ref this.disposed, 1L, 0L) == 1L)
                        return;
                }
            }
            catch (Exception e)
            {
                log.Error("Dispose ProtocolConnection exception : ", e);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
	    /// <summary>
	    /// Runs only when Dispose() was never called, because Dispose() suppresses finalization;
	    /// this path skips the flag and goes straight to the base Dispose.
	    /// </summary>
	    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ProtocolConnection()
        {
            this.Dispose(false);
        }

        

    }
}
