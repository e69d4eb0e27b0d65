/*
 * Serializable system message built from a source address alone, stamped with the current UTC time
 * and MessageFormat.None, with null for the other two base arguments.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    [Serializable]
    public class PollMessage : SystemMessageBase
    {
        public PollMessage(LogicalAddress sourceAddress) : base(sourceAddress, null, DateTime.UtcNow, MessageFormat.None, null)
        {
        }
    }
}
