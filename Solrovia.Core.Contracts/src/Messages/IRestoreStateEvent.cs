/*
 * Marks an event message that carries a settable Restore flag.
 */
namespace Solrovia.Core.Contracts.Messages
{
    public interface IRestoreStateEvent : IEventMessage
    {
        bool Restore
        {
            get; set;
        }
    }
}
