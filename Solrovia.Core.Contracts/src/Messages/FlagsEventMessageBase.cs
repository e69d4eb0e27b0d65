/*
 * Event message that carries two TEnum flag values, one for the bits that changed and one for the
 * full current set, plus a Restore flag; Value reports only the current set.
 */
using System;

namespace Solrovia.Core.Contracts.Messages
{
    public abstract class FlagsEventMessageBase<TEnum> : EventMessageBase, IFlagsStateEvent<TEnum>, IRestoreStateEvent
        where TEnum : struct
    {
        public bool Restore
        {
            get; set;
        }

        public TEnum StateValueChange
        {
            get; set;
        }

        public TEnum StateValueCurrent
        {
            get; set;
        }

        public override int Value
        {
            get { return Convert.ToInt32(StateValueCurrent); }
        }
        
        /// <summary>
        /// With EventSourceLatchOrIsolateType, SetStateValue(2, 6) stores Tamper as the change and
        /// Tamper | PowerFail as the current value, so Value becomes 6.
        /// </summary>
        public void SetStateValue(int valueChange, int valueCurrent)
        {
            StateValueChange = (TEnum)(object)valueChange;
            StateValueCurrent = (TEnum)(object)valueCurrent;
        }
    }
}
