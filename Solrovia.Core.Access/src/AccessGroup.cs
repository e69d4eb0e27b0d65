using Solrovia.Core.Contracts;

namespace Solrovia.Core.Access
{
    /// <summary>
    /// Access group configuration record. Its identity comes from the base class Id, which ToString
    /// prints.
    /// </summary>
    public sealed class AccessGroup : ConfigurationBase
    {
        /// <summary>
        /// Zero or more access group entities attached to the user record.
        /// Each access group can have a set of nodes (points/readers) to which the user will have access
        /// during the time window.
        /// </summary>
        public AccessGroupMember[] AccessGroupMembers { get; set; }

        /// <summary>
        /// ToString Override.
        /// </summary>
        /// <returns>This entity represented as a printable string.</returns>
        public override string ToString()
        {
            // Only the Id is printed, so two groups with different members look the same in logs.
            return $"[Access Group# {Id}]";
        }
    }
}
