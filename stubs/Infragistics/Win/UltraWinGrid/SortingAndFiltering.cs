// A plain stand-in for the Infragistics control suite's grid, which cannot be had; written from
// the program's calls. The sorted columns of a band and the column filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The columns a band's rows are sorted by, first key first. A column's
    /// <see cref="UltraGridColumn.SortIndicator"/> adds it (Ascending, Descending) or takes it
    /// out (None). The rows are sorted by the cells' values; rows that compare equal keep their
    /// list order. New rows from the list are not sorted in until <see cref="RefreshSort"/>.
    /// </summary>
    public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
    {
        readonly UltraGridBand band;
        readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();

        internal SortedColumnsCollection(UltraGridBand band)
        {
            this.band = band;
        }

        /// <summary>The sorted column at <paramref name="index"/>.</summary>
        public UltraGridColumn this[int index]
        {
            get { return this.columns[index]; }
        }

        /// <summary>
        /// Takes every column out (their sort indicators become None), puts the rows back in list
        /// order and raises AfterSortChange.
        /// </summary>
        public void Clear()
        {
            if (this.columns.Count == 0)
            {
                return;
            }
            foreach (UltraGridColumn column in this.columns)
            {
                column.ClearSortIndicator();
            }
            this.columns.Clear();
            this.band.OnSortChanged();
        }

        /// <summary>
        /// Sorts the band's rows again (after their values or the list changed).
        /// <paramref name="regroupBy"/> is accepted as given; the stand-in does not group rows.
        /// </summary>
        public void RefreshSort(bool regroupBy)
        {
            this.band.Resort();
        }

        /// <summary>Enumerates the sorted columns, first key first.</summary>
        public IEnumerator<UltraGridColumn> GetEnumerator()
        {
            return this.columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.columns.GetEnumerator();
        }

        /// <summary>The number of sorted columns.</summary>
        internal int Count
        {
            get { return this.columns.Count; }
        }

        /// <summary>Puts a column declared sorted in place, without sorting or events.</summary>
        internal void InsertDeclared(UltraGridColumn column)
        {
            if (this.columns.Contains(column))
            {
                return;
            }
            int position = column.InitialSortPosition;
            if (position < 0 || position > this.columns.Count)
            {
                position = this.columns.Count;
            }
            this.columns.Insert(position, column);
        }

        /// <summary>Takes out a column that left the band, without sorting or events.</summary>
        internal void RemoveColumn(UltraGridColumn column)
        {
            this.columns.Remove(column);
        }

        /// <summary>Follows a change of a column's sort indicator.</summary>
        internal void OnSortIndicatorChanged(UltraGridColumn column)
        {
            if (column.SortIndicator == SortIndicator.None)
            {
                this.columns.Remove(column);
            }
            else if (!this.columns.Contains(column))
            {
                this.columns.Add(column);
            }
            this.band.OnSortChanged();
        }

        /// <summary>
        /// Compares two rows by the sorted columns; 0 when they are equal on every column.
        /// </summary>
        internal int Compare(UltraGridRow x, UltraGridRow y)
        {
            foreach (UltraGridColumn column in this.columns)
            {
                int result = CompareValues(x.Cells[column].Value, y.Cells[column].Value);
                if (result != 0)
                {
                    return column.SortIndicator == SortIndicator.Descending ? -result : result;
                }
            }
            return 0;
        }

        /// <summary>
        /// Compares two cell values: null (and DBNull) first, then by IComparable when the types
        /// allow it, else by their text.
        /// </summary>
        internal static int CompareValues(object x, object y)
        {
            bool xNull = x == null || x is DBNull;
            bool yNull = y == null || y is DBNull;
            if (xNull || yNull)
            {
                return xNull == yNull ? 0 : (xNull ? -1 : 1);
            }
            string xText = x as string;
            string yText = y as string;
            if (xText != null && yText != null)
            {
                return String.Compare(xText, yText, StringComparison.CurrentCultureIgnoreCase);
            }
            if (x.GetType() == y.GetType() && x is IComparable)
            {
                try
                {
                    return ((IComparable)x).CompareTo(y);
                }
                catch (ArgumentException)
                {
                }
            }
            return String.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture),
                StringComparison.CurrentCultureIgnoreCase);
        }
    }

    /// <summary>
    /// The column filters of a band, by column key. A row is filtered out when a filter with
    /// conditions does not accept the row's cell value; the conditions of one filter must all
    /// accept it.
    /// </summary>
    public class ColumnFiltersCollection : IEnumerable<ColumnFilter>
    {
        readonly UltraGridBand band;
        readonly List<ColumnFilter> filters = new List<ColumnFilter>();

        internal ColumnFiltersCollection(UltraGridBand band)
        {
            this.band = band;
        }

        /// <summary>The filter of the column with the key <paramref name="key"/>.</summary>
        /// <exception cref="ArgumentException">The band has no such column.</exception>
        public ColumnFilter this[string key]
        {
            get
            {
                UltraGridColumn column = this.band.Columns[key];
                foreach (ColumnFilter filter in this.filters)
                {
                    if (filter.Column == column)
                    {
                        return filter;
                    }
                }
                ColumnFilter created = new ColumnFilter(column);
                this.filters.Add(created);
                return created;
            }
        }

        /// <summary>
        /// Removes the conditions of every filter, shows the rows again and raises
        /// AfterRowFilterChanged.
        /// </summary>
        public void ClearAllFilters()
        {
            bool any = false;
            foreach (ColumnFilter filter in this.filters)
            {
                if (filter.FilterConditions.Count > 0)
                {
                    filter.FilterConditions.ClearInternal();
                    any = true;
                }
            }
            if (any)
            {
                this.band.OnFilterChanged(null);
            }
        }

        /// <summary>Enumerates the filters made so far.</summary>
        public IEnumerator<ColumnFilter> GetEnumerator()
        {
            return this.filters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.filters.GetEnumerator();
        }

        /// <summary>Whether every filter accepts the row.</summary>
        internal bool Accepts(UltraGridRow row)
        {
            foreach (ColumnFilter filter in this.filters)
            {
                if (!filter.Accepts(row))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// The filter of one column: its conditions, which must all accept a row's value.
    /// </summary>
    public class ColumnFilter : SubObjectBase
    {
        readonly UltraGridColumn column;
        readonly FilterConditionsCollection filterConditions;

        internal ColumnFilter(UltraGridColumn column)
        {
            this.column = column;
            this.filterConditions = new FilterConditionsCollection(this);
        }

        /// <summary>The conditions.</summary>
        public FilterConditionsCollection FilterConditions
        {
            get { return this.filterConditions; }
        }

        /// <summary>Removes the conditions, filters the rows again and raises AfterRowFilterChanged.</summary>
        public void ClearFilterConditions()
        {
            if (this.filterConditions.Count > 0)
            {
                this.filterConditions.ClearInternal();
                this.OnChanged();
            }
        }

        /// <summary>The column.</summary>
        internal UltraGridColumn Column
        {
            get { return this.column; }
        }

        internal bool Accepts(UltraGridRow row)
        {
            if (this.filterConditions.Count == 0)
            {
                return true;
            }
            object value = row.Cells[this.column].Value;
            foreach (FilterCondition condition in this.filterConditions)
            {
                if (!condition.Accepts(value))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Filters the band's rows again and raises AfterRowFilterChanged.</summary>
        internal void OnChanged()
        {
            if (this.column.Band != null)
            {
                this.column.Band.OnFilterChanged(this.column);
            }
        }
    }

    /// <summary>
    /// The conditions of a column filter.
    /// </summary>
    public class FilterConditionsCollection : IEnumerable<FilterCondition>
    {
        readonly ColumnFilter owner;
        readonly List<FilterCondition> conditions = new List<FilterCondition>();

        internal FilterConditionsCollection(ColumnFilter owner)
        {
            this.owner = owner;
        }

        /// <summary>The number of conditions.</summary>
        public int Count
        {
            get { return this.conditions.Count; }
        }

        /// <summary>The condition at <paramref name="index"/>.</summary>
        public FilterCondition this[int index]
        {
            get { return this.conditions[index]; }
        }

        /// <summary>
        /// Adds a condition, filters the rows again and raises AfterRowFilterChanged; returns
        /// the condition's position.
        /// </summary>
        public int Add(FilterCondition condition)
        {
            if (condition == null)
            {
                throw new ArgumentNullException("condition");
            }
            condition.Owner = this.owner;
            this.conditions.Add(condition);
            this.owner.OnChanged();
            return this.conditions.Count - 1;
        }

        /// <summary>Enumerates the conditions.</summary>
        public IEnumerator<FilterCondition> GetEnumerator()
        {
            return this.conditions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.conditions.GetEnumerator();
        }

        internal void ClearInternal()
        {
            foreach (FilterCondition condition in this.conditions)
            {
                condition.Owner = null;
            }
            this.conditions.Clear();
        }
    }

    /// <summary>
    /// A condition of a column filter: the cell's value compared with a compare value.
    /// </summary>
    public class FilterCondition : SubObjectBase
    {
        readonly UltraGridColumn column;
        readonly FilterComparisionOperator comparisionOperator;
        object compareValue;
        ColumnFilter owner;

        /// <summary>Creates a condition on <paramref name="column"/>.</summary>
        public FilterCondition(UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue)
        {
            this.column = column;
            this.comparisionOperator = comparisionOperator;
            this.compareValue = compareValue;
        }

        /// <summary>
        /// The value compared with. Changing it filters the rows again and raises
        /// AfterRowFilterChanged when the condition is in a filter.
        /// </summary>
        public object CompareValue
        {
            get { return this.compareValue; }
            set
            {
                this.compareValue = value;
                if (this.owner != null)
                {
                    this.owner.OnChanged();
                }
            }
        }

        /// <summary>The filter the condition is in; null when in none.</summary>
        internal ColumnFilter Owner
        {
            get { return this.owner; }
            set { this.owner = value; }
        }

        /// <summary>
        /// Whether the condition accepts <paramref name="value"/>. The compare value is first
        /// brought to the value's type; an empty value is accepted only by Equals with an empty
        /// compare value.
        /// </summary>
        internal bool Accepts(object value)
        {
            object compare = this.compareValue;
            bool valueNull = value == null || value is DBNull;
            bool compareNull = compare == null || compare is DBNull;
            if (valueNull || compareNull)
            {
                return this.comparisionOperator == FilterComparisionOperator.Equals && valueNull == compareNull;
            }
            if (compare.GetType() != value.GetType() && !(value is string))
            {
                object converted = EditorValueConverter.ToType(compare, value.GetType());
                if (value.GetType().IsInstanceOfType(converted))
                {
                    compare = converted;
                }
            }
            switch (this.comparisionOperator)
            {
                case FilterComparisionOperator.Equals:
                    if (Object.Equals(value, compare))
                    {
                        return true;
                    }
                    if (value is string || compare is string)
                    {
                        return String.Equals(Convert.ToString(value, CultureInfo.CurrentCulture), Convert.ToString(compare, CultureInfo.CurrentCulture),
                            StringComparison.CurrentCultureIgnoreCase);
                    }
                    return false;
                case FilterComparisionOperator.GreaterThanOrEqualTo:
                    return SortedColumnsCollection.CompareValues(value, compare) >= 0;
                case FilterComparisionOperator.LessThanOrEqualTo:
                    return SortedColumnsCollection.CompareValues(value, compare) <= 0;
                default:
                    return true;
            }
        }
    }
}
