/*
 * Status kinds an event can carry, numbered None (0) to GroupedState (3).
 */
namespace Solrovia.Messaging.Enums
{
    public enum EventStatusType
    {
        None,

        Restore,

        Value,

        GroupedState
    }
}
