/*
 * Picks the alarm reporting protocol; zero means reporting is disabled.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum AlarmReportingProtocol
    {
        Disabled = 0,
        SolroviaBaseStation = 1,
        ContactId = 2,
        Sia = 3
    }
}
