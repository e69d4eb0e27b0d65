/*
 * A momentary input node state with a single Pending flag, which its Category attribute groups
 * under Log.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class Input8001MomentaryState : NodeStateBase
    {

        public override NodeCategory Category => NodeCategory.Input;
        
        [Category("Log")]
        public bool Pending { get; set; }
    }
}
