using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Rules;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Messaging.Contracts;
using Solrovia.Threading;

namespace Solrovia.Emcs.ProtocolService
{
	internal sealed class InboundProcessor : ProcessorBase, IIncomingMessageProcessor, IMessageReceiver, IAcknowledgeProcessor
	{
		private AutoResetEvent incomingMessageEvent = new AutoResetEvent(false);

		private readonly LimitedLengthQueue<IncomingMessage> incomingHighPriorityQueue = new LimitedLengthQueue<IncomingMessage>(incomingHighPriorityQueueLength);
		private readonly LimitedLengthQueue<IncomingMessage> incomingLowPriorityQueue = new LimitedLengthQueue<IncomingMessage>(incomingLowPriorityQueueLength);
		private readonly LimitedLengthQueue<IncomingMessage> incomingResponseQueue = new LimitedLengthQueue<IncomingMessage>(incomingResponseQueueLength);
		private readonly LimitedLengthQueue<IncomingMessage> incomingCommandQueue = new LimitedLengthQueue<IncomingMessage>(incomingCommandQueueLength);

		private readonly CommandTaskManager taskManager;
		private readonly PublisherProxy publisher;
		private readonly HashSet<IncomingMessage> retriedMessages = new HashSet<IncomingMessage>();

		/// <summary>
		/// Priority queues hold at most 20000 messages, with the critical state raised at 6660 and
		/// cleared at or below 5340; response and command queues use 2000, 666 and 534.
		/// </summary>
		private const int incomingHighPriorityQueueLength = 20000;
		private const int incomingLowPriorityQueueLength = 20000;

		private const int incomingResponseQueueLength = 2000;
		private const int incomingCommandQueueLength = 2000;

		/// <summary>
		/// The gap between upper and lower limits stops the critical state from flipping on and off
		/// while a queue sits near one level.
		/// </summary>
		private const int incomingHighPriorityQueueUpperLimit = 6660;
		private const int incomingHighPriorityQueueLowerLimit = 5340;
		private const int incomingLowPriorityQueueUpperLimit = 6660;
		private const int incomingLowPriorityQueueLowerLimit = 5340;

		private const int incomingResponseQueueUpperLimit = 666;
		private const int incomingResponseQueueLowerLimit = 534;
		private const int incomingCommandQueueUpperLimit = 666;
		private const int incomingCommandQueueLowerLimit = 534;

		private readonly AcknowledgeProcessor acknowledgeProcessor;
		private readonly InternalCommandProcessor commandProcessor;

		private bool queueFull;
		private readonly LogicalAddress protocolServiceLocalAddress;
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private readonly IEventStatusStore statusStore;

		public InboundProcessor(LogicalAddress protocolServiceAddress, CommandTaskManager taskManager, IEventService eventService,
														AcknowledgeProcessor acknowledgeProcessor, InternalCommandProcessor commandProcessor, IEventStatusStore statusStore)
		{
			this.taskManager = taskManager;
			this.protocolServiceLocalAddress = protocolServiceAddress;
			this.acknowledgeProcessor = acknowledgeProcessor;
			this.commandProcessor = commandProcessor;
			this.statusStore = statusStore;
			this.publisher = new PublisherProxy(eventService, protocolServiceAddress.ToString());
		}

		public override void StartProcessing()
		{
			if (this.commandProcessor != null)
				this.commandProcessor.StartProcessing();
			this.publisher.Start();
			base.StartProcessing();
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override void StopProcessing()
		{
			if (this.commandProcessor != null)
				this.commandProcessor.StopProcessing();
			base.StopProcessing();
		}

		/// <summary>
		/// Dequeues the incoming message.
		/// </summary>
		/// <returns></returns>
		private IncomingMessage dequeueIncomingMessage()
		{
			// Fixed order: responses, then commands, then high, then low priority, so a busy event
			// stream cannot hold back responses.
			IncomingMessage result = this.incomingResponseQueue.Dequeue();
			if (result == null)
			{
				result = this.incomingCommandQueue.Dequeue();
				if (result == null)
				{
					result = this.incomingHighPriorityQueue.Dequeue();
					if (result == null)
					{
						result = this.incomingLowPriorityQueue.Dequeue();
					}
				}
			}
			return result;
		}

		protected override ICollection<WaitHandle> BuildWaitHandles()
		{
			return new List<WaitHandle> { incomingMessageEvent};
		}

		protected override int WaitTimeout
		{
			// The processing loop also wakes every 20 seconds without a signal, so the
			// critical-state check and any requeued messages are handled even if no new message
			// arrives.
			get { return 20 * 1000; }
		}

		protected override void Process(int triggerIndex)
		{
			// Check to see if the qeueus have been  critical.
			if (queueFull && CriticalQueueStatus != null)
			{
				if (incomingHighPriorityQueue.Count <= incomingHighPriorityQueueLowerLimit && incomingLowPriorityQueue.Count <= incomingLowPriorityQueueLowerLimit &&
					incomingResponseQueue.Count <= incomingResponseQueueLowerLimit && incomingCommandQueue.Count <= incomingCommandQueueLowerLimit)
				{
					CriticalQueueStatus(this, new CriticalQueueEventArgs(false));
					queueFull = false;
				}
			}

			IncomingMessage incomingMessage = dequeueIncomingMessage();
			while (incomingMessage != null)
			{
				Message currentMessage = incomingMessage.Message;

				// Process responses that are task instances.
				ICollection<Message> followMessages = this.retriedMessages.Remove(incomingMessage) ? null : this.taskManager.ProcessMessage(currentMessage);
				// Messages produced by task processing go back through the normal queues rather
				// than being published here.
				if (followMessages != null)
				{
					foreach (Message followMessage in followMessages)
					{
						queueMessage(new IncomingMessage(followMessage));
					}
				}

				try
				{
					this.publisher.Notify(currentMessage);
				}
				catch (SocketException ex)
				{
					log.Error("Inbound Processor : ", ex);
					// A failed publish puts the message at the back of the low priority queue and
					// ends this pass; it is retried on a later wake, so failures lose their
					// original priority and ordering.
					requeueFailedMessage(incomingMessage);
					incomingMessage = null;
					continue;
				}
				catch (SolroviaException ex)
				{
					log.Error("Inbound Processor : ", ex);
					requeueFailedMessage(incomingMessage);
					incomingMessage = null;
					continue;
				}
				catch (SqlException ex)
				{
					log.Error("Inbound Processor : ", ex);
					requeueFailedMessage(incomingMessage);
					incomingMessage = null;
					continue;
				}
				catch (ObjectDisposedException ex)
				{
					log.Error("Inbound Processor : ", ex);
					requeueFailedMessage(incomingMessage);
					incomingMessage = null;
					continue;
				}
				catch (MessageBusException ex)
				{
					log.Error("Inbound Processor : ", ex);
					requeueFailedMessage(incomingMessage);
					incomingMessage = null;
					continue;
				}
				incomingMessage = dequeueIncomingMessage();
			}
		}

		/// <summary>
		/// Requeues the failed message.
		/// </summary>
		/// <param name="failedMessage">The failed message.</param>
		private void requeueFailedMessage(IncomingMessage failedMessage)
		{
			// Enqueue can refuse when the queue is full, and the message is then lost without a
			// log entry.
			this.retriedMessages.Add(failedMessage);
			if (!this.incomingLowPriorityQueue.Enqueue(failedMessage))
				this.retriedMessages.Remove(failedMessage);
		}

		/// <summary>
		/// Implements the <see cref="IMessageReceiver"/> interface.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns></returns>
		public bool Receive(IncomingMessage message, bool morePending = false)
		{
			// A message without a nested message is dropped before it reaches the counters and
			// logging.
			if (message.Message == null)
				return true;
			ProtocolPerformanceCategory.Instance.UpdateMessageCounters(message.Message, false);
			log.Debug(() => string.Format("Incoming : " + message.Message.AsString()));

			if (message.Message != null)
			{
				if (message.Message.Type == MessageType.Event)
				{
					EventMessage eventMessage = message.Message as EventMessage;
					if (eventMessage != null)
					{
						// Add the local address to the event message for downstream logic.
						eventMessage.ProtocolServiceSource = (int)this.protocolServiceLocalAddress.NodeId;
					}
					// Add this event to the pending events lookup in case we need to negative acknowledge it later.
					this.acknowledgeProcessor.AddPendingEvent(message);
					processStatusEvent(eventMessage);
				}
			}

			queueMessage(message);

			return true;
		}

		/// <summary>
		/// Passes status events of base-stations, receivers and field device ports to the status store.
		/// </summary>
		private void processStatusEvent(EventMessage eventMessage)
		{
			// Port events are passed on only when they come from a field device; other event types
			// are not stored.
			if (eventMessage is GmsEventMessage || eventMessage is BaseStationEventMessage || eventMessage is DigitalReceiverEventMessage || (eventMessage is PortEventMessage && eventMessage.LogicalSourceAddress.NodeType == NodeType.FieldDevice))
			{
				// Note that when we become an active publisher these status events will not be 
				// republished if they have expired from the ProtocolServiceEventStatus table.
				// Messages will be however republished if they are still held on an EMCS base-station.
				statusStore.ProcessEvent(eventMessage);
			}
		}

		public event EventHandler<CriticalQueueEventArgs> CriticalQueueStatus;

		/// <summary>
		/// Gets if the incoming queue is overloaded and is probably rejecting incoming messages.
		/// </summary>
		public bool CriticalQueueFull
		{
			get { return queueFull; }
		}

		/// <summary>
		/// Queues the message.
		/// </summary>
		/// <param name="message">The message.</param>
		private void queueMessage(IncomingMessage message)
		{
			LimitedLengthQueue<IncomingMessage> queueQueue;
			int queueWarningLevel;

			if (message.Message.Type == MessageType.Response)
			{
				queueQueue = this.incomingResponseQueue;
				queueWarningLevel = incomingResponseQueueUpperLimit;
			}
			else if (message.Message.Type == MessageType.Command)
			{
				queueQueue = this.incomingCommandQueue;
				queueWarningLevel = incomingCommandQueueUpperLimit;
			}
			else if (message.Message.HighPriority)
			{
				queueQueue = incomingHighPriorityQueue;
				queueWarningLevel = incomingHighPriorityQueueUpperLimit;
			}
			else 
			{
				queueQueue = this.incomingLowPriorityQueue;
				queueWarningLevel = incomingLowPriorityQueueUpperLimit;
			}

			bool enqueued = false;
			try
			{
				enqueued = queueQueue.Enqueue(message);
				// The critical state is raised every time a queue is at or above its upper limit,
				// so the event can fire on each enqueue while the queue stays high.
				if (queueQueue.Count >= queueWarningLevel)
				{
					queueFull = true;
					if (CriticalQueueStatus != null)
						CriticalQueueStatus(this, new CriticalQueueEventArgs(true));
				}
			}
			catch (ObjectDisposedException ex)
			{
				// Ignore exception when closing down.
				log.Error("Incoming Message Queue disposed : ", ex);
			}
			// If the enqueue fail it is because the queue is full
			if (!enqueued)
			{
				// Only log 1:20 of this message.
				if (log.IsErrorEnabled)
				{
					// Sequence numbers 1, 21, 41 and so on are logged, limiting the full-queue
					// error to one in 20 messages.
					if (message.SequenceNumber % 20 == 1)
					{
						log.Error((EventId)ProtocolInternalEventId.IncomingMessageQueueFull, "Incoming message queue too full.");
					}
				}
			}
			else
			{
				// Signal the thread that there is a message to process (although there probbly are already messages.
				if (incomingMessageEvent != null)
					incomingMessageEvent.Set();
			}
		}

		/// <summary>
		/// Processes the acknowledge response.
		/// </summary>
		/// <param name="response">The response.</param>
		public EventAckData ProcessAcknowledge(ResponseMessage response)
		{
			var result = acknowledgeProcessor.ProcessAcknowledge(response);

			// Send EMCS only responses to the incoming queue ...
			if (response.LogicalSourceAddress == this.protocolServiceLocalAddress)
			{
				if (response.ResponseToType == MessageType.Command)
				{
					if (response.LogicalTargetAddress != this.protocolServiceLocalAddress)
					{
						queueMessage(new IncomingMessage(response));
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Receives the command sequence.
		/// </summary>
		/// <param name="commandList">The command list.</param>
		public void ReceiveCommandSequence(ICollection<IMessageBusMessage> commandList)
		{
			if(this.commandProcessor != null)
				this.commandProcessor.ReceiveCommandSequence(commandList);
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Stop processing messages
					this.StopProcessing();
					// Processing is stopped before the event is closed, so the worker does not
					// wait on a closed handle.
					this.incomingMessageEvent.Close();
					this.incomingMessageEvent = null;
				}

			}
			catch (Exception ex)
			{
				log.Fatal("InboundProcessor dispose exception : " + ex);
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
		~InboundProcessor()
		{
			// The finaliser only releases unmanaged state; managed members are left alone because
			// they may already be finalised.
			Dispose(false);
			DebuggingAsserter<InboundProcessor>.DisplayAlertIfDebuggee(this);
		}
	}
}
