/*
 * Declares the contract for a message logger: it is started and stopped, stores each processed
 * message with a state string and returns a long identifier, reloads stored messages after a given
 * identifier, saves state on its own, reads sentinels and the last identifier, and exposes an
 * event carrying messages.
 */
namespace Solrovia.Emcs.MessageLogger
{
    using System;
	using System.Diagnostics.CodeAnalysis;
    using System.Data;
    using System.Collections.Generic;

	using Solrovia.Emcs.MessageLogger.Configuration;
	using Solrovia.Messaging;
	using System.Collections;

	public interface ISqlLogger
	{
        event EventHandler<IMessage> MessageToPublish;

        bool IsLocalMode { get; set; }
	
		string ServerUId { get; }

		void Start();

		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Stop")]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		void Stop();
        long ProcessCurrentMessage(IMessage message, string stateData);
        IList<KeyValuePair<long,IMessage>> LoadMessageBacklog(long fromMessageId);

        void SaveStateData(string stateData);
        DataTable GetMessageSentinels();
        Int64 GetLastMessageId();
    }
}
