/*
 * Event message with a Restore flag that Value encodes as 0 for a restore and 1 otherwise.
 */
using Solrovia.Core.Contracts.Messages;

namespace Solrovia.Core.Contracts
{
    public abstract class RestorableEventMessageBase : EventMessageBase, IRestoreStateEvent
    {
        public bool Restore
        {
            get; set;
        }

        public override int Value
        {
            get
            {
                return Restore
                    ? 0
                    : 1;
            }
        }
    }
}
