using System;

namespace Solrovia.Core.Access
{
    /// <summary>
    /// Links a user to an access group by Id, with an optional window; a null start or end prints
    /// as "Undefined".
    /// </summary>
    public class UserAccess
    {
        /// <summary>
        /// Relates to the AccessGroup class.
        /// See the AccessGroup class definition.
        /// </summary>
        public int AccessGroupId { get; set; }

        /// <summary>
        /// Start of the access group assignment, if any.
        /// </summary>
        public DateTime? StartDateTime { get; set; }

        /// <summary>
        /// End of the access group assignment, if any.
        /// </summary>
        public DateTime? EndDateTime { get; set; }

        /// <summary>
        /// ToString Override.
        /// </summary>
        /// <returns>This entity represented as a printable string.</returns>
        public override string ToString()
        {
            // Each date is checked with HasValue before formatting, so a missing date never throws
            // here.
            return
                $"[User Access Group# {AccessGroupId}], [Start Date = {(StartDateTime.HasValue ? StartDateTime.Value.ToString() : "Undefined")}], [End Date = {(EndDateTime.HasValue ? EndDateTime.Value.ToString() : "Undefined")}]";
        }
    }
}
