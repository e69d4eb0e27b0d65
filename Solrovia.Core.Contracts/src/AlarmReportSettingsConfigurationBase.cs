/*
 * Node configuration fixed to the alarm-report-settings category, with no members of its own.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class AlarmReportSettingsConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.AlarmReportSettings;
    }
}
