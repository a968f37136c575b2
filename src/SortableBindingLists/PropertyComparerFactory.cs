/*
 * Builds IComparer<T> instances that order items by one property value for sorting by property.
 * The property's type is known only at run time, so Factory closes PropertyComparer over it with
 * reflection, and Compare then reads both values and hands them to Comparer<U>.Default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SortableBindingLists
{

    public static class PropertyComparerFactory
    {
        public static IComparer<T> Factory<T>(PropertyDescriptor property, ListSortDirection direction)
        {
            Type comparerType = typeof(PropertyComparer<,>);
            Type[] typeArgs = { typeof(T), property.PropertyType };
            Type constructed = comparerType.MakeGenericType(typeArgs);
            // The constructor arguments must match PropertyComparer's (PropertyDescriptor,
            // ListSortDirection) signature exactly, or CreateInstance fails at run time.
            IComparer<T> comparer = (IComparer<T>)Activator.CreateInstance(constructed, new object[] { property, direction });
            return comparer;
        }
    }

    public sealed class PropertyComparer<T, U> : IComparer<T>
    {

        private PropertyDescriptor _property;
        private ListSortDirection _direction;
        private Comparer<U> _comparer;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            _property = property;
            _direction = direction;
            // Default comparer: it uses IComparable<U> or IComparable, and orders null before any
            // value.
            _comparer = Comparer<U>.Default;
        }

        public int Compare(T x, T y)
        {
            U xValue = (U)_property.GetValue(x);
            U yValue = (U)_property.GetValue(y);

            // Descending order swaps the arguments rather than negating the result, which avoids
            // overflow when a comparer returns int.MinValue.
            if (_direction == ListSortDirection.Ascending)
                return _comparer.Compare(xValue, yValue);
            else
                return _comparer.Compare(yValue, xValue);
        }
    }

}
