/*
 * A restorable warning-level event named "Unlock" that carries door and area ids, each marked with
 * a default of 0, and exposes the base user fields.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{

    public class UnlockEvent : RestorableEventMessageBase, IEventContainsDoor, IEventContainsArea, IEventContainsUser
    {
        [DefaultValue(0)]
        public int DoorId { get; set; }

        [DefaultValue(0)]
        public int AreaId { get; set; }
        public override string EventName => "Unlock";

        public override EventLevel Level => EventLevel.Warning;

        /// <summary>
        /// These explicit members forward to the base OriginUserType and UserId, so the interface
        /// view and the base class share one store.
        /// </summary>
        OriginatingUserType IEventContainsUser.OriginUserType { get => base.OriginUserType; set => base.OriginUserType = value; }
        int IEventContainsUser.UserId { get => base.UserId; set => base.UserId = value; }
    }
}
