// Stand-in for the DevExpress suite (DevExpress.XtraEditors list boxes): a WinForms ListBox /
// CheckedListBox hosted in a control with the members the parts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class BaseListBoxControl : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        protected readonly ListBox List;

        protected BaseListBoxControl(ListBox list)
        {
            List = list;
            list.Dock = DockStyle.Fill;
            list.IntegralHeight = false;
            Controls.Add(list);
            list.SelectedIndexChanged += (s, e) => { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); };
            list.Click += (s, e) => OnClick(e);
            list.DoubleClick += (s, e) => OnDoubleClick(e);
            list.MouseDown += (s, e) => OnMouseDown(e);
            list.MouseUp += (s, e) => OnMouseUp(e);
            list.MouseMove += (s, e) => OnMouseMove(e);
            list.KeyDown += (s, e) => OnKeyDown(e);
            Size = new Size(120, 95);
        }

        public event EventHandler SelectedIndexChanged;
        /// <summary>
        /// The style controller is only stored here. Real editors take their appearance from it.
        /// </summary>
        public IStyleController StyleController { get; set; }
        public bool UseDisabledStatePainter { get; set; }
        public object DataSource { get { return List.DataSource; } set { List.DataSource = value; } }
        public string DisplayMember { get { return List.DisplayMember; } set { List.DisplayMember = value; } }
        public string ValueMember { get { return List.ValueMember; } set { List.ValueMember = value; } }
        public SelectionMode SelectionMode { get { return List.SelectionMode; } set { List.SelectionMode = value; } }
        public int ItemCount => List.Items.Count;
        public int SelectedIndex { get { return List.SelectedIndex; } set { List.SelectedIndex = value; } }
        public object SelectedItem { get { return List.SelectedItem; } set { List.SelectedItem = value; } }
        public SelectedItemCollection SelectedItems => new SelectedItemCollection(List.SelectedItems.Cast<object>());
        public int IndexFromPoint(Point p) { int i = List.IndexFromPoint(p); return i == ListBox.NoMatches ? -1 : i; }
        public string GetItemText(int index) => index >= 0 && index < List.Items.Count ? List.GetItemText(List.Items[index]) : "";
        public BaseListBoxViewInfo GetViewInfo() => new BaseListBoxViewInfo(List.Items.Count * Math.Max(1, List.ItemHeight) > List.ClientSize.Height);

        public class SelectedItemCollection : List<object>
        {
            internal SelectedItemCollection(IEnumerable<object> items) : base(items) { }
        }
    }

    public class ListBoxItemCollection : IEnumerable
    {
        private readonly ListBox.ObjectCollection _items;
        internal ListBoxItemCollection(ListBox.ObjectCollection items) { _items = items; }
        public int Add(object item) => _items.Add(item);
        public void AddRange(object[] items) => _items.AddRange(items);
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class ListBoxControl : BaseListBoxControl, ISearchControlClient
    {
        private IList _all;
        private object _allSource;

        /// <summary>Shows only the items whose text contains the filter; an empty filter shows all again.</summary>
        public void ApplyFindFilter(string filter)
        {
            if (_all == null || (List.DataSource != null && List.DataSource != _allSource))
            {
                object source = List.DataSource is IListSource ls ? ls.GetList() : List.DataSource;
                _all = source is IEnumerable e ? e.Cast<object>().ToList() : List.Items.Cast<object>().ToList();
            }
            var shown = string.IsNullOrEmpty(filter) ? _all.Cast<object>().ToList() : _all.Cast<object>().Where(i => List.GetItemText(i).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            if (List.DataSource != null) { List.DataSource = shown; _allSource = shown; }
            else { List.BeginUpdate(); List.Items.Clear(); List.Items.AddRange(shown.ToArray()); List.EndUpdate(); }
        }

        public ListBoxControl() : base(new ListBox()) { Items = new ListBoxItemCollection(List.Items); }
        public ListBoxItemCollection Items { get; }
        /// <summary>
        /// DrawItem is never raised in this stub. The real list box raises it for each item it
        /// draws, so handlers can paint items themselves.
        /// </summary>
        public event ListBoxDrawItemEventHandler DrawItem;
    }

    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(GraphicsCache cache, AppearanceObject appearance, Rectangle bounds, object item, int index, DrawItemState state)
        { Cache = cache; Appearance = appearance; Bounds = bounds; Item = item; Index = index; State = state; }
        public GraphicsCache Cache { get; }
        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public object Item { get; }
        public int Index { get; }
        public DrawItemState State { get; }
        public bool Handled { get; set; }
    }
    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    /// <summary>A list of check boxes over a WinForms CheckedListBox; the items keep their own check state.</summary>
    public class CheckedListBoxControl : BaseListBoxControl
    {
        private CheckedListBoxItemCollection _items = new CheckedListBoxItemCollection();
        private bool _filling;
        private CheckedListBox Box => (CheckedListBox)List;

        public CheckedListBoxControl() : base(new CheckedListBox { CheckOnClick = true })
        {
            Box.ItemCheck += (s, e) =>
            {
                if (_filling || e.Index >= _items.Count) return;
                var item = _items[e.Index];
                if (!item.Enabled) { e.NewValue = e.CurrentValue; return; }
                // No ItemChecking event is raised, so checking.Cancel stays false and every change
                // by an enabled item goes through. The real control raises ItemChecking first, and
                // cancelling it keeps the old state.
                var checking = new ItemCheckingEventArgs(e.Index, e.NewValue, e.CurrentValue);
                if (checking.Cancel) { e.NewValue = e.CurrentValue; return; }
                item.CheckState = checking.NewValue;
                ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(e.Index, item.CheckState));
            };
        }

        public CheckedListBoxItemCollection Items { get { return _items; } }
        public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

        /// <summary>Shows the given items (shared, so checks land in them).</summary>
        internal void Show(CheckedListBoxItemCollection items) { _items = items; RefreshItems(); }

        public void RefreshItems()
        {
            _filling = true;
            try
            {
                Box.Items.Clear();
                foreach (var item in _items) Box.Items.Add(item, item.CheckState);
            }
            finally { _filling = false; }
        }
    }
}

