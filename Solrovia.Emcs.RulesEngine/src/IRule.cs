/*
 * Defines a rule: a subscription pattern, identifier and priority, message processing that may
 * return messages to emit, and two events.
 */
using System;
using System.Collections.Generic;
using Solrovia.Messaging;

namespace Solrovia.Emcs.RulesEngine
{
    public interface IRule
    {
        string SubscriptionRegex { get; }
        string Identifier { get; }
        bool HighPriority { get; }
        ICollection<IMessage> ProcessMessage(IMessage message);
        event EventHandler OnRegexUpdated;
        event EventHandler<RuleTimeoutEventArgs> OnTimeout;
    }
}
