// Stand-in for the DevExpress suite (animations, tabs, error provider, flyouts, behaviours, context
// buttons, wait panels): tabs are WinForms tabs and the error provider a WinForms ErrorProvider;
// transitions, behaviours and wait animations are no-ops that keep what is set on them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Utils;
using DevExpress.LookAndFeel;

namespace DevExpress.Data.Utils
{
    /// <summary>Eases by overshooting slightly before settling.</summary>
    public class BackEase : IEasingFunction
    {
        public double Amplitude { get; set; } = 1;
        public double Ease(double t) => t * t * t - t * Amplitude * Math.Sin(t * Math.PI);
    }
}

namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType { Default, Ring, Line, Bar }
    public enum PushEffectOptions { FromLeft, FromRight, FromTop, FromBottom }

    public interface ITransition { Control Control { get; set; } }
    public interface ITransitionAnimator { TransitionParameters Parameters { get; } }

    public class TransitionParameters { public int FrameCount { get; set; } public int FrameInterval { get; set; } }
    public class BaseTransition : ITransitionAnimator
    {
        protected TransitionParameters ParametersCore = new TransitionParameters();
        public TransitionParameters Parameters => ParametersCore;
    }
    public class SlideFadeTransitionParameters : TransitionParameters { public PushEffectOptions EffectOptions { get; set; } }
    public class SlideFadeTransition : BaseTransition
    {
        public SlideFadeTransition() { ParametersCore = new SlideFadeTransitionParameters(); }
        public new SlideFadeTransitionParameters Parameters => (SlideFadeTransitionParameters)ParametersCore;
    }
    public class PushTransition : BaseTransition
    {
        public PushTransition() { ParametersCore = new SlideFadeTransitionParameters(); }
        public new SlideFadeTransitionParameters Parameters => (SlideFadeTransitionParameters)ParametersCore;
    }
    public class DissolveTransition : BaseTransition { }
    public class FadeTransition : BaseTransition { }
    public class ShapeTransition : BaseTransition { }
    public class ClockTransition : BaseTransition { }
    public class CoverTransition : BaseTransition { }
    public class CombTransition : BaseTransition { }

    public class Transition : ITransition
    {
        public Control Control { get; set; }
        public ITransitionAnimator TransitionType { get; set; }
        public bool ShowWaitingIndicator { get; set; }
        public WaitingAnimatorType WaitingAnimatorType { get; set; }
        public DefaultBoolean LineWaitingIndicatorProperties { get; set; }
    }

    public class TransitionCollection : Collection<Transition>
    {
        public Transition this[Control control] => this.FirstOrDefault(t => t.Control == control);
    }

    public class CustomTransitionEventArgs : EventArgs
    {
        public Rectangle[] Regions { get; set; }
        public IEasingFunction EasingFunction { get; set; }
    }
    public delegate void CustomTransitionEventHandler(ITransition transition, CustomTransitionEventArgs e);

    /// <summary>Keeps the transitions; a transition shows its control's new state at once.</summary>
    public class TransitionManager : Component
    {
        public TransitionManager() { }
        public TransitionManager(IContainer container) { container?.Add(this); }
        public TransitionCollection Transitions { get; } = new TransitionCollection();
        public int FrameCount { get; set; }
        public int FrameInterval { get; set; }
        public bool ShowWaitingIndicator { get; set; }
        public bool IsTransition { get; private set; }
        public event CustomTransitionEventHandler CustomTransition;
        public event EventHandler BeforeTransitionStarts;
        public event EventHandler AfterTransitionEnds;
        public void StartTransition(Control control) { IsTransition = true; BeforeTransitionStarts?.Invoke(this, EventArgs.Empty); }
        public void EndTransition() { if (!IsTransition) return; IsTransition = false; AfterTransitionEnds?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.Utils.Behaviors
{
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager() { }
        public BehaviorManager(IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
        public void Attach<T>(Control control, Action<T> settings) { }
        public void Detach<T>(Control control) { }
    }
}

namespace DevExpress.Utils.Win
{
    public enum PopupToolWindowAnchor { Manual, Left, Top, Right, Bottom, Center, TopLeft, TopRight, BottomLeft, BottomRight }
}

namespace DevExpress.Utils
{
    public class FlyoutPanelOptions
    {
        public DevExpress.Utils.Win.PopupToolWindowAnchor AnchorType { get; set; }
        public bool CloseOnOuterClick { get; set; } = true;
        public Point Location { get; set; }
        public int HorzIndent { get; set; }
        public int VertIndent { get; set; }
    }

    public class FlyoutPanelBeakPanelOptions
    {
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
    }

    /// <summary>A panel shown over its owner control on ShowPopup and hidden on HidePopup.</summary>
    public class FlyoutPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public FlyoutPanel() { Visible = false; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FlyoutPanelOptions Options { get; } = new FlyoutPanelOptions();
        public FlyoutPanelBeakPanelOptions OptionsBeakPanel { get; } = new FlyoutPanelBeakPanelOptions();
        public FlyoutPanelButtonOptions OptionsButtonPanel { get; } = new FlyoutPanelButtonOptions();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public Control OwnerControl { get; set; }
        public bool IsPopupOpen { get; private set; }
        public event EventHandler Shown;
        public event EventHandler Hidden;

        public void ShowPopup() => ShowPopup(false);
        public void ShowPopup(bool immediate)
        {
            Control owner = OwnerControl ?? Parent;
            if (owner != null && Parent != owner) owner.Controls.Add(this);
            if (owner != null && Options.AnchorType == DevExpress.Utils.Win.PopupToolWindowAnchor.TopRight) Location = new Point(owner.ClientSize.Width - Width, 0);
            else if (owner != null && Options.AnchorType == DevExpress.Utils.Win.PopupToolWindowAnchor.Manual) Location = Options.Location;
            Visible = true; BringToFront(); IsPopupOpen = true;
            Shown?.Invoke(this, EventArgs.Empty);
        }
        public void HidePopup() => HidePopup(false);
        public void HidePopup(bool immediate) { Visible = false; IsPopupOpen = false; Hidden?.Invoke(this, EventArgs.Empty); }
    }

    public class FlyoutPanelButtonOptions { public bool ShowButtonPanel { get; set; } }

    public class FlyoutPanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FlyoutPanel FlyoutPanel { get; set; }
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
    }

    public class ContextButtonOptions
    {
        public float NormalStateOpacity { get; set; } = 1;
        public float DisabledStateOpacity { get; set; } = 1;
        public float HoverStateOpacity { get; set; } = 1;
        public AppearanceObject TopPanelColor { get; } = new AppearanceObject();
        public Padding TopPanelPadding { get; set; }
        public bool AllowGlyphSkinning { get; set; }
        public AnimationType AnimationType { get; set; }
    }

    public enum AnimationType { Default, None, OpacityAnimation, OutAnimation }

    public class ContextItem
    {
        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public ContextItemAlignment Alignment { get; set; }
        public ContextItemVisibility Visibility { get; set; }
        public string ToolTip { get; set; }
        public Image Glyph { get; set; }
        public Image HoverGlyph { get; set; }
        public bool Enabled { get; set; } = true;
        public ContextItemImageOptions ImageOptionsCollection { get; } = new ContextItemImageOptions();
    }

    public class ContextItemImageOptions { public Image Image { get; set; } }

    public class ContextButton : ContextItem
    {
        public string Caption { get; set; }
        public AppearanceObject AppearanceNormal { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHover { get; } = new AppearanceObject();
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class ContextItemCollection : Collection<ContextItem>
    {
        public ContextItem this[string name] => this.FirstOrDefault(i => i.Name == name);
        public void AddRange(ContextItem[] items) { foreach (var i in items) Add(i); }
    }

    public class ContextItemClickEventArgs : EventArgs
    {
        public ContextItemClickEventArgs(ContextItem item, object dataItem, Rectangle bounds) { Item = item; DataItem = dataItem; ItemBounds = bounds; }
        public ContextItem Item { get; }
        public object DataItem { get; }
        public Rectangle ItemBounds { get; }
    }
    public delegate void ContextItemClickEventHandler(object sender, ContextItemClickEventArgs e);
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public XtraTabPage() { }
        public XtraTabPage(string text) : base(text) { }
        public AppearanceTabPage Appearance { get; } = new AppearanceTabPage();
        public bool PageVisible { get; set; } = true;
        public bool PageEnabled { get; set; } = true;
        public string Tooltip { get; set; }
        public Image Image { get; set; }
    }

    public class AppearanceTabPage
    {
        public DevExpress.Utils.AppearanceObject Header { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject HeaderActive { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject PageClient { get; } = new DevExpress.Utils.AppearanceObject();
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly TabControl.TabPageCollection _pages;
        internal XtraTabPageCollection(TabControl.TabPageCollection pages) { _pages = pages; }
        public int Count => _pages.Count;
        public XtraTabPage this[int index] => (XtraTabPage)_pages[index];
        public void Add(XtraTabPage page) => _pages.Add(page);
        public XtraTabPage Add(string text) { var p = new XtraTabPage(text); _pages.Add(p); return p; }
        public void AddRange(XtraTabPage[] pages) => _pages.AddRange(pages);
        public void Remove(XtraTabPage page) => _pages.Remove(page);
        public void Insert(int index, XtraTabPage page) => _pages.Insert(index, page);
        public bool Contains(XtraTabPage page) => _pages.Contains(page);
        public int IndexOf(XtraTabPage page) => _pages.IndexOf(page);
        public void Clear() => _pages.Clear();
        public IEnumerator<XtraTabPage> GetEnumerator() => _pages.Cast<XtraTabPage>().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private XtraTabPage _prev;
        public XtraTabControl() { TabPages = new XtraTabPageCollection(base.TabPages); }
        public new XtraTabPageCollection TabPages { get; }
        public XtraTabPage SelectedTabPage { get { return (XtraTabPage)SelectedTab; } set { SelectedTab = value; } }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
        public DevExpress.Utils.DefaultBoolean ShowTabHeader { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public AppearanceTabPage AppearancePage { get; } = new AppearanceTabPage();
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            var args = new TabPageChangingEventArgs(_prev, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(_prev, page));
            _prev = page;
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    /// <summary>Shows error texts beside controls through a WinForms ErrorProvider.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private readonly ErrorProvider _provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly Dictionary<Control, string> _errors = new Dictionary<Control, string>();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }
        public DXErrorProvider(ContainerControl parent) { ContainerControl = parent; }
        public ContainerControl ContainerControl { get { return _provider.ContainerControl; } set { _provider.ContainerControl = value; } }
        public object DataSource { get { return _provider.DataSource; } set { _provider.DataSource = value; } }
        public bool HasErrors => _errors.Count > 0;
        public void SetError(Control control, string errorText) => SetError(control, errorText, ErrorType.Default);
        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (string.IsNullOrEmpty(errorText)) _errors.Remove(control); else _errors[control] = errorText;
            _provider.SetError(control, errorText ?? "");
        }
        public string GetError(Control control) { string s; return _errors.TryGetValue(control, out s) ? s : ""; }
        public Control[] GetControlsWithError() => _errors.Keys.ToArray();
        public void ClearErrors() { foreach (var c in _errors.Keys.ToList()) _provider.SetError(c, ""); _errors.Clear(); }
        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) => _provider.SetIconAlignment(control, alignment);
        protected override void Dispose(bool disposing) { if (disposing) _provider.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A caption and description panel shown while work runs; the animation is not drawn.</summary>
    public class ProgressPanel : Control
    {
        private string _caption = "Please Wait", _description = "Loading ...";
        public ProgressPanel() { Size = new Size(246, 66); }
        public string Caption { get { return _caption; } set { _caption = value; Invalidate(); } }
        public string Description { get { return _description; } set { _description = value; Invalidate(); } }
        public bool ShowCaption { get; set; } = true;
        public bool ShowDescription { get; set; } = true;
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject AppearanceCaption { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject AppearanceDescription { get; } = new DevExpress.Utils.AppearanceObject();
        public float AnimationAcceleration { get; set; }
        public float AnimationSpeed { get; set; }
        public int AnimationElementCount { get; set; }
        public int BarAnimationElementThickness { get; set; }
        public System.Drawing.ContentAlignment ContentAlignment { get; set; }
        public DevExpress.Utils.Animation.WaitingAnimatorType WaitAnimationType { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowCaption) TextRenderer.DrawText(e.Graphics, Caption, new Font(Font, FontStyle.Bold), new Point(8, 8), ForeColor);
            if (ShowDescription) TextRenderer.DrawText(e.Graphics, Description, Font, new Point(8, 30), ForeColor);
        }
    }
}
