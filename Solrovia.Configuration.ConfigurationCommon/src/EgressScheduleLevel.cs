/*
 * Egress schedule level as a two-state switch, with disabled as zero.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum EgressScheduleLevel
    {
        Disabled = 0,

        Enabled = 1
    }
}
