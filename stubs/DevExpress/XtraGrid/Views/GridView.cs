// Stand-in for DevExpress WinForms (not the vendor's code): the grid view, which keeps the columns,
// the focused and selected rows and the events of a GridControl. A row handle is the position of the
// row in the list behind the grid's DataSource; rows are not grouped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { CellFocus, RowFocus, None }
    public enum GroupDrawMode { Default, Standard, Office2003 }

    public class GridView : BaseView
    {
        private int focusedRowHandle = -1;
        private readonly List<int> selectedRows = new List<int>();
        private IBindingList boundList;

        public GridView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();
        /// <summary>Kept only: rows are shown ungrouped, in the order of the data source.</summary>
        public int GroupCount { get; set; }
        public int FixedLineWidth { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public event RowClickEventHandler RowClick;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event EventHandler Click;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;

        /// <summary>The rows: the list behind the grid's DataSource (a DataView, a BindingSource or a list).</summary>
        internal IList List
        {
            get { return GridControl == null || GridControl.DataSource == null ? null : ListBindingHelper.GetList(GridControl.DataSource) as IList; }
        }

        public int RowCount
        {
            get { IList list = List; return list == null ? 0 : list.Count; }
        }

        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }

        /// <summary>-1 when no row has the focus. Setting it raises FocusedRowChanged if it changes.</summary>
        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                if (value == focusedRowHandle) return;
                int previous = focusedRowHandle;
                focusedRowHandle = value;
                if (OptionsSelection.MultiSelect)
                {
                    selectedRows.Clear();
                    if (IsDataRow(value)) selectedRows.Add(value);
                }
                if (GridControl != null) GridControl.ShowFocusedRow();
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, value));
            }
        }

        /// <summary>The selected rows in order; without MultiSelect, the focused row.</summary>
        public int[] GetSelectedRows()
        {
            if (OptionsSelection.MultiSelect) return selectedRows.OrderBy(r => r).ToArray();
            return IsDataRow(focusedRowHandle) ? new[] { focusedRowHandle } : new int[0];
        }

        public int SelectedRowsCount
        {
            get { return GetSelectedRows().Length; }
        }

        /// <summary>Adds a row to the selection; only with MultiSelect.</summary>
        public void SelectRow(int rowHandle)
        {
            if (!OptionsSelection.MultiSelect || !IsDataRow(rowHandle) || selectedRows.Contains(rowHandle)) return;
            selectedRows.Add(rowHandle);
            if (GridControl != null) GridControl.ShowSelection(selectedRows);
        }

        public void ClearSelection()
        {
            selectedRows.Clear();
            if (GridControl != null) GridControl.ShowSelection(selectedRows);
        }

        internal void SetSelectionFromGrid(IEnumerable<int> rowHandles)
        {
            selectedRows.Clear();
            selectedRows.AddRange(rowHandles);
        }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView rowView = IsDataRow(rowHandle) ? List[rowHandle] as DataRowView : null;
            return rowView == null ? null : rowView.Row;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetRowCellValue(rowHandle, column.FieldName); }

        /// <summary>The value of a field of a row, or null if there is no such row or field.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            if (!IsDataRow(rowHandle)) return null;
            object row = List[rowHandle];
            DataRowView rowView = row as DataRowView;
            if (rowView != null) return rowView.Row.Table.Columns.Contains(fieldName) ? rowView.Row[fieldName] : null;
            PropertyDescriptor field = ListBindingHelper.GetListItemProperties(List).Find(fieldName, false);
            return field == null ? null : field.GetValue(row);
        }

        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(focusedRowHandle, fieldName); }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { SetRowCellValue(rowHandle, column.FieldName, value); }

        /// <summary>Stores the value in the row and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            if (!IsDataRow(rowHandle)) return;
            object row = List[rowHandle];
            DataRowView rowView = row as DataRowView;
            if (rowView != null) rowView.Row[fieldName] = value ?? DBNull.Value;
            else ListBindingHelper.GetListItemProperties(List).Find(fieldName, false).SetValue(row, value);
            if (GridControl != null) GridControl.Invalidate();
            RaiseCellValueChanged(rowHandle, Columns[fieldName], value);
        }

        /// <summary>Shows the rows again, as the data source now holds them.</summary>
        public void RefreshData()
        {
            if (GridControl != null) GridControl.RefreshRows();
            OnListChanged(null, null);
        }

        /// <summary>Where a point of the grid falls: on which column header, if any.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            return GridControl == null ? new GridHitInfo(null) : GridControl.HitTestHeader(point);
        }

        /// <summary>The grid got another DataSource: follow its list, focus its first row.</summary>
        internal void DataSourceChanged()
        {
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            boundList = List as IBindingList;
            if (boundList != null) boundList.ListChanged += OnListChanged;
            selectedRows.Clear();
            FocusedRowHandle = RowCount > 0 ? 0 : -1;
        }

        /// <summary>Rows came or went: the focus stays on a row while there is one.</summary>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            int count = RowCount;
            selectedRows.RemoveAll(r => r >= count);
            if (focusedRowHandle >= count) FocusedRowHandle = count - 1;
            else if (focusedRowHandle < 0 && count > 0) FocusedRowHandle = 0;
        }

        /// <summary>The columns the grid shows, in order.</summary>
        internal virtual IEnumerable<GridColumn> ShownColumns()
        {
            return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);
        }

        internal virtual int ShownWidth(GridColumn column) { return column.Width; }

        internal void LayoutChanged()
        {
            if (GridControl != null && GridControl.MainView == this) GridControl.LayoutChanged();
        }

        internal void RaiseRowClick(RowClickEventArgs e) { RowClick?.Invoke(this, e); }

        internal void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }

        internal void RaiseCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e) { CustomDrawColumnHeader?.Invoke(this, e); }

        internal void RaiseCellValueChanged(int rowHandle, GridColumn column, object value)
        {
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }
    }

    public class GridViewAppearances
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
    }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool AutoExpandAllGroups { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A click on a row: the mouse button and the point in the grid, and the row.</summary>
    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    /// <summary>Painting a column header. A handler that sets Handled paints it all itself, e.g. through Painter.</summary>
    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        internal ColumnHeaderCustomDrawEventArgs(GridColumn column, DataGridViewCellPaintingEventArgs cell)
        {
            Column = column;
            Graphics = cell.Graphics;
            Bounds = cell.CellBounds;
            Info = new ColumnHeaderObjectInfoArgs();
            Painter = new HeaderObjectPainter(cell);
        }

        public GridColumn Column { get; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public ColumnHeaderObjectInfoArgs Info { get; }
        public HeaderObjectPainter Painter { get; }
        public bool Handled { get; set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        internal GridHitInfo(GridColumn column) { Column = column; }

        /// <summary>The column whose header is hit, or null.</summary>
        public GridColumn Column { get; }

        public bool InColumn
        {
            get { return Column != null; }
        }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    /// <summary>What a header is drawn from. A grid header here has no inner elements (glyphs) to draw.</summary>
    public class ColumnHeaderObjectInfoArgs
    {
        public List<object> InnerElements { get; } = new List<object>();
    }

    /// <summary>Draws a header the grid's own way.</summary>
    public class HeaderObjectPainter
    {
        private readonly DataGridViewCellPaintingEventArgs cell;

        internal HeaderObjectPainter(DataGridViewCellPaintingEventArgs cell) { this.cell = cell; }

        public void DrawObject(ColumnHeaderObjectInfoArgs info)
        {
            cell.Paint(cell.CellBounds, DataGridViewPaintParts.All);
        }
    }
}
