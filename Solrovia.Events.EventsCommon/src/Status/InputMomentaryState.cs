/*
 * A momentary input node state with two flags, one for a passed test and one for a PIR that was
 * not triggered.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class InputMomentaryState : NodeStateBase
    {

        public override NodeCategory Category => NodeCategory.Input;

        public bool TestOk { get; set; }

        public bool PirNotTriggered { get; set; }
    }
}
