/*
 * Event message whose Value is the settable Metric, so a Metric of 42 gives a Value of 42.
 */
namespace Solrovia.Core.Contracts.Messages
{
    public abstract class ValueEventMessageBase : EventMessageBase, IValueStateEvent
    {
        public int Metric
        {
            get; set;
        }

        public override int Value
        {
            get { return Metric; }
        }
    }
}
