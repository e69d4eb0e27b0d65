/*
 * Logging levels run from Critical at 0 up to TracedComms at 4.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum LoggingLevel
    {
        Critical = 0,

        Error = 1,

        Warn = 2,

        Debug = 3,

        TracedComms = 4
    }
}
