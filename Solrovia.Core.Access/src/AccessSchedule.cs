/*
 * Binds the generic schedule to AccessLevel values (Deny or Allow), adding no members.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Core.Access
{
    public class AccessSchedule : Contracts.Schedule<AccessLevel>
    {
    }
}
