/*
 * Event message whose state is one enum value: StateValue holds it typed, Value returns it as an
 * int, and SetStateValue sets it from an int.
 */
using System;

namespace Solrovia.Core.Contracts.Messages
{
    public abstract class EnumEventMessageBase<TEnum> : EventMessageBase, IEnumStateEvent<TEnum>
        where TEnum : struct
    {
        public TEnum StateValue
        {
            get; set;
        }

        public override int Value
        {
            get { return Convert.ToInt32(StateValue); }
        }

        public void SetStateValue(int value)
        {
            // Unboxing works only when TEnum's underlying type is int; otherwise it throws
            // InvalidCastException.
            StateValue = (TEnum)(object)value;
        }
    }
}
