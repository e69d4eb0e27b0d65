/*
 * Keeps one bounded first-in, first-out queue of command messages per site address, with
 * ConvertToSiteAddress mapping a target to its queue key. Enqueue adds at the tail and refuses a
 * command once its queue holds 20. Peek and Dequeue read the head, and Expire removes expired
 * commands from the head. One lock on the dictionary guards every read and write, so threads share
 * the same queues.
 */
using System.Collections.Generic;
using Solrovia.Messaging;

namespace Solrovia.Messaging.Utilities
{
	public class CommandQueuer
	{
		/// <summary>
		/// Per-queue cap: with 20 commands already queued, Enqueue returns false and leaves the
		/// command out.
		/// </summary>
		private const int maxQueueLength = 20;

		/// <summary>
		/// Enqueue and GetCommandCount create queues on first use, and nothing here removes them.
		/// </summary>
		private readonly Dictionary<LogicalAddress, Queue<CommandMessage>> commandQueues = 
			new Dictionary<LogicalAddress, Queue<CommandMessage>>();

		public bool Enqueue(CommandMessage command)
		{
			bool enqueued = false;
			// Targets that reduce to the same site address are added to one shared queue.
			LogicalAddress address = ConvertToSiteAddress(command.LogicalTargetAddress);
			
			lock (this.commandQueues)
			{
				if (this.commandQueues.ContainsKey(address) == false)
				{
					this.commandQueues.Add(address, new Queue<CommandMessage>());
				}

				int queueLength = this.commandQueues[address].Count;

				//Queue should never grow longer that 20 entries.  If it does, the queue
				//must be at the bottom of a saturation event and is not currently being
				//taken out of the queue.
				if (queueLength < maxQueueLength)
				{
					this.commandQueues[address].Enqueue(command);
					enqueued = true;
				}
			}

			return enqueued;
		}

		public int GetCommandCount(LogicalAddress address)
		{
			LogicalAddress siteAddress = ConvertToSiteAddress(address);
			int queueLength = 0;

			lock (this.commandQueues)
			{
				if (this.commandQueues.ContainsKey(siteAddress) == false)
				{
					// Asking for a count creates an empty queue, so an unknown address yields 0.
					this.commandQueues.Add(siteAddress, new Queue<CommandMessage>());
				}

				queueLength = this.commandQueues[siteAddress].Count;
			}

			return queueLength;
		}

		public CommandMessage Peek(LogicalAddress address)
		{
			LogicalAddress siteAddress = ConvertToSiteAddress(address);
			CommandMessage command = null;

			lock (this.commandQueues)
			{
				Queue<CommandMessage> commands = null;
				// A missing queue leaves commands null, so null is returned just as for an empty
				// queue.
				this.commandQueues.TryGetValue(siteAddress, out commands);

				if (commands != null)
				{
					if (commands.Count > 0)
						command = commands.Peek();
				}
			}

			return command;
		}

		public CommandMessage Dequeue(LogicalAddress address)
		{
			LogicalAddress siteAddress = ConvertToSiteAddress(address);
			CommandMessage command = null;

			lock (this.commandQueues)
			{
				Queue<CommandMessage> commands = null;
				this.commandQueues.TryGetValue(siteAddress, out commands);

				if (commands != null)
				{
					if (commands.Count > 0)
						command = commands.Dequeue();
				}
			}

			return command;
		}

		public ICollection<CommandMessage> Expire(LogicalAddress siteAddress)
		{
			List<CommandMessage> commandsToExpire =
				new List<CommandMessage>();

			lock (this.commandQueues)
			{
				Queue<CommandMessage> commands = null;
				// The address is used as given, without ConvertToSiteAddress.
				this.commandQueues.TryGetValue(siteAddress, out commands);

				if (commands != null && commands.Count > 0)
				{
					CommandMessage item = commands.Peek();

					// Only the run of expired commands at the head is removed. For a queue of
					// expired, live, expired, one command is returned.
					while (item.Expired)
					{
						commands.Dequeue();
						commandsToExpire.Add(item);

						if (commands.Count > 0)
							item = commands.Peek();
						else
							break;
					}
				}
			}

			return commandsToExpire;
		}

		public static LogicalAddress ConvertToSiteAddress(LogicalAddress address)
		{
			// System addresses are kept unchanged, and others are rebuilt from their SystemId,
			// NodeType and NodeId alone.
			if (address.ObjectType == OpenAlveVikType.System)
				return address;
			else
				return new LogicalAddress(address.SystemId, address.NodeType, address.NodeId);
		}
	}
}
