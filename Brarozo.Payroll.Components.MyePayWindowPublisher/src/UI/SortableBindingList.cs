/*
 * Sorting by a column rebuilds the list in the order of that property's values. It then raises one
 * Reset so that bound controls redraw. The three fields hold the sort state that the Core
 * overrides report back to BindingList.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
    /// <summary>
    /// A BindingList a bound grid can sort by any column's property.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => isSorted;
        protected override ListSortDirection SortDirectionCore => sortDirection;
        protected override PropertyDescriptor SortPropertyCore => sortProperty;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // Values are compared with the default comparer, so the property type must be
            // comparable. The LINQ sort is stable, so equal values keep their earlier order.
            var sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(i => prop.GetValue(i)).ToList()
                : Items.OrderByDescending(i => prop.GetValue(i)).ToList();
            // Writing to Items directly raises no per-item events; the Reset below announces the
            // whole change at once.
            Items.Clear();
            foreach (var item in sorted) Items.Add(item);
            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // The items keep their sorted order; only the reported state is cleared, and no
            // ListChanged is raised.
            isSorted = false;
            sortProperty = null;
        }
    }
}
