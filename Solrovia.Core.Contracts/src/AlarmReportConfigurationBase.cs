/*
 * Node configuration whose category is always the alarm-report category.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class AlarmReportConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.AlarmReport;
    }
}
