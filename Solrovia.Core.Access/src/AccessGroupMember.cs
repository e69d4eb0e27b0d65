using System;
using System.Linq;
using Solrovia.Core.Contracts;

namespace Solrovia.Core.Access
{
    /// <summary>
    /// Represents a Point or Reader that a user will have access to
    /// through the attachment of an AccessGroup.
    /// Access to the point or reader can further restricted by setting
    /// a Schedule ID and a time-window (date from/date to)
    /// </summary>
    public sealed class AccessGroupMember
    {
        /// <summary>
        /// Determines whether the Node is a Point or a Reader.
        /// </summary>
        public NodeCategory NodeCategory { get; set; }

        /// <summary>
        /// Node ID (Point or Reader) to which access is provided for the above category.
        /// </summary>
        public int NodeId { get; set; }

        /// <summary>
        /// Schedule ID used to determine if this user is allowed access during a particular
        /// period of the day or a specified date range.
        /// </summary>
        public int ScheduleId { get; set; }

        /// <summary>
        /// The access entitlement commences from this day.
        /// </summary>
        public DateTime ValidFrom { get; set; }

        /// <summary>
        /// The access entitlement expires on the date mentioned here.
        /// </summary>
        public DateTime ValidTo { get; set; }

        /// <summary>
        /// ToString Override.
        /// </summary>
        /// <returns>This entity represented as a printable string.</returns>
        public override string ToString()
        {
            // The validity window is left out, so members differing only in ValidFrom or ValidTo
            // print identically.
            return
                $"[Access Permission For Node# {NodeId}], [Type {NodeCategory.ToString()}], [Schedule Id = {ScheduleId}]";
        }
    }
}
