/*
 * Compares two items of type T by reading one property through its PropertyDescriptor and
 * respecting a sort direction. Values that are not IComparable are compared as their ToString
 * text, and nulls sort first when ascending and last when descending. With no property set, every
 * pair compares equal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BRARINIA.ZENRELIA.Common
{
    /// <summary>
    /// 泛型排序器。
    /// </summary>
    public class GenericSortComparer<T> : ISortComparer<T>
    {
        #region 构造函数
        /// <summary>
        /// 构造函数。
        /// </summary>
        public GenericSortComparer()
        {

        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sortProperty">排序属性的名称。</param>
        /// <param name="sortDirection">排序方向。</param>
        public GenericSortComparer(string sortProperty, ListSortDirection sortDirection)
            : this(TypeDescriptor.GetProperties(typeof(T)).Find(sortProperty, true), sortDirection)
        {

        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sortProperty">用于排序的属性。</param>
        /// <param name="sortDirection">排序方向。</param>
        public GenericSortComparer(PropertyDescriptor sortProperty, ListSortDirection sortDirection)
        {
            SortDirection = sortDirection;
            SortProperty = sortProperty;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设定用于排序的属性。
        /// </summary>
        public PropertyDescriptor SortProperty
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设定排序方向。
        /// </summary>
        public ListSortDirection SortDirection
        {
            get;
            set;
        }
        #endregion

        #region IComparer<T> 成员
        /// <summary>
        /// 执行对象的比较。
        /// </summary>
        /// <param name="x">第一个要比较的对象。</param>
        /// <param name="y">第二个要比较的对象。</param>
        public int Compare(T x, T y)
        {
            // The property is null when none was given or when the name passed to the string
            // constructor matches nothing (case-insensitive), and then every pair compares equal,
            // leaving the order unchanged.
            if (SortProperty == null)
            {
                return 0;
            }
            var xv = SortProperty.GetValue(x);
            var yv = SortProperty.GetValue(y);
            // Null is not IComparable either, so if one value is null the other is also turned
            // into text, e.g. 5 vs null compares "5" with null.
            if (!(xv is IComparable && yv is IComparable))
            {
                if (xv != null)
                {
                    xv = xv.ToString();
                }
                if (yv != null)
                {
                    yv = yv.ToString();
                }
            }
            IComparable xc = xv as IComparable;
            IComparable yc = yv as IComparable;
            // After conversion, only null values are left without IComparable.
            if (xc == null && yc == null)
            {
                return 0;
            }
            else if (xc != null && yc == null)
            {
                // A non-null x against a null y gives 1 when ascending, so nulls come first;
                // descending flips this so nulls come last.
                if (SortDirection == ListSortDirection.Ascending)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (xc == null && yc != null)
            {
                if (SortDirection == ListSortDirection.Ascending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (SortDirection == ListSortDirection.Ascending)
                {
                    return xc.CompareTo(yc);
                }
                else
                {
                    // Descending swaps the operands instead of negating the result.
                    return yc.CompareTo(xc);
                }
            }
        }

        #endregion
    }
}
