#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using Solrovia.Diagnostics.CodeContracts;
using Solrovia.Threading;

namespace Solrovia.Emcs.ProtocolService
{
	/// <summary>Class <c>InternalCommandProcessor</c> The internal command processor keeps track of the multi-threaded execution of an instruction sequence.</summary>
	internal sealed class InternalCommandProcessor : ProcessorBase, IIncomingMessageProcessor, IMessageReceiver
	{
		/// <summary>Time from command instruction sequence delivery to command expiry.</summary>
		public static TimeSpan DefaultCommandExpireTime = new TimeSpan(0, 1, 0);
		/// <summary>Logger for log management.</summary>
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>Message receiver.</summary>
		private IMessageReceiver messageReceiver;

		/// <summary>Lookup table for command sequence dependency.</summary>
		private readonly ExpirableLookupTable<IMessageBusMessage> commandSequenceLookup;

		/// <summary>Database command processor.</summary>
		private readonly IDatabaseStorer databaseCommandProcessor;

		/// <summary>Constructor for <c>InternalCommandProcessor</c>.</summary>
		public InternalCommandProcessor() : this(new DatabaseStorer(), DefaultCommandExpireTime)
		{
		}

		/// <summary>Constructor for <c>InternalCommandProcessor</c>.</summary>
		/// <param name="commandAckExpiryTime">See <em>commandAckExpiryTime</em>.</param>
		public InternalCommandProcessor(TimeSpan commandAckExpiryTime) : this(new DatabaseStorer(), commandAckExpiryTime)
		{
		}

		/// <summary>Constructor for <c>InternalCommandProcessor</c>.</summary>
		/// <param name="databaseStorer">Object for storage of data.</param>
		/// <param name="commandAckExpiryTime">See <em>commandAckExpiryTime</em>.</param>
		public InternalCommandProcessor(IDatabaseStorer databaseStorer, TimeSpan commandAckExpiryTime) : this(databaseStorer, null, commandAckExpiryTime)
		{
		}

		/// <summary>Constructor for <c>InternalCommandProcessor</c>.</summary>
		/// <param name="databaseStorer">Object for storage of data.</param>
		/// <param name="messageReceiver">Object for receiving command sequence.</param>
		/// <param name="commandAckExpiryTime">See <em>commandAckExpiryTime</em>.</param>
		public InternalCommandProcessor(IDatabaseStorer databaseStorer, IMessageReceiver messageReceiver, TimeSpan commandAckExpiryTime)
		{
			// The receiver may be null here; Receive then forwards nothing and reports true.
			this.messageReceiver = messageReceiver;
			databaseCommandProcessor = databaseStorer;

			// Completed stored procedures come back as acknowledgements through the response
			// queue, so the next step of a sequence waits until the database step has finished.
			databaseCommandProcessor.OnStoreProcedureComplete += databaseCommandProcessor_OnStoreProcedureComplete;

			// Entries that go unacknowledged for commandAckExpiryTime are dropped by
			// expireMessages.
			commandSequenceLookup = new ExpirableLookupTable<IMessageBusMessage>(commandAckExpiryTime, 1000);
		}

		/// <summary>Property <c>MessageReceiver</c> Object for receiving command sequence.</summary>
		internal IMessageReceiver MessageReceiver
		{
			get
			{
				// Locks on this so that Receive and Dispose see a consistent receiver.
				lock (this)
				{
					return messageReceiver;
				}
			}
			set
			{
				lock (this)
				{
					messageReceiver = value;
				}
			}
		}

		/// <summary>Represents sequence data.</summary>
		private struct ResponseSequenceData
		{
			/// <summary>Property <c>Sequence</c> Sequence number.</summary>
			public long Sequence { get; set; }
			/// <summary>Property <c>Address</c> Logical address.</summary>
			public LogicalAddress Address { get; set; }
			/// <summary>Property <c>Ack</c> 1 / 0</summary>
			public bool Ack { get; set; }
		}

		/// <summary>Queue for <c>ResponseSequenceData</c> instances.</summary>
		private readonly Queue<ResponseSequenceData> responseQueue = new Queue<ResponseSequenceData>();

		/// <summary>Auto reset event handle. Wait for new message.</summary>
		private readonly AutoResetEvent responseEvent = new AutoResetEvent(false);

		/// <summary>Process command response. Wait for new message.</summary>
		/// <param name="response"> Command response message.</param>
		public void ProcessCommandResponse(ResponseMessage response)
		{
			// Responses whose source is a service are ignored; only hardware acknowledgements move
			// a sequence forward.
			if (response.LogicalSourceAddress.Type != NodeType.Service)
			{
				queueResponseData(new ResponseSequenceData { Sequence = response.ResponseSequenceNumber, Address = response.LogicalTargetAddress, Ack = response.Ack });
			}
		}

		protected override sealed ICollection<WaitHandle> BuildWaitHandles()
		{
			return new List<WaitHandle> { responseEvent };
		}

		/// <summary>The sorted delay list. The earliest time is the first item.</summary>
		private readonly SortedList<DateTime, DelayCommand> delayList = new SortedList<DateTime, DelayCommand>();

		/// <summary>The Polling time out for processing of command instruction sequences and expiry of commands.</summary>
		private int waitTimeout = 5000; //Now := 5 sec

		protected override int WaitTimeout
		{
			get { return waitTimeout; }
		}

		/// <summary>Process the trigger index.</summary>
		/// <param name="triggerIndex"> The index of the command response or timer triggering.</param>
		protected override void Process(int triggerIndex)
		{
			//0 = MessagingEvents
			//1 = New commandacknowledge
			if (triggerIndex == 1)
			{
				// The count is read under the lock and refreshed with every dequeue, so items
				// queued by other threads during the loop are handled in the same pass.
				int length;
				lock (responseQueue)
				{
					length = responseQueue.Count;
				}

				while (length > 0)
				{
					ResponseSequenceData data;
					lock (responseQueue)
					{
						data = responseQueue.Dequeue();
						length = responseQueue.Count;
					}

					// The sequence number and address of the acknowledged step are the key of the
					// step that waits on it; a missing key means it has no follower or has already
					// expired.
					IMessageBusMessage nextCommand = commandSequenceLookup.Remove(data.Sequence, data.Address);

					if (nextCommand != null)
					{
						// A negative ack is passed on as well; only a DatabaseCommand checks it
						// and is skipped, while messages and delays go ahead either way.
						processNextCommand(nextCommand, data.Ack);
					}
				}
			}
			else
			{
				// Expiry runs only on a timeout or a messaging trigger, never while
				// acknowledgements are arriving.
				expireMessages(); //remove any expired commands  
			}

			// Starts at MaxValue so that with no delays pending the wait falls back to the 10 s
			// cap.
			Double delayTime = Double.MaxValue;

			DateTime? earliestTime = getEarliestTime(delayList);

			//Check time to next delay item
			while (earliestTime != null)
			{
				TimeSpan diff = earliestTime.Value - DateTime.UtcNow;
				delayTime = diff.TotalMilliseconds;

				log.Debug(() => string.Format("Delay for command : " + delayTime.ToString()));

				// The list is sorted by due time, so the first item that is not due means none of
				// the later ones are either.
				if (delayTime > 0.0)
				{
					break;
				}

				//Delay finished
				DelayCommand dly = delayList.Values[0];

				// A finished delay counts as a positive ack for the step keyed on the delay's own
				// sequence number and source.
				IMessageBusMessage cmd = commandSequenceLookup.Remove(dly.SequenceNumber, dly.SourceAddress); //Remove command from ordered queue

				if (cmd != null)
				{
					processNextCommand(cmd, true);
				}

				// Removed only after processing; processNextCommand may add a new delay, which
				// will never take index 0 in place of this one, since its due time is later than
				// now.
				delayList.RemoveAt(0);

				earliestTime = getEarliestTime(delayList);
			}

			//Set WaitHandle Timeout
			if (delayTime >= 0.0 && delayTime <= 10000.0)
				waitTimeout = Convert.ToInt32(delayTime);
			else
				waitTimeout = 10000; //10 sec
		}

		#region DateTime delay queue

		/// <summary>Get earliest time of all delayed instructions.</summary>
		/// <param name="timeList"> The command sequence.</param>
		private static DateTime? getEarliestTime(SortedList<DateTime, DelayCommand> timeList)
		{
			//Get earliest time of all delayed instructions.

			if (timeList.Count == 0) return null;

			return timeList.Keys[0];
		}

		#endregion //DateTime delay queue

		/// <summary>Process the next command.</summary>
		/// <param name="command">The next command.</param>
		/// <param name="success">Command executed successfully.</param>
		private void processNextCommand(IMessageBusMessage command, Boolean success)
		{
			if (command is IncomingMessage)
			{
				IncomingMessage incomingCommand = command as IncomingMessage;
				log.Debug(() => string.Format("Processing IncomingMessage : " + incomingCommand.Message.Topic));
				Receive(incomingCommand, false);
			}
			else if (command is DelayCommand)
			{
				log.Debug(() => string.Format("Processing delay : " + command));
				DelayCommand dly = command as DelayCommand;

				// Due times are in UTC so that they compare with DateTime.UtcNow in Process.
				DateTime latest = DateTime.UtcNow + dly.Delay;

				// SortedList keys must be unique, so a clashing due time is pushed on by one tick,
				// e.g. two 5 s delays added at the same instant fall due 100 ns apart.
				while (delayList.ContainsKey(latest))
				{
					latest = latest.AddTicks(1); //Add tick 100 ns
				}

				delayList.Add(latest, dly);
			}
			else if (command is DatabaseCommand)
			{
				log.Debug(() => string.Format("Processing DatabaseCommand : " + command));
				// A failed previous step stops the database step, and because no completion event
				// follows, the rest of the sequence is left to expire.
				if (success)
					databaseCommandProcessor.RunStoredProcedure(command as DatabaseCommand);
			}
			else
			{
				log.Error("Unrecognized command type : " + command.GetType());
			}
		}

		/// <summary>Remove expired messages.</summary>
		public void expireMessages()
		{
			ICollection<IMessageBusMessage> x = commandSequenceLookup.RemoveExpiredMessages();

			//Log expired messages
			if (x != null)
			{
				foreach (IMessageBusMessage item in x)
				{
					Type t = item.GetType();
					String itemMessage = String.Empty;

					// Exact type comparison, so subclasses log an empty description.
					if (t == typeof(IncomingMessage))
					{
						IncomingMessage im = item as IncomingMessage;
						itemMessage = im.Message.Topic;
					}
					else if (t == typeof(DatabaseCommand))
					{
						DatabaseCommand dbc = item as DatabaseCommand;
						itemMessage = dbc.StoredProcedureName + ", " + dbc.SourceAddress;
					}

					log.Info("Command expired waiting for acknowledge : " + itemMessage);
				}
			}
		}

		/// <summary>Store procedure complete..</summary>
		private void databaseCommandProcessor_OnStoreProcedureComplete(object sender, DataStorerEventArgs e)
		{
			try
			{
				if (e.Command != null)
				{
					log.Info("Stored Procedure complete : " + e.Command.StoredProcedureName + " (SEQ: " + e.Command.SequenceNumber + ", Source: " + e.Command.SourceAddress + ")");
					// Runs on the storer's thread; the data is handed to the processing thread
					// through the queue and the event.
					queueResponseData(new ResponseSequenceData { Sequence = e.Command.SequenceNumber, Address = e.Command.SourceAddress, Ack = true });
				}
			}
			catch (Exception ex)
			{
				log.Error("Critical exception in databaseCommandProcessor_OnStoreProcedureComplete : ", ex);
			}
		}

		/// <summary>Place response in response queue.</summary>
		/// <param name="data"> The response sequence data.</param>
		private void queueResponseData(ResponseSequenceData data)
		{
			lock (responseQueue)
			{
				responseQueue.Enqueue(data);
			}
			// Set outside the lock; the processor drains everything it finds in the queue, so
			// several sets that collapse into one wake-up lose nothing.
			responseEvent.Set();
		}

		/// <summary>Receive command sequence.</summary>
		/// <param name="commandList"> The command sequence.</param>
		public void ReceiveCommandSequence(ICollection<IMessageBusMessage> commandList)
		{
			IMessageBusMessage firstCommand = null;

			// Each later command is keyed on the sequence number of the one before it, forming a
			// chain: for sequence numbers 10, 11, 12, command 11 waits on 10 and 12 waits on 11.
			Int64 dependentSequenceNumber = 0;

			foreach (IMessageBusMessage command in commandList)
			{
				if (firstCommand == null)
				{
					log.Debug(() => string.Format("First Command : " + command.GetType().Name + ", SEQ: " + command.SequenceNumber + ", SRC: " + command.SourceAddress));
					firstCommand = command;
				}
				else
				{
					log.Debug(() => string.Format("Next Command : " + command.GetType().Name + ", SEQ: " + command.SequenceNumber + ", SRC: " + command.SourceAddress));
					commandSequenceLookup.Add(dependentSequenceNumber, command);
				}
				dependentSequenceNumber = command.SequenceNumber;
			}

			if (firstCommand != null)
				processNextCommand(firstCommand, true);
		}

		/// <summary>Receive.</summary>
		/// <param name="message"> The Incoming message (JSON), to be sent to Hardware.</param>
		/// <param name="morePending"> Whether more messages are pending.</param>
		public bool Receive(IncomingMessage message, bool morePending)
		{
			bool result = true;
			lock (this)
			{
				if (messageReceiver != null)
				{
					result = messageReceiver.Receive(message, morePending);
				}
			}
			return result;
		}

		/// <summary>Critical queue full.</summary>
		public bool CriticalQueueFull
		{
			get { return false; }
		}

		/// <summary>Sends queue status.</summary>
		public event EventHandler<CriticalQueueEventArgs> CriticalQueueStatus;

		/// <summary>Dispose.</summary>
		/// <param name="disposing">Yes / No be disposing.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unhooked first so that a late completion cannot queue into a closed event.
				databaseCommandProcessor.OnStoreProcedureComplete -= databaseCommandProcessor_OnStoreProcedureComplete;
				commandSequenceLookup.Dispose();
				responseEvent.Close();
				lock (this)
				{
					messageReceiver = null;
				}
			}
		}

		#region Destructors

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
		~InternalCommandProcessor()
		{
			// The finalizer releases nothing; the alert is shown only when a debugger is attached,
			// to flag instances that were never disposed.
			Dispose(false);

			DebuggingAsserter<InternalCommandProcessor>.DisplayAlertIfDebuggee(this);
		}

		#endregion
	}
}
