// Stand-in for the DevExpress suite (DevExpress.XtraEditors): forms, panels, labels and buttons are the
// WinForms controls of the same kind; each editor hosts the WinForms control of its kind and keeps
// EditValue, Text and Properties in step with it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { TopCenter, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter }
    public enum RadioGroupItemsLayout { Default, Column }

    /// <summary>
    /// Appearance and LookAndFeel are only held and never applied here, unlike DevExpress, where
    /// they style the form.
    /// </summary>
    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AllowTouchScroll { get; set; }
    }

    /// <summary>Shared appearance for the editors that name it.</summary>
    public class StyleController : Component, IStyleController, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// The Appearance is held but never passed to the editors that name this controller, unlike
        /// DevExpress, where it styles them.
        /// </summary>
        public StyleController(IContainer container) { container?.Add(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// The border style is only stored and not drawn, unlike DevExpress, where it sets the
        /// panel's border.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
    }

    public class GroupControl : PanelControl
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }
        /// <summary>
        /// The caption is drawn as plain text at (4, 2) over the panel with no caption bar, unlike
        /// DevExpress, which draws a header strip.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Font, new Point(4, 2), ForeColor);
        }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Vertical turns auto-size off and reads back as None, and Horizontal reads back as
        /// Default, unlike DevExpress, where Vertical wraps the text and grows the label's height.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None; }
            set { AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }
        /// <summary>
        /// LineVisible is only stored and no line is drawn, unlike DevExpress.
        /// </summary>
        public bool LineVisible { get; set; }
    }

    public class SimpleButtonImageOptions
    {
        public ImageLocation Location { get; set; }
    }

    public class SimpleButton : Button
    {
        /// <summary>
        /// The appearance objects, border and focus settings are only held in this stub, unlike
        /// DevExpress, where they change how the button is drawn.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public ImageLocation ImageLocation { get { return ImageOptions.Location; } set { ImageOptions.Location = value; } }
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles ButtonStyle { get; set; }
        public DefaultBoolean ShowFocusRectangle { get; set; }
        public IStyleController StyleController { get; set; }
        private object _imageList;
        private int _imageIndex = -1;
        /// <summary>The image list and index of the button's image; an index outside the list shows no image.</summary>
        public new object ImageList { get { return _imageList; } set { _imageList = value; ShowImage(); } }
        public new int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; ShowImage(); } }
        private void ShowImage()
        {
            if (_imageList is System.Windows.Forms.ImageList list)
                Image = _imageIndex >= 0 && _imageIndex < list.Images.Count ? list.Images[_imageIndex] : null;
        }
    }

    public class VScrollBar : System.Windows.Forms.VScrollBar { }

    /// <summary>Base of the editors: keeps EditValue and raises its change events; the subclass hosts the WinForms control.</summary>
    public class BaseEdit : Control
    {
        private object _editValue;
        private bool _syncing;
        private RepositoryItem _properties;

        public BaseEdit() { Size = new Size(100, 20); }

        protected virtual RepositoryItem CreateProperties() => new RepositoryItem();
        protected RepositoryItem PropertiesCore
        {
            get
            {
                if (_properties == null) { _properties = CreateProperties(); _properties.OwnerEdit = this; _properties.Changed += (s, e) => OnPropertiesChanged(); }
                return _properties;
            }
        }
        public RepositoryItem Properties => PropertiesCore;

        /// <summary>The hosted WinForms control, if any.</summary>
        protected Control Inner { get; private set; }
        protected void Host(Control inner)
        {
            Inner = inner;
            inner.Dock = DockStyle.Fill;
            inner.TabStop = true;
            Controls.Add(inner);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
        }

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;

        public object OldEditValue { get; private set; }

        public virtual object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value)) return;
                var changing = new ChangingEventArgs(_editValue, value);
                EditValueChanging?.Invoke(this, changing);
                if (changing.Cancel) { SyncInner(); return; }
                OldEditValue = _editValue;
                _editValue = changing.NewValue;
                SyncInner();
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            PropertiesCore.RaiseEditValueChanged(this);
        }

        private void SyncInner()
        {
            _syncing = true;
            try { ShowValue(_editValue); }
            finally { _syncing = false; }
        }

        /// <summary>Puts the value into the hosted control.</summary>
        protected virtual void ShowValue(object value) { if (Inner != null) Inner.Text = GetDisplayText(value); }

        /// <summary>Called by the subclass when the user changed the hosted control.</summary>
        protected void InnerChanged(object value)
        {
            if (_syncing) return;
            var parse = new ConvertEditValueEventArgs(value);
            PropertiesCore.RaiseParseEditValue(this, parse);
            EditValue = parse.Value;
        }

        public virtual string GetDisplayText(object value)
        {
            var format = new ConvertEditValueEventArgs(value);
            if (format.Handled) return format.Value?.ToString() ?? "";
            return PropertiesCore.GetDisplayText(value);
        }

        public override string Text
        {
            get { return Inner != null ? Inner.Text : base.Text; }
            set { if (Inner != null) EditValue = value; else base.Text = value; }
        }

        public bool ReadOnly { get { return PropertiesCore.ReadOnly; } set { PropertiesCore.ReadOnly = value; } }
        public IStyleController StyleController { get; set; }
        public virtual void SelectAll() => (Inner as TextBoxBase)?.SelectAll();

        protected virtual void OnPropertiesChanged()
        {
            if (Inner is TextBoxBase t) t.ReadOnly = PropertiesCore.ReadOnly;
            else if (Inner != null) Inner.Enabled = !PropertiesCore.ReadOnly;
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner?.Focus(); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); PropertiesCore.RaiseKeyDown(this, e); }
        protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); PropertiesCore.RaiseKeyUp(this, e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); PropertiesCore.RaiseKeyPress(this, e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); PropertiesCore.RaiseMouseUp(this, e); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); PropertiesCore.RaiseClick(this); }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); PropertiesCore.RaiseEnter(this); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); PropertiesCore.RaiseLeave(this); }
    }

    public class TextEdit : BaseEdit
    {
        protected readonly TextBox Box;
        public TextEdit() : this(new TextBox()) { }
        protected TextEdit(TextBox box)
        {
            Box = box;
            Host(box);
            box.TextChanged += (s, e) =>
            {
                var p = PropertiesCore as RepositoryItemTextEdit;
                if (!Box.ReadOnly) InnerChanged(p != null && p.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric ? p.ParseText(Box.Text) : Box.Text);
                base.OnTextChanged(e);
            };
            // Text is checked against the mask only on leaving, unlike DevExpress, whose masks
            // refuse a key that does not fit while it is typed.
            box.Validating += (s, e) =>
            {
                // Input the mask does not accept is dropped on leaving, and the last accepted value shown again.
                var p = PropertiesCore as RepositoryItemTextEdit;
                if (p == null || p.AcceptsText(Box.Text)) _lastValid = EditValue;
                else EditValue = _lastValid;
            };
        }

        private object _lastValid;
        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = value; if (!Box.Focused) _lastValid = value; }
        }
        protected override RepositoryItem CreateProperties() => new RepositoryItemTextEdit();
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)PropertiesCore;
        public TextBox MaskBox => Box;
        public int SelectionStart { get { return Box.SelectionStart; } set { Box.SelectionStart = value; } }
        public int SelectionLength { get { return Box.SelectionLength; } set { Box.SelectionLength = value; } }

        protected override void ShowValue(object value)
        {
            string text = GetDisplayText(value);
            if (Box.Text != text) Box.Text = text;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = PropertiesCore as RepositoryItemTextEdit;
            if (p == null) return;
            Box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            Box.PasswordChar = p.PasswordChar;
            Box.CharacterCasing = p.CharacterCasing;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true }) { }
        protected override RepositoryItem CreateProperties() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)PropertiesCore;
        public string[] Lines { get { return Box.Lines; } set { Box.Lines = value; } }
    }

    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty };
        public ButtonEdit() { Controls.Add(_buttons); }
        protected override RepositoryItem CreateProperties() => new RepositoryItemButtonEdit();

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = PropertiesCore as RepositoryItemButtonEdit;
            if (p == null) return;
            Box.ReadOnly = p.ReadOnly || p.TextEditStyle != TextEditStyles.Standard;
            _buttons.Controls.Clear();
            foreach (EditorButton b in p.Buttons)
            {
                if (!b.Visible || !ShowsButton(b)) continue;
                // Only a caption or the ellipsis kind gets text, so other kinds show an empty
                // 22-pixel button, unlike DevExpress, which draws each kind's glyph.
                var btn = new Button { Text = b.Caption ?? (b.Kind == ButtonPredefines.Ellipsis ? "..." : ""), Width = 22, Dock = DockStyle.Right, Enabled = b.Enabled, Tag = b, Margin = Padding.Empty };
                btn.Click += (s, e) => PerformClick((EditorButton)((Control)s).Tag);
                _buttons.Controls.Add(btn);
            }
        }

        /// <summary>Whether the button is drawn beside the text; the drop-down editors draw their own.</summary>
        protected virtual bool ShowsButton(EditorButton b) => true;

        public void PerformClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            (PropertiesCore as RepositoryItemButtonEdit)?.RaiseButtonClick(this, e);
        }
    }

    /// <summary>A drop-down editor over a WinForms ComboBox.</summary>
    public class ComboBoxEdit : BaseEdit
    {
        protected readonly ComboBox Combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
        private bool _filling;

        public ComboBoxEdit()
        {
            Host(Combo);
            Combo.DropDown += (s, e) =>
            {
                var c = new CancelEventArgs();
                QueryPopUp?.Invoke(this, c);
                if (c.Cancel) return;
                (PropertiesCore as RepositoryItemPopupBase)?.RaiseBeforePopup(this);
                Fill();
            };
            Combo.DropDownClosed += (s, e) => (PropertiesCore as RepositoryItemPopupBase)?.RaiseClosed(this);
            Combo.SelectedIndexChanged += (s, e) =>
            {
                if (_filling) return;
                InnerChanged(ItemValue(Combo.SelectedItem));
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                (PropertiesCore as RepositoryItemComboBox)?.RaiseSelectedIndexChanged(this);
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            };
            Combo.TextChanged += (s, e) => { if (!_filling && Combo.SelectedIndex < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDown) InnerChanged(Combo.Text); };
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemComboBox();
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)PropertiesCore;
        public event CancelEventHandler QueryPopUp;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        protected virtual object ItemValue(object item) => item is ComboItem c ? c.Value : item;
        protected virtual IList ItemsCore => Properties.Items;

        /// <summary>Loads the hosted list from Properties.Items.</summary>
        protected void Fill()
        {
            _filling = true;
            try
            {
                object value = EditValue;
                Combo.Items.Clear();
                foreach (object item in ItemsCore) Combo.Items.Add(item ?? "");
                Combo.SelectedIndex = IndexOfValue(value);
                if (Combo.SelectedIndex < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDown) Combo.Text = GetDisplayText(value);
            }
            finally { _filling = false; }
        }

        protected int IndexOfValue(object value)
        {
            IList items = ItemsCore;
            for (int i = 0; i < items.Count; i++)
                if (Equals(ItemValue(items[i]), value)) return i;
            return -1;
        }

        protected override void ShowValue(object value) => Fill();

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = PropertiesCore as RepositoryItemButtonEdit;
            if (p != null) Combo.DropDownStyle = p.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (PropertiesCore is RepositoryItemTextEdit t && t.MaxLength > 0) Combo.MaxLength = t.MaxLength;
            Combo.Enabled = !PropertiesCore.ReadOnly;
            if (!Combo.DroppedDown) Fill();
        }

        public int SelectedIndex
        {
            get { return IndexOfValue(EditValue); }
            set { IList items = ItemsCore; EditValue = value >= 0 && value < items.Count ? ItemValue(items[value]) : null; SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
        }

        public object SelectedItem
        {
            get { int i = SelectedIndex; return i >= 0 ? ItemsCore[i] : EditValue; }
            set { int before = SelectedIndex; EditValue = ItemValue(value); if (SelectedIndex != before) SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
        }

        public void ShowPopup() { Fill(); Combo.DroppedDown = true; }
        public int SelectionStart { get { return Combo.SelectionStart; } set { Combo.SelectionStart = value; } }
        public string SelectedText { get { return Combo.SelectedText; } set { Combo.SelectedText = value; } }
        public override void SelectAll() => Combo.SelectAll();
    }

    internal class ComboItem
    {
        public object Value; public string Text;
        public override string ToString() => Text;
    }

    /// <summary>A drop-down of rows from Properties.DataSource, showing DisplayMember and keeping ValueMember as EditValue.</summary>
    public class LookUpEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)PropertiesCore;
        /// <summary>
        /// The rows appear as a plain combo list of display texts, unlike DevExpress, whose popup
        /// shows the lookup's columns.
        /// </summary>
        protected override IList ItemsCore => Properties.ComboItems();
        private object _selectedRow;

        /// <summary>The row of the edit value; the row last chosen while its key field has since been changed.</summary>
        public object GetSelectedDataRow() =>
            Properties.GetDataSourceRowByKeyValue(EditValue) ?? (_selectedRow != null && Properties.Rows().Contains(_selectedRow) ? _selectedRow : null);

        protected override void OnEditValueChanged()
        {
            _selectedRow = EditValue == null ? null : Properties.GetDataSourceRowByKeyValue(EditValue) ?? _selectedRow;
            base.OnEditValueChanged();
        }
        public object GetColumnValue(string fieldName) => RepositoryItemLookUpEdit.ValueOf(GetSelectedDataRow(), fieldName);
        public override string GetDisplayText(object value) => Properties.GetDisplayText(value);
    }

    /// <summary>A drop-down of checkable items; EditValue is the checked values joined by the separator.</summary>
    public class CheckedComboBoxEdit : BaseEdit
    {
        private readonly ComboBox _combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ToolStripDropDown _drop = new ToolStripDropDown();

        public CheckedComboBoxEdit()
        {
            Host(_combo);
            _drop.Items.Add(new ToolStripControlHost(InternalListBox) { AutoSize = false, Size = new Size(200, 150) });
            _combo.DropDown += (s, e) =>
            {
                // No QueryPopUp is raised, so the popup cannot be cancelled here, unlike
                // DevExpress, where handlers can cancel it.
                var c = new CancelEventArgs();                 if (c.Cancel) return;
                InternalListBox.Show(Properties.Items);
                Popup?.Invoke(this, EventArgs.Empty);
                BeginInvoke((Action)(() => { _combo.DroppedDown = false; _drop.Show(this, 0, Height); }));
            };
            InternalListBox.ItemCheck += (s, e) => InnerChanged(Properties.GetCheckedItems());
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckedComboBoxEdit();
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)PropertiesCore;
        public CheckedListBoxControl InternalListBox { get; } = new CheckedListBoxControl();
        public event EventHandler Popup;

        protected override void ShowValue(object value)
        {
            Properties.SetEditValue(value);
            _combo.Items.Clear();
            _combo.Items.Add(GetDisplayText(value));
            _combo.SelectedIndex = 0;
        }
    }

    public class DateEdit : BaseEdit
    {
        private readonly DateTimePicker _picker = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false };
        public DateEdit()
        {
            Host(_picker);
            _picker.ValueChanged += (s, e) => { InnerChanged(_picker.Checked ? (object)_picker.Value.Date : null); DateTimeChanged?.Invoke(this, EventArgs.Empty); };
            _picker.CloseUp += (s, e) => { };
        }
        protected override RepositoryItem CreateProperties() => new RepositoryItemDateEdit();
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)PropertiesCore;
        public event EventHandler DateTimeChanged;

        public DateTime DateTime
        {
            get { return EditValue is DateTime d ? d : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void ShowValue(object value)
        {
            if (value is DateTime d && d >= _picker.MinDate && d <= _picker.MaxDate) { _picker.Value = d; _picker.Checked = true; }
            else _picker.Checked = false;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = Properties;
            if (!string.IsNullOrEmpty(p.DisplayFormat.FormatString)) { _picker.Format = DateTimePickerFormat.Custom; _picker.CustomFormat = p.DisplayFormat.FormatString; }
        }
    }

    public class SpinEdit : BaseEdit
    {
        /// <summary>
        /// Two decimals are always shown, whatever Properties sets, unlike DevExpress, where the
        /// display format and IsFloatValue decide.
        /// </summary>
        private readonly NumericUpDown _num = new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue, DecimalPlaces = 2 };
        public SpinEdit()
        {
            Host(_num);
            _num.ValueChanged += (s, e) => { InnerChanged(_num.Value); ValueChanged?.Invoke(this, EventArgs.Empty); };
            EditValue = 0m;
        }
        protected override RepositoryItem CreateProperties() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)PropertiesCore;
        public event EventHandler ValueChanged;
        public decimal Value { get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); } set { EditValue = value; } }
        protected override void ShowValue(object value)
        {
            decimal d = value == null || value == DBNull.Value ? 0m : Convert.ToDecimal(value);
            _num.Value = Math.Max(_num.Minimum, Math.Min(_num.Maximum, d));
        }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = Properties;
            if (p.MinValue != 0 || p.MaxValue != 0) { _num.Minimum = p.MinValue; _num.Maximum = p.MaxValue; }
        }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox _box = new CheckBox();
        public CheckEdit()
        {
            Host(_box);
            _box.CheckStateChanged += (s, e) =>
            {
                InnerChanged(_box.CheckState == CheckState.Indeterminate ? null : _box.Checked ? Properties.ValueChecked : Properties.ValueUnchecked);
            };
            base.EditValue = false;
        }
        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckEdit();
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)PropertiesCore;
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked { get { return Equals(EditValue, Properties.ValueChecked); } set { EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; } }
        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : Equals(EditValue, Properties.ValueUnchecked) ? CheckState.Unchecked : CheckState.Indeterminate; }
            set { EditValue = value == CheckState.Checked ? Properties.ValueChecked : value == CheckState.Unchecked ? Properties.ValueUnchecked : null; }
        }
        public void Toggle() => Checked = !Checked;

        protected override void ShowValue(object value)
        {
            _box.CheckState = Equals(value, Properties.ValueChecked) ? CheckState.Checked : Equals(value, Properties.ValueUnchecked) ? CheckState.Unchecked : CheckState.Indeterminate;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            _box.Text = Properties.Caption;
        }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }
    }

    /// <summary>A set of WinForms radio buttons, one per Properties.Items entry.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown };
        public RadioGroup() { Host(_panel); }
        protected override RepositoryItem CreateProperties() => new RepositoryItemRadioGroup();
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)PropertiesCore;
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { for (int i = 0; i < Properties.Items.Count; i++) if (Equals(Properties.Items[i].Value, EditValue)) return i; return -1; }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged() { base.OnEditValueChanged(); SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }

        protected override void ShowValue(object value)
        {
            foreach (RadioButton r in _panel.Controls) r.Checked = Equals(((RadioGroupItem)r.Tag).Value, value);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            _panel.FlowDirection = Properties.ItemsLayout == RadioGroupItemsLayout.Column ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            _panel.Controls.Clear();
            foreach (RadioGroupItem item in Properties.Items)
            {
                var r = new RadioButton { Text = item.Description, Tag = item, AutoSize = true, Enabled = item.Enabled, Checked = Equals(item.Value, EditValue) };
                r.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked) InnerChanged(((RadioGroupItem)((Control)s).Tag).Value); };
                _panel.Controls.Add(r);
            }
        }
    }

    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox _pic = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom };
        public PictureEdit()
        {
            Host(_pic);
            _pic.Paint += (s, e) =>
            {
                // The caption is drawn over the picture, centred at its foot.
                PictureEditCaption caption = Properties.Caption;
                if (string.IsNullOrEmpty(caption.Text)) return;
                using (var brush = new SolidBrush(caption.Appearance.ForeColor.IsEmpty ? ForeColor : caption.Appearance.ForeColor))
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far })
                    e.Graphics.DrawString(caption.Text, caption.Appearance.Font, brush, _pic.ClientRectangle, format);
            };
        }
        protected override RepositoryItem CreateProperties() => new RepositoryItemPictureEdit();
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)PropertiesCore;
        protected override void ShowValue(object value)
        {
            _pic.Image = value as Image ?? (value is byte[] b && b.Length > 0 ? Image.FromStream(new System.IO.MemoryStream(b)) : null);
        }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (_pic.Image == null && Properties.InitialImage != null) _pic.Image = Properties.InitialImage;
            _pic.Invalidate();
        }
    }


    /// <summary>A search box; its text is applied as a find filter on the client grid's view.</summary>
    public class SearchControl : ButtonEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemSearchControl();
        public new RepositoryItemSearchControl Properties => (RepositoryItemSearchControl)PropertiesCore;
        public ISearchControlClient Client { get { return Properties.Client; } set { Properties.Client = value; } }
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            // The filter is applied at once on every change of the text, unlike DevExpress, which
            // waits for FindDelay.
            Client?.ApplyFindFilter(EditValue as string);
        }
    }

    public interface ISearchControlClient { void ApplyFindFilter(string filter); }
}
