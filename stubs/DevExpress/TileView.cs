// Stand-in for the DevExpress suite (DevExpress.XtraGrid.Views.Tile): a tile view shows its rows like
// the grid view (one row per tile); a click on a row raises ItemClick, and a right click offers the
// context buttons (after ContextButtonCustomize) and raises ContextButtonClick for the chosen one.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Tile
{

    public class TileViewAppearances
    {
        public AppearanceObject ItemNormal { get; } = new AppearanceObject();
    }

    public class TileViewOptionsTiles
    {
        public Size ItemSize { get; set; } = new Size(248, 120);
        public Padding ItemPadding { get; set; }
        public Padding Padding { get; set; }
        public int IndentBetweenItems { get; set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public Orientation Orientation { get; set; }
        public VertAlignment VerticalContentAlignment { get; set; }
        public bool HighlightFocusedTileOnGridLoad { get; set; }
    }

    public class TileViewColumnSet
    {
        public GridColumn EnabledColumn { get; set; }
    }

    public class TileViewItemElement : TileItemElement
    {
        public GridColumn Column { get; set; }
    }

    public class TileViewItemElementCollection : Collection<TileViewItemElement>
    {
    }

    public class TileViewItem
    {
        internal TileViewItem(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public class TileViewItemClickEventArgs : EventArgs
    {
        public TileViewItemClickEventArgs(TileViewItem item) { Item = item; }
        public TileViewItem Item { get; }
    }
    public delegate void TileViewItemClickEventHandler(object sender, TileViewItemClickEventArgs e);

    public class TileViewContextButtonCustomizeEventArgs : EventArgs
    {
        public TileViewContextButtonCustomizeEventArgs(ContextItem item, int rowHandle) { Item = item; RowHandle = rowHandle; }
        public ContextItem Item { get; }
        public int RowHandle { get; }
    }
    public delegate void TileViewContextButtonCustomizeEventHandler(object sender, TileViewContextButtonCustomizeEventArgs e);

    public class TileViewHitInfo
    {
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public bool InItem => RowHandle >= 0;
        public Point HitPoint { get; internal set; }
    }

    public class TileView : ColumnView
    {
        public TileViewAppearances Appearance { get; } = new TileViewAppearances();
        public TileViewOptionsTiles OptionsTiles { get; } = new TileViewOptionsTiles();
        public TileViewColumnSet ColumnSet { get; } = new TileViewColumnSet();
        public TileViewItemElementCollection TileTemplate { get; } = new TileViewItemElementCollection();
        public ContextItemCollection ContextButtons { get; } = new ContextItemCollection();
        public ContextButtonOptions ContextButtonOptions { get; } = new ContextButtonOptions();
        public event TileViewItemClickEventHandler ItemClick;
        public event ContextItemClickEventHandler ContextButtonClick;
        public event TileViewContextButtonCustomizeEventHandler ContextButtonCustomize;

        public TileViewHitInfo CalcHitInfo(Point p)
        {
            var info = new TileViewHitInfo { HitPoint = p };
            if (IsShown) { var h = GridControl.Grid.HitTest(p.X, p.Y); if (h.Type == DataGridViewHitTestType.Cell) info.RowHandle = h.RowIndex; }
            return info;
        }

        internal void OnCellClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // A right click shows the context buttons as a popup menu at the cursor in this stub,
            // whereas DevExpress draws them over the tile while the pointer hovers it.
            if (e.Button == MouseButtons.Right) { ShowContextButtons(e.RowIndex); return; }
            FocusedRowHandle = e.RowIndex;
            if (e.Clicks == 1) ItemClick?.Invoke(this, new TileViewItemClickEventArgs(new TileViewItem(e.RowIndex)));
        }

        private void ShowContextButtons(int rowHandle)
        {
            var menu = new ContextMenuStrip();
            foreach (ContextItem item in ContextButtons)
            {
                ContextButtonCustomize?.Invoke(this, new TileViewContextButtonCustomizeEventArgs(item, rowHandle));
                if (item.Visibility == ContextItemVisibility.Hidden) continue;
                var mi = new ToolStripMenuItem((item as ContextButton)?.Caption ?? item.ToolTip ?? item.Name, item.Glyph) { Enabled = item.Enabled };
                ContextItem chosen = item;
                // The bounds are always Rectangle.Empty here, whereas DevExpress reports the
                // bounds of the clicked button.
                mi.Click += (s, e) => ContextButtonClick?.Invoke(this, new ContextItemClickEventArgs(chosen, new TileViewItem(rowHandle), Rectangle.Empty));
                menu.Items.Add(mi);
            }
            if (menu.Items.Count > 0) menu.Show(Cursor.Position);
        }
    }
}
