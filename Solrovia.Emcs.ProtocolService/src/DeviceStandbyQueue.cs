/*
 * Holds events that a receiver connection gets while it is not the active publisher, and picks
 * which of them to replay once it becomes active. GetMessagesNewerThan drains the whole queue
 * under the base lock and skips messages older than 30 seconds before the given time. It then
 * matches the caller's topics in order against the later messages and returns only the messages
 * that follow the last topic's match. GetTopicRegex turns each topic string into a regex whose
 * source address is a wildcard.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Diagnostics;


namespace Solrovia.Emcs.ProtocolService
{
	/// <summary>
	/// Queues messages received when this base station is standby when the device reconnects. 
	/// The messages will be replayed if the device returns this host to active mode during the 
	/// period the queue is still available.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "This class wraps the queue class.")]
	internal class DeviceStandbyQueue : LimitedLengthQueue<IncomingMessage>
	{
		/// <summary>
		/// Lazily matches a source-address field up to its first semicolon. The same text also
		/// serves as the replacement that turns that field into a wildcard.
		/// </summary>
		private static readonly string sourceAddressSearch = "logicalSourceAddress=.*?;";
		private static readonly Regex sourceAddressReplacer = RegexWrapper.CreateRegex(DeviceStandbyQueue.sourceAddressSearch, RegexOptions.Compiled);
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public DeviceStandbyQueue(int maxCount)
			: base(maxCount)
		{
		}

		/// <summary>
		/// Gets the list of messages from the queue that occur after the specified messageTime.
		/// </summary>
		/// <param name="messageTime">The message time.</param>
		/// <returns></returns>
		public Queue<IncomingMessage> GetMessagesNewerThan(DateTime messageTime, ICollection<string> topics)
		{
			Queue<IncomingMessage> result = new Queue<IncomingMessage>();

			log.Debug(() => string.Format("GetMessagesNewerThan : " + messageTime.ToLongTimeString() + ", topics : "));

			bool topicMatchingComplete = false;
			bool outsideTimeRegion = false;
			LimitedLengthQueue<IncomingMessage> outsideTimeRegionQueue = null;

			IEnumerable<string> topicEnumerable = topics;
			IEnumerator<string> topicEnumerator = null;
			if (topics != null && topics.Count > 0)
			{
				if (log.IsDebugEnabled)
				{
					foreach (var t in topics)
					{
						log.Debug(t);
					}
				}
				// Moves to the first topic so that Current is valid. The buffer keeps at most
				// topics.Count + 1 recent messages, which are rechecked once the time region is
				// found.
				topicEnumerator = topicEnumerable.GetEnumerator();
				topicEnumerator.MoveNext();
				outsideTimeRegionQueue = new LimitedLengthQueue<IncomingMessage>(topics.Count + 1);
			}
			else
			{
				log.Warn("No topics for standby queue.");
			}

			EnterLock();

			try
			{
				// Every message is dequeued, so the queue is empty afterwards whether or not a
				// message is returned.
				IncomingMessage queuedMessage = Dequeue();
				while (queuedMessage != null)
				{
					if (outsideTimeRegionQueue != null)
						outsideTimeRegionQueue.ForceEnqueue(queuedMessage);

					if (topicMatchingComplete)
						result.Enqueue(queuedMessage);
					else if (!outsideTimeRegion)
					{
						// For example, with messageTime 12:00:00 a message stamped 11:59:40 gives
						// -20, which is more than -30, so the time region starts there.
						if ((queuedMessage.Message.UtcTimestamp - messageTime).TotalSeconds > -30)
						{
							log.Debug(() => string.Format("Found time region : " + queuedMessage.Message.Topic));
							outsideTimeRegion = true;
							// With no topics, every message after the one that opened the time
							// region is replayed.
							if (topicEnumerator == null)
								topicMatchingComplete = true;
						}
					}
					else
					{
						bool currentMessageReplayed = false;
						if (outsideTimeRegionQueue != null)
						{
							// Runs once. The buffer, which already holds the current message, is
							// matched against the topics, and any entries after the final topic's
							// match go straight into the result.
							IncomingMessage outMessage = outsideTimeRegionQueue.Dequeue();
							while (outMessage != null)
							{
								string topic = TryGetCurrentTopic(topicEnumerator);
								if (topicMatchingComplete)
									result.Enqueue(outMessage);
								else if (topic != null)
								{
									var regexTopic = DeviceStandbyQueue.GetTopicRegex(topic);
									if (regexTopic.IsMatch(outMessage.Message.Topic))
									{
										// Topics must match in order. A match moves on to the next
										// topic, and matching the last one ends the search.
										if (!topicEnumerator.MoveNext())
										{
											topicMatchingComplete = true;
										}
									}
								}
								outMessage = outsideTimeRegionQueue.Dequeue();
							}
							outsideTimeRegionQueue = null;
							currentMessageReplayed = true;
						}

						string currentTopic = TryGetCurrentTopic(topicEnumerator);
						// The current message is skipped here if the buffer pass above already
						// checked it.
						if (!currentMessageReplayed && !topicMatchingComplete && currentTopic != null)
						{
							var regexTopic = DeviceStandbyQueue.GetTopicRegex(currentTopic);
							if (regexTopic.IsMatch(queuedMessage.Message.Topic))
							{
								if (!topicEnumerator.MoveNext())
								{
									topicMatchingComplete = true;
								}
							}
						}
					}
					queuedMessage = Dequeue();
				}
			}
			finally
			{
				ExitLock();
			}
			return result;
		}

		private static string TryGetCurrentTopic(IEnumerator<string> topicEnumerator)
		{
			string topic = null;

			try
			{
				// Callers skip regex matching when this returns null.
				topic = topicEnumerator.Current;
			}
			catch (InvalidOperationException ex)
			{
				log.Error("tryGetCurrentTopic error : " + ex.Message);
			}

			return topic;
		}

		private static Regex GetTopicRegex(string topic)
		{
			// For example, "x;logicalSourceAddress=5;y" becomes "x;logicalSourceAddress=.*?;y",
			// which matches the same topic from any source address.
			string newSource = sourceAddressReplacer.Replace(topic, sourceAddressSearch);

			return RegexWrapper.CreateRegex(newSource);
		}
	}
}
