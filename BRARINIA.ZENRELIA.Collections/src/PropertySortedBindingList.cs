using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BRARINIA.ZENRELIA.Collections
{
    /// <summary>
    /// A BindingList that a grid can sort by clicking a column: the items are ordered by the value
    /// of one property, ascending or descending.
    /// </summary>
    public class PropertySortedBindingList<T> : BindingList<T>
    {
        private bool _IsSorted;
        private PropertyDescriptor _SortProperty;
        private ListSortDirection _SortDirection;

        public PropertySortedBindingList()
        {
        }

        public PropertySortedBindingList(IList<T> list) : base(list)
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override bool SupportsSortingCore => true;

        protected override bool IsSortedCore => _IsSorted;

        protected override PropertyDescriptor SortPropertyCore => _SortProperty;

        protected override ListSortDirection SortDirectionCore => _SortDirection;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            var items = Items as List<T>;
            if (items == null || prop == null)
            {
                return;
            }
            int sign = direction == ListSortDirection.Ascending ? 1 : -1;
            // The position breaks ties, so equal items keep their present order.
            var indexed = new List<KeyValuePair<int, T>>();
            for (int i = 0; i < items.Count; i++)
            {
                indexed.Add(new KeyValuePair<int, T>(i, items[i]));
            }
            indexed.Sort((a, b) =>
            {
                int c = Compare(prop.GetValue(a.Value), prop.GetValue(b.Value));
                return c != 0 ? sign * c : a.Key.CompareTo(b.Key);
            });
            items.Clear();
            foreach (var kv in indexed)
            {
                items.Add(kv.Value);
            }
            _SortProperty = prop;
            _SortDirection = direction;
            _IsSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _IsSorted = false;
            _SortProperty = null;
        }

        private static int Compare(object x, object y)
        {
            if (x == null)
            {
                return y == null ? 0 : -1;
            }
            if (y == null)
            {
                return 1;
            }
            if (x is IComparable xc && x.GetType() == y.GetType())
            {
                return xc.CompareTo(y);
            }
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
        }
    }
}
