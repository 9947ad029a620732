// Stand-in for the DevExpress suite (DevExpress.XtraGrid): a GridControl is one WinForms DataGridView
// that shows the rows of DataSource (lists, DataTables) in its main view's visible columns; the views
// give the row API the parts call and raise the focus, cell-value and click events they handle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize, ISearchControlClient
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;

        internal readonly GridTable Grid = new GridTable
        {
            Dock = DockStyle.Fill, VirtualMode = true, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            BackgroundColor = SystemColors.Window
        };
        private BaseView _mainView;
        private object _dataSource;

        public GridControl()
        {
            Size = new Size(400, 200);
            Controls.Add(Grid);
            ViewCollection = new ViewRepositoryCollection(this);
            Grid.CellValueNeeded += (s, e) => View?.OnCellValueNeeded(e);
            Grid.CellValuePushed += (s, e) => View?.OnCellValuePushed(e);
            Grid.CurrentCellChanged += (s, e) => View?.OnCurrentCellChanged();
            Grid.SelectionChanged += (s, e) => { if (!Grid.Rebinding) View?.OnGridSelectionChanged(); };
            Grid.Rebound += () => View?.ShowSelection();
            Grid.CellBeginEdit += (s, e) => View?.OnCellBeginEdit(e);
            Grid.CellEndEdit += (s, e) => View?.OnCellEndEdit(e);
            Grid.RowValidating += (s, e) => View?.OnRowValidating(e);
            Grid.ColumnHeaderMouseClick += (s, e) => View?.OnColumnHeaderClick(e);
            Grid.ColumnWidthChanged += (s, e) => View?.OnColumnWidthChanged(e);
            Grid.CellFormatting += (s, e) => (View as GridView)?.OnCellFormatting(e);
            Grid.CellMouseClick += (s, e) => { (View as GridView)?.OnCellClick(e); (View as DevExpress.XtraGrid.Views.Tile.TileView)?.OnCellClick(e); };
            Grid.CellContentClick += (s, e) => { if (e.RowIndex >= 0 && Grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn) (View as GridView)?.OnCellButtonClick(e); };
            Grid.CurrentCellDirtyStateChanged += (s, e) => { if (Grid.IsCurrentCellDirty && Grid.CurrentCell is DataGridViewCheckBoxCell) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            Grid.DataError += (s, e) => e.ThrowException = false;
            Grid.EditingControlShowing += (s, e) => { e.Control.KeyDown -= EditorKey; e.Control.KeyDown += EditorKey; e.Control.KeyUp -= EditorKeyUp; e.Control.KeyUp += EditorKeyUp; e.Control.KeyPress -= EditorKeyPress; e.Control.KeyPress += EditorKeyPress; };
            Grid.DoubleClick += (s, e) => _mainView?.RaiseDoubleClick(e);
            Grid.MouseDown += (s, e) => _mainView?.RaiseMouseDown(e);
            Grid.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) (View as GridView)?.OnContextMenu(e); };
            Grid.MouseMove += (s, e) => _mainView?.RaiseMouseMove(e);
            Grid.KeyPress += (s, e) => _mainView?.RaiseKeyPress(e);
            Grid.LostFocus += (s, e) => _mainView?.RaiseLostFocus();
        }

        private ColumnView View => _mainView as ColumnView;
        private void EditorKey(object sender, KeyEventArgs e) { RaiseEditorKeyDown(e); View?.EditItem?.RaiseKeyDown(View.ActiveEditor, e); }
        private void EditorKeyUp(object sender, KeyEventArgs e) => View?.EditItem?.RaiseKeyUp(View.ActiveEditor, e);
        private void EditorKeyPress(object sender, KeyPressEventArgs e) => View?.EditItem?.RaiseKeyPress(View.ActiveEditor, e);

        public object DataSource { get { return _dataSource; } set { _dataSource = value; _mainView?.OnDataSourceChanged(); } }
        public string DataMember { get; set; }
        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView?.Detach();
                _mainView = value;
                if (value == null) return;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                value.GridControl = this;
                value.Attach();
            }
        }
        /// <summary>
        /// Setting FocusedView replaces MainView in this stub, detaching the old view, while in
        /// DevExpress it only moves focus to another view of the grid and leaves MainView as it is.
        /// </summary>
        public BaseView FocusedView { get { return _mainView; } set { MainView = value; } }
        public ViewRepositoryCollection ViewCollection { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// This stub only stores the flag and shows no navigator, unlike DevExpress, where true
        /// shows the embedded data navigator under the grid.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        public event KeyEventHandler EditorKeyDown;
        internal void RaiseEditorKeyDown(KeyEventArgs e) => EditorKeyDown?.Invoke(this, e);

        public void RefreshDataSource() => _mainView?.RefreshData();
        public void ApplyFindFilter(string filter) => (_mainView as ColumnView)?.ApplyFindFilter(filter);
        public void ForceInitialize() => _mainView?.RefreshData();
        /// <summary>
        /// Empty in this stub, so nothing is suspended between BeginInit and EndInit, unlike
        /// DevExpress, which holds back updates until EndInit; EndInit here only refreshes the main
        /// view's data.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() => _mainView?.RefreshData();
    }

    /// <summary>The grid's DataGridView; the selection it clears when moved to another parent (a rebind) or disposed is not the view's.</summary>
    internal class GridTable : DataGridView
    {
        internal bool Rebinding;
        internal event Action Rebound;
        protected override void OnBindingContextChanged(EventArgs e)
        {
            Rebinding = true;
            try { base.OnBindingContextChanged(e); }
            finally { Rebinding = false; }
            Rebound?.Invoke();
        }
        protected override void Dispose(bool disposing)
        {
            Rebinding = true;
            base.Dispose(disposing);
        }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl _grid;
        internal ViewRepositoryCollection(GridControl grid) { _grid = grid; }
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
        protected override void InsertItem(int index, BaseView item) { base.InsertItem(index, item); if (item.GridControl == null) item.GridControl = _grid; }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (var n in nodes) Add(n); }
    }

    public class GridLevelTree : GridLevelNode { }

    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType type, string fieldName, string format) { SummaryType = type; FieldName = fieldName; DisplayFormat = format; }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string format) : base(type, fieldName, format) { }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType type, string fieldName, GridColumn showInGroupColumnFooter, string format) : base(type, fieldName, format) { ShowInGroupColumnFooter = showInGroupColumnFooter; }
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridGroupSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) Add(i); }
    }

    /// <summary>A panel holding one grid.</summary>
    public class GridSplitContainer : SplitContainer
    {
        private GridControl _grid;
        public GridControl Grid { get { return _grid; } set { _grid = value; if (value != null) { value.Dock = DockStyle.Fill; Panel1.Controls.Add(value); } } }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { CustomizationFormColumns }

    /// <summary>Texts of the grid's own captions; the active one can be replaced.</summary>
    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; } = new GridLocalizer();
        /// <summary>
        /// Gives the enum member's name in this stub, unlike the DevExpress localizer, which gives
        /// the caption text for the id.
        /// </summary>
        public virtual string GetLocalizedString(GridStringId id) => id.ToString();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    public class OptionsColumnEditForm { public string Caption { get; set; } }

    public class GridColumnSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) Add(i); }
    }

    /// <summary>One field of the view's rows.</summary>
    public class GridColumn : Component
    {
        private int _visibleIndex = -1;
        private bool _visible;
        private ColumnSortOrder _sortOrder;
        private int _width = 75;
        internal ColumnView ViewCore;

        public GridColumn() { SummaryItem = new GridColumnSummaryItem(); Summary.Add(SummaryItem); }

        public ColumnView View => ViewCore;
        public string Name { get; set; }
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int Width { get { return _width; } set { _width = value; ViewCore?.LayoutChanged(); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public int AbsoluteIndex { get; set; }
        public string ColumnEditName { get; set; }
        public int ColumnHandle => ViewCore?.Columns.IndexOf(this) ?? -1;
        public bool Visible
        {
            get { return _visible; }
            set { if (_visible == value) return; _visible = value; if (value && _visibleIndex < 0) _visibleIndex = ViewCore?.Columns.Count(c => c._visibleIndex >= 0) ?? 0; if (!value) _visibleIndex = -1; ViewCore?.LayoutChanged(); }
        }
        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set { _visibleIndex = value; _visible = value >= 0; ViewCore?.LayoutChanged(); }
        }
        /// <summary>A column that becomes sorted is sorted after those already sorted (unless its SortIndex was given).</summary>
        public ColumnSortOrder SortOrder
        {
            get { return _sortOrder; }
            set
            {
                if (value == ColumnSortOrder.None) SortIndex = -1;
                else if (SortIndex < 0) SortIndex = ViewCore?.Columns.Count(c => c != this && c.SortOrder != ColumnSortOrder.None) ?? 0;
                _sortOrder = value;
                ViewCore?.RefreshData();
            }
        }
        public int SortIndex { get; set; } = -1;
        public int GroupIndex { get; set; } = -1;
        public FixedStyle Fixed { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        /// <summary>
        /// Gives ColumnEdit as it is, so null when none is set, unlike DevExpress, which falls back
        /// to the default editor for the column's data type.
        /// </summary>
        public RepositoryItem RealColumnEdit => ColumnEdit;
        public UnboundColumnType UnboundType { get; set; }
        public bool ShowUnboundExpressionMenu { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public StringAlignment ImageAlignment { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public OptionsColumnEditForm OptionsEditForm { get; } = new OptionsColumnEditForm();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public GridColumnSummaryItem SummaryItem { get; }
        public Type ColumnType => ViewCore?.FieldType(FieldName) ?? typeof(object);
        public bool IsUnbound => UnboundType != UnboundColumnType.Bound;
        public override string ToString() => Caption.Length > 0 ? Caption : FieldName;
    }

    public class TileViewColumn : GridColumn { }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView _view;
        internal GridColumnCollection(ColumnView view) { _view = view; }
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); item.ViewCore = _view; _view.LayoutChanged(); }
        protected override void RemoveItem(int index) { this[index].ViewCore = null; base.RemoveItem(index); _view.LayoutChanged(); }
        protected override void ClearItems() { foreach (var c in this) c.ViewCore = null; base.ClearItems(); _view.LayoutChanged(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        private readonly ColumnView _view;
        internal GridColumnSortInfoCollection(ColumnView view) { _view = view; }
        public void AddRange(GridColumnSortInfo[] infos) { foreach (var i in infos) Add(i); }
        public void ClearAndAddRange(GridColumnSortInfo[] infos) { Clear(); AddRange(infos); }
        /// <summary>
        /// groupCount is ignored in this stub, so no column is grouped, unlike DevExpress, which
        /// groups by the first groupCount sort entries.
        /// </summary>
        public void ClearAndAddRange(GridColumnSortInfo[] infos, int groupCount) => ClearAndAddRange(infos);
        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            base.InsertItem(index, item);
            item.Column.SortIndex = index;
            item.Column.SortOrder = item.SortOrder;
        }
        protected override void ClearItems() { foreach (var c in _view.Columns) { c.SortIndex = -1; c.SortOrder = ColumnSortOrder.None; } base.ClearItems(); }
    }
}

namespace DevExpress.XtraGrid
{
}
