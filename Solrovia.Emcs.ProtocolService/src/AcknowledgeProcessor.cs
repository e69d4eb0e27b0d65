using System;
using System.Collections.Generic;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService
{
	/// <summary>
	/// This class handles acknowledging messages sent to field devices. 
	/// </summary>
	internal sealed class AcknowledgeProcessor : IAcknowledgeProcessor
	{
		private readonly InternalCommandProcessor commandProcessor;
		private readonly PendingAckMessageLookup pendingEventAckQueue;

		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Twenty seconds is the default time an event waits for an acknowledgement before it
		/// expires.
		/// </summary>
		public static TimeSpan DefaultEventExpireTime = new TimeSpan(0, 0, 20);

		private static readonly TimeSpan expireFrequency = new TimeSpan(0, 0, 1);
		private static readonly TimeSpan expireFrequencyLong = new TimeSpan(0, 0, 3);

		/// <summary>
		/// Initialises a new instance of the <see cref="AcknowledgeProcessor"/> class.
		/// </summary>
		public AcknowledgeProcessor() 
			: this(null, DefaultEventExpireTime)
		{
		}

		public AcknowledgeProcessor(InternalCommandProcessor commandProcessor, TimeSpan eventAckExpiryTime)
		{
			this.commandProcessor = commandProcessor;
			// The pending acknowledgement lookup holds at most 100000 events.
			this.pendingEventAckQueue = new PendingAckMessageLookup(eventAckExpiryTime, 100000);
		}

		/// <summary>
		/// Chooses the expire frequency based on how many messages are on the bus.
		/// </summary>
		/// <param name="busQueueLength">Length of the bus queue.</param>
		/// <param name="timeSinceExpired">The time since expired.</param>
		/// <returns></returns>
		private static bool removeExpiredMessages(int busQueueLength, TimeSpan timeSinceExpired)
		{
			bool result = false;
			if (busQueueLength > 200)
			{
				if (timeSinceExpired > expireFrequencyLong)
					result = true;
			}
			else if (timeSinceExpired > expireFrequency)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Adds the pending event.
		/// </summary>
		/// <param name="incomingMessage">The incoming message.</param>
		public void AddPendingEvent(IncomingMessage incomingMessage)
		{
			this.pendingEventAckQueue.AddPendingEvent(incomingMessage);
		}

		/// <summary>
		/// Processes the acknowledge response.
		/// </summary>
		/// <param name="response">The response.</param>
		public EventAckData ProcessAcknowledge(ResponseMessage response)
		{
			EventAckData result = null;

			switch (response.ResponseToType)
			{
				// The parameterless constructor leaves commandProcessor null, so a command
				// response on that instance is not passed on.
				case MessageType.Command:
					if (this.commandProcessor != null)
						this.commandProcessor.ProcessCommandResponse(response);
					break;
				case MessageType.Event:
					// Only positive event acknowledgements remove the event from the pending
					// lookup; negative ones leave it to expire.
					if (response.Ack)
					{
						result = this.pendingEventAckQueue.ProcessEventAcknowledge(response);
					}
					break;
			}

			// Remove any messages that have expired ...
			if (removeExpiredMessages(response.QueuedMessageCount, this.pendingEventAckQueue.TimeSinceExpired))
			{
				ExpireEventMessages();
			}

			// A negative acknowledgement always returns null, even though the expiry sweep above
			// has already run.
			if (!response.Ack)
			{
				log.Warn("Negative ACK received : " + response.Topic);
				return null;
			}

			return result;
		}

		/// <summary>
		/// Processes the expired messages.
		/// </summary>
		internal void ExpireEventMessages()
		{
			ICollection<EventAckData> expiredMessages = this.pendingEventAckQueue.RemoveExpiredMessages();
			if (expiredMessages != null)
			{
				foreach (EventAckData ack in expiredMessages)
					log.Info("Event expired waiting for acknowledge : " + ack.SourceAddress.ToString());
			}

		}
	}
}
