// Stand-in for the DevExpress suite (XtraCharts, XtraGauges, XtraNavBar, XtraTreeList, bar
// localization): charts and gauges are inert and keep what is set on them; the nav bar is a column of
// group captions and link buttons raising LinkClicked; the tree list is a WinForms TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum FillMode { Gradient }
    public enum RectangleGradientMode { BottomRightToTopLeft }
    public enum ScaleType { Numerical }

    public class FillOptionsBase { }
    public class RectangleGradientFillOptions : FillOptionsBase { public RectangleGradientMode GradientMode { get; set; } }
    public class FillStyle { public FillMode FillMode { get; set; } public FillOptionsBase Options { get; set; } }
    public class SeriesViewBase : ISupportInitialize { public void BeginInit() { } public void EndInit() { } }
    public class SideBySideBarSeriesView : SeriesViewBase { public FillStyle FillStyle { get; } = new FillStyle(); }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, params object[] values) { Argument = argument; Values = values; }
        public object Argument { get; set; }
        public object[] Values { get; set; }
    }

    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        public void AddRange(SeriesPoint[] points) { foreach (var p in points) Add(p); }
    }

    public class DataMemberCollection : Collection<string>
    {
        public void AddRange(string[] members) { Clear(); foreach (var m in members) Add(m); }
    }

    public class Series : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public Series() { }
        public string Name { get; set; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public SeriesViewBase View { get; set; }
        public string ArgumentDataMember { get; set; }
        public DataMemberCollection ValueDataMembers { get; } = new DataMemberCollection();
        public ScaleType ValueScaleType { get; set; }
    }

    public class SeriesCollection : Collection<Series>
    {
        public void AddRange(Series[] series) { foreach (var s in series) Add(s); }
    }

    public class AxisBase { public string VisibleInPanesSerializable { get; set; } }
    public class Diagram : ISupportInitialize { public void BeginInit() { } public void EndInit() { } }
    public class XYDiagram : Diagram { public AxisBase AxisX { get; } = new AxisBase(); public AxisBase AxisY { get; } = new AxisBase(); }
    public class Legend { public string Name { get; set; } }
    public class BorderOptions { public Color Color { get; set; } }

    /// <summary>An inert chart: keeps its series, data source and diagram, and draws only its frame.</summary>
    public class ChartControl : Control, ISupportInitialize
    {
        /// <summary>
        /// ChartControl paints nothing of its own in this stub. Series, points, DataSource and
        /// Diagram are stored but never plotted, unlike DevExpress, which renders the chart.
        /// </summary>
        public ChartControl() { Size = new Size(300, 200); }
        public SeriesCollection Series { get; } = new SeriesCollection();
        public Series[] SeriesSerializable { get { return Series.ToArray(); } set { Series.Clear(); Series.AddRange(value); } }
        public object DataSource { get; set; }
        public Diagram Diagram { get; set; }
        public Legend Legend { get; } = new Legend();
        public BorderOptions BorderOptions { get; } = new BorderOptions();
        public string AppearanceNameSerializable { get; set; }
        /// <summary>
        /// The setter throws away the value it is given. The getter returns the ordinary WinForms
        /// binding collection.
        /// </summary>
        public new ControlBindingsCollection DataBindings { get { return base.DataBindings; } set { } }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGauges.Core.Base
{
    public struct PointF2D
    {
        public PointF2D(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }
}

namespace DevExpress.XtraGauges.Core.Drawing
{
    public class BrushObject { }
    public class SolidBrushObject : BrushObject
    {
        public SolidBrushObject(string color) { Color = color; }
        public string Color { get; set; }
    }
    public class TextShapeAppearance { public Font Font { get; set; } public BrushObject TextBrush { get; set; } }
    public class BaseShapeAppearance { public BrushObject BorderBrush { get; set; } public BrushObject ContentBrush { get; set; } }
}

namespace DevExpress.XtraGauges.Core.Model
{
    public enum LabelOrientation { LeftToRight }
    public enum TickmarkShapeType { Circular_Style28_1, Circular_Style28_2 }

    public class MajorTickmark
    {
        public string FormatString { get; set; }
        public float ShapeOffset { get; set; }
        public TickmarkShapeType ShapeType { get; set; }
        public LabelOrientation TextOrientation { get; set; }
    }

    public class MinorTickmark
    {
        public float ShapeOffset { get; set; }
        public TickmarkShapeType ShapeType { get; set; }
    }
}

namespace DevExpress.XtraGauges.Win.Base
{
    using DevExpress.XtraGauges.Core.Base;
    using DevExpress.XtraGauges.Core.Drawing;

    public class GaugeComponent : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public int ZOrder { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelComponent : GaugeComponent
    {
        public string Text { get; set; }
        public PointF2D Position { get; set; }
        public SizeF Size { get; set; }
        public TextShapeAppearance AppearanceText { get; } = new TextShapeAppearance();
    }

    public class ImageIndicatorComponent : GaugeComponent
    {
        public Image Image { get; set; }
        public PointF2D Position { get; set; }
    }
}

namespace DevExpress.XtraGauges.Win.Gauges.Circular
{
    using DevExpress.XtraGauges.Core.Base;
    using DevExpress.XtraGauges.Core.Drawing;
    using DevExpress.XtraGauges.Core.Model;
    using DevExpress.XtraGauges.Win.Base;

    public class ArcScaleComponent : GaugeComponent
    {
        public BaseShapeAppearance AppearanceMajorTickmark { get; } = new BaseShapeAppearance();
        public BaseShapeAppearance AppearanceMinorTickmark { get; } = new BaseShapeAppearance();
        public TextShapeAppearance AppearanceTickmarkText { get; } = new TextShapeAppearance();
        public PointF2D Center { get; set; }
        public float StartAngle { get; set; }
        public float EndAngle { get; set; }
        public int MajorTickCount { get; set; }
        public int MinorTickCount { get; set; }
        public MajorTickmark MajorTickmark { get; } = new MajorTickmark();
        public MinorTickmark MinorTickmark { get; } = new MinorTickmark();
        public float MaxValue { get; set; }
        public float Value { get; set; }
    }

    public class ArcScaleRangeBarComponent : GaugeComponent
    {
        public ArcScaleComponent ArcScale { get; set; }
        public bool RoundedCaps { get; set; }
        public bool ShowBackground { get; set; }
        public float StartOffset { get; set; }
    }

    public class GaugeElementCollection<T> : Collection<T>
    {
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
    }

    /// <summary>An inert circular gauge holding its scales, range bars and labels.</summary>
    public class CircularGauge : GaugeComponent
    {
        /// <summary>
        /// CircularGauge here is a component rather than a control, and it draws nothing. Bounds
        /// and the scale, range bar and label collections are only stored.
        /// </summary>
        public Rectangle Bounds { get; set; }
        public GaugeElementCollection<ArcScaleComponent> Scales { get; } = new GaugeElementCollection<ArcScaleComponent>();
        public GaugeElementCollection<ArcScaleRangeBarComponent> RangeBars { get; } = new GaugeElementCollection<ArcScaleRangeBarComponent>();
        public GaugeElementCollection<LabelComponent> Labels { get; } = new GaugeElementCollection<LabelComponent>();
    }
}

namespace DevExpress.XtraNavBar
{
    public enum LinkSelectionModeType { None, OneInGroup }
    public enum NavBarDragDrop { None }
    public enum NavBarGroupStyle { SmallIconsText }
    public enum NavBarImage { Small }
    public enum NavBarViewKind { ExplorerBar }
    public enum SkinExplorerBarViewScrollStyle { ScrollButtons }

    public class NavBarAppearances
    {
        public AppearanceObject Background { get; } = new AppearanceObject();
        public AppearanceObject GroupBackground { get; } = new AppearanceObject();
        public AppearanceObject GroupHeader { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderActive { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderPressed { get; } = new AppearanceObject();
        public AppearanceObject Item { get; } = new AppearanceObject();
        public AppearanceObject ItemActive { get; } = new AppearanceObject();
        public AppearanceObject ItemDisabled { get; } = new AppearanceObject();
        public AppearanceObject ItemHotTracked { get; } = new AppearanceObject();
        public AppearanceObject ItemPressed { get; } = new AppearanceObject();
    }

    public class OptionsNavPane { public int ExpandedWidth { get; set; } }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; item.Links.Add(this); }
        public NavBarItem Item { get; }
        public NavBarGroup Group { get; internal set; }
        public string Caption => Item.Caption;
    }

    public class NavBarItemLinkCollection : Collection<NavBarItemLink>
    {
        private readonly Action _changed;
        internal NavBarItemLinkCollection(Action changed) { _changed = changed; }
        public void AddRange(NavBarItemLink[] links) { foreach (var l in links) Add(l); }
        protected override void InsertItem(int index, NavBarItemLink item) { base.InsertItem(index, item); _changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _changed?.Invoke(); }
    }

    public class NavElement : Component
    {
        private string _caption = "";
        private bool _visible = true;
        internal NavBarControl Owner;
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        public string Caption { get { return _caption; } set { _caption = value ?? ""; Owner?.Rebuild(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Owner?.Rebuild(); } }
        public Image SmallImage { get; set; }
        public Image LargeImage { get; set; }
        public int SmallImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
    }

    public class NavBarItem : NavElement
    {
        public NavBarItem() { Links = new NavBarItemLinkCollection(null); }
        public NavBarItemLinkCollection Links { get; }
        public bool Enabled { get; set; } = true;
    }

    public class NavBarGroup : NavElement
    {
        private bool _expanded;
        public NavBarGroup() { ItemLinks = new NavBarItemLinkCollection(() => { foreach (var l in ItemLinks) l.Group = this; Owner?.Rebuild(); }); }
        public NavBarItemLinkCollection ItemLinks { get; }
        public bool Expanded { get { return _expanded; } set { _expanded = value; Owner?.Rebuild(); } }
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarImage GroupCaptionUseImage { get; set; }
        public int SelectedLinkIndex { get; set; } = -1;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceBackground { get; } = new AppearanceObject();
    }

    public class NavElementCollection<T> : Collection<T> where T : NavElement
    {
        private readonly NavBarControl _owner;
        internal NavElementCollection(NavBarControl owner) { _owner = owner; }
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); item.Owner = _owner; _owner.Rebuild(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _owner.Rebuild(); }
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarHitInfo
    {
        public NavBarGroup Group { get; internal set; }
        public NavBarItemLink Link { get; internal set; }
        public bool InGroupCaption => Group != null && Link == null;
        /// <summary>
        /// InGroupButton is the same test as InGroupCaption in this stub. DevExpress reports
        /// InGroupButton only over the group's expand button, not the whole caption.
        /// </summary>
        public bool InGroupButton => InGroupCaption;
    }

    /// <summary>Group captions with their link buttons below; a caption click toggles the group, a link click raises LinkClicked.</summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        private NavBarItemLink _selected;
        private int _lock;
        private readonly Dictionary<Control, object> _hits = new Dictionary<Control, object>();

        public NavBarControl() { AutoScroll = true; Groups = new NavElementCollection<NavBarGroup>(this); Items = new NavElementCollection<NavBarItem>(this); }
        public NavElementCollection<NavBarGroup> Groups { get; }
        public NavElementCollection<NavBarItem> Items { get; }
        public NavBarGroup ActiveGroup { get; set; }
        public NavBarItemLink SelectedLink { get { return _selected; } set { _selected = value; Rebuild(); } }
        public NavBarAppearances Appearance { get; } = new NavBarAppearances();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        public LinkSelectionModeType LinkSelectionMode { get; set; }
        public NavBarDragDrop DragDropFlags { get; set; }
        public int ExplorerBarGroupInterval { get; set; }
        public int ExplorerBarGroupOuterIndent { get; set; }
        public bool ExplorerBarStretchLastGroup { get; set; }
        public Cursor HotTrackedGroupCursor { get; set; }
        public NavBarViewKind PaintStyleKind { get; set; }
        public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }
        public object View { get; set; }
        public event NavBarLinkEventHandler LinkClicked;

        public void BeginInit() => _lock++;
        public void EndInit() { if (--_lock <= 0) { _lock = 0; Rebuild(); } }
        /// <summary>
        /// Each call returns a new object holding no layout data. GetGroupInfo gives only the
        /// group, with no bounds, unlike the DevExpress view info.
        /// </summary>
        public ViewInfo.ExplorerBarNavBarViewInfo GetViewInfo() => new ViewInfo.ExplorerBarNavBarViewInfo(this);

        public NavBarHitInfo CalcHitInfo(Point p)
        {
            var info = new NavBarHitInfo();
            Control c = GetChildAtPoint(p);
            object hit;
            if (c != null && _hits.TryGetValue(c, out hit)) { if (hit is NavBarGroup g) info.Group = g; else if (hit is NavBarItemLink l) { info.Link = l; info.Group = l.Group; } }
            return info;
        }

        /// <summary>
        /// The buttons are rebuilt from scratch on each change. Group captions are bold buttons,
        /// and links under an expanded group are indented 12 pixels. The selected link is filled
        /// with SystemColors.Highlight. Appearance, PaintStyleKind, group styles, LargeImage and
        /// image indexes are ignored, so the look differs from the DevExpress explorer bar.
        /// </summary>
        internal void Rebuild()
        {
            if (_lock > 0) return;
            SuspendLayout();
            Controls.Clear();
            _hits.Clear();
            int y = 0;
            foreach (NavBarGroup g in Groups)
            {
                if (!g.Visible) continue;
                y = Add(new Button { Text = g.Caption, FlatStyle = FlatStyle.Flat, Font = new Font(Font, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft }, g, y, 0);
                if (!g.Expanded) continue;
                foreach (NavBarItemLink l in g.ItemLinks)
                    if (l.Item.Visible) y = Add(new Button { Text = l.Caption, FlatStyle = FlatStyle.Flat, Enabled = l.Item.Enabled, Image = l.Item.SmallImage, TextImageRelation = TextImageRelation.ImageBeforeText, TextAlign = ContentAlignment.MiddleLeft, BackColor = l == _selected ? SystemColors.Highlight : BackColor }, l, y, 12);
            }
            ResumeLayout();
        }

        private int Add(Button b, object target, int y, int indent)
        {
            b.FlatAppearance.BorderSize = 0;
            b.Location = new Point(indent, y);
            b.Size = new Size(Math.Max(10, ClientSize.Width - indent), 26);
            b.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            b.Click += (s, e) => OnClicked(target);
            _hits[b] = target;
            Controls.Add(b);
            return y + b.Height;
        }

        private void OnClicked(object target)
        {
            // A caption click only sets ActiveGroup and flips Expanded. No event is raised for it
            // in this stub.
            if (target is NavBarGroup g) { ActiveGroup = g; g.Expanded = !g.Expanded; return; }
            var link = (NavBarItemLink)target;
            var e = new NavBarLinkEventArgs(link);
            // Setting SelectedLink rebuilds every button. The clicked button has therefore already
            // left Controls when the LinkClicked handlers run.
            if (LinkSelectionMode != LinkSelectionModeType.None) SelectedLink = link;
            LinkClicked?.Invoke(this, e);
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class NavGroupInfoArgs
    {
        internal NavGroupInfoArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }

    public class ExplorerBarNavBarViewInfo
    {
        private readonly NavBarControl _control;
        internal ExplorerBarNavBarViewInfo(NavBarControl control) { _control = control; }
        public NavGroupInfoArgs GetGroupInfo(NavBarGroup group) => new NavGroupInfoArgs(group);
    }

    public class ExplorerBarViewInfoRegistrator
    {
        public ExplorerBarViewInfoRegistrator() { }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int MinWidth { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
    }
}

namespace DevExpress.XtraTreeList
{
    using DevExpress.XtraTreeList.Columns;

    public class TreeListAppearances { public AppearanceObject Lines { get; } = new AppearanceObject(); }
    /// <summary>
    /// Editable, like the ShowRoot and ShowIndentAsRowStyle options, is only stored. The TreeView
    /// under it never reads them.
    /// </summary>
    public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; }
    public class TreeListOptionsView { public bool ShowIndentAsRowStyle { get; set; } public bool ShowRoot { get; set; } = true; }

    /// <summary>Nodes appended by value arrays, shown in a WinForms TreeView (the first visible column's value as text).</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        private readonly List<TreeNode> _byId = new List<TreeNode>();
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListAppearances AppearancePrint { get; } = new TreeListAppearances();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUnboundLoad() => BeginUpdate();
        public void EndUnboundLoad() => EndUpdate();

        /// <summary>
        /// Node text joins every value with spaces, whatever the Columns are, and the result is a
        /// plain TreeNode rather than a DevExpress TreeListNode. Parent ids are positions in the
        /// order of appending. The first node is id 0, and a later call with parent 0 makes a child
        /// of it. An id that is negative or not yet used, such as -1, puts the node at the root.
        /// </summary>
        public TreeNode AppendNode(object nodeData, int parentNodeId)
        {
            var values = nodeData as object[] ?? new[] { nodeData };
            var node = new TreeNode(string.Join(" ", values.Select(v => Convert.ToString(v)))) { Tag = nodeData };
            (parentNodeId >= 0 && parentNodeId < _byId.Count ? _byId[parentNodeId].Nodes : Nodes).Add(node);
            _byId.Add(node);
            return node;
        }
    }
}

namespace DevExpress.XtraBars.Localization
{
    public enum BarString { SkinGalleryText }

    /// <summary>Texts of the bars' own captions; the active one can be replaced.</summary>
    public class BarLocalizer
    {
        public static BarLocalizer Active { get; set; } = new BarLocalizer();
        /// <summary>
        /// The default here returns the enum member's name, such as "SkinGalleryText". The
        /// DevExpress localizer returns display text instead.
        /// </summary>
        public virtual string GetLocalizedString(BarString id) => id.ToString();
    }
}
