/*
 * Area schedule level, where Armed is the zero default value.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum AreaScheduleLevel
    {
        Armed = 0,

        Disarmed = 1
    }
}
