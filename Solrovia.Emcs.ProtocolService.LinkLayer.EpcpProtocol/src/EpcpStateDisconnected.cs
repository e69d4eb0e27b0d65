/*
 * Idle state of an EPCP link. It refuses to send, sends no periodic polls, and counts incoming
 * data, delayed-send failures and repeated disconnect callbacks as errors. Connect asks the lower
 * layer to connect. The link then moves to EpcpStateConnecting either on the Connected callback or
 * on clear-to-send after a Connect request.
 */
namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System;
	using System.Reflection;

	using Solrovia.Diagnostics;
	using Solrovia.Emcs.ProtocolService.CommonProtocol;

	internal class EpcpStateDisconnected : EpcpState
	{
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Set by Connect so that a later ClearToSend starts the handshake only when a connection
		/// was asked for.
		/// </summary>
		private bool connectRequestSent;

		/// <summary>
		/// Creates the first state of a connection, with no earlier state to copy from; unlike the
		/// other constructor it counts no disconnection.
		/// </summary>
		public EpcpStateDisconnected(EpcpConnection connection, EpcpConfiguration configuration, int transmitterId, IPortPerformanceCounters counters)
			: base(connection, configuration, transmitterId, counters)
		{
		}

		public EpcpStateDisconnected(EpcpState state)
			: base(state)
		{
			log.Debug("EPCP disconnected");
			if (Counters != null)
				Counters.IncrementCounter("DisconnectionCount");
		}

		#region EpcpState Members
		/// <summary>
		/// Always returns false, because the link is not up until the handshake finishes in
		/// EpcpStateConnecting.
		/// </summary>
		public override bool Connect()
		{
			if (IsDisposed)
				return false;

			this.connectRequestSent = true;
			if (this.EpcpConnection.LowerLayerConnection.Connect())
			{
			}
			return false;
		}

		public override void Connected(ConnectData data)
		{
			// Base handling runs before the switch to Connecting, whose constructor sends the
			// first reset poll.
			base.Connected(data);
			this.EpcpConnection.ChangeState(new EpcpStateConnecting(this));
		}

		public override bool Disconnect()
		{
			return true;
		}

		public override SendResult Send(IProtocolMessage message, bool moreDataPending)
		{
			return SendResult.ErrorNotConnected;
		}

		public override ConnectionState ConnectionStatus
		{
			get
			{
				return ConnectionState.Disconnected;
			}
		}

		internal override void SendPeriodicPoll()
		{
		}

		internal override int PollTime
		{
			get
			{
				return this.ConnectionConfiguration.PollFrequencyDisconnected;
			}
		}

		public override bool IsClearToSend
		{
			get
			{
				return false;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}
		#endregion

		#region EpcpConnection Members
		public override void Disconnected()
		{
			log.Error("EPCP connection already disconnected.");
			if (Counters != null)
				Counters.IncrementCounter("OtherErrors");
		}

		public override void DelayedSendFailed(byte[] data)
		{
			log.Error("Disconnected EPCP connection delayed send fail : " + BitConverter.ToString(data));
			if (Counters != null)
				Counters.IncrementCounter("OtherErrors");
		}

		public override void ClearToSend()
		{
			// A ClearToSend without an earlier Connect is ignored.
			if (this.connectRequestSent)
			{
				this.EpcpConnection.ChangeState(new EpcpStateConnecting(this));
			}
		}

		public override bool ReceiveData(IProtocolMessage message, bool morePending)
		{
			log.Error("Incoming data on disconnected EPCP connection.");
			if (Counters != null)
				Counters.IncrementCounter("OtherErrors");
			return true;
		}
		#endregion
	}
}
