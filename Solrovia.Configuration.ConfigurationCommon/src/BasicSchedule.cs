/*
 * Closes the generic Schedule over BasicScheduleLevel and adds no members.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    public sealed class BasicSchedule : Schedule<BasicScheduleLevel>
    {
    }
}
