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
    public enum WaitingAnimatorType { Bar }
    public enum PushEffectOptions { FromLeft, FromRight }

    public interface ITransition { Control Control { get; set; } }
    public interface ITransitionAnimator { TransitionParameters Parameters { get; } }

    public class TransitionParameters { public int FrameCount { get; set; } }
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

    /// <summary>Keeps the transitions; a transition shows its control's new state at once.</summary>
    public class TransitionManager : Component
    {
        public TransitionManager() { }
        public TransitionCollection Transitions { get; } = new TransitionCollection();
        public int FrameCount { get; set; }
        public int FrameInterval { get; set; }
        public bool ShowWaitingIndicator { get; set; }
        public bool IsTransition { get; private set; }
        /// <summary>
        /// StartTransition only sets IsTransition, and EndTransition only clears it. Nothing is
        /// captured or animated, and the transitions' TransitionType and the frame settings are
        /// ignored. The real manager animates from the captured old look of the control to its new
        /// one.
        /// </summary>
        public void StartTransition(Control control) { IsTransition = true; }
        public void EndTransition() { if (!IsTransition) return; IsTransition = false; }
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
    }
}

namespace DevExpress.Utils.Win
{
    public enum PopupToolWindowAnchor { Manual, TopRight }
}

namespace DevExpress.Utils
{
    public class FlyoutPanelOptions
    {
        public DevExpress.Utils.Win.PopupToolWindowAnchor AnchorType { get; set; }
        public Point Location { get; set; }
    }

    public class FlyoutPanelBeakPanelOptions
    {
        public Color BackColor { get; set; }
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
        public Control OwnerControl { get; set; }
        public bool IsPopupOpen { get; private set; }

        public void ShowPopup() => ShowPopup(false);
        /// <summary>
        /// The immediate argument is ignored and the panel always appears at once. The real flyout
        /// panel animates unless immediate is true.
        /// </summary>
        public void ShowPopup(bool immediate)
        {
            Control owner = OwnerControl ?? Parent;
            if (owner != null && Parent != owner) owner.Controls.Add(this);
            if (owner != null && Options.AnchorType == DevExpress.Utils.Win.PopupToolWindowAnchor.TopRight) Location = new Point(owner.ClientSize.Width - Width, 0);
            else if (owner != null && Options.AnchorType == DevExpress.Utils.Win.PopupToolWindowAnchor.Manual) Location = Options.Location;
            Visible = true; BringToFront(); IsPopupOpen = true;
        }
        public void HidePopup() => HidePopup(false);
        public void HidePopup(bool immediate) { Visible = false; IsPopupOpen = false; }
    }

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
    }

    public class ContextItem
    {
        public string Name { get; set; }
        public Guid Id { get; set; }
        public ContextItemAlignment Alignment { get; set; }
        public ContextItemVisibility Visibility { get; set; }
        public string ToolTip { get; set; }
        public Image Glyph { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class ContextButton : ContextItem
    {
        public string Caption { get; set; }
    }

    public class ContextItemCollection : Collection<ContextItem>
    {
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

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly TabControl.TabPageCollection _pages;
        internal XtraTabPageCollection(TabControl.TabPageCollection pages) { _pages = pages; }
        public XtraTabPage Add(string text) { var p = new XtraTabPage(text); _pages.Add(p); return p; }
        public void AddRange(XtraTabPage[] pages) => _pages.AddRange(pages);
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
        public event TabPageChangedEventHandler SelectedPageChanged;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            // No SelectedPageChanging event is raised, so args.Cancel stays false and e.Cancel is
            // always set to false. This also overrides any cancel set by a Selecting handler
            // during base.OnSelecting. The real tab control lets a SelectedPageChanging handler
            // cancel the switch.
            var args = new TabPageChangingEventArgs(_prev, e.TabPage as XtraTabPage);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            // _prev starts as null, so the first change reports a null PrevPage even if a page was
            // shown before it. The real tab control reports the page that was actually selected.
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(_prev, page));
            _prev = page;
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{

    /// <summary>Shows error texts beside controls through a WinForms ErrorProvider.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private readonly ErrorProvider _provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly Dictionary<Control, string> _errors = new Dictionary<Control, string>();
        public DXErrorProvider(IContainer container) { container?.Add(this); }
        public ContainerControl ContainerControl { get { return _provider.ContainerControl; } set { _provider.ContainerControl = value; } }
        public void SetError(Control control, string errorText)
        {
            if (string.IsNullOrEmpty(errorText)) _errors.Remove(control); else _errors[control] = errorText;
            _provider.SetError(control, errorText ?? "");
        }
        public void ClearErrors() { foreach (var c in _errors.Keys.ToList()) _provider.SetError(c, ""); _errors.Clear(); }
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
        public float AnimationAcceleration { get; set; }
        public float AnimationSpeed { get; set; }
        public int BarAnimationElementThickness { get; set; }
        public System.Drawing.ContentAlignment ContentAlignment { get; set; }
        public DevExpress.Utils.Animation.WaitingAnimatorType WaitAnimationType { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowCaption) TextRenderer.DrawText(e.Graphics, Caption, new Font(Font, FontStyle.Bold), new Point(8, 8), ForeColor);
            if (ShowDescription) TextRenderer.DrawText(e.Graphics, Description, Font, new Point(8, 30), ForeColor);
        }
    }
}
