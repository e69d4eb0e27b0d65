/*
 * Extends the elevator short status only to change its text. ToString wraps the base text in
 * braces, so a base text of X becomes {X}.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    [Serializable]
    public sealed class ElevatorStatus : ElevatorShortStatus
    {        
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.Append("{");
            builder.Append(base.ToString());
            builder.Append("}");

            return builder.ToString();
        }
    }
}
