// Stand-in for DevExpress.XtraGrid: a GridControl that shows its MainView in a plain DataGridView. Views read the
// rows of the data source (bound columns through property descriptors, unbound ones through
// CustomUnboundColumnData), filter and sort them, keep the focused and selected rows, and export to xlsx/pdf.
// Only the members DataWriter calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>Colours the rows for which its expression holds.</summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition() { Appearance = new AppearanceObject(); }

        public AppearanceObject Appearance { get; private set; }
        public FormatConditionEnum Condition { get; set; }
        public string Expression { get; set; }
    }

    public class StyleFormatConditionCollection : CollectionBase
    {
        public StyleFormatCondition this[int index] { get { return (StyleFormatCondition)List[index]; } }
        public void AddRange(StyleFormatCondition[] conditions) { foreach (var c in conditions) List.Add(c); }
    }

    public class NavigatorButton
    {
        public NavigatorButton() { Enabled = true; Visible = true; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
    }

    public class NavigatorButtons
    {
        public NavigatorButtons() { Append = new NavigatorButton(); Remove = new NavigatorButton(); }
        public NavigatorButton Append { get; private set; }
        public NavigatorButton Remove { get; private set; }
    }

    public class ControlNavigator
    {
        public ControlNavigator() { Buttons = new NavigatorButtons(); }
        public NavigatorButtons Buttons { get; private set; }
    }

    public class ViewRepositoryCollection : CollectionBase
    {
        public BaseView this[int index] { get { return (BaseView)List[index]; } }
        public void AddRange(BaseView[] views) { foreach (var v in views) List.Add(v); }
    }

    /// <summary>Shows the rows of its MainView in a DataGridView.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        private object dataSource;
        private BaseView mainView;
        private IBindingList watchedList;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                ReadOnly = true
            };
            Controls.Add(Grid);
            ViewCollection = new ViewRepositoryCollection();
            RepositoryItems = new RepositoryItemCollection();
            EmbeddedNavigator = new ControlNavigator();
        }

        /// <summary>The plain grid that shows the rows.</summary>
        [Browsable(false)]
        public DataGridView Grid { get; private set; }

        public ViewRepositoryCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public ControlNavigator EmbeddedNavigator { get; private set; }
        public bool UseEmbeddedNavigator { get; set; }
        public object MenuManager { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (watchedList != null) watchedList.ListChanged -= List_ListChanged;
                dataSource = value;
                watchedList = ListBindingHelper.GetList(value) as IBindingList;
                if (watchedList != null) watchedList.ListChanged += List_ListChanged;
                RefreshDataSource();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (mainView != null)
                {
                    mainView.GridControl = this;
                    if (!ViewCollection.Cast<BaseView>().Contains(mainView)) ViewCollection.AddRange(new[] { mainView });
                }
                RefreshDataSource();
            }
        }

        internal IList DataList
        {
            get { return dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList; }
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e) { RefreshDataSource(); }

        public void ForceInitialize() { RefreshDataSource(); }

        public void RefreshDataSource() { mainView?.RefreshData(); }

        public void BeginInit() { }

        public void EndInit() { RefreshDataSource(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn() { AllowEdit = true; AllowFocus = true; }
        public bool AllowEdit { get; set; }
        public bool AllowFocus { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class ColumnFilterInfo
    {
        public ColumnFilterInfo() { }
        public ColumnFilterInfo(string filterString) { FilterString = filterString; }
        public string FilterString { get; private set; }
    }

    public class GridColumn : Component
    {
        private bool visible;
        private int visibleIndex = -1;
        private ColumnFilterInfo filterInfo = new ColumnFilterInfo();

        public GridColumn()
        {
            DisplayFormat = new FormatInfo();
            AppearanceCell = new AppearanceObject();
            OptionsColumn = new OptionsColumn();
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public FormatInfo DisplayFormat { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public UnboundColumnType UnboundType { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public bool ReadOnly { get { return OptionsColumn.ReadOnly; } set { OptionsColumn.ReadOnly = value; } }

        [Browsable(false)]
        public ColumnView View { get; internal set; }

        public ColumnFilterInfo FilterInfo
        {
            get { return filterInfo; }
            set { filterInfo = value ?? new ColumnFilterInfo(); View?.RefreshData(); }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (!value) visibleIndex = -1;
                else if (visibleIndex < 0) visibleIndex = View == null ? 0 : View.Columns.Cast<GridColumn>().Count(c => c.visible);
                View?.RefreshData();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; visible = value >= 0; View?.RefreshData(); }
        }

        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }

        public override string ToString() { return GetCaption(); }
    }

    public class LayoutViewColumn : GridColumn
    {
        public LayoutViewColumn() { LayoutViewField = new DevExpress.XtraGrid.Views.Layout.LayoutViewField(); }

        public DevExpress.XtraGrid.Views.Layout.LayoutViewField LayoutViewField { get; set; }
    }

    public class GridColumnCollection : CollectionBase
    {
        private readonly ColumnView view;

        public GridColumnCollection(ColumnView view) { this.view = view; }

        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

        public GridColumn this[string fieldName]
        {
            get { return List.Cast<GridColumn>().FirstOrDefault(c => c.FieldName == fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName) { return this[fieldName]; }

        public GridColumn Add() { return AddField(null); }

        public int Add(GridColumn column) { return List.Add(column); }

        public GridColumn AddField(string fieldName)
        {
            GridColumn c = view is DevExpress.XtraGrid.Views.Layout.LayoutView ? new LayoutViewColumn() : new GridColumn();
            c.FieldName = fieldName;
            c.Name = "col" + fieldName;
            List.Add(c);
            return c;
        }

        public void AddRange(GridColumn[] columns) { foreach (var c in columns) List.Add(c); }

        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).View = view; view.RefreshData(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridColumn)value).View = null; view.RefreshData(); }
        protected override void OnClearComplete() { view.RefreshData(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    public class GridColumnSortInfoCollection : CollectionBase
    {
        public GridColumnSortInfo this[int index] { get { return (GridColumnSortInfo)List[index]; } }
        public void AddRange(GridColumnSortInfo[] infos) { foreach (var i in infos) List.Add(i); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Auto, Never, Always }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class ColumnViewOptionsBehavior
    {
        public ColumnViewOptionsBehavior() { Editable = true; AllowAddRows = DefaultBoolean.Default; AllowDeleteRows = DefaultBoolean.Default; }
        public bool Editable { get; set; }
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AutoFocusCardOnScrolling { get; set; }
    }

    public class ColumnViewOptionsSelection
    {
        public ColumnViewOptionsSelection() { EnableAppearanceFocusedCell = true; }
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class ColumnViewOptionsView
    {
        public ColumnViewOptionsView() { ShowGroupPanel = true; ShowDetailButtons = true; }
        public bool ShowGroupPanel { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowDetailButtons { get; set; }
        public DevExpress.XtraGrid.Views.Layout.LayoutViewMode ViewMode { get; set; }
    }

    public class ColumnViewOptionsCustomization
    {
        public ColumnViewOptionsCustomization() { AllowColumnMoving = AllowFilter = AllowGroup = AllowSort = true; }
        public bool AllowColumnMoving { get; set; }
        public bool AllowFilter { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowSort { get; set; }
    }

    public class ColumnViewOptionsFind { public bool AlwaysVisible { get; set; } }

    public class ColumnViewOptionsFilter
    {
        public ColumnViewOptionsFilter() { AllowFilterEditor = true; }
        public bool AllowFilterEditor { get; set; }
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetData)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Value = value;
            IsGetData = isGetData;
        }

        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set { gridControl = value; }
        }

        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;

        protected void OnDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }
        protected void OnMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }

        public abstract void RefreshData();

        /// <summary>Writes the shown rows as an Excel workbook.</summary>
        public void ExportToXlsx(string filePath) { ViewExport.WriteXlsx(filePath, GetExportTable()); }

        /// <summary>Writes the shown rows as a PDF document.</summary>
        public void ExportToPdf(string filePath) { ViewExport.WritePdf(filePath, GetExportTable()); }

        internal abstract List<string[]> GetExportTable();

        public void BeginInit() { }
        public void EndInit() { RefreshData(); }
    }

    /// <summary>A view of columns over the rows of the grid's data source.</summary>
    public abstract class ColumnView : BaseView
    {
        private readonly List<int> rows = new List<int>();
        private readonly HashSet<int> selected = new HashSet<int>();
        private int focusedRowHandle = -1;
        private bool refreshing;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection();
            FormatConditions = new StyleFormatConditionCollection();
            OptionsBehavior = new ColumnViewOptionsBehavior();
            OptionsSelection = new ColumnViewOptionsSelection();
            OptionsView = new ColumnViewOptionsView();
            OptionsCustomization = new ColumnViewOptionsCustomization();
            OptionsFind = new ColumnViewOptionsFind();
            OptionsFilter = new ColumnViewOptionsFilter();
        }

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public StyleFormatConditionCollection FormatConditions { get; private set; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; private set; }
        public ColumnViewOptionsSelection OptionsSelection { get; private set; }
        public ColumnViewOptionsView OptionsView { get; private set; }
        public ColumnViewOptionsCustomization OptionsCustomization { get; private set; }
        public ColumnViewOptionsFind OptionsFind { get; private set; }
        public ColumnViewOptionsFilter OptionsFilter { get; private set; }
        public GridColumn FocusedColumn { get; set; }

        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public int RowCount { get { return rows.Count; } }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                int handle = value >= 0 && value < rows.Count ? value : (rows.Count == 0 ? -1 : focusedRowHandle);
                if (handle == focusedRowHandle) return;
                int prev = focusedRowHandle;
                focusedRowHandle = handle;
                if (!OptionsSelection.MultiSelect) { selected.Clear(); if (handle >= 0) selected.Add(handle); }
                ShowFocus();
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
            }
        }

        private IList DataList { get { return GridControl?.DataList; } }

        public object GetRow(int rowHandle)
        {
            IList list = DataList;
            return rowHandle >= 0 && rowHandle < rows.Count && list != null ? list[rows[rowHandle]] : null;
        }

        public object GetFocusedRow() { return GetRow(focusedRowHandle); }

        public int GetDataSourceRowIndex(int rowHandle) { return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : -1; }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return rowHandle >= 0 && rowHandle < rows.Count ? GetListValue(rows[rowHandle], column) : null;
        }

        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, Columns[fieldName]); }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return column == null ? string.Empty : column.DisplayFormat.Format(GetRowCellValue(rowHandle, column));
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (rowHandle >= 0 && rowHandle < rows.Count) SetListValue(rows[rowHandle], column, value);
        }

        public int[] GetSelectedRows()
        {
            if (selected.Count == 0 && focusedRowHandle >= 0) return new[] { focusedRowHandle };
            return selected.OrderBy(i => i).ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= rows.Count) return;
            if (!OptionsSelection.MultiSelect) selected.Clear();
            selected.Add(rowHandle);
            ShowFocus();
        }

        public void ClearSelection() { selected.Clear(); ShowFocus(); }

        /// <summary>Creates one column per public property of the rows.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            IList list = DataList;
            if (list == null) return;
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(list))
            {
                if (!p.IsBrowsable) continue;
                GridColumn c = Columns.AddField(p.Name);
                c.Visible = true;
            }
        }

        internal object GetListValue(int listIndex, GridColumn column)
        {
            IList list = DataList;
            if (column == null || list == null || listIndex < 0 || listIndex >= list.Count) return null;
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                var e = new CustomColumnDataEventArgs(column, listIndex, null, true);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            object row = list[listIndex];
            PropertyDescriptor p = row == null || string.IsNullOrEmpty(column.FieldName) ? null : TypeDescriptor.GetProperties(row).Find(column.FieldName, false);
            return p?.GetValue(row);
        }

        internal void SetListValue(int listIndex, GridColumn column, object value)
        {
            IList list = DataList;
            if (column == null || list == null) return;
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, listIndex, value, false));
                return;
            }
            object row = list[listIndex];
            PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(column.FieldName, false);
            if (p != null && !p.IsReadOnly) p.SetValue(row, value == null || p.PropertyType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
        }

        private List<GridColumn> VisibleColumns
        {
            get { return Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); }
        }

        /// <summary>Reads the rows again: filters by the columns' FilterInfo, sorts by SortInfo, and shows them.</summary>
        public override void RefreshData()
        {
            if (refreshing) return;
            refreshing = true;
            try
            {
                rows.Clear();
                IList list = DataList;
                if (list != null)
                {
                    var filters = Columns.Cast<GridColumn>().Where(c => !string.IsNullOrEmpty(c.FilterInfo.FilterString)).ToList();
                    for (int i = 0; i < list.Count; i++)
                    {
                        int index = i;
                        if (filters.All(c => CriteriaEvaluator.Evaluate(c.FilterInfo.FilterString, f => GetListValue(index, Columns[f]))))
                            rows.Add(i);
                    }
                    foreach (GridColumnSortInfo sort in SortInfo.Cast<GridColumnSortInfo>().Reverse())
                    {
                        if (sort.SortOrder == ColumnSortOrder.None) continue;
                        var keyed = rows.Select(r => new { r, k = GetListValue(r, sort.Column) }).ToList();
                        var ordered = sort.SortOrder == ColumnSortOrder.Ascending
                            ? keyed.OrderBy(x => x.k, Comparer<object>.Default) : keyed.OrderByDescending(x => x.k, Comparer<object>.Default);
                        var sorted = ordered.Select(x => x.r).ToList();
                        rows.Clear();
                        rows.AddRange(sorted);
                    }
                }
                selected.RemoveWhere(i => i >= rows.Count);
                if (focusedRowHandle >= rows.Count) focusedRowHandle = rows.Count - 1;
                if (focusedRowHandle < 0 && rows.Count > 0) focusedRowHandle = 0;
                Render();
            }
            finally
            {
                refreshing = false;
            }
        }

        private DataGridView Grid { get { return GridControl != null && GridControl.MainView == this ? GridControl.Grid : null; } }

        private void Render()
        {
            DataGridView grid = Grid;
            if (grid == null) return;
            grid.CellValidating -= Grid_CellValidating;
            grid.CellEndEdit -= Grid_CellEndEdit;
            grid.SelectionChanged -= Grid_SelectionChanged;
            grid.CellDoubleClick -= Grid_CellDoubleClick;
            grid.CellMouseDown -= Grid_CellMouseDown;
            grid.CellBeginEdit -= Grid_CellBeginEdit;
            grid.Rows.Clear();
            grid.Columns.Clear();
            grid.MultiSelect = OptionsSelection.MultiSelect;
            bool editable = OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;
            grid.ReadOnly = !editable;
            List<GridColumn> columns = VisibleColumns;
            foreach (GridColumn c in columns)
            {
                var dc = new DataGridViewTextBoxColumn { HeaderText = c.GetCaption(), Name = c.Name ?? c.FieldName, Tag = c };
                dc.ReadOnly = !editable || !c.OptionsColumn.AllowEdit || c.ReadOnly;
                if (!c.AppearanceCell.BackColor.IsEmpty) dc.DefaultCellStyle.BackColor = c.AppearanceCell.BackColor;
                grid.Columns.Add(dc);
            }
            if (columns.Count > 0)
            {
                for (int h = 0; h < rows.Count; h++)
                {
                    int r = grid.Rows.Add(columns.Select(c => (object)GetRowCellDisplayText(h, c)).ToArray());
                    Color back = RowBackColor(h);
                    if (!back.IsEmpty) grid.Rows[r].DefaultCellStyle.BackColor = back;
                    for (int c = 0; c < columns.Count; c++) StyleCell(h, columns[c], grid.Rows[r].Cells[c].Style);
                }
            }
            ShowFocus();
            grid.CellValidating += Grid_CellValidating;
            grid.CellEndEdit += Grid_CellEndEdit;
            grid.SelectionChanged += Grid_SelectionChanged;
            grid.CellDoubleClick += Grid_CellDoubleClick;
            grid.CellMouseDown += Grid_CellMouseDown;
            grid.CellBeginEdit += Grid_CellBeginEdit;
        }

        /// <summary>Lets a view colour one shown cell.</summary>
        protected virtual void StyleCell(int rowHandle, GridColumn column, DataGridViewCellStyle style) { }

        /// <summary>Lets a view colour a cell being edited.</summary>
        protected virtual void StyleEditedCell(int rowHandle, GridColumn column, DataGridViewCellStyle style) { }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            StyleEditedCell(e.RowIndex, grid.Columns[e.ColumnIndex].Tag as GridColumn, grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style);
        }

        private Color RowBackColor(int rowHandle)
        {
            foreach (StyleFormatCondition f in FormatConditions)
            {
                if (f.Condition == FormatConditionEnum.Expression && !string.IsNullOrEmpty(f.Expression)
                    && CriteriaEvaluator.Evaluate(f.Expression, n => GetRowCellValue(rowHandle, Columns[n])))
                    return f.Appearance.BackColor;
            }
            return Color.Empty;
        }

        private bool syncing;

        private void ShowFocus()
        {
            DataGridView grid = Grid;
            if (grid == null || syncing || grid.Columns.Count == 0) return;
            syncing = true;
            try
            {
                grid.ClearSelection();
                foreach (int i in selected) if (i < grid.Rows.Count) grid.Rows[i].Selected = true;
                if (focusedRowHandle >= 0 && focusedRowHandle < grid.Rows.Count)
                {
                    grid.Rows[focusedRowHandle].Selected = true;
                    try { grid.CurrentCell = grid.Rows[focusedRowHandle].Cells[0]; } catch (InvalidOperationException) { }
                }
            }
            finally
            {
                syncing = false;
            }
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            DataGridView grid = (DataGridView)sender;
            selected.Clear();
            foreach (DataGridViewRow r in grid.SelectedRows) selected.Add(r.Index);
            if (grid.CurrentRow != null) FocusedRowHandle = grid.CurrentRow.Index;
        }

        private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (!grid.IsCurrentCellInEditMode) return;
            FocusedColumn = grid.Columns[e.ColumnIndex].Tag as GridColumn;
            var args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
            ValidatingEditor?.Invoke(this, args);
            if (!args.Valid)
            {
                grid.Rows[e.RowIndex].ErrorText = args.ErrorText;
                e.Cancel = true;
            }
        }

        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            grid.Rows[e.RowIndex].ErrorText = string.Empty;
            SetRowCellValue(e.RowIndex, grid.Columns[e.ColumnIndex].Tag as GridColumn, grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { OnDoubleClick(); }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0) FocusedRowHandle = e.RowIndex;
            OnCellMouseDown(e);
        }

        protected virtual void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
        }

        /// <summary>Finds the row under a point of the grid control.</summary>
        protected int RowAt(Point point)
        {
            DataGridView grid = Grid;
            return grid == null ? -1 : grid.HitTest(point.X, point.Y).RowIndex;
        }

        internal override List<string[]> GetExportTable()
        {
            List<GridColumn> columns = VisibleColumns;
            var table = new List<string[]> { columns.Select(c => c.GetCaption()).ToArray() };
            for (int h = 0; h < rows.Count; h++) table.Add(columns.Select(c => GetRowCellDisplayText(h, c)).ToArray());
            return table;
        }
    }

    /// <summary>Evaluates a filter of the form "[Field] op value" (op: =, ==, !=, &lt;&gt;, &lt;, &lt;=, &gt;, &gt;=).</summary>
    internal static class CriteriaEvaluator
    {
        private static readonly string[] Operators = { "==", "!=", "<>", ">=", "<=", "=", ">", "<" };

        public static bool Evaluate(string criteria, Func<string, object> valueOf)
        {
            int open = criteria.IndexOf('['), close = criteria.IndexOf(']');
            if (open < 0 || close < open) return true;
            string field = criteria.Substring(open + 1, close - open - 1);
            string rest = criteria.Substring(close + 1).Trim();
            string op = Operators.FirstOrDefault(o => rest.StartsWith(o));
            if (op == null) return true;
            string literal = rest.Substring(op.Length).Trim();
            object value = valueOf(field);
            int cmp = Compare(value, literal.Trim('\''));
            switch (op)
            {
                case "==": case "=": return cmp == 0;
                case "!=": case "<>": return cmp != 0;
                case ">=": return cmp >= 0;
                case "<=": return cmp <= 0;
                case ">": return cmp > 0;
                default: return cmp < 0;
            }
        }

        private static int Compare(object value, string literal)
        {
            if (value == null) return -1;
            if (value is DateTime)
                return ((DateTime)value).CompareTo(DateTime.Parse(literal, System.Globalization.CultureInfo.InvariantCulture));
            if (value is Enum) value = Convert.ToInt64(value);
            double number;
            if (value is IConvertible && !(value is string) && double.TryParse(literal, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out number))
                return Convert.ToDouble(value).CompareTo(number);
            return string.Compare(Convert.ToString(value), literal, StringComparison.Ordinal);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(Point point, ViewInfo.GridHitInfo hitInfo) { Point = point; HitInfo = hitInfo; Allow = true; }

        public Point Point { get; private set; }
        public ViewInfo.GridHitInfo HitInfo { get; private set; }
        public bool Allow { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class GridView : ColumnView
    {
        public GridView() { }

        public GridView(GridControl grid) { GridControl = grid; }

        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int RowHeight { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public ViewInfo.GridHitInfo CalcHitInfo(Point point)
        {
            int row = RowAt(point);
            return new ViewInfo.GridHitInfo(point, row);
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDown(e);
            if (e.Button == MouseButtons.Right && GridControl != null)
            {
                Point p = GridControl.PointToClient(Cursor.Position);
                PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(p, CalcHitInfo(p)));
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitInfo(Point hitPoint, int rowHandle) { HitPoint = hitPoint; RowHandle = rowHandle; }

        public Point HitPoint { get; private set; }
        public int RowHandle { get; private set; }
        public bool InRow { get { return RowHandle >= 0; } }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }

    public class LayoutViewCard : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GroupElementLocation HeaderButtonsLocation { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutViewField : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public int EditorPreferredWidth { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Card view; the stand-in shows one card per grid row.</summary>
    public class LayoutView : ColumnView
    {
        public LayoutView() { TemplateCard = new LayoutViewCard(); }

        public LayoutViewCard TemplateCard { get; set; }

        public event Events.LayoutViewFieldEditingValueStyleEventHandler CustomFieldEditingValueStyle;
        public event Events.LayoutViewFieldValueStyleEventHandler CustomFieldValueStyle;

        public int VisibleRecordIndex
        {
            get { return FocusedRowHandle; }
            set { FocusedRowHandle = value; }
        }

        public ViewInfo.LayoutViewHitInfo CalcHitInfo(Point point) { return new ViewInfo.LayoutViewHitInfo(point, RowAt(point)); }

        protected override void StyleCell(int rowHandle, GridColumn column, DataGridViewCellStyle style)
        {
            if (CustomFieldValueStyle == null) return;
            var e = new Events.LayoutViewFieldValueStyleEventArgs(column, rowHandle);
            CustomFieldValueStyle(this, e);
            Apply(e.Appearance, style);
        }

        protected override void StyleEditedCell(int rowHandle, GridColumn column, DataGridViewCellStyle style)
        {
            if (CustomFieldEditingValueStyle == null) return;
            var e = new Events.LayoutViewFieldEditingValueStyleEventArgs(column, rowHandle);
            CustomFieldEditingValueStyle(this, e);
            Apply(e.Appearance, style);
        }

        private static void Apply(AppearanceObject appearance, DataGridViewCellStyle style)
        {
            if (!appearance.BackColor.IsEmpty) style.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) style.ForeColor = appearance.ForeColor;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public class LayoutViewHitInfo
    {
        public LayoutViewHitInfo(Point hitPoint, int rowHandle) { HitPoint = hitPoint; RowHandle = rowHandle; }

        public Point HitPoint { get; private set; }
        public int RowHandle { get; private set; }
        public bool InCard { get { return RowHandle >= 0; } }
    }
}

namespace DevExpress.XtraGrid.Views.Layout.Events
{
    public class LayoutViewFieldEditingValueStyleEventArgs : EventArgs
    {
        public LayoutViewFieldEditingValueStyleEventArgs(GridColumn column, int rowHandle) { Column = column; RowHandle = rowHandle; Appearance = new AppearanceObject(); }

        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void LayoutViewFieldEditingValueStyleEventHandler(object sender, LayoutViewFieldEditingValueStyleEventArgs e);

    public class LayoutViewFieldValueStyleEventArgs : LayoutViewFieldEditingValueStyleEventArgs
    {
        public LayoutViewFieldValueStyleEventArgs(GridColumn column, int rowHandle) : base(column, rowHandle) { }
    }

    public delegate void LayoutViewFieldValueStyleEventHandler(object sender, LayoutViewFieldValueStyleEventArgs e);
}

namespace DevExpress.XtraGrid.Views
{
    public class ViewRegistrar { }
}

namespace DevExpress.XtraGrid.Drawing
{
    public class GridViewDrawArgs { }
}

namespace DevExpress.XtraGrid.Layout
{
    public class LayoutItem { }
}
