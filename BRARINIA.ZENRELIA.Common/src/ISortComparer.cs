using System.Collections.Generic;
using System.ComponentModel;

namespace BRARINIA.ZENRELIA.Common
{
    /// <summary>
    /// A comparer that orders items by one property in one direction.
    /// </summary>
    public interface ISortComparer<T> : IComparer<T>
    {
        PropertyDescriptor SortProperty { get; set; }

        ListSortDirection SortDirection { get; set; }
    }
}
