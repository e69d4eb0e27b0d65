/*
 * A momentary node state for alarm-user nodes with two access-denied flags, one for a bad PIN and
 * one for a bad user or PIN.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public class AlarmUser8001MomentaryState : NodeStateBase
    {

        public override NodeCategory Category => NodeCategory.AlarmUser;
        
        public bool AccessDeniedInvalidPin { get; set; }

        public bool AccessDeniedInvalidUserOrPin { get; set; }
    }
}
