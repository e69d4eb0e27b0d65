namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System;
	using System.Reflection;

	using Solrovia.Diagnostics;
	using Solrovia.Emcs.ProtocolService.CommonProtocol;
	using Solrovia.Messaging.Enums;

	/// <summary>
	/// EPCP link connection. The current EpcpState (disconnected, connecting, connected,
	/// disconnecting) does the protocol work; this class holds it, runs the periodic poll and
	/// passes connection events and data between the state and the layers above and below.
	/// </summary>
	public class EpcpConnection : ProtocolConnection
	{
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly ProtocolTimer pollTimer;
		private EpcpState state;
		private ConnectData connectData;
		private bool raisingClearToSend;

		public EpcpConnection(IProtocolConnection lowerLayerConnection, EpcpConfiguration configuration, IPortPerformanceCounters counters)
			: base(lowerLayerConnection, counters)
		{
			if (lowerLayerConnection == null)
				throw new ArgumentNullException("lowerLayerConnection");
			if (configuration == null)
				throw new ArgumentNullException("configuration");

			state = new EpcpStateDisconnected(this, configuration, 0, counters);
			pollTimer = new ProtocolTimer(state.PollTime, counters);
			pollTimer.Elapsed += pollTimer_Elapsed;
			pollTimer.Start();
		}

		private EpcpState State
		{
			get { return state; }
		}

		/// <summary>
		/// The new state takes over from the old one (see the EpcpState copy constructor); the old
		/// one is left to the collector, as its retry monitors now belong to the new state.
		/// </summary>
		internal void ChangeState(EpcpState newState)
		{
			state = newState;
			pollTimer.Interval = newState.PollTime;
			pollTimer.Start();
		}

		/// <summary>
		/// Sets whether the link may send; becoming clear is passed on to the layer above.
		/// </summary>
		internal void SetClearToSend(bool clear)
		{
			if (!clear)
			{
				IsClearToSend = false;
				return;
			}

			raisingClearToSend = true;
			try
			{
				IsClearToSend = true;
			}
			finally
			{
				raisingClearToSend = false;
			}
		}

		internal void SendOnDataReceivedEventToHigherLayer(IProtocolMessage message, bool morePending)
		{
			base.ReceiveData(message, morePending);
		}

		internal void SendOnConnectedEventToHigherLayer()
		{
			var data = connectData;
			data.ProtocolType = ControllerProtocolType.Epcp;
			data.IsConnected = true;
			base.Connected(data);
			SetClearToSend(true);
		}

		internal void SendOnDisconnectedEventToHigherLayer()
		{
			SetClearToSend(false);
			base.Disconnected();
		}

		private void pollTimer_Elapsed(object sender, ProtocolTimerElapsedEventArgs e)
		{
			try
			{
				State.SendPeriodicPoll();
			}
			catch (Exception ex)
			{
				log.Error("EPCP periodic poll : ", ex);
			}
			if (!IsDisposed)
			{
				pollTimer.Interval = State.PollTime;
				pollTimer.Start();
			}
		}

		#region ProtocolConnection

		public override ConnectionState ConnectionStatus
		{
			get { return State.ConnectionStatus; }
		}

		public override FlowControlState FlowControlStatus
		{
			get { return State.LocalFlowControlStatus; }
			set { State.LocalFlowControlStatus = value; }
		}

		public override bool Connect()
		{
			return State.Connect();
		}

		public override bool Disconnect()
		{
			return State.Disconnect();
		}

		public override SendResult Send(IProtocolMessage message, bool moreDataPending)
		{
			return State.Send(message, moreDataPending);
		}

		public override bool ReceiveData(IProtocolMessage message, bool morePending)
		{
			return State.ReceiveData(message, morePending);
		}

		/// <summary>
		/// The lower layer is up: the state starts the EPCP handshake.
		/// </summary>
		public override void Connected(ConnectData data)
		{
			connectData = data;
			State.Connected(data);
		}

		public override void Disconnected()
		{
			State.Disconnected();
		}

		public override void ClearToSend()
		{
			if (raisingClearToSend)
				base.ClearToSend();
			else
				State.ClearToSend();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !IsDisposed)
			{
				pollTimer.Dispose();
				State.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
