using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DataWriterLib
{
    public static class BindingListExt
    {
        /// <summary>
        ///     Search an exact match in the list, apply <paramref name="match"/> on all the items,
        ///     return the first element matching the condition described in the delegate, null if none found.
        /// </summary>
        /// <typeparam name="T">Type of the elements in the list.</typeparam>
        /// <param name="list">BindingList instance.</param>
        /// <param name="match">Delegate.</param>
        /// <returns>The element matching <paramref name="match"/>, else null.</returns>
        public static T First<T>(this BindingList<T> list, Predicate<T> match) where T : class
        {

            // A null list is not checked here; the foreach then throws NullReferenceException
            // instead of ArgumentNullException.
            if (match == null)
            {
                throw new ArgumentNullException();
            }
            else
            {
                foreach (T element in list)
                {
                    if (match(element))
                    {
                        return element;
                    }
                 
                }
                return null;
            }
        }

        /// <summary>
        ///     Search an exact match in the list, apply <paramref name="match"/> on all the items,
        ///     returns all the element matching the condition described in the delegate, empty List
        ///     of none found.
        /// </summary>
        /// <typeparam name="T">Type of the elements in the list.</typeparam>
        /// <param name="list">BindingList instance.</param>
        /// <param name="match">Delegate.</param>
        /// <returns>The elements matching <paramref name="match"/>.</returns>
        public static BindingList<T> FindAll<T>(this BindingList<T> list, Predicate<T> match)
        {
            // The result is a new list holding the same element references, so adding or removing
            // on it leaves the source list unchanged.
            BindingList<T> findList = new BindingList<T>();
            if (match == null)
            {
                throw new ArgumentNullException();
            }
            else
            {
                foreach (T element in list)
                {
                    if (match(element))
                    {
                        findList.Add(element);
                    }

                }
                return findList;
            }
        }

        /// <summary>
        ///     Add all the elements of <paramref name="array"/> to the BindingList instance.
        /// </summary>
        /// <typeparam name="T">Type of the elements in the list.</typeparam>
        /// <param name="list">BindingList instance.</param>
        /// <param name="array">Array.</param>
        public static void AddRange<T>(this BindingList<T> list, T[] array)
        {

            // A null or empty array adds nothing. Each Add raises its own ListChanged event while
            // RaiseListChangedEvents is on.
            if ((array != null) && (array.Length != 0))
            {
                foreach (T element in array)
                {
                    list.Add(element);
                }
            } // end if ((array != null) && (array.Length != 0))
        }

        /// <summary>
        ///     Add all the elements of <paramref name="array"/> to the BindingList instance.
        /// </summary>
        /// <typeparam name="T">Type of the elements in the list.</typeparam>
        /// <param name="list">BindingList instance.</param>
        /// <param name="array">Array.</param>
        public static void AddRange<T>(this BindingList<T> list, BindingList<T> array)
        {

            // The source must not be the target list, because adding to a list while enumerating
            // it throws InvalidOperationException.
            if ((array != null) && (array.Count > 0))
            {
                foreach (T element in array)
                {
                    list.Add(element);
                }
            } // end if ((array != null) && (array.Count > 0))
        }

        /// <summary>
        ///     Return a summary view of the list.
        ///     The "ToString" method is applied on all the elements.
        /// </summary>
        public static string ToSummary<T>(this BindingList<T> list)
        {
            if ((list == null) || (list.Count == 0))
            {
                return list.ToString();
            }
            else
            {
                // Every element is followed by "; ", the last one included, so items a and b give
                // "a; b; ". A null element adds only the separator.
                string result = string.Empty;

                foreach (T value in list)
                {
                    result += (value + "; ");
                }
                return result;
            }
        }

        #region Sorts

        /// <summary>
        ///     Sorts a BindingList in ascending order on a property P and a comparable object.
        /// </summary>
        /// <typeparam name="T">Type of items in the BindingList.</typeparam>
        /// <typeparam name="P">Type of the property on which the sort is done.</typeparam>
        public static void SortAscending<T, P>(this BindingList<T> bindingList, Func<T, P> sortProperty)
        {
            // Each key must implement IComparable<P>, and the key of the left item must not be
            // null, or the comparison throws during the sort.
            Sort(bindingList, null, (a, b) => ((IComparable<P>)sortProperty(a)).CompareTo(sortProperty(b)));
        }

        /// <summary>
        ///     Sorts a BindingList in descending order on a property P and a comparable object.
        /// </summary>
        /// <typeparam name="T">Type of items in the BindingList.</typeparam>
        /// <typeparam name="P">Type of the property on which the sort is done.</typeparam>
        public static void SortDescending<T, P>(this BindingList<T> bindingList, Func<T, P> sortProperty)
        {
            // Swapping a and b reverses the order without a second comparer.
            Sort(bindingList, null, (a, b) => ((IComparable<P>)sortProperty(b)).CompareTo(sortProperty(a)));
        }

        /// <summary>
        ///     Sort a BindingList in the same way as a List&lt;&gt;.
        /// </summary>
        /// <typeparam name="T">Item type of the binding list.</typeparam>
        /// <param name="bindingList">List instance.</param>
        public static void Sort<T>(this BindingList<T> bindingList)
        {
            // A null comparer makes List<T>.Sort use Comparer<T>.Default, so T must be comparable.
            Sort(bindingList, null, null);
        }

        public static void Sort<T>(this BindingList<T> bindingList, IComparer<T> comparer)
        {
            Sort(bindingList, comparer, null);
        }

        public static void Sort<T>(this BindingList<T> bindingList, Comparison<T> comparison)
        {
            Sort(bindingList, null, comparison);
        }



        /// <summary>
        ///     Let the ability to Sort the <paramref name="bindingList"/> like we do it on a List&lt;T&gt;.
        /// </summary>
        /// <typeparam name="T">Type of element in the BindingList.</typeparam>
        /// <param name="bindingList">BindingList instance.</param>
        /// <param name="p_Comparer">See the List&lt;T&gt; Sort Methods.</param>
        /// <param name="p_Comparison">See the List&lt;T&gt; Sort Methods.</param>
        private static void Sort<T>(this BindingList<T> bindingList, IComparer<T> p_Comparer, Comparison<T> p_Comparison)
        {
            // The items are copied into a List<T> because BindingList<T> has no Sort of its own.
            var sortList = new List<T>();
            bindingList.ForEach(
                delegate(T item)
                {
                    sortList.Add(item);
                }
            );

            // When both are given, the comparison wins. The public overloads always pass only one
            // of them.
            if (p_Comparison == null)
            {
                // List<T>.Sort is not stable, so items with equal keys may change their relative
                // order.
                sortList.Sort(p_Comparer);
            }
            else
            {
                sortList.Sort(p_Comparison);
            }

            // Per-item events are suspended during Clear and the re-adds, so bound controls get
            // one Reset instead of one event per item.
            bool raiseListChangedEvents = bindingList.RaiseListChangedEvents;
            bindingList.RaiseListChangedEvents = false;
            try
            {
                bindingList.Clear();
                sortList.ForEach(item => bindingList.Add(item));
            }
            finally
            {
                // This runs in finally, so the caller's setting comes back even if an Add throws,
                // and that case leaves the list only partly refilled.
                bindingList.RaiseListChangedEvents = raiseListChangedEvents;
                bindingList.ResetBindings();
            }
        }
        #endregion

        #region Iteration methods

        /// <summary>
        /// Invokes an <see cref="Action"/> on each item of the specified <see
        /// cref="IEnumerable{T}"/> instance.
        /// </summary>
        /// <typeparam name="T">The type of the enumerable source.</typeparam>
        /// <param name="source">The enumerable source.</param>
        /// <param name="action">The action to invoke on each item.</param>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            // The arguments are checked before enumeration starts, so a null argument fails before
            // any action runs.
            if (source == null)
                throw new ArgumentNullException("source");

            if (action == null)
                throw new ArgumentNullException("action");

            foreach (T item in source)
                action(item);
        }
        #endregion
        
    } // end static class BindingListExt

} // end namespace DataWriterLib
