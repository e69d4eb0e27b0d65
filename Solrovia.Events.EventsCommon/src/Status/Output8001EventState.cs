/*
 * An output node state with two independent flags, Active and Isolate, and neither carries a
 * Category attribute.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class Output8001EventState : NodeStateBase
    {

        public override NodeCategory Category => NodeCategory.Output;

        public bool Active { get; set; }
        
        public bool Isolate { get; set; }
        
    }
}
