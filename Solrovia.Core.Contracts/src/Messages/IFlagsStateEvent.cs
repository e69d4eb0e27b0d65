/*
 * The non-generic contract sets a flags event's changed and current values from raw ints and
 * exposes a Restore flag; the generic form exposes both values typed as TEnum.
 */
namespace Solrovia.Core.Contracts.Messages
{
    public interface IFlagsStateEvent : IEventMessage
    {
        void SetStateValue(int valueChange, int valueCurrent);

        bool Restore
        {
            get; set;
        }
    }

    public interface IFlagsStateEvent<TEnum> : IFlagsStateEvent
    {
        TEnum StateValueChange
        {
            get; set;
        }

        TEnum StateValueCurrent
        {
            get; set;
        }
    }
}
