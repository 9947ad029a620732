// Stand-in for the DevExpress suite (DevExpress.XtraBars.Navigation, DevExpress.XtraEditors tiles):
// accordions and tile bars are plain containers of buttons; a click raises the element's or item's
// Click and the container's ElementClick/ItemClick, and a group's click toggles its Expanded state.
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

namespace DevExpress.XtraBars.Navigation
{
    public enum ElementStyle { Group, Item }
    public enum ExpandElementMode { Single, Multiple }
    public enum ScrollBarMode { Auto, Touch, TouchInertiaAnimated }
    public enum HeaderElementType { Text, Image, HeaderControl, ContextButtons }
    public enum HeaderElementAlignment { Right }
    public enum ImageLayoutMode { TopLeft }
    public enum TileBarItemSize { Wide }

    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class AccordionControlAppearances
    {
        public AppearanceObject AccordionControl { get; } = new AppearanceObject();
        public StateAppearances Group { get; } = new StateAppearances();
        public StateAppearances Item { get; } = new StateAppearances();
        public StateAppearances ItemWithContainer { get; } = new StateAppearances();
    }

    public class HeaderElementInfo
    {
        public HeaderElementInfo(HeaderElementType type) { Type = type; }
        public HeaderElementInfo(HeaderElementType type, HeaderElementAlignment alignment) : this(type) { Alignment = alignment; }
        public HeaderElementType Type { get; }
        public HeaderElementAlignment Alignment { get; }
    }

    public class HeaderElementInfoCollection : Collection<HeaderElementInfo>
    {
        public void AddRange(HeaderElementInfo[] items) { foreach (var i in items) Add(i); }
    }

    public class AccordionImageOptions
    {
        public Image Image { get; set; }
        public ImageLayoutMode ImageLayoutMode { get; set; }
    }

    public class AccordionControlElementCollection : Collection<AccordionControlElement>
    {
        private readonly Action _changed;
        internal AccordionControlElementCollection(Action changed) { _changed = changed; }
        public void AddRange(AccordionControlElement[] elements) { foreach (var e in elements) base.InsertItem(Count, e); _changed(); }
        protected override void InsertItem(int index, AccordionControlElement item) { base.InsertItem(index, item); _changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _changed(); }
        protected override void ClearItems() { base.ClearItems(); _changed(); }
    }

    public class AccordionControlElement : Component
    {
        private bool _expanded, _visible = true, _enabled = true;
        private string _text = "";
        internal AccordionControl Owner;

        public AccordionControlElement() { Elements = new AccordionControlElementCollection(Changed); }
        public string Name { get; set; }
        public string Text { get { return _text; } set { _text = value ?? ""; Changed(); } }
        public object Tag { get; set; }
        public ElementStyle Style { get; set; }
        public bool Expanded { get { return _expanded; } set { if (_expanded == value) return; _expanded = value; Changed(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Changed(); } }
        public AccordionControlElementCollection Elements { get; }
        public AccordionContentContainer ContentContainer { get; set; }
        public HeaderElementInfoCollection HeaderTemplate { get; } = new HeaderElementInfoCollection();
        public AccordionImageOptions ImageOptions { get; } = new AccordionImageOptions();
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public StateAppearances Appearance { get; } = new StateAppearances();
        public event EventHandler Click;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
        private void Changed() => Owner?.Rebuild();
        internal IEnumerable<AccordionControlElement> Tree() => new[] { this }.Concat(Elements.SelectMany(e => e.Tree()));
    }

    public class AccordionContentContainer : XtraScrollableControl { }

    public class ElementClickEventArgs : EventArgs
    {
        public ElementClickEventArgs(AccordionControlElement element, MouseButtons button) { Element = element; MouseButton = button; }
        public AccordionControlElement Element { get; }
        public MouseButtons MouseButton { get; }
        public bool Handled { get; set; }
    }
    public delegate void ElementClickEventHandler(object sender, ElementClickEventArgs e);

    public class ExpandStateChangedEventArgs : EventArgs
    {
        public ExpandStateChangedEventArgs(AccordionControlElement element) { Element = element; }
        public AccordionControlElement Element { get; }
    }
    public delegate void ExpandStateChangedEventHandler(object sender, ExpandStateChangedEventArgs e);

    /// <summary>A column of element buttons; expanded elements show their children or content container below them.</summary>
    public class AccordionControl : Panel, ISupportInitialize
    {
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so changes made between them rebuild the
        /// buttons at once. Only BeginUpdate and EndUpdate defer the rebuild. The DevExpress
        /// control holds off its updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        private int _lock;
        public AccordionControl() { AutoScroll = true; Elements = new AccordionControlElementCollection(Rebuild); }
        public AccordionControlElementCollection Elements { get; }
        public ExpandElementMode ExpandElementMode { get; set; } = ExpandElementMode.Multiple;
        public ScrollBarMode ScrollBarMode { get; set; }
        public AccordionControlAppearances Appearance { get; } = new AccordionControlAppearances();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public IStyleController StyleController { get; set; }
        public AccordionControlElement SelectedElement { get; set; }
        public event ElementClickEventHandler ElementClick;
        public event ExpandStateChangedEventHandler ExpandStateChanged;

        public IEnumerable<AccordionControlElement> GetElements() => Elements.SelectMany(e => e.Tree());
        public void BeginUpdate() => _lock++;
        public void EndUpdate() { if (--_lock <= 0) { _lock = 0; Rebuild(); } }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Rebuild(); }

        internal void Rebuild()
        {
            if (_lock > 0) return;
            SuspendLayout();
            var keep = Controls.Cast<Control>().Where(c => c is AccordionContentContainer).ToList();
            Controls.Clear();
            foreach (var c in keep) { c.Visible = false; Controls.Add(c); }
            int y = 0;
            foreach (var e in Elements) y = Place(e, y, 0);
            ResumeLayout();
        }

        /// <summary>
        /// Each visible element is drawn as a flat button 28 pixels high, and its children are
        /// indented 12 pixels deeper. HeaderTemplate, ScrollBarMode, LookAndFeel, StyleController
        /// and the hovered, pressed and disabled appearances are stored but never used here.
        /// DevExpress paints all of these itself.
        /// </summary>
        private int Place(AccordionControlElement e, int y, int indent)
        {
            e.Owner = this;
            if (!e.Visible) return y;
            var b = new Button
            {
                Text = e.Text, Tag = e, Enabled = e.Enabled, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft, Image = e.Image, ImageAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText, Location = new Point(indent, y), Width = Math.Max(10, ClientSize.Width - indent), Height = 28, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top
            };
            b.FlatAppearance.BorderSize = 0;
            var app = e.Style == ElementStyle.Group ? Appearance.Group.Normal : Appearance.Item.Normal;
            if (app.Options.UseBackColor) b.BackColor = app.BackColor;
            if (app.Options.UseForeColor) b.ForeColor = app.ForeColor;
            if (e.Appearance.Normal.Options.UseBackColor) b.BackColor = e.Appearance.Normal.BackColor;
            if (e.Appearance.Normal.Options.UseForeColor) b.ForeColor = e.Appearance.Normal.ForeColor;
            if (e.Appearance.Normal.Options.UseFont) b.Font = e.Appearance.Normal.Font;
            b.Click += (s, m) => OnElementClick((AccordionControlElement)((Control)s).Tag, MouseButtons.Left);
            Controls.Add(b);
            y += b.Height;
            if (!e.Expanded) return y;
            if (e.ContentContainer != null)
            {
                var c = e.ContentContainer;
                if (c.Parent != this) Controls.Add(c);
                c.Location = new Point(indent, y);
                c.Width = Math.Max(10, ClientSize.Width - indent);
                c.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                c.Visible = true;
                y += c.Height;
            }
            foreach (var child in e.Elements) y = Place(child, y, indent + 12);
            return y;
        }

        private void OnElementClick(AccordionControlElement e, MouseButtons button)
        {
            var args = new ElementClickEventArgs(e, button);
            ElementClick?.Invoke(this, args);
            if (args.Handled) return;
            e.RaiseClick();
            if (e.Style == ElementStyle.Item && e.ContentContainer == null) { SelectedElement = e; return; }
            bool expand = !e.Expanded;
            BeginUpdate();
            if (expand && ExpandElementMode == ExpandElementMode.Single)
                foreach (var sibling in (Elements.Contains(e) ? Elements : GetElements().First(p => p.Elements.Contains(e)).Elements)) sibling.Expanded = false;
            e.Expanded = expand;
            EndUpdate();
            ExpandStateChanged?.Invoke(this, new ExpandStateChangedEventArgs(e));
        }
    }

    public class TileBarDropDownOptions
    {
        public Color BeakColor { get; set; }
    }

    public class TileBarGroup : TileGroup
    {
        public new TileBarItemCollection Items { get; } = new TileBarItemCollection();
        internal override IEnumerable<TileItem> AllItems => Items;
    }

    /// <summary>
    /// This collection raises no change callback. Items added to a group that is already in Groups
    /// appear only at the next Rebuild. A rebuild comes from handle creation, a change to Groups,
    /// or a Visible, Enabled or Text change of an item the bar already owns.
    /// </summary>
    public class TileBarItemCollection : Collection<TileItem>
    {
    }

    public class TileBarItem : TileItem
    {
        public TileBarItemSize ItemSize { get; set; }
        public TileBarDropDownOptions DropDownOptions { get; } = new TileBarDropDownOptions();
    }

    public class TileBarGroupCollection : Collection<TileBarGroup>
    {
        private readonly Action _changed;
        internal TileBarGroupCollection(Action changed) { _changed = changed; }
        protected override void InsertItem(int index, TileBarGroup item) { base.InsertItem(index, item); _changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _changed(); }
        protected override void ClearItems() { base.ClearItems(); _changed(); }
    }

    /// <summary>A row of item buttons; a click raises the item's ItemClick and the bar's ItemClick.</summary>
    public class TileBar : FlowLayoutPanel
    {
        public TileBar() { Groups = new TileBarGroupCollection(Rebuild); WrapContents = false; AutoScroll = true; }
        public TileBarGroupCollection Groups { get; }
        public bool AllowDrag { get; set; }
        public bool AllowSelectedItem { get; set; }
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
        public TileBarDropDownOptions DropDownOptions { get; } = new TileBarDropDownOptions();
        /// <summary>
        /// IndentBetweenItems, ItemPadding, ItemBackgroundImageAlignment, ShowGroupText, AllowDrag
        /// and ScrollMode are only stored. This stub's layout ignores them, unlike the DevExpress
        /// TileBar.
        /// </summary>
        public int IndentBetweenItems { get; set; }
        public TileItemContentAlignment ItemBackgroundImageAlignment { get; set; }
        public Padding ItemPadding { get; set; }
        public int MaxId { get; set; }
        public TileControlScrollMode ScrollMode { get; set; }
        public bool ShowGroupText { get; set; }
        public int WideTileWidth { get; set; } = 150;
        public int ItemSize { get; set; } = 40;
        public TileItem SelectedItem { get; set; }
        public event TileItemClickEventHandler ItemClick;

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Rebuild(); }

        public void Rebuild()
        {
            SuspendLayout();
            Controls.Clear();
            foreach (var g in Groups)
                foreach (var item in g.Items)
                {
                    item.Owner = this;
                    if (!item.Visible) continue;
                    // A wide TileBarItem gets WideTileWidth and any other item gets twice
                    // ItemSize. With the default ItemSize of 40, a normal item is 80 wide. Its
                    // height is the larger of 40 and the bar height minus 8. Only the first
                    // element's text is shown, and the other TileItemElements are not drawn.
                    var b = new Button { Text = item.Text, Tag = item, Enabled = item.Enabled, Width = (item as TileBarItem)?.ItemSize == TileBarItemSize.Wide ? WideTileWidth : ItemSize * 2, Height = Math.Max(ItemSize, Height - 8), FlatStyle = FlatStyle.Flat };
                    if (item.AppearanceItem.Normal.Options.UseBackColor) b.BackColor = item.AppearanceItem.Normal.BackColor;
                    else if (AppearanceItem.Normal.Options.UseBackColor) b.BackColor = AppearanceItem.Normal.BackColor;
                    if (AppearanceItem.Normal.Options.UseForeColor) b.ForeColor = AppearanceItem.Normal.ForeColor;
                    if (AppearanceItem.Normal.Options.UseFont) b.Font = AppearanceItem.Normal.Font;
                    b.Click += (s, e) => PerformClick((TileItem)((Control)s).Tag);
                    Controls.Add(b);
                }
            ResumeLayout();
        }

        public void PerformClick(TileItem item)
        {
            var e = new TileItemEventArgs(item);
            // SelectedItem is only stored. No button is highlighted, unlike DevExpress, which
            // marks the selected tile.
            if (AllowSelectedItem) SelectedItem = item;
            item.RaiseItemClick(e);
            ItemClick?.Invoke(this, e);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum TileItemContentAlignment { TopLeft, TopCenter, TopRight, MiddleCenter }
    public enum TileControlScrollMode { ScrollButtons }

    public class TileItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
    }

    public class TileItemElement
    {
        public string Text { get; set; } = "";
        public TileItemContentAlignment TextAlignment { get; set; }
        public Point TextLocation { get; set; }
        public TileItemAppearances Appearance { get; } = new TileItemAppearances();
        public int Width { get; set; }
        public int Height { get; set; }
        public bool StretchHorizontal { get; set; }
        public bool StretchVertical { get; set; }
        public int AnchorIndent { get; set; }
        public int AnchorElementIndex { get; set; } = -1;
        public AnchorAlignment AnchorAlignment { get; set; }
    }

    public class TileItemElementCollection : Collection<TileItemElement>
    {
    }

    public interface ITileItem
    {
        bool Enabled { get; set; }
        bool Visible { get; set; }
    }

    public class TileItem : Component, ITileItem
    {
        public TileItem() { }
        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        private bool _visible = true, _enabled = true;
        internal DevExpress.XtraBars.Navigation.TileBar Owner;
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Changed(); } }
        public TileItemElementCollection Elements { get; } = new TileItemElementCollection();
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
        /// <summary>
        /// Text reads and writes only the first element. Setting it creates that element when the
        /// item has none.
        /// </summary>
        public string Text { get { return Elements.Count > 0 ? Elements[0].Text : ""; } set { Element0().Text = value; Changed(); } }
        /// <summary>A shown bar rebuilds its buttons, so they follow the item.</summary>
        private void Changed() { if (Owner != null && Owner.IsHandleCreated) Owner.Rebuild(); }
        /// <summary>
        /// The body is empty, and TileItem here has no ItemClick event. Only the bar's ItemClick
        /// reaches handlers, whereas DevExpress also raises the item's own ItemClick.
        /// </summary>
        internal void RaiseItemClick(TileItemEventArgs e) { }
        private TileItemElement Element0() { if (Elements.Count == 0) Elements.Add(new TileItemElement()); return Elements[0]; }
    }

    public class TileGroup : Component
    {
        public string Name { get; set; }
        public TileBarItemCollectionBase Items { get; } = new TileBarItemCollectionBase();
        internal virtual IEnumerable<TileItem> AllItems => Items;
    }

    public class TileBarItemCollectionBase : Collection<TileItem>
    {
    }

    public class TileItemEventArgs : EventArgs
    {
        public TileItemEventArgs(TileItem item) { Item = item; }
        public TileItem Item { get; }
    }
    public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);
}
