// Stand-in for the DevExpress WinForms suite: the grid view of DevExpress.XtraGrid, reduced to its
// rows: a list of records shown in the order of the columns' sort settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private readonly Action sortChanged;
        private ColumnSortOrder sortOrder;

        internal GridColumn(string fieldName, Action sortChanged)
        {
            FieldName = fieldName;
            this.sortChanged = sortChanged;
        }

        public string FieldName { get; }

        public ColumnSortOrder SortOrder
        {
            get => sortOrder;
            set
            {
                sortOrder = value;
                sortChanged();
            }
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly Action sortChanged;

        internal GridColumnCollection(Action sortChanged)
        {
            this.sortChanged = sortChanged;
        }

        /// <summary>
        /// Adds a column that shows the record property of that name.
        /// </summary>
        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn(fieldName, sortChanged);
            columns.Add(column);
            return column;
        }

        public IEnumerator<GridColumn> GetEnumerator() => columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Rows are numbered in display order: sorted by the sorted columns, in the order the
    /// columns were added, and otherwise in the order of the data source.
    /// </summary>
    public class GridView
    {
        private IList dataSource;
        private int[] order;

        public GridView()
        {
            Columns = new GridColumnCollection(() => order = null);
        }

        public GridColumnCollection Columns { get; }

        public IList DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                order = null;
            }
        }

        public int DataRowCount => dataSource?.Count ?? 0;

        /// <summary>
        /// The data source index of the row at that place in the view, or -1.
        /// </summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            if (order == null || order.Length != DataRowCount)
                order = Sort();
            return rowHandle >= 0 && rowHandle < order.Length ? order[rowHandle] : -1;
        }

        private int[] Sort()
        {
            var rows = Enumerable.Range(0, DataRowCount).OrderBy(i => 0);
            foreach (var column in Columns.Where(c => c.SortOrder != ColumnSortOrder.None))
            {
                Func<int, object> key = i => dataSource[i] == null ? null : TypeDescriptor.GetProperties(dataSource[i])[column.FieldName]?.GetValue(dataSource[i]);
                rows = column.SortOrder == ColumnSortOrder.Ascending
                    ? rows.ThenBy(key, Comparer<object>.Default)
                    : rows.ThenByDescending(key, Comparer<object>.Default);
            }
            return rows.ToArray();
        }
    }
}
