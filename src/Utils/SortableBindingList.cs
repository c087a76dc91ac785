using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ModulPlus.Utils
{
    /// <summary>
    /// A BindingList the grid can sort: a column header click orders the rows by that column's
    /// property, ascending and then descending. Its columns are the properties of T, whatever
    /// subtype the first row is.
    /// </summary>
    internal class SortableBindingList<T> : BindingList<T>, ITypedList
    {
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        public SortableBindingList()
        {
        }

        public SortableBindingList(IList<T> list) : base(list)
        {
        }

        protected override bool SupportsSortingCore => true;

        protected override bool IsSortedCore => sortProperty != null;

        protected override PropertyDescriptor SortPropertyCore => sortProperty;

        protected override ListSortDirection SortDirectionCore => sortDirection;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // OrderBy is stable, so rows with equal values keep their order.
            var sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(item => prop.GetValue(item)).ToList()
                : Items.OrderByDescending(item => prop.GetValue(item)).ToList();

            Items.Clear();
            foreach (var item in sorted)
            {
                Items.Add(item);
            }

            sortProperty = prop;
            sortDirection = direction;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            sortProperty = null;
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return TypeDescriptor.GetProperties(typeof(T));
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }
    }
}
