/*
 * Event arguments that carry one message, set once in the constructor and read back through
 * SendMessage.
 */
using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.RulesEngine
{
    public class RuleTimeoutEventArgs : EventArgs
    {
        private readonly IMessage sendMessage;

        public RuleTimeoutEventArgs(IMessage sendMessage)
        {
            this.sendMessage = sendMessage;
        }

        public IMessage SendMessage => this.sendMessage;
    }
}
