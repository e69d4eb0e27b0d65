/*
 * Chooses when dialback happens; OnAlarmsOnly is the zero default.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum DialbackOperation
    {
        OnAlarmsOnly = 0,

        DialupType = 1,

        DialbackTime = 2
    }
}
