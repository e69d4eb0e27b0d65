using System.Diagnostics.CodeAnalysis;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Area schedule class
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Partials")]
    public sealed class AreaSchedule : Schedule<AreaScheduleLevel>
    {
    }
}
