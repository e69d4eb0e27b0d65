/*
 * Lets callers set an enum event's state from a raw int without knowing TEnum, while the generic
 * form exposes the same state typed.
 */
namespace Solrovia.Core.Contracts.Messages
{
    public interface IEnumStateEvent : IEventMessage
    {
        void SetStateValue(int value);
    }

    public interface IEnumStateEvent<TEnum> : IEnumStateEvent
    {
        TEnum StateValue
        {
            get; set;
        }
    }
}
