// Stand-in for the DevExpress suite (DevExpress.Utils, .Data, .LookAndFeel): appearance and option
// objects are plain property bags; look-and-feel, localizers, tooltips and behaviours are no-ops.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Lacks the Default member that DevExpress's DefaultBoolean has.
    /// </summary>
    public enum DefaultBoolean { True, False }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { EllipsisCharacter }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum AnchorAlignment { Top, Right, Bottom }
    public enum ContextItemAlignment { CenterNear, CenterFar }
    public enum ContextItemVisibility { Auto, Visible, Hidden }
    public enum ToolTipAnchor { Default }

    /// <summary>Which of an appearance's values are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    /// <summary>Colours, font and text layout of one visual element.</summary>
    public class AppearanceObject
    {
        private Font _font;
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get { return _font ?? Control.DefaultFont; } set { _font = value; } }
        public Image Image { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public StringFormat GetStringFormat()
        {
            var f = new StringFormat();
            // TextOptions.Trimming is not applied in this stub, whereas DevExpress also carries
            // the trimming mode into the StringFormat it returns.
            f.Alignment = Align(TextOptions.HAlignment);
            f.LineAlignment = TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near : TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (TextOptions.WordWrap == WordWrap.NoWrap) f.FormatFlags |= StringFormatFlags.NoWrap;
            return f;
        }

        internal static StringAlignment Align(HorzAlignment h) =>
            h == HorzAlignment.Center ? StringAlignment.Center : h == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    /// <summary>How a value is turned into text.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable f)
                return FormatString.Contains("{") ? string.Format(FormatString, value) : f.ToString(FormatString, null);
            return value.ToString();
        }
    }

    /// <summary>A key combination shown beside a menu item.</summary>
    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
        public bool Handled { get; set; }
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) =>
            e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public object Object { get; set; }
        public string Text { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
    }

    public enum ToolTipType { SuperTip }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Shows the text that <see cref="GetActiveObjectInfo"/> handlers give for the pointed object, through a WinForms tooltip.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip _tip = new ToolTip();
        public ToolTipController(IContainer container) { container?.Add(this); }
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public void AddClientControl(Control control)
        {
            control.MouseMove += (s, e) =>
            {
                var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
                GetActiveObjectInfo?.Invoke(this, args);
                // A SuperTip turns into plain text here, its non-empty title and contents joined
                // by line breaks, whereas DevExpress draws it as a formatted tooltip.
                string text = args.Info?.Text ?? args.Info?.SuperTip?.ToString();
                if (_tip.GetToolTip(control) != (text ?? "")) _tip.SetToolTip(control, text);
            };
        }
    }

    public class ToolTipTitleItem { public string Text { get; set; } }
    public class ToolTipItem { public string Text { get; set; } }

    public class SuperToolTipSetupArgs
    {
        public ToolTipTitleItem Title { get; } = new ToolTipTitleItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
    }

    public class SuperToolTip
    {
        private readonly List<string> _items = new List<string>();
        public void Setup(SuperToolTipSetupArgs args) { _items.Clear(); _items.Add(args.Title.Text); _items.Add(args.Contents.Text); }
        public override string ToString() => string.Join(Environment.NewLine, _items.FindAll(s => !string.IsNullOrEmpty(s)));
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    /// <summary>
    /// Holds only three of DevExpress's summary kinds; Min, Max, Count and Average are missing
    /// here.
    /// </summary>
    public enum SummaryItemType { Sum, Custom, None }
    public enum UnboundColumnType { Bound, Decimal, DateTime, String }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Data.Utils
{
    public interface IEasingFunction { double Ease(double normalizedTime); }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, Style3D, Office2003, Skin }

    /// <summary>Skin and style choice; kept but not drawn.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "";
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public Color SkinMaskColor { get; set; }
        public Color SkinMaskColor2 { get; set; }
        public void SetSkinStyle(string skinName) { SkinName = skinName; Style = LookAndFeelStyle.Skin; }
    }
}

namespace DevExpress.Utils
{
    /// <summary>Drawing helpers over a Graphics.</summary>
    public class GraphicsCache : IDisposable
    {
        public Graphics Graphics { get; }
        public void FillRectangle(Brush brush, Rectangle r) => Graphics.FillRectangle(brush, r);
        public void DrawString(string s, Font font, Brush brush, Rectangle r, StringFormat format) => Graphics.DrawString(s, font, brush, r, format);
        /// <summary>
        /// Dispose does nothing in this stub, whereas DevExpress's GraphicsCache releases the pens,
        /// brushes and fonts it has cached.
        /// </summary>
        public void Dispose() { }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>A menu entry raising Click when chosen.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public event EventHandler Click;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);

        internal virtual ToolStripItem ToToolStrip()
        {
            var item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible };
            item.Click += (s, e) => RaiseClick();
            return item;
        }
    }

    public class DXMenuItemCollection : List<DXMenuItem> { }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        internal override ToolStripItem ToToolStrip()
        {
            var item = (ToolStripMenuItem)base.ToToolStrip();
            // BeginGroup is ignored inside submenus here and only honoured at the top level in
            // DXPopupMenu.Show, whereas DevExpress puts a separator before such an item at any
            // level.
            foreach (DXMenuItem i in Items) item.DropDownItems.Add(i.ToToolStrip());
            return item;
        }
    }

    public class DXPopupMenu : DXSubMenuItem
    {
        public void Show(Control control, Point p)
        {
            var strip = new ContextMenuStrip();
            foreach (DXMenuItem i in Items) { if (i.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator()); strip.Items.Add(i.ToToolStrip()); }
            strip.Show(control, p);
        }
    }
}
