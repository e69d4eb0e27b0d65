/*
 * Handles an established EPCP link. Outgoing messages are packed as sub-messages into one data
 * packet, which is sent at once or held for more data. Incoming bytes are decoded into data and
 * control messages, which are delivered upward and acknowledged. The state is built from the
 * previous state and shares the connection, configuration and counters through the base class. It
 * leaves by handing a new Disconnected or Disconnecting state to EpcpConnection.ChangeState.
 */
namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System;
	using System.Reflection;

	using Solrovia.Diagnostics;
	using Solrovia.Emcs.ProtocolService.CommonProtocol;

	internal class EpcpStateConnected : EpcpState
	{
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Packet being filled by Send; it is replaced by a fresh empty one each time it is sent.
		/// </summary>
		private EpcpDataMessage currentDataMessage;

		/// <summary>
		/// Last active flag seen in a control message, null until a control message sets it.
		/// </summary>
		private bool? isActive;

		public EpcpStateConnected(EpcpState state)
			: base(state)
		{
			log.Debug("EPCP connected");
			if (Counters != null)
				Counters.IncrementCounter("ConnectionCount");
			this.currentDataMessage = new EpcpDataMessage();
		}

		#region EpcpState Members
		public override bool Connect()
		{
			return true;
		}

		/// <summary>
		/// If the lower layer disconnects at once, the state goes straight to Disconnected;
		/// otherwise Disconnecting waits for the Disconnected callback. The lower layer's result is
		/// returned.
		/// </summary>
		public override bool Disconnect()
		{
			if (IsDisposed)
				return true;

			bool bDummyResult = false;
			bDummyResult = this.EpcpConnection.LowerLayerConnection.Disconnect();
			if (bDummyResult)
			{
				this.EpcpConnection.ChangeState(new EpcpStateDisconnected(this));
			}
			else
			{
				this.EpcpConnection.ChangeState(new EpcpStateDisconnecting(this));
			}
			return bDummyResult;
		}

		public override SendResult Send(IProtocolMessage message, bool moreDataPending)
		{
			if (IsDisposed)
				return SendResult.ErrorNotConnected;
			if (!IsClearToSend)
			{
				if (Counters != null)
					Counters.IncrementWarningCount("SendErrors", "Can't send on EPCP connection (CTS).");
				return SendResult.ErrorNotConnected;
			}
			// The peer has switched flow control on, so nothing is packed and no send error is
			// counted.
			if (RemoteFlowControlStatus == FlowControlState.On)
			{
				return SendResult.ErrorNotConnected;
			}

			SendResult result = SendResult.ErrorNotConnected;

			byte[] data = message.GetByteData();

			// The pending queue is flushed before the new data is packed; whether it flushed
			// decides the final result below.
			bool bPendingQueueFlushed = this.DoFlushPendingQueue();

			// AppendSubMessage returns false when the data does not fit. The full packet is then
			// sent first and the data starts a new packet, and a successful send is reported as
			// Collision.
			if (!this.currentDataMessage.AppendSubMessage(data))
			{
				result = this.SendEpcpDataMessage(this.currentDataMessage, moreDataPending);

				this.currentDataMessage = new EpcpDataMessage();
				log.Warn("Couldn't fit message into EPCP Packet.");

				// On a failed send the data is not kept in the new packet, and the failure result
				// is returned unchanged.
				if (result == SendResult.Success)
				{
					this.currentDataMessage.AppendSubMessage(data);
					result = SendResult.Collision;
				}
			}
			else
			{
				// Sending waits while more data is coming and the packet, after this append, holds
				// fewer than 31 sub-messages and under 200 bytes. For example, 30 sub-messages
				// totalling 150 bytes wait, while reaching the 31st sub-message or 200 bytes, or
				// moreDataPending false, sends at once.
				if (moreDataPending && (this.currentDataMessage.SubMessages.Count < 31) && (this.currentDataMessage.TotalByteCount < 200))
				{
					if (data == null)
						return SendResult.ErrorFlowControl;

					// More data to add.
					result = SendResult.DelayedSend;
				}
				else
				{
					result = this.SendEpcpDataMessage(this.currentDataMessage, moreDataPending);
					this.currentDataMessage = new EpcpDataMessage();
				}
			}

			// Success and DelayedSend both end as DelayedSend, or as Collision when the pending
			// queue was flushed; a Collision from the overflow path and any error pass through
			// unchanged.
			if (result == SendResult.DelayedSend || result == SendResult.Success)
			{
				if (bPendingQueueFlushed)
				{
					result = SendResult.Collision;
				}
				else
					result = SendResult.DelayedSend;
			}

			return result;
		}

		/// <summary>
		/// Drains every message the input yields. The raw bytes are passed only on the first pass,
		/// later passes pass null, and the loop stops when BuildIncomingMessage returns null.
		/// Always returns true.
		/// </summary>
		public override bool ReceiveData(IProtocolMessage message, bool morePending)
		{
			if (IsDisposed)
				return true;

			EpcpMessage receivedMessage = null;
			byte[] receivedBytes = message.GetByteData();

			do
			{
				receivedMessage = BuildIncomingMessage(receivedBytes);

				if (receivedMessage == null)
				{
					break;
				}

				if (receivedMessage.IsDataFieldIncluded)
				{
					EpcpDataMessage dataMessage = (EpcpDataMessage)receivedMessage;
					log.Debug(() => "EPCP data message received : " + dataMessage.DebugString());
					if (Counters != null)
						Counters.IncrementCounter("ReceiveDataMessageCount");

					// With local flow control on, the data is dropped and not acknowledged, though
					// its acknowledgement fields are still checked below.
					if (LocalFlowControlStatus == FlowControlState.Off)
					{
						// A repeated message is not delivered again but is still acknowledged.
						if (this.IsDataMessageNew(dataMessage))
						{
							// Counts down so that every sub-message but the last is flagged as
							// more pending; with three sub-messages the flags are true, true,
							// false.
							int datamessagePosition = dataMessage.SubMessages.Count;
							foreach (EpcpDataSubMessage submessage in dataMessage.SubMessages)
							{
								datamessagePosition--;
								this.EpcpConnection.SendOnDataReceivedEventToHigherLayer(new ProtocolMessage(submessage.MessageBuffer), (datamessagePosition > 0));
							}
						}
						else if (receivedBytes != null)
						{
							log.Error("Repeated EPCP data message : " + BitConverter.ToString(receivedBytes));
							if (Counters != null)
								Counters.IncrementCounter("ReceiveErrors");
						}
						this.SendDataMessageAcknowledge(dataMessage);
					}
					else
					{
						log.Warn("EPCP data received in XOFF state");
						if (Counters != null)
							Counters.IncrementCounter("XOffErrors");
					}

					// Runs for every data message, whatever the local flow-control state.
					this.CheckIncomingDataAcknowledge(dataMessage);
				}
				else
				{
					EpcpControlMessage controlMessage = receivedMessage as EpcpControlMessage;
					if (controlMessage != null)
					{
						// Raises IsActiveStateChanged only when the flag differs from the last one
						// seen.
						if (controlMessage.IsActive != this.isActive)
						{
							this.isActive = controlMessage.IsActive;
							this.GeneratePortEvent(ConnectionEventType.IsActiveStateChanged, controlMessage.IsActive);
						}
						this.ProcessIncomingControlMessage(controlMessage);
					}
				}
				receivedBytes = null;
			}
			while (receivedMessage != null);
			return true;
		}

		/// <summary>
		/// The poll type tells the peer the local flow-control status.
		/// </summary>
		internal override void SendPeriodicPoll()
		{
			if (LocalFlowControlStatus == FlowControlState.On)
				this.SendPoll(EpcpMessage.PollType.XOffPoll);
			else
				this.SendPoll(EpcpMessage.PollType.Poll);
		}

		internal override int PollTime
		{
			get
			{
				return this.ConnectionConfiguration.PollFrequencyConnected;
			}
		}

		public override ConnectionState ConnectionStatus
		{
			get
			{
				return ConnectionState.Connected;
			}
		}
		#endregion

		#region EpcpConnection Members
		/// <summary>
		/// Mirrors the connection's own clear-to-send flag; setting it through the state is not
		/// supported.
		/// </summary>
		public override bool IsClearToSend
		{
			get
			{
				return this.EpcpConnection.IsClearToSend;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// The state is switched to Disconnected before the higher layer is told.
		/// </summary>
		public override void Disconnected()
		{
			this.EpcpConnection.ChangeState(new EpcpStateDisconnected(this));
			this.EpcpConnection.SendOnDisconnectedEventToHigherLayer();
		}

		public override void ClearToSend()
		{
			this.EpcpConnection.SetClearToSend(true);
		}
		#endregion
	}
}
