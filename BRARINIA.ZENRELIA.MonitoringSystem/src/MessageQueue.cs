/*
 * Holds messages in a linked list so items can be added at either end. Enqueue appends for normal
 * order, EnqueueFirst puts an item ahead of all waiting ones, and Dequeue takes from the front;
 * the class does no locking itself.
 */
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.MonitoringSystem
{
    public class MessageQueue
    {
        private System.Collections.Generic.LinkedList<IMessage> _Messages;

        public MessageQueue()
        {
            _Messages = new System.Collections.Generic.LinkedList<IMessage>();
        }

        public int Count { get { return _Messages.Count; } }

        public void Clear() { _Messages.Clear(); }

        /// <summary>
        /// Callers must check Count first: on an empty list RemoveFirst throws
        /// InvalidOperationException.
        /// </summary>
        public IMessage Dequeue()
        {
            System.Collections.Generic.LinkedListNode<IMessage> r = _Messages.First;
            _Messages.RemoveFirst();
            return r.Value;
        }


        public void Enqueue(IMessage m)
        {
            _Messages.AddLast(m);
        }

        public void EnqueueFirst(IMessage m)
        {
            _Messages.AddFirst(m);
        }
    }
}
