/*
 * Event severity from None (0) to Fail (5); Error, Fatal and Information are aliases reusing
 * Alarm, Fail and Info.
 */
namespace Solrovia.Messaging.Enums
{
    public enum EventLevelType
    {
        None,

        Good,

        Info,

        Warning,

        Alarm,

        Fail,

        // Names the status cache (048) uses.
        Error = Alarm,
        Fatal = Fail,
        Information = Info,
    }
}
