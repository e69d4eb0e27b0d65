/*
 * A node state for alarm-user nodes that adds no flags of its own and only fixes the category.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class AlarmUser8001EventState : NodeStateBase
    {

        public override NodeCategory Category => NodeCategory.AlarmUser;
    }
}
