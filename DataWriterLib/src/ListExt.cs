using System.Collections.Generic;

namespace DataWriterLib
{
    /// <summary>
    /// Neighbours of an item in a list.
    /// </summary>
    public static class ListExt
    {
        /// <summary>
        /// The item after the given one, default when it is the last. An item not in the list gives the first item.
        /// </summary>
        public static T GetNext<T>(this List<T> list, T item)
        {
            int index = list.IndexOf(item) + 1;
            return index < list.Count ? list[index] : default(T);
        }

        /// <summary>
        /// The item before the given one, default when it is the first or not in the list.
        /// </summary>
        public static T GetPrevious<T>(this List<T> list, T item)
        {
            int index = list.IndexOf(item) - 1;
            return index >= 0 ? list[index] : default(T);
        }
    }
}
