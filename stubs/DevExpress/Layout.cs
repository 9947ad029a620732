// Stand-in for the DevExpress suite (DevExpress.XtraLayout): a layout control places each item's
// control in the item's rectangle (nested groups offset by their caption and borders, table groups
// by their column and row definitions) and draws group captions and item texts.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutMode { Regular, Table }
    public enum LayoutVisibility { Always, Never, OnlyInRuntime }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{

    public class LayoutAppearanceCollection
    {
        public AppearanceObject Control { get; } = new AppearanceObject();
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutOptionsView
    {
        public bool ShareLookAndFeelWithChildren { get; set; } = true;
    }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; } = 5;
    }

    public class LayoutControl : Panel, IStyleController, ISupportInitialize
    {
        private LayoutControlGroup _root;
        private int _lock;

        public LayoutControl() { Root = new LayoutControlGroup { Name = "Root", TextVisible = false, GroupBordersVisible = false }; DoubleBuffered = true; }

        public LayoutControlGroup Root
        {
            get { return _root; }
            set { _root = value; if (value != null) value.Owner = this; Arrange(); }
        }
        public bool AllowCustomization { get; set; } = true;
        public LayoutAppearanceCollection Appearance { get; } = new LayoutAppearanceCollection();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public LayoutOptionsView OptionsView { get; } = new LayoutOptionsView();
        AppearanceObject IStyleController.Appearance => Appearance.Control;

        public void BeginUpdate() => _lock++;
        public void EndUpdate() { if (--_lock <= 0) { _lock = 0; Arrange(); } }
        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); Arrange(); }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); Arrange(); }

        /// <summary>Places every item's control.</summary>
        internal void Arrange()
        {
            if (_lock > 0 || _root == null) return;
            var size = _root.Size.IsEmpty ? ClientSize : _root.Size;
            ArrangeGroup(_root, new Rectangle(Point.Empty, size));
            Invalidate();
        }

        private void ArrangeGroup(LayoutControlGroup g, Rectangle bounds)
        {
            g.Bounds = bounds;
            bool caption = g.TextVisible && g.GroupBordersVisible;
            // Borders and caption take fixed amounts here: 4 pixels on each side, plus 17 more at
            // the top when the caption shows. For example, a 200×100 group gets content at 4,21
            // sized 192×75. In the real control these amounts depend on the look and feel and the
            // group's padding.
            Rectangle content = g.GroupBordersVisible ? new Rectangle(bounds.X + 4, bounds.Y + (caption ? 21 : 4), bounds.Width - 8, bounds.Height - (caption ? 25 : 8)) : bounds;
            foreach (BaseLayoutItem item in g.Items)
            {
                // In regular mode each item goes exactly at its own Location and Size inside the
                // content area. The real control works out item bounds itself, so that items fill
                // the group.
                Rectangle r = g.LayoutMode == LayoutMode.Table ? g.CellBounds(item, content) : new Rectangle(content.X + item.Location.X, content.Y + item.Location.Y, item.Size.Width, item.Size.Height);
                bool visible = item.Visibility == LayoutVisibility.Always || item.Visibility == LayoutVisibility.OnlyInRuntime;
                if (item is LayoutControlGroup sub) ArrangeGroup(sub, r);
                else if (item is LayoutControlItem ci)
                {
                    ci.Bounds = r;
                    if (ci.Control == null) continue;
                    // The caption width comes only from TextSize as it was set. An item whose
                    // TextSize is left empty gets no room for its text, whereas the real layout
                    // control measures item texts itself by default.
                    int text = ci.TextVisible ? ci.TextSize.Width + g.OptionsItemText.TextToControlDistance : 0;
                    if (ci.Control.Parent != this) Controls.Add(ci.Control);
                    ci.Control.Visible = visible;
                    ci.Control.Bounds = new Rectangle(r.X + 2 + text, r.Y + 2, Math.Max(1, r.Width - 4 - text), Math.Max(1, r.Height - 4));
                }
                else item.Bounds = r;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintGroup(e.Graphics, _root);
        }

        private void PaintGroup(Graphics gr, LayoutControlGroup g)
        {
            if (g == null) return;
            if (g.GroupBordersVisible)
            {
                gr.DrawRectangle(SystemPens.ControlDark, new Rectangle(g.Bounds.X + 1, g.Bounds.Y + 1, g.Bounds.Width - 3, g.Bounds.Height - 3));
                if (g.TextVisible) TextRenderer.DrawText(gr, g.Text, Font, new Point(g.Bounds.X + 6, g.Bounds.Y + 4), ForeColor);
            }
            foreach (BaseLayoutItem item in g.Items)
            {
                if (item is LayoutControlGroup sub) PaintGroup(gr, sub);
                else if (item is LayoutControlItem ci && ci.TextVisible && ci.Visibility != LayoutVisibility.Never)
                    TextRenderer.DrawText(gr, ci.Text, Font, new Rectangle(ci.Bounds.X + 2, ci.Bounds.Y + 2, ci.TextSize.Width, ci.Bounds.Height - 4), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                else if (item is SimpleLabelItem li)
                    TextRenderer.DrawText(gr, li.Text, Font, li.Bounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private string _text = "";
        private Point _location;
        private Size _size;
        private bool _textVisible = true;
        private LayoutVisibility _visibility;

        internal LayoutControl Owner;
        internal Rectangle Bounds { get; set; }
        public LayoutControlGroup Parent { get; internal set; }
        public string Name { get; set; }
        public string Text { get { return _text; } set { _text = value ?? ""; Changed(); } }
        public string CustomizationFormText { get; set; }
        public Point Location { get { return _location; } set { _location = value; Changed(); } }
        public Size Size { get { return _size; } set { _size = value; Changed(); } }
        public bool TextVisible { get { return _textVisible; } set { _textVisible = value; Changed(); } }
        public Size TextSize { get; set; }
        public LayoutVisibility Visibility { get { return _visibility; } set { _visibility = value; Changed(); } }
        public bool AllowHotTrack { get; set; } = true;
        /// <summary>
        /// Padding is only stored and plays no part in arranging here. In the real layout control,
        /// an item's padding shrinks the area its control gets.
        /// </summary>
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();
        public LayoutControl LayoutControl => Owner ?? Parent?.LayoutControl;

        internal void Changed() => LayoutControl?.Arrange();
    }

    public class OptionsTableLayoutItem
    {
        public int ColumnIndex { get; set; }
        public int RowIndex { get; set; }
        public int ColumnSpan { get; set; } = 1;
        public int RowSpan { get; set; } = 1;
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control _control;
        public LayoutControlItem() { }
        public Control Control { get { return _control; } set { _control = value; Changed(); } }
    }

    public class EmptySpaceItem : BaseLayoutItem { public EmptySpaceItem() { TextVisible = false; } }
    public class SimpleLabelItem : BaseLayoutItem { }

    public class ColumnDefinition
    {
        public ColumnDefinition() { }
        public double Width { get; set; }
        public SizeType SizeType { get; set; }
    }

    public class RowDefinition
    {
        public RowDefinition() { }
        public double Height { get; set; }
        public SizeType SizeType { get; set; }
    }

    public class DefinitionCollection<T> : Collection<T>
    {
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
    }

    public class OptionsTableLayoutGroup
    {
        public DefinitionCollection<ColumnDefinition> ColumnDefinitions { get; } = new DefinitionCollection<ColumnDefinition>();
        public DefinitionCollection<RowDefinition> RowDefinitions { get; } = new DefinitionCollection<RowDefinition>();

        internal static int[] Sizes(IList<double> values, IList<SizeType> types, int total)
        {
            // Every type other than Percent, AutoSize included, counts as a fixed size in pixels
            // taken from the value. The real table layout sizes AutoSize rows and columns to their
            // content instead.
            double fixedSum = values.Where((v, i) => types[i] != SizeType.Percent).Sum();
            double percentSum = values.Where((v, i) => types[i] == SizeType.Percent).Sum();
            double rest = Math.Max(0, total - fixedSum);
            return values.Select((v, i) => (int)(types[i] == SizeType.Percent ? (percentSum > 0 ? rest * v / percentSum : 0) : v)).ToArray();
        }
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutControlGroup _group;
        internal LayoutGroupItemCollection(LayoutControlGroup group) { _group = group; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BaseLayoutItem item) { base.InsertItem(index, item); item.Parent = _group; _group.Changed(); }
        protected override void RemoveItem(int index) { this[index].Parent = null; base.RemoveItem(index); _group.Changed(); }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup() { Items = new LayoutGroupItemCollection(this); }
        public LayoutGroupItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public LayoutMode LayoutMode { get; set; }
        public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public DevExpress.XtraLayout.Utils.Padding CaptionImagePadding { get; set; }
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();

        internal Rectangle CellBounds(BaseLayoutItem item, Rectangle content)
        {
            var cols = OptionsTableLayoutGroup.ColumnDefinitions; var rows = OptionsTableLayoutGroup.RowDefinitions;
            int[] w = OptionsTableLayoutGroup.Sizes(cols.Select(c => c.Width).ToList(), cols.Select(c => c.SizeType).ToList(), content.Width);
            int[] h = OptionsTableLayoutGroup.Sizes(rows.Select(r => r.Height).ToList(), rows.Select(r => r.SizeType).ToList(), content.Height);
            var t = item.OptionsTableLayoutItem;
            int x = content.X + w.Take(t.ColumnIndex).Sum(), y = content.Y + h.Take(t.RowIndex).Sum();
            int width = w.Skip(t.ColumnIndex).Take(Math.Max(1, t.ColumnSpan)).Sum(), height = h.Skip(t.RowIndex).Take(Math.Max(1, t.RowSpan)).Sum();
            return new Rectangle(x, y, w.Length == 0 ? content.Width : width, h.Length == 0 ? content.Height : height);
        }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>What editors can take their appearance from (a style controller or a layout control).</summary>
    public interface IStyleController
    {
        AppearanceObject Appearance { get; }
    }
}
