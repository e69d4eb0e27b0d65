/*
 * Drives the handshake after the lower layer connects. A poll with reset sequence is sent on
 * entry, on Connect and on clear-to-send, and also on each periodic poll unless local flow control
 * is on. The state then waits for the peer to send or answer such a poll. Once it does, the
 * peer-connected port event is raised, the connection switches to EpcpStateConnected and the
 * higher layer is told. Sending is refused until then.
 */
namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System.Reflection;

	using Solrovia.Diagnostics;
	using Solrovia.Emcs.ProtocolService.CommonProtocol;

	internal class EpcpStateConnecting : EpcpState
	{
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public EpcpStateConnecting(EpcpState state)
			: base(state)
		{
			log.Debug("EPCP connecting");
			this.SendPoll(EpcpMessage.PollType.PollWithResetSequence);
		}

		#region EpcpState Members
		public override SendResult Send(IProtocolMessage message, bool moreDataPending)
		{
			return SendResult.ErrorNotConnected;
		}

		public override ConnectionState ConnectionStatus
		{
			get
			{
				// Reports Disconnected as soon as the lower layer has dropped, even before the
				// Disconnected callback replaces this state.
				if (this.EpcpConnection.LowerLayerConnection != null && this.EpcpConnection.LowerLayerConnection.ConnectionStatus == ConnectionState.Disconnected)
				{
					return ConnectionState.Disconnected;
				}
				return ConnectionState.Connecting;
			}
		}

		#endregion

		#region EpcpConnection Members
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

		/// <summary>
		/// Returns false because the link is not up yet; only the reset poll is resent.
		/// </summary>
		public override bool Connect()
		{
			if (IsDisposed)
				return true;

			this.SendPoll(EpcpMessage.PollType.PollWithResetSequence);
			return false;
		}

		public override bool Disconnect()
		{
			if (IsDisposed)
				return true;

			// Goes to Disconnected when the lower layer disconnects at once, and to Disconnecting
			// otherwise.
			bool bDummyResult = this.EpcpConnection.LowerLayerConnection.Disconnect();
			EpcpState state;

			if (bDummyResult)
			{
				state = new EpcpStateDisconnected(this);
			}
			else
			{
				state = new EpcpStateDisconnecting(this);
			}

			this.EpcpConnection.ChangeState(state);

			return bDummyResult;
		}

		public override bool ReceiveData(IProtocolMessage message, bool morePending)
		{
			if (IsDisposed)
				return true;

			EpcpMessage receivedMessage = null;
			byte[] receivedBytes = message.GetByteData();

			do
			{
				receivedMessage = this.BuildIncomingMessage(receivedBytes);

				if (receivedMessage == null)
				{
					break;
				}

				// Data messages are skipped here; only control messages are processed.
				if (!receivedMessage.IsDataFieldIncluded)
				{
					this.ProcessIncomingControlMessage((EpcpControlMessage)receivedMessage);

					// A reset-sequence poll from the peer, or its answer to ours, completes the
					// handshake. The loop ends right after the state change, so this state reads
					// no further messages.
					if (receivedMessage.PollResponseMethod == EpcpMessage.PollType.PollWithResetSequence || receivedMessage.PollMethod == EpcpMessage.PollType.PollWithResetSequence)
					{
						this.GeneratePortEvent(ConnectionEventType.PeerConnected, true);
						this.EpcpConnection.ChangeState(new EpcpStateConnected(this));
						this.EpcpConnection.SendOnConnectedEventToHigherLayer();
						break;
					}
				}
				receivedBytes = null;
			}
			while (receivedMessage != null);

			return true;
		}

		internal override void SendPeriodicPoll()
		{
			if (LocalFlowControlStatus == FlowControlState.On)
				this.SendPoll(EpcpMessage.PollType.XOffPoll);
			else
				this.SendPoll(EpcpMessage.PollType.PollWithResetSequence);
		}

		internal override int PollTime
		{
			get
			{
				return this.ConnectionConfiguration.PollFrequencyDisconnected;
			}
		}

		public override void Disconnected()
		{
			this.EpcpConnection.ChangeState(new EpcpStateDisconnected(this));
			this.EpcpConnection.SendOnDisconnectedEventToHigherLayer();
		}

		/// <summary>
		/// Counts the failure before the base handling runs.
		/// </summary>
		public override void DelayedSendFailed(byte[] data)
		{
			log.Warn("EPCP connection connecting delayed send failed.");
			if (Counters != null)
				Counters.IncrementCounter("SendErrors");
			base.DelayedSendFailed(data);
		}

		public override void ClearToSend()
		{
			this.SendPoll(EpcpMessage.PollType.PollWithResetSequence);
		}
		#endregion
	}
}
