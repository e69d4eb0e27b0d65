/*
 * A restorable warning-level event named "Isolate" that carries an area id, marked with a default
 * of 0, and exposes the base user fields through IEventContainsUser.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{

    public class IsolateEvent : RestorableEventMessageBase, IEventContainsArea, IEventContainsUser
    {
        public override string EventName => "Isolate";

        [DefaultValue(0)]
        public int AreaId { get; set; }
        public override EventLevel Level => EventLevel.Warning;

        /// <summary>
        /// These explicit interface members forward to the base OriginUserType and UserId, so
        /// callers using IEventContainsUser read and write the same stored values.
        /// </summary>
        OriginatingUserType IEventContainsUser.OriginUserType { get => base.OriginUserType; set => base.OriginUserType = value; }
        int IEventContainsUser.UserId { get => base.UserId; set => base.UserId = value; }
    }
}
