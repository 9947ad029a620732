// Stand-in for the DevExpress suite (DevExpress.XtraGrid.Views): the views keep the rows of the grid's
// DataSource (sorted by the columns' sort order, filtered by the active and find filters) and show
// them through the GridControl's DataGridView; row handles are positions in that shown order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Imitates DevExpress's column views over a WinForms DataGridView. RefreshData copies the
    /// resolved data source into a list, ApplyOrder filters and sorts source indexes into
    /// row-handle order, and ShowRows sets the DataGridView's row count to match. OnCellValueNeeded
    /// and OnCellValuePushed then read each cell's text and write edits back. Focus, selection, the
    /// current cell and column widths are mirrored both ways, with _syncing keeping each side from
    /// echoing the other. Unlike DevExpress there are no group rows, so row handles are simply
    /// positions from zero up.
    /// </summary>
    public enum ShowButtonModeEnum { ShowAlways, ShowOnlyInEditor }
    public enum ShowFilterPanelMode { ShowAlways, Never, ActiveFilterString }
    public enum ScrollVisibility { Always, Auto }

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl _grid;
        internal int UpdateLock;
        public GridControl GridControl { get { return _grid; } set { _grid = value; if (value != null && !value.ViewCollection.Contains(this)) value.ViewCollection.Add(this); } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string PaintStyleName { get; set; }
        public object DataSource => GridControl?.DataSource;
        internal bool IsShown => _grid != null && _grid.MainView == this;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Layout;
        public event EventHandler LostFocus;

        internal void RaiseDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);
        internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        internal void RaiseMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);
        internal void RaiseKeyPress(KeyPressEventArgs e) => KeyPress?.Invoke(this, e);
        internal void RaiseLostFocus() => LostFocus?.Invoke(this, EventArgs.Empty);
        protected void RaiseLayout() => Layout?.Invoke(this, EventArgs.Empty);

        internal virtual void Attach() { }
        internal virtual void Detach() { }
        internal virtual void OnDataSourceChanged() { }
        public virtual void RefreshData() { }
        public virtual void LayoutChanged() { }
        public void Invalidate() { if (IsShown) _grid.Grid.Invalidate(); }
        public void BeginUpdate() => UpdateLock++;
        public void EndUpdate() { if (--UpdateLock <= 0) { UpdateLock = 0; LayoutChanged(); RefreshData(); } }
        public void BeginDataUpdate() => BeginUpdate();
        public void EndDataUpdate() => EndUpdate();
        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();
        public void Focus() { if (IsShown) _grid.Grid.Focus(); }
        public virtual void PopulateColumns() { }
    }

    /// <summary>The row and column API shared by the grid's views.</summary>
    public class ColumnView : BaseView
    {
        private List<object> _source = new List<object>();
        private List<int> _rows = new List<int>();
        private int _focused = GridControl.InvalidRowHandle;
        private readonly HashSet<int> _selected = new HashSet<int>();
        private PropertyDescriptorCollection _props;
        private bool _syncing;
        private GridColumn _focusedColumn;
        private string _findText = "";
        private bool _dataChanged;
        private readonly Dictionary<Tuple<int, GridColumn>, string> _errors = new Dictionary<Tuple<int, GridColumn>, string>();

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            ActiveFilter = new ViewFilter(this);
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public ViewFilter ActiveFilter { get; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public bool ActiveFilterEnabled { get; set; } = true;
        public IList<GridColumn> VisibleColumns => Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList();
        public IList<GridColumn> SortedColumns => Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex).ToList();
        public IList<GridColumn> GroupedColumns => Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList();
        /// <summary>
        /// Setting GroupCount changes nothing shown here; in DevExpress it groups rows by the first
        /// sorted columns.
        /// </summary>
        public int GroupCount { get; set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        /// <summary>
        /// No member of ColumnView raises DragObjectDrop or DragObjectOver, so handlers never run.
        /// DevExpress raises them while a column header is dragged.
        /// </summary>
        public event DragObjectDropEventHandler DragObjectDrop;
        public event DragObjectOverEventHandler DragObjectOver;

        // ---- data ----
        internal Type FieldType(string field) => Props()?.Find(field, true)?.PropertyType;

        private PropertyDescriptorCollection Props()
        {
            if (_props != null) return _props;
            object ds = ResolveSource();
            if (ds is ITypedList tl) return _props = tl.GetItemProperties(null);
            object first = _source.FirstOrDefault();
            if (first != null) return _props = TypeDescriptor.GetProperties(first);
            Type t = ds?.GetType();
            Type item = t == null ? null : t.IsArray ? t.GetElementType() : t.GetInterfaces().Concat(new[] { t }).Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)).Select(i => i.GetGenericArguments()[0]).FirstOrDefault();
            return item == null ? null : _props = TypeDescriptor.GetProperties(item);
        }

        private object ResolveSource()
        {
            object ds = GridControl?.DataSource;
            if (ds is System.Data.DataSet set && !string.IsNullOrEmpty(GridControl.DataMember)) ds = set.Tables[GridControl.DataMember];
            return ds is IListSource ls ? ls.GetList() : ds;
        }

        public override void RefreshData()
        {
            if (UpdateLock > 0) return;
            object ds = ResolveSource();
            _props = null;
            _source = ds is IEnumerable e && !(ds is string) ? e.Cast<object>().ToList() : new List<object>();
            _rows = new List<int>();
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && ds != null) PopulateColumns();
            LayoutChanged();
            ApplyOrder();
        }

        internal override void OnDataSourceChanged()
        {
            base.OnDataSourceChanged();
            _dataChanged = true;
            RefreshData();
        }

        /// <summary>Rebuilds the shown row order from filters and sort order, and shows it.</summary>
        private void ApplyOrder()
        {
            IEnumerable<int> rows = Enumerable.Range(0, _source.Count);
            // Only simple "[Field] operator value" pieces are picked out of the filter string, and
            // every one found must hold, even where the string joins them with Or. Not, brackets
            // and functions, which DevExpress's criteria language honours, are ignored.
            var conditions = ActiveFilterEnabled ? ActiveFilter.Conditions().ToList() : new List<Tuple<string, string, object>>();
            if (conditions.Count > 0) rows = rows.Where(i => conditions.All(c => Matches(_source[i], c)));
            if (!string.IsNullOrEmpty(_findText))
            {
                var cols = VisibleColumns;
                rows = rows.Where(i => cols.Any(c => (DisplayText(i, c) ?? "").IndexOf(_findText, StringComparison.OrdinalIgnoreCase) >= 0));
            }
            var sorted = SortedColumns;
            _rows = rows.ToList();
            if (sorted.Count > 0)
            {
                var keys = _rows.ToDictionary(i => i, i => sorted.Select(c => ValueAt(i, c)).ToArray());
                _rows = _rows.OrderBy(i => i, Comparer<int>.Create((a, b) =>
                {
                    for (int k = 0; k < sorted.Count; k++)
                    {
                        int r = CompareValues(keys[a][k], keys[b][k]);
                        if (r != 0) return sorted[k].SortOrder == ColumnSortOrder.Descending ? -r : r;
                    }
                    return a.CompareTo(b);
                })).ToList();
            }
            _selected.RemoveWhere(h => h >= _rows.Count);
            ShowRows();
            int focus = _rows.Count == 0 ? GridControl.InvalidRowHandle : _dataChanged || _focused < 0 ? 0 : Math.Min(_focused, _rows.Count - 1);
            bool changed = _dataChanged;
            _dataChanged = false;
            SetFocused(focus, changed);
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || a == DBNull.Value) return b == null || b == DBNull.Value ? 0 : -1;
            if (b == null || b == DBNull.Value) return 1;
            try { return Comparer.Default.Compare(a, b); }
            catch (ArgumentException) { return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture); }
        }

        private bool Matches(object row, Tuple<string, string, object> c)
        {
            if (!(c.Item3 is string) || c.Item2.Contains("<") || c.Item2.Contains(">"))
            {
                // A date (#MM/dd/yyyy#) or a number, or an order, compares by value.
                object value = GetValue(row, c.Item1);
                if (value == null || value == DBNull.Value) return false;
                int r;
                try { r = CompareValues(Convert.ChangeType(value, c.Item3.GetType(), CultureInfo.InvariantCulture), c.Item3); }
                catch (Exception e) when (e is InvalidCastException || e is FormatException) { return false; }
                switch (c.Item2)
                {
                    case "<": return r < 0;
                    case "<=": return r <= 0;
                    case ">": return r > 0;
                    case ">=": return r >= 0;
                    case "<>": return r != 0;
                    default: return r == 0;
                }
            }
            string text = Convert.ToString(GetValue(row, c.Item1), CultureInfo.CurrentCulture) ?? "";
            switch (c.Item2)
            {
                case "LIKE":
                    string pattern = "^" + Regex.Escape((string)c.Item3).Replace("%", ".*").Replace("_", ".") + "$";
                    return Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                case "<>": return !string.Equals(text, (string)c.Item3, StringComparison.OrdinalIgnoreCase);
                default: return string.Equals(text, (string)c.Item3, StringComparison.OrdinalIgnoreCase);
            }
        }

        private object GetValue(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            object value = row;
            foreach (string part in field.Split('.'))
            {
                if (value == null) return null;
                PropertyDescriptor p = (value == row ? Props() : null)?.Find(part, true) ?? TypeDescriptor.GetProperties(value).Find(part, true);
                if (p == null) return null;
                value = p.GetValue(value);
            }
            return value;
        }

        private object ValueAt(int sourceIndex, GridColumn column)
        {
            if (column.IsUnbound)
            {
                var e = new CustomColumnDataEventArgs(column, sourceIndex, null, true);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            return GetValue(_source[sourceIndex], column.FieldName);
        }

        private string DisplayText(int sourceIndex, GridColumn column)
        {
            object value = ValueAt(sourceIndex, column);
            string text = column.ColumnEdit != null && !(column.ColumnEdit is RepositoryItemCheckEdit) ? column.ColumnEdit.GetDisplayText(value) : column.DisplayFormat.GetDisplayText(value);
            var e = new CustomColumnDisplayTextEventArgs(column, value, text, sourceIndex);
            CustomColumnDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        public int RowCount => _rows.Count;
        public int DataRowCount => _rows.Count;
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < _rows.Count;
        public int GetDataSourceRowIndex(int rowHandle) => IsValidRowHandle(rowHandle) ? _rows[rowHandle] : GridControl.InvalidRowHandle;
        public int GetRowHandle(int dataSourceIndex) { int i = _rows.IndexOf(dataSourceIndex); return i < 0 ? GridControl.InvalidRowHandle : i; }
        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? _source[_rows[rowHandle]] : null;
        public object GetRowCellValue(int rowHandle, GridColumn column) => IsValidRowHandle(rowHandle) && column != null ? ValueAt(_rows[rowHandle], column) : null;
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            if (!IsValidRowHandle(rowHandle)) return null;
            GridColumn c = Columns.ColumnByFieldName(fieldName);
            return c != null ? ValueAt(_rows[rowHandle], c) : GetValue(GetRow(rowHandle), fieldName);
        }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) => IsValidRowHandle(rowHandle) && column != null ? DisplayText(_rows[rowHandle], column) : "";
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(_focused, column);

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null) return;
            int src = _rows[rowHandle];
            if (column.IsUnbound)
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, src, value, false));
            else
            {
                object row = _source[src];
                PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(column.FieldName, true);
                if (p == null || p.IsReadOnly) return;
                p.SetValue(row, ConvertTo(value, p.PropertyType));
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            RefreshRow(rowHandle);
        }
        public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(_focused, column, value);

        internal static object ConvertTo(object value, Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value == DBNull.Value || (value is string s0 && s0.Length == 0 && t != typeof(string)))
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null && type != typeof(DBNull) ? (type == typeof(object) ? null : Activator.CreateInstance(type)) : (object)null;
            if (t.IsInstanceOfType(value)) return value;
            if (t.IsEnum) return value is string s ? Enum.Parse(t, s) : Enum.ToObject(t, value);
            try { return Convert.ChangeType(value, t, CultureInfo.CurrentCulture); }
            catch (Exception) { return TypeDescriptor.GetConverter(t).ConvertFrom(value); }
        }

        /// <summary>
        /// No RowDeleting or RowDeleted event is raised here, while DevExpress raises both around a
        /// deletion.
        /// </summary>
        public void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            object row = GetRow(rowHandle);
            object ds = ResolveSource();
            if (row is System.Data.DataRowView drv) drv.Delete();
            else if (ds is IList list && !list.IsFixedSize) list.Remove(row);
            RefreshData();
        }

        // ---- focus and selection ----
        public int FocusedRowHandle { get { return _focused; } set { SetFocused(value, false); } }

        private void SetFocused(int value, bool force)
        {
            if (value != GridControl.InvalidRowHandle && value != GridControl.NewItemRowHandle && !IsValidRowHandle(value))
                value = _rows.Count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(value, _rows.Count - 1));
            int old = _focused;
            _focused = value;
            if (!OptionsSelection.MultiSelect) { _selected.Clear(); if (IsValidRowHandle(value)) _selected.Add(value); }
            SyncCurrentCell();
            if (old != value || force) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(old, value));
        }

        public GridColumn FocusedColumn
        {
            get { return _focusedColumn ?? VisibleColumns.FirstOrDefault(); }
            // A change of focused column raises no event here, whereas DevExpress raises
            // FocusedColumnChanged.
            set { var old = FocusedColumn; _focusedColumn = value; SyncCurrentCell(); if (old != value) {} }
        }

        private void SyncCurrentCell()
        {
            if (!IsShown || _syncing) return;
            DataGridView g = GridControl.Grid;
            if (!IsValidRowHandle(_focused) || g.RowCount <= _focused || g.ColumnCount == 0) return;
            int col = Math.Max(0, IndexOfGridColumn(FocusedColumn));
            _syncing = true;
            try { if (g.CurrentCell == null || g.CurrentCell.RowIndex != _focused || g.CurrentCell.ColumnIndex != col) g.CurrentCell = g.Rows[_focused].Cells[col]; }
            catch (InvalidOperationException) { }
            finally { _syncing = false; }
        }

        private int IndexOfGridColumn(GridColumn column)
        {
            DataGridView g = GridControl.Grid;
            for (int i = 0; i < g.ColumnCount; i++) if (g.Columns[i].Tag == column) return i;
            return -1;
        }

        public int[] GetSelectedRows() => OptionsSelection.MultiSelect ? _selected.OrderBy(h => h).ToArray() : IsValidRowHandle(_focused) ? new[] { _focused } : new int[0];
        public int SelectedRowsCount => GetSelectedRows().Length;
        public void SelectRow(int rowHandle) { if (IsValidRowHandle(rowHandle) && _selected.Add(rowHandle)) { SyncSelection(); SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle)); } }
        public void UnselectRow(int rowHandle) { if (_selected.Remove(rowHandle)) { SyncSelection(); SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Remove, rowHandle)); } }
        public void SelectRange(int start, int end) { for (int h = Math.Min(start, end); h <= Math.Max(start, end); h++) if (IsValidRowHandle(h)) _selected.Add(h); SyncSelection(); SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, -1)); }
        public void SelectAll() => SelectRange(0, _rows.Count - 1);

        internal void ShowSelection() { SyncCurrentCell(); SyncSelection(); }

        private void SyncSelection()
        {
            if (!IsShown || _syncing) return;
            _syncing = true;
            try { foreach (DataGridViewRow r in GridControl.Grid.Rows) r.Selected = _selected.Contains(r.Index); }
            finally { _syncing = false; }
        }
        public void MoveLast() => FocusedRowHandle = _rows.Count - 1;

        // ---- sorting and filtering ----
        public void ClearSorting() { BeginUpdate(); SortInfo.Clear(); UpdateLock--; RefreshData(); }
        public void ClearGrouping() { foreach (var c in Columns) c.GroupIndex = -1; }
        public string ActiveFilterString { get { return ActiveFilter.ToString(); } set { ActiveFilter.SetString(value); } }
        public CriteriaOperator ActiveFilterCriteria { get { return string.IsNullOrEmpty(ActiveFilterString) ? null : new CriteriaOperator(ActiveFilterString); } set { ActiveFilterString = value?.ToString(); } }
        public string FindFilterText { get { return _findText; } set { _findText = value ?? ""; RefreshData(); } }
        public void ApplyFindFilter(string text) => FindFilterText = text;
        internal void FilterChanged() { RefreshData(); }

        // ---- editing ----
        public BaseEdit ActiveEditor { get; private set; }
        internal RepositoryItem EditItem;
        public void ShowEditor() { if (IsShown && GridControl.Grid.CurrentCell != null) GridControl.Grid.BeginEdit(true); }
        public void ShowEditorByMouse() => ShowEditor();
        public void HideEditor() { if (IsShown) GridControl.Grid.CancelEdit(); ActiveEditor = null; }
        public void CloseEditor() { if (IsShown && GridControl.Grid.IsCurrentCellInEditMode) GridControl.Grid.EndEdit(); ActiveEditor = null; }
        /// <summary>
        /// Reports success even when the DataGridView rejects the value. DevExpress's PostEditor
        /// returns false when the editor's value fails validation.
        /// </summary>
        public bool PostEditor() { if (IsShown && GridControl.Grid.IsCurrentCellDirty) GridControl.Grid.CommitEdit(DataGridViewDataErrorContexts.Commit); return true; }
        public bool UpdateCurrentRow()
        {
            PostEditor();
            var e = new ValidateRowEventArgs(_focused, GetRow(_focused));
            ValidateRow?.Invoke(this, e);
            if (!e.Valid) { InvalidRowException?.Invoke(this, new InvalidRowExceptionEventArgs(e.ErrorText, _focused, e.Row)); return false; }
            return true;
        }
        /// <summary>
        /// The error text is stored for the focused row but nothing reads it, so no error icon or
        /// tooltip appears in the cell as it does in DevExpress.
        /// </summary>
        public void SetColumnError(GridColumn column, string errorText) { var k = Tuple.Create(_focused, column); if (string.IsNullOrEmpty(errorText)) _errors.Remove(k); else _errors[k] = errorText; Invalidate(); }

        public void RefreshRow(int rowHandle) { if (IsShown && IsValidRowHandle(rowHandle) && rowHandle < GridControl.Grid.RowCount) GridControl.Grid.InvalidateRow(rowHandle); }
        public void RefreshRowCell(int rowHandle, GridColumn column) => RefreshRow(rowHandle);
        public void UpdateSummary() => Invalidate();
        public void UpdateTotalSummary() => Invalidate();

        public override void PopulateColumns()
        {
            Columns.Clear();
            var props = Props();
            if (props == null) return;
            int i = 0;
            foreach (PropertyDescriptor p in props)
                if (p.IsBrowsable) Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, Name = "col" + p.Name, VisibleIndex = i++ });
        }
        public void PopulateColumns(object dataSource) => PopulateColumns();

        // ---- layout persistence ----
        public void SaveLayoutToXml(string path) => LayoutXml().Save(path);
        public void RestoreLayoutFromXml(string path) => RestoreLayout(XDocument.Load(path));

        private XDocument LayoutXml() => new XDocument(new XElement("View", Columns.Select(c => new XElement("Column",
            new XAttribute("Name", c.Name ?? c.FieldName), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width),
            new XAttribute("SortOrder", c.SortOrder), new XAttribute("SortIndex", c.SortIndex)))));

        private void RestoreLayout(XDocument doc)
        {
            BeginUpdate();
            foreach (XElement e in doc.Root.Elements("Column"))
            {
                GridColumn c = Columns.ColumnByName((string)e.Attribute("Name")) ?? Columns.ColumnByFieldName((string)e.Attribute("Name"));
                if (c == null) continue;
                c.VisibleIndex = (int)e.Attribute("VisibleIndex");
                c.Width = (int)e.Attribute("Width");
                c.SortIndex = (int)e.Attribute("SortIndex");
                c.SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), (string)e.Attribute("SortOrder"));
            }
            EndUpdate();
        }
        /// <summary>Writes the shown rows (visible columns, display texts) to a one-sheet workbook.</summary>
        public void ExportToXlsx(string path)
        {
            var cols = VisibleColumns;
            var rows = new List<IEnumerable<string>> { cols.Select(c => c.ToString()) };
            for (int h = 0; h < _rows.Count; h++) { int row = h; rows.Add(cols.Select(c => GetRowCellDisplayText(row, c))); }
            Workbook.Write(path, rows);
        }

        // ---- showing through the DataGridView ----
        internal override void Attach() { LayoutChanged(); RefreshData(); }
        internal override void Detach() { if (GridControl != null) { GridControl.Grid.RowCount = 0; GridControl.Grid.Columns.Clear(); } }

        public override void LayoutChanged()
        {
            if (!IsShown || UpdateLock > 0) return;
            DataGridView g = GridControl.Grid;
            _syncing = true;
            try
            {
                g.Columns.Clear();
                foreach (GridColumn c in VisibleColumns)
                {
                    DataGridViewColumn col;
                    if (c.ColumnEdit is RepositoryItemCheckEdit || (c.ColumnEdit == null && (FieldType(c.FieldName) == typeof(bool) || FieldType(c.FieldName) == typeof(bool?))))
                        col = new DataGridViewCheckBoxColumn();
                    else if (c.ColumnEdit is RepositoryItemButtonEdit be && be.TextEditStyle == TextEditStyles.HideTextEditor)
                        col = new DataGridViewButtonColumn();
                    else col = new DataGridViewTextBoxColumn();
                    col.Tag = c;
                    col.Name = c.Name ?? c.FieldName;
                    col.HeaderText = c.ToString();
                    col.Width = Math.Max(c.Width, 5);
                    col.MinimumWidth = Math.Max(2, Math.Min(c.MinWidth, col.Width));
                    col.ToolTipText = c.ToolTip;
                    col.Frozen = c.Fixed == FixedStyle.Left;
                    col.SortMode = DataGridViewColumnSortMode.Programmatic;
                    col.ReadOnly = !Editable(c);
                    g.Columns.Add(col);
                }
                if (this is GridView gv)
                {
                    g.ColumnHeadersVisible = gv.OptionsView.ShowColumnHeaders;
                    g.RowHeadersVisible = gv.OptionsView.ShowIndicator;
                    if (gv.RowHeight > 0) g.RowTemplate.Height = gv.RowHeight;
                    if (gv.ColumnPanelRowHeight > 0) { g.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; g.ColumnHeadersHeight = gv.ColumnPanelRowHeight; }
                }
                g.MultiSelect = OptionsSelection.MultiSelect;
            }
            finally { _syncing = false; }
            // The DataGridView drops its rows with its columns: the shown rows are put back.
            if (g.ColumnCount > 0) ShowRows();
            RaiseLayout();
        }

        private bool Editable(GridColumn c) =>
            OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly && (c.ColumnEdit == null || !c.ColumnEdit.ReadOnly);

        private void ShowRows()
        {
            if (!IsShown) return;
            DataGridView g = GridControl.Grid;
            _syncing = true;
            try
            {
                if (g.ColumnCount == 0 && VisibleColumns.Count > 0) { _syncing = false; LayoutChanged(); _syncing = true; }
                g.RowCount = 0;
                g.RowCount = _rows.Count;
                g.ClearSelection();
                foreach (int h in _selected) if (h < g.RowCount) g.Rows[h].Selected = true;
                foreach (DataGridViewColumn col in g.Columns)
                {
                    var c = (GridColumn)col.Tag;
                    col.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                }
            }
            finally { _syncing = false; }
            g.Invalidate();
        }

        /// <summary>The repository item a cell is edited with (the column's, unless a handler gives another).</summary>
        internal virtual RepositoryItem CellItem(int rowHandle, GridColumn column) => column.ColumnEdit;

        internal void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= _rows.Count) return;
            var c = (GridColumn)GridControl.Grid.Columns[e.ColumnIndex].Tag;
            if (GridControl.Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                object v = GetRowCellValue(e.RowIndex, c);
                e.Value = c.ColumnEdit is RepositoryItemCheckEdit ce ? Equals(v, ce.ValueChecked) || (v != null && Equals(v.ToString(), ce.ValueChecked?.ToString())) : v is bool b && b;
            }
            else if (GridControl.Grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
                e.Value = (CellItem(e.RowIndex, c) as RepositoryItemButtonEdit)?.Buttons.Select(b => b.Caption).FirstOrDefault(s => !string.IsNullOrEmpty(s) && s != "Caption") ?? GetRowCellDisplayText(e.RowIndex, c);
            else e.Value = GetRowCellDisplayText(e.RowIndex, c);
        }

        internal void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= _rows.Count) return;
            var c = (GridColumn)GridControl.Grid.Columns[e.ColumnIndex].Tag;
            object value = e.Value;
            if (value is string text0 && text0 == GetRowCellDisplayText(e.RowIndex, c)) return;
            if (c.ColumnEdit is RepositoryItemCheckEdit ce && value is bool b) value = b ? ce.ValueChecked : ce.ValueUnchecked;
            else if (c.ColumnEdit is RepositoryItemLookUpEditBase lu && value is string text) value = lu.GetKeyValueByDisplayText(text) ?? value;
            else if (c.ColumnEdit is RepositoryItemTextEdit te && value is string input)
            {
                if (!te.AcceptsText(input)) { return; }
                value = te.ParseText(input);
            }
            var validate = new BaseContainerValidateEditorEventArgs(value);
            ValidatingEditor?.Invoke(this, validate);
            if (!validate.Valid) { return; }
            // An edit (not a set from code) tells CellValueChanging before the value is stored.
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, c, validate.Value));
            try { SetRowCellValue(e.RowIndex, c, validate.Value); }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException)
            { return; }
            // The cell's repository item tells its handlers, as its in-place editor would.
            RepositoryItem item = CellItem(e.RowIndex, c);
            if (item == null) return;
            BaseEdit editor = ActiveEditor ?? item.CreateEditor();
            editor.EditValue = validate.Value;
            item.RaiseEditValueChanged(editor);
            (item as RepositoryItemCheckEdit)?.RaiseCheckedChanged(editor);
        }

        internal void OnCurrentCellChanged()
        {
            if (_syncing) return;
            DataGridViewCell cell = GridControl.Grid.CurrentCell;
            if (cell == null) return;
            var col = (GridColumn)GridControl.Grid.Columns[cell.ColumnIndex].Tag;
            _syncing = true;
            try
            {
                if (col != FocusedColumn) FocusedColumn = col;
                if (cell.RowIndex != _focused) SetFocused(cell.RowIndex, false);
            }
            finally { _syncing = false; }
        }

        internal void OnGridSelectionChanged()
        {
            if (_syncing) return;
            _selected.Clear();
            foreach (DataGridViewRow r in GridControl.Grid.SelectedRows) _selected.Add(r.Index);
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, -1));
        }

        internal void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            var c = new CancelEventArgs();
            ShowingEditor?.Invoke(this, c);
            e.Cancel = c.Cancel;
            if (c.Cancel) return;
            var col = (GridColumn)GridControl.Grid.Columns[e.ColumnIndex].Tag;
            RepositoryItem item = CellItem(e.RowIndex, col);
            EditItem = item;
            ActiveEditor = item?.CreateEditor() ?? new TextEdit();
            ActiveEditor.EditValue = GetRowCellValue(e.RowIndex, col);
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        internal void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            BaseEdit editor = ActiveEditor;
            ActiveEditor = null;
            EditItem = null;
            if (e.RowIndex < _rows.Count && e.ColumnIndex < GridControl.Grid.ColumnCount) CellItem(e.RowIndex, (GridColumn)GridControl.Grid.Columns[e.ColumnIndex].Tag)?.RaiseLeave(editor);
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        internal void OnRowValidating(DataGridViewCellCancelEventArgs e)
        {
            if (ValidateRow == null || !GridControl.Grid.IsCurrentRowDirty) return;
            if (!UpdateCurrentRow()) e.Cancel = true;
        }

        /// <summary>
        /// Each click replaces the whole sort with this one column, flipping between ascending and
        /// descending and never back to none. In DevExpress, Shift+click adds a column to the sort
        /// and Ctrl+click clears it.
        /// </summary>
        internal void OnColumnHeaderClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0) return;
            var c = (GridColumn)GridControl.Grid.Columns[e.ColumnIndex].Tag;
            if (this is GridView gv && !gv.OptionsCustomization.AllowSort) return;
            if (c.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            BeginUpdate();
            ColumnSortOrder next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            SortInfo.Clear();
            SortInfo.Add(new GridColumnSortInfo(c, next));
            EndUpdate();
        }

        internal void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            if (_syncing) return;
            var c = (GridColumn)e.Column.Tag;
            _syncing = true;
            try { c.Width = e.Column.Width; } finally { _syncing = false; }
        }
    }

    /// <summary>Column filters of a view: "[Field] LIKE '%x%'" and "[Field] = 'x'" conditions joined by And.</summary>
    public class ViewFilter : IEnumerable
    {
        private readonly ColumnView _view;
        private readonly List<KeyValuePair<GridColumn, ColumnFilterInfo>> _items = new List<KeyValuePair<GridColumn, ColumnFilterInfo>>();
        private string _extra = "";
        internal ViewFilter(ColumnView view) { _view = view; }
        public void Add(GridColumn column, ColumnFilterInfo info)
        {
            _items.RemoveAll(i => i.Key == column);
            _items.Add(new KeyValuePair<GridColumn, ColumnFilterInfo>(column, info));
            _view.FilterChanged();
        }
        internal void SetString(string s) { _items.Clear(); _extra = s ?? ""; _view.FilterChanged(); }
        public override string ToString() => string.Join(" And ", _items.Select(i => i.Value.FilterString).Concat(new[] { _extra }).Where(s => !string.IsNullOrEmpty(s)));
        public IEnumerator GetEnumerator() => _items.GetEnumerator();

        /// <summary>The conditions as field, operator and value: text ('x'), a date (#MM/dd/yyyy#) or a number.</summary>
        internal IEnumerable<Tuple<string, string, object>> Conditions()
        {
            foreach (Match m in Regex.Matches(ToString(), @"\[(?<f>[^\]]+)\]\s*(?<op>LIKE|<=|>=|<>|=|<|>)\s*(?:'(?<v>(?:[^']|'')*)'|#(?<d>[^#]*)#|(?<n>-?\d+(?:\.\d+)?))", RegexOptions.IgnoreCase))
                yield return Tuple.Create(m.Groups["f"].Value, m.Groups["op"].Value.ToUpperInvariant(),
                    m.Groups["d"].Success ? DateTime.Parse(m.Groups["d"].Value, CultureInfo.InvariantCulture)
                    : m.Groups["n"].Success ? decimal.Parse(m.Groups["n"].Value, CultureInfo.InvariantCulture) : (object)m.Groups["v"].Value.Replace("''", "'"));
        }
    }

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoExpandAllGroups { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public GridEditingMode EditingMode { get; set; }
        public DefaultBoolean AllowPartialGroups { get; set; }
        public bool KeepGroupExpandedOnSorting { get; set; }
    }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
    }

    public class ColumnViewOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
    }

    public class ColumnViewOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowFilterIncrementalSearch { get; set; }
    }

    // ---- event arguments ----
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) { PrevFocusedColumn = prevFocusedColumn; FocusedColumn = focusedColumn; }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
        { Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetAction)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; IsGetData = isGetAction; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
    }

    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(string errorText, Exception exception) { ErrorText = errorText; Exception = exception; }
        public string ErrorText { get; set; }
        public Exception Exception { get; }
        public ExceptionMode ExceptionMode { get; set; }
    }

    public class InvalidRowExceptionEventArgs : ExceptionEventArgs
    {
        public InvalidRowExceptionEventArgs(string errorText, int rowHandle, object row) : base(errorText, null) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class InvalidValueExceptionEventArgs : ExceptionEventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value) : base(errorText, null) { Value = value; }
        public object Value { get; set; }
    }

    public class RowDeletedEventArgs : RowObjectEventArgs { public RowDeletedEventArgs(int rowHandle, object row) : base(rowHandle, row) { } }

    /// <summary>Where a dragged object would land.</summary>
    public class PositionInfo
    {
        public int Index { get; set; } = -1;
        public bool Valid { get; set; } = true;
    }

    public class DragObjectDropEventArgs : EventArgs
    {
        public DragObjectDropEventArgs(object dragObject, PositionInfo dropInfo) { DragObject = dragObject; DropInfo = dropInfo; }
        public object DragObject { get; }
        public PositionInfo DropInfo { get; }
    }
    public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);

    public class DragObjectOverEventArgs : EventArgs
    {
        public DragObjectOverEventArgs(object dragObject, PositionInfo dropInfo) { DragObject = dragObject; DropInfo = dropInfo; }
        public object DragObject { get; }
        public PositionInfo DropInfo { get; set; }
    }
    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) { Cache = cache; Bounds = bounds; Appearance = appearance; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache?.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }

    public class RowObjectCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, int rowHandle, object info, Rectangle bounds, AppearanceObject appearance) : base(cache, bounds, appearance) { RowHandle = rowHandle; Info = info; }
        public int RowHandle { get; }
        public object Info { get; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter condition kept as its text.</summary>
    public class CriteriaOperator
    {
        /// <summary>
        /// The criteria are kept only as text and parsed afresh by ViewFilter. DevExpress builds an
        /// operator tree from them.
        /// </summary>
        private readonly string _text;
        public CriteriaOperator(string text) { _text = text; }
        public override string ToString() => _text;
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo(string filterString, string displayText) { FilterString = filterString; DisplayText = displayText; }
        public string FilterString { get; } = "";
        public string DisplayText { get; } = "";
    }
}

namespace DevExpress.Xpf.Grid
{
    public class ShowingEditorEventArgs : CancelEventArgs
    {
        public GridColumn Column { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Packaging;
    using X = DocumentFormat.OpenXml.Spreadsheet;

    /// <summary>A one-sheet workbook of text cells (kept apart so only exporting needs the Open XML library).</summary>
    internal static class Workbook
    {
        public static void Write(string path, IEnumerable<IEnumerable<string>> rows)
        {
            using (var doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                var book = doc.AddWorkbookPart();
                book.Workbook = new X.Workbook();
                var sheet = book.AddNewPart<WorksheetPart>();
                var data = new X.SheetData();
                foreach (var row in rows)
                    data.Append(new X.Row(row.Select(v => new X.Cell { DataType = X.CellValues.InlineString, InlineString = new X.InlineString(new X.Text(v ?? "")) })));
                sheet.Worksheet = new X.Worksheet(data);
                book.Workbook.AppendChild(new X.Sheets(new X.Sheet { Id = book.GetIdOfPart(sheet), SheetId = 1, Name = "Sheet1" }));
            }
        }
    }
}
