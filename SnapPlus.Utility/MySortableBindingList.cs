/*
 * Lets a bound grid sort the list by a property. BindingList calls ApplySortCore, which sorts the
 * inner List<T> in place with Compare, stores the property and direction the Core properties
 * report, and raises a Reset. RemoveSortCore only clears that state, so the items keep their
 * sorted order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace SnapPlus.Utility
{
    /// <summary>
    /// A BindingList a DataGridView can sort by clicking a column header. Values that compare
    /// (IComparable) are sorted by value, others by their text.
    /// </summary>
    public class MySortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection = ListSortDirection.Ascending;

        public MySortableBindingList() : base()
        {
        }

        public MySortableBindingList(IList<T> list) : base(list)
        {
        }

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return isSorted; } }
        protected override PropertyDescriptor SortPropertyCore { get { return sortProperty; } }
        protected override ListSortDirection SortDirectionCore { get { return sortDirection; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> items = this.Items as List<T>;
            // When the wrapped list is not a List<T>, such as an array given to the constructor,
            // nothing is sorted and the sort state stays as it was.
            if (items == null) return;

            items.Sort(delegate (T x, T y)
            {
                int result = Compare(prop.GetValue(x), prop.GetValue(y));
                // Descending negates the result, so 1 becomes -1.
                return direction == ListSortDirection.Ascending ? result : -result;
            });

            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            // A Reset with index -1 makes bound controls reread every row.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
        }

        private static int Compare(object x, object y)
        {
            if (x == null) return y == null ? 0 : -1;
            if (y == null) return 1;
            // Only values of the same type compare by value, so an int 3 against a long 5 is
            // compared as text.
            if (x is IComparable && x.GetType() == y.GetType())
                return ((IComparable)x).CompareTo(y);
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
        }
    }
}
