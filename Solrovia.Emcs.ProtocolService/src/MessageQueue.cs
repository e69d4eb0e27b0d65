using System;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService
{
	/// <summary>
	/// <c>Queue</c> that holds <c>IMessage</c> objects. Has a maximum length beyond which queueing this np longer possible.
	/// </summary>
	internal class MessageQueue : LimitedLengthQueue<IMessage>
	{
		/// <summary>Logger for log management.</summary>
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public MessageQueue(int maxCount) : base(maxCount) { }

		public void ExpireOldMessages(TimeSpan timeToLive)
		{
			try
			{
				// Held for the whole scan so that nothing can be queued or dequeued between Peek
				// and Dequeue.
				EnterLock();
				for (IMessage head = Peek(); head != null; head = Peek())
				{
					TimeSpan age = DateTime.UtcNow - head.FirstTimePublished;
					// The scan stops at the first message that is young enough, on the assumption
					// that messages are queued in publish order; older ones behind it stay.
					if (age > timeToLive)
					{
						Dequeue();
						log.Warn("Expired old command : " + head.Topic);
					}
					else
						break;
				}
			}
			finally
			{
				ExitLock();
			}
		}

	}

}
