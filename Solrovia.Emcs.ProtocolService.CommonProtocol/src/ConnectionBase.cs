/*
 * Forms an abstract layer in a stack of protocol connections. Each layer wraps an optional
 * lower-layer IProtocolConnection and registers itself as that connection's receiver, so events
 * from below arrive through the abstract callbacks. Status, flow control, connect and disconnect
 * calls are passed straight down. Clear-to-send combines this layer's own readiness flag with the
 * lower layer's state.
 */
using System;

using Solrovia.Emcs.ProtocolService.Contracts;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
	public abstract class ConnectionBase : IConnection, IDataReceiver, IConnectionEventReceiver, IDisposable
	{

		private readonly IProtocolConnection sendConnection;
		private bool readyToSend;
		private int disposed;

		public abstract void GeneratePortEvent(ConnectionEventType eventType, bool restore);
		public abstract void DelayedSendFailed(byte[] data);
		public abstract void Connected(ConnectData data);
		public abstract void Disconnected();
		// should return true, can free up the message, false it cant and
		// the calling procedure frees up the message.
		public abstract bool ReceiveData(IProtocolMessage message, bool morePending);
		/// <summary>
		/// Setting Receiver on the lower layer is what routes its events into this object's
		/// abstract callbacks. A null lower layer makes this the bottom of the stack, where the
		/// null-checked members return their defaults.
		/// </summary>
		protected ConnectionBase(IProtocolConnection lowerLayerConnection)
		{
   			this.sendConnection = lowerLayerConnection;
   			if (lowerLayerConnection != null)
	  			lowerLayerConnection.Receiver = this;
		}

		public virtual ConnectionState ConnectionStatus
		{
			get
			{
				return this.LowerLayerConnection.ConnectionStatus;
			}
		}

		public IProtocolConnection LowerLayerConnection
		{
			get
			{
				return this.sendConnection;
			}
		}

		public virtual FlowControlState FlowControlStatus
		{
			get
			{
				return this.LowerLayerConnection.FlowControlStatus;
			}
			set
			{
				this.LowerLayerConnection.FlowControlStatus = value;
			}
		}

		/// <summary>
		/// Reports true only when this layer's flag is set and, if there is a lower layer, that
		/// layer is also clear to send.
		/// </summary>
		public bool IsClearToSend
		{
			get 
			{
				if (this.LowerLayerConnection== null)
					return readyToSend;
      
				if (readyToSend && this.LowerLayerConnection.IsClearToSend)
					return true;
      
				return false;
			}
			protected set 
			{
				// The setter calls ClearToSend only when the flag actually changes and the
				// combined result is then true, so setting false never raises the callback.
				if (this.readyToSend == value)
					return;
      
				this.readyToSend = value;

				if (this.IsClearToSend)
					ClearToSend();
			}
		}



		public virtual void ClearToSend()
		{
			this.readyToSend = true;
		}

		public virtual bool Connect()
		{
			return this.LowerLayerConnection.Connect();
		}

		public virtual bool Disconnect()
		{
			return this.LowerLayerConnection.Disconnect();
		}

		/// <summary>
        /// Disposes of the object -override as necessary
        /// </summary>
        /// <param name="disposing">true when disposing, false when finalizing</param>
        protected virtual void Dispose(bool disposing)
        {
            // The exchange lets only the first call continue; any later or concurrent call sees 1
            // and returns.
            if (System.Threading.Interlocked.CompareExchange(ref this.disposed, 1, 0) == 1)
                return;
		}


		#region IDisposable Members

		public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

		#endregion

		public virtual string PhysicalAddress 
		{
			get 
			{
				return this.LowerLayerConnection.PhysicalAddress;
			}
		}

		public virtual TimeSpan MaximumConnectionTime
		{
			get 
			{
				if (this.LowerLayerConnection != null)
					return this.LowerLayerConnection.MaximumConnectionTime;

				// With no lower layer, a default of 20 seconds is used.
				return new TimeSpan(0, 0, 20);
			}
		}

		public virtual bool IsDialup
		{
			get
			{
				if (this.LowerLayerConnection != null)
					return this.LowerLayerConnection.IsDialup;

				return false;
			}
		}

	}
}
