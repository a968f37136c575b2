/*
 * Adds column sorting to a BindingList by sorting its backing List<T> in place. The comparer comes
 * from PropertyComparerFactory, and a Reset notification follows so a bound grid redraws every
 * row. Columns whose property type is not IComparable are left unsorted. The constructor takes a
 * List<T> because ApplySortCore casts Items back to one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SortableBindingLists
{

    public class SortableBindingList<T> : BindingList<T>
    {
        /// <summary>
        /// These three fields are what the core properties report back to a bound grid, for example
        /// to draw the sort arrow.
        /// </summary>
        private bool _isSorted;
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;

        /// <summary>
        /// The base wraps this same list as Items, which is what makes the List&lt;T&gt; cast in
        /// ApplySortCore valid.
        /// </summary>
        public SortableBindingList(List<T> list)
            : base(list)
        {
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }

        /// <summary>
        /// Returning early for a non-comparable type keeps the previous order and sort state.
        /// FormMainTests checks this with the Point column.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // 比較できない型（Point、Colorなど）の列は並べ替えない
            if (!typeof(IComparable).IsAssignableFrom(property.PropertyType))
                return;

            ((List<T>)this.Items).Sort(PropertyComparerFactory.Factory<T>(property, direction));
            // The state is recorded only after a sort has actually happened.
            _isSorted = true;
            _sortProperty = property;
            _sortDirection = direction;
            // An index of -1 with Reset tells bound controls that the whole list changed.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }

}
