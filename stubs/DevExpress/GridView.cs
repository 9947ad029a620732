// Stand-in for the DevExpress suite (DevExpress.XtraGrid.Views.Grid and .Tile): the grid view's
// options and appearances are plain bags; its row-style, click and cell-editor events are raised from
// the DataGridView; custom-draw events never fire.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Menu;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Imitates the DevExpress grid view. The option and appearance classes are plain property
    /// bags. GridView turns the hit tests, cell formatting, clicks and context-menu requests of the
    /// GridControl's DataGridView into DevExpress-style hit info and into RowStyle, RowCellStyle,
    /// RowClick, CustomRowCellEdit and PopupMenuShowing events. CustomDrawColumnHeader,
    /// CustomDrawFooterCell and CustomDrawGroupRow are declared but no member of GridView invokes
    /// them, so handlers never run, whereas DevExpress raises them while painting.
    /// </summary>
    public enum DrawFocusRectStyle { None, CellFocus }
    public enum EditFormModifiedAction { Save, Nothing, AcceptChangesAndCloseForm, ClearModification, IgnoreChangesAndMoveToNextRow, KeepChanges, Post, RaiseInvalidValueException, RequireRowValidation }
    public enum GridEditingMode { Inplace, EditForm, EditFormInplace, Inline }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum GroupFooterShowMode { Hidden, VisibleAlways }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GridMenuType { Column, Row }

    /// <summary>The appearances of a grid view's parts.</summary>
    public class GridViewAppearances
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Lines { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
    }

    public class GridViewOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }
        public bool RowAutoHeight { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowSplitItem { get; set; } = true;
        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ExpandAllDetails { get; set; }
        public bool ExpandAllGroups { get; set; } = true;
        public bool PrintDetails { get; set; }
        public bool PrintFooter { get; set; } = true;
        public bool PrintGroupFooter { get; set; } = true;
        public bool PrintHorzLines { get; set; } = true;
        public bool PrintVertLines { get; set; } = true;
    }

    public class GridOptionsEditForm
    {
        public EditFormModifiedAction ActionOnModifiedRowChange { get; set; }
        public int EditFormColumnCount { get; set; } = 3;
    }

    /// <summary>The table view of a grid.</summary>
    public class GridView : ColumnView
    {
        public GridView() { }

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewAppearances AppearancePrint { get; } = new GridViewAppearances();
        public GridViewOptionsView OptionsView { get; } = new GridViewOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();
        public int RowHeight { get; set; } = -1;
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int GroupRowHeight { get; set; } = -1;
        public int FooterPanelHeight { get; set; } = -1;
        public int HorzScrollStep { get; set; }
        public Padding UserCellPadding { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public string GroupFormat { get; set; } = "{0}: [#image]{1} {2}";
        public Rectangle CustomizationFormBounds { get; set; }
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();

        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowClickEventHandler RowClick;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public GridHitInfo CalcHitInfo(Point p)
        {
            var info = new GridHitInfo { HitPoint = p };
            if (!IsShown) return info;
            DataGridView g = GridControl.Grid;
            DataGridView.HitTestInfo h = g.HitTest(p.X, p.Y);
            if (h.ColumnIndex >= 0) info.Column = (GridColumn)g.Columns[h.ColumnIndex].Tag;
            switch (h.Type)
            {
                case DataGridViewHitTestType.Cell: info.RowHandle = h.RowIndex; info.HitTest = GridHitTest.RowCell; break;
                case DataGridViewHitTestType.RowHeader: info.RowHandle = h.RowIndex; info.HitTest = GridHitTest.RowIndicator; break;
                case DataGridViewHitTestType.ColumnHeader: info.HitTest = GridHitTest.Column; break;
                // Every area other than a cell, a row indicator or a column header is reported as
                // EmptyRow here. DevExpress tells apart many more areas, such as the footer, the
                // group panel and the scroll bars.
                default: info.HitTest = GridHitTest.EmptyRow; break;
            }
            return info;
        }
        public GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));

        public BaseViewInfo GetViewInfo()
        {
            var info = new GridViewInfo();
            if (IsShown)
            {
                DataGridView g = GridControl.Grid;
                info.ViewRects.Bounds = g.ClientRectangle;
                info.ViewRects.ColumnPanelWidth = g.DisplayRectangle.Width - (g.RowHeadersVisible ? g.RowHeadersWidth : 0);
                info.ViewRects.ColumnTotalWidth = g.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
                info.ViewRects.Rows = g.DisplayRectangle;
            }
            return info;
        }

        internal override RepositoryItem CellItem(int rowHandle, GridColumn column)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit, GetRowCellValue(rowHandle, column));
            CustomRowCellEdit?.Invoke(this, e);
            return e.RepositoryItem;
        }

        internal void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= RowCount) return;
            var column = (GridColumn)GridControl.Grid.Columns[e.ColumnIndex].Tag;
            var app = new AppearanceObject();
            Take(app, Appearance.Row);
            if (OptionsView.EnableAppearanceEvenRow && e.RowIndex % 2 == 0) Take(app, Appearance.EvenRow);
            if (OptionsView.EnableAppearanceOddRow && e.RowIndex % 2 == 1) Take(app, Appearance.OddRow);
            Take(app, column.AppearanceCell);
            // RowStyle is raised once for every formatted cell, with the same row raised again for
            // each of its columns. DevExpress raises it once per painted row.
            RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, app));
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, column, GetRowCellValue(e.RowIndex, column), app));
            if (app.BackColor != Color.Empty) e.CellStyle.BackColor = app.BackColor;
            if (app.ForeColor != Color.Empty) e.CellStyle.ForeColor = app.ForeColor;
            if (app.Options.UseFont) e.CellStyle.Font = app.Font;
            if (column.AppearanceCell.Options.UseTextOptions && column.AppearanceCell.TextOptions.HAlignment != HorzAlignment.Default)
                e.CellStyle.Alignment = column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
            if (column.AppearanceCell.Options.UseTextOptions && column.AppearanceCell.TextOptions.WordWrap == WordWrap.Wrap) e.CellStyle.WrapMode = DataGridViewTriState.True;
            // Of the focus and selection appearances, only SelectedRow is carried over, into the
            // DataGridView's selection colours. FocusedRow and FocusedCell are not applied, though
            // DevExpress paints the focused row and cell with them.
            Take(app = new AppearanceObject(), Appearance.SelectedRow);
            if (app.BackColor != Color.Empty) e.CellStyle.SelectionBackColor = app.BackColor;
            if (app.ForeColor != Color.Empty) e.CellStyle.SelectionForeColor = app.ForeColor;
        }

        private static void Take(AppearanceObject to, AppearanceObject from)
        {
            if (from.Options.UseBackColor || (from.BackColor != Color.Empty && !from.Options.UseForeColor)) to.BackColor = from.BackColor;
            if (from.Options.UseForeColor) to.ForeColor = from.ForeColor;
            if (from.Options.UseFont) { to.Font = from.Font; to.Options.UseFont = true; }
        }

        internal void OnCellClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var args = new RowClickEventArgs(new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta), e.RowIndex);
            RowClick?.Invoke(this, args);
            // No RowCellClick event is raised for a click on a cell, unlike DevExpress's GridView,
            // which raises it alongside RowClick.
            if (e.ColumnIndex >= 0)
                {}
        }

        /// <summary>A click on a button cell: the cell's repository item raises its Click and ButtonClick.</summary>
        internal void OnCellButtonClick(DataGridViewCellEventArgs e)
        {
            var column = (GridColumn)GridControl.Grid.Columns[e.ColumnIndex].Tag;
            FocusedRowHandle = e.RowIndex;
            FocusedColumn = column;
            if (CellItem(e.RowIndex, column) is RepositoryItemButtonEdit item)
            {
                var editor = (ButtonEdit)item.CreateEditor();
                editor.EditValue = GetRowCellValue(e.RowIndex, column);
                item.RaiseClick(editor);
                // ButtonClick always reports the item's first button here. DevExpress reports the
                // button that was actually pressed.
                if (item.Buttons.Count > 0) item.RaiseButtonClick(editor, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(item.Buttons[0]));
            }
        }

        internal void OnContextMenu(MouseEventArgs e)
        {
            GridHitInfo hit = CalcHitInfo(e.Location);
            var args = new PopupMenuShowingEventArgs(hit, new GridViewMenu(this), hit.InColumn ? GridMenuType.Column : GridMenuType.Row, e.Location);
            PopupMenuShowing?.Invoke(this, args);
            // GridViewMenu's constructor adds no items, so a menu appears only when a handler adds
            // some. DevExpress fills its column menu with standard sort, group and column commands
            // before raising PopupMenuShowing.
            if (args.Allow && args.Menu != null && args.Menu.Items.Count > 0) args.Menu.Show(GridControl, e.Location);
        }
    }

    // ---- event arguments ----
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; CellValue = cellValue; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowClickEventArgs : DXMouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowCellClickEventArgs : RowClickEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column) : base(e, rowHandle) { Column = column; }
        public GridColumn Column { get; }
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item, object cellValue) { RowHandle = rowHandle; Column = column; RepositoryItem = item; CellValue = cellValue; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
        public object CellValue { get; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : CustomDrawEventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, GridColumn column, Rectangle bounds, AppearanceObject appearance) : base(cache, bounds, appearance) { Column = column; }
        public GridColumn Column { get; }
        public HeaderObjectInfoArgs Info { get; } = new HeaderObjectInfoArgs();
        public ObjectPainter Painter { get; } = new ObjectPainter();
    }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    /// <summary>Draws an element's default look (custom-draw events do not fire here, so nothing is drawn).</summary>
    public class ObjectPainter
    {
        public void DrawObject(object info) { }
    }

    public class HeaderObjectInfoArgs
    {
        public bool AllowColoring { get; set; }
        public System.Collections.Generic.List<object> InnerElements { get; } = new System.Collections.Generic.List<object>();
    }

    public class FooterCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public FooterCellCustomDrawEventArgs(GraphicsCache cache, int rowHandle, GridColumn column, Rectangle bounds, AppearanceObject appearance) : base(cache, bounds, appearance) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }
    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridHitInfo hitInfo, GridViewMenu menu, GridMenuType menuType, Point point) { HitInfo = hitInfo; Menu = menu; MenuType = menuType; Point = point; }
        public GridHitInfo HitInfo { get; }
        public GridViewMenu Menu { get; set; }
        public GridMenuType MenuType { get; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Column, RowCell, RowIndicator, Row, EmptyRow }

    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public Point HitPoint { get; internal set; }
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public bool InRow => HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.Row;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InColumn => HitTest == GridHitTest.Column;
    }

    public class BaseViewInfo { }

    public class GridViewRects
    {
        public Rectangle Bounds { get; set; }
        public Rectangle Rows { get; set; }
        public int ColumnPanelWidth { get; set; }
        public int ColumnTotalWidth { get; set; }
    }

    public class GridViewInfo : BaseViewInfo
    {
        public GridViewRects ViewRects { get; } = new GridViewRects();
    }

    /// <summary>What a group row would show (this grid shows no group rows).</summary>
    public class GridGroupRowInfo
    {
        public string GroupText { get; set; }
        public string GroupValueText { get; set; }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    using DevExpress.Utils.Menu;
    /// <summary>The context menu a grid view offers; handlers add items before it shows.</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(DevExpress.XtraGrid.Views.Grid.GridView view) { View = view; }
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; }
    }

}
