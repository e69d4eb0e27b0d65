/*
 * A trigger node state with a single Active flag, and the override fixes its category to Trigger.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class Trigger8001EventState : NodeStateBase
    {

        public override NodeCategory Category => NodeCategory.Trigger;

        public bool Active { get; set; }        
    }
}
