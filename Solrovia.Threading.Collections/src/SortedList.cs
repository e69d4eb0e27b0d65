using System.Collections;
using System.Collections.Generic;

namespace Solrovia.Threading.Collections
{
    /// <summary>
    /// A list kept in comparer order; an item equal to others goes after them, so equal items leave
    /// in the order they came. Not thread safe.
    /// </summary>
    public class SortedList<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();
        private readonly IComparer<T> comparer;

        public SortedList()
            : this(Comparer<T>.Default)
        {
        }

        public SortedList(IComparer<T> comparer)
        {
            this.comparer = comparer ?? Comparer<T>.Default;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public T this[int index]
        {
            get { return items[index]; }
        }

        public void Add(T item)
        {
            int low = 0, high = items.Count;
            while (low < high)
            {
                int mid = (low + high) / 2;
                if (comparer.Compare(items[mid], item) <= 0) low = mid + 1;
                else high = mid;
            }
            items.Insert(low, item);
        }

        /// <summary>
        /// Removes and returns the first (smallest) item, or the default value when empty.
        /// </summary>
        public T Dequeue()
        {
            if (items.Count == 0)
                return default(T);
            T first = items[0];
            items.RemoveAt(0);
            return first;
        }

        public bool Remove(T item)
        {
            return items.Remove(item);
        }

        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        public int IndexOf(T item)
        {
            return items.IndexOf(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
