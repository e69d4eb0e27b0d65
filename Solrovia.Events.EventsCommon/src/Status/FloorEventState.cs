/*
 * A floor node state holding three independent flags for lock, unlock and level override, and
 * nothing ties Lock and Unlock together.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class FloorEventState : NodeStateBase
    {
        public override NodeCategory Category => NodeCategory.Floor;

        public bool Lock { get; set; }

        public bool Unlock { get; set; }

        public bool LevelOverride { get; set; }
    }
}
