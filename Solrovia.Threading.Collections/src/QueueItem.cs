namespace Solrovia.Threading.Collections
{
    /// <summary>
    /// An entry of a <see cref="QueuerBase{T}"/>: the queued contents and the id of the thread that
    /// queued them.
    /// </summary>
    public class QueueItem<T>
    {
        public QueueItem(int threadId, T contents)
        {
            ThreadId = threadId;
            Contents = contents;
        }

        public int ThreadId { get; private set; }

        public T Contents { get; private set; }

        public override string ToString()
        {
            return Contents == null ? string.Empty : Contents.ToString();
        }
    }
}
