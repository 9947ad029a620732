// Stand-in for the DevExpress suite (DevExpress.XtraEditors.Repository, .Controls, .Mask): editor
// settings ("Properties") as plain bags that tell their editor when they change, and the editors'
// item, button and event-argument types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;
        public bool IgnoreMaskBlank { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of one editor kind; grid columns share one instance between cells.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        internal BaseEdit OwnerEdit;
        internal event EventHandler Changed;
        private bool _readOnly;

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnChanged(); } }
        public string NullText { get; set; } = "";
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public ContextMenuStrip ContextMenuStrip { get; set; }
        public bool UseReadOnlyAppearance { get; set; } = true;
        public BorderStyles ButtonsStyle { get; set; }

        public event EventHandler EditValueChanged;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event EventHandler Leave;
        public event EventHandler Enter;
        public event EventHandler Click;
        public event MouseEventHandler MouseUp;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;

        internal void RaiseEditValueChanged(object editor) => EditValueChanged?.Invoke(editor, EventArgs.Empty);
        internal void RaiseLeave(object editor) => Leave?.Invoke(editor, EventArgs.Empty);
        internal void RaiseClick(object editor) => Click?.Invoke(editor, EventArgs.Empty);
        internal void RaiseEnter(object editor) => Enter?.Invoke(editor, EventArgs.Empty);
        internal void RaiseMouseUp(object editor, MouseEventArgs e) => MouseUp?.Invoke(editor, e);
        internal void RaiseKeyDown(object editor, KeyEventArgs e) => KeyDown?.Invoke(editor, e);
        internal void RaiseKeyUp(object editor, KeyEventArgs e) => KeyUp?.Invoke(editor, e);
        internal void RaiseKeyPress(object editor, KeyPressEventArgs e) => KeyPress?.Invoke(editor, e);
        internal void RaiseParseEditValue(object editor, ConvertEditValueEventArgs e) => ParseEditValue?.Invoke(editor, e);

        /// <summary>Copies the settings and handlers of another item of the same kind.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            // Assign walks from the source item's type up to Component and copies the declared
            // fields of each type this item also is, skipping OwnerEdit, Changed and readonly
            // fields. Get-only members such as Appearance, DisplayFormat, combo Items and radio
            // Items therefore keep their own contents here, whereas the DevExpress Assign copies
            // these settings too; RepositoryItemButtonEdit copies its Buttons by hand for this
            // reason.
            for (Type t = item.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                if (t.IsInstanceOfType(this))
                    foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly && f.Name != nameof(OwnerEdit) && f.Name != nameof(Changed)) f.SetValue(this, f.GetValue(item));
            OnChanged();
        }

        public virtual string GetDisplayText(object editValue)
        {
            var e = new ConvertEditValueEventArgs(editValue);
            // No handler ever sees these event arguments, so Handled stays false and this return
            // is never taken; the text always comes from NullText or DisplayFormat. DevExpress
            // instead lets a CustomDisplayText handler supply the text.
            if (e.Handled) return e.Value?.ToString() ?? "";
            return editValue == null || editValue == DBNull.Value ? NullText ?? "" : DisplayFormat.GetDisplayText(editValue);
        }
        /// <summary>
        /// BeginInit holds nothing back in this stub, so setters that raise Changed still do so
        /// between BeginInit and EndInit. DevExpress suspends updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() => OnChanged();
        public virtual BaseEdit CreateEditor() => new TextEdit();
        public virtual object CreateViewInfo() => null;
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _maxLength;
        private char _passwordChar;
        public int MaxLength { get { return _maxLength; } set { _maxLength = value; OnChanged(); } }
        public char PasswordChar { get { return _passwordChar; } set { _passwordChar = value; OnChanged(); } }
        public CharacterCasing CharacterCasing { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
        public bool HideSelection { get; set; }
        public override BaseEdit CreateEditor() => new TextEdit();

        /// <summary>Whether finished input satisfies the mask (a number for Numeric, a full match for RegEx).</summary>
        internal bool AcceptsText(string text)
        {
            if (string.IsNullOrEmpty(text)) return true;
            switch (Mask.MaskType)
            {
                // A numeric mask here accepts any text that parses as a decimal in the current
                // culture, whatever EditMask says. In DevExpress the mask itself also limits what
                // can be typed, such as the digits and decimal places.
                case MaskType.Numeric: decimal d; return decimal.TryParse(text, System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowCurrencySymbol, System.Globalization.CultureInfo.CurrentCulture, out d);
                case MaskType.RegEx: return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + Mask.EditMask + ")$");
                default: return true;
            }
        }

        /// <summary>The edit value for accepted input: a decimal for numeric masks, else the text.</summary>
        internal object ParseText(string text)
        {
            if (Mask.MaskType != MaskType.Numeric) return text;
            decimal d;
            return decimal.TryParse(text, System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowCurrencySymbol, System.Globalization.CultureInfo.CurrentCulture, out d) ? (object)d : null;
        }

        public override string GetDisplayText(object editValue)
        {
            if (Mask.MaskType == MaskType.Numeric && Mask.UseMaskAsDisplayFormat && editValue is IFormattable f && !string.IsNullOrEmpty(Mask.EditMask))
                try { return f.ToString(Mask.EditMask, null); } catch (FormatException) { }
            return base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; }
        public int LinesCount { get; set; }
        public bool AcceptsTab { get; set; }
        public bool AcceptsReturn { get; set; } = true;
        public bool WordWrap { get; set; } = true;
        public override BaseEdit CreateEditor() => new MemoEdit();
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
    {
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle;
        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(OnChanged); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (!(item is RepositoryItemButtonEdit b)) return;
            Buttons.Clear();
            foreach (EditorButton x in b.Buttons)
                Buttons.Add(new EditorButton(x.Kind) { Caption = x.Caption, Width = x.Width, Enabled = x.Enabled, Visible = x.Visible, IsLeft = x.IsLeft, ToolTip = x.ToolTip, Tag = x.Tag, Image = x.Image });
        }
        public EditorButtonCollection Buttons { get; }
        public TextEditStyles TextEditStyle { get { return _textEditStyle; } set { _textEditStyle = value; OnChanged(); } }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object editor, ButtonPressedEventArgs e) { ButtonClick?.Invoke(editor, e); }
        public override BaseEdit CreateEditor() => new ButtonEdit();
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event ClosedEventHandler Closed;
        public event EventHandler BeforePopup;
        internal void RaiseBeforePopup(object editor) => BeforePopup?.Invoke(editor, EventArgs.Empty);
        internal void RaiseClosed(object editor) => Closed?.Invoke(editor, new ClosedEventArgs());
        public Size PopupFormMinSize { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
        public int DropDownRows { get; set; } = 7;
    }

    public enum ShowDropDown { SingleClick }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(OnChanged);  }
        public ComboBoxItemCollection Items { get; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object editor) => SelectedIndexChanged?.Invoke(editor, EventArgs.Empty);
        public override BaseEdit CreateEditor() => new ComboBoxEdit();
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit() {  DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "d"; }
        public DateTime NullDate { get; set; } = DateTime.MinValue;
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public override BaseEdit CreateEditor() => new DateEdit();
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public override BaseEdit CreateEditor() => new SpinEdit();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "";
        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public string DisplayValueChecked { get; set; }
        public string DisplayValueUnchecked { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public StyleIndeterminate NullStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public event EventHandler CheckedChanged;
        internal void RaiseCheckedChanged(object editor) { CheckedChanged?.Invoke(editor, EventArgs.Empty); }
        public override BaseEdit CreateEditor() => new CheckEdit();
        public override object CreateViewInfo() => new DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo(this);

        public override string GetDisplayText(object editValue) =>
            Equals(editValue, ValueChecked) ? DisplayValueChecked ?? "Checked" : Equals(editValue, ValueUnchecked) ? DisplayValueUnchecked ?? "Unchecked" : "";
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private RadioGroupItemsLayout _itemsLayout;
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(OnChanged); }
        public RadioGroupItemCollection Items { get; }
        public RadioGroupItemsLayout ItemsLayout { get { return _itemsLayout; } set { _itemsLayout = value; OnChanged(); } }
        public override BaseEdit CreateEditor() => new RadioGroup();
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public RepositoryItemPictureEdit() { Caption.Changed = OnChanged; }
        public Image InitialImage { get; set; }
        public ContentAlignment PictureAlignment { get; set; }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public double ZoomPercent { get; set; } = 100;
        public double ZoomAccelerationFactor { get; set; } = 1;
        public PictureEditCaption Caption { get; } = new PictureEditCaption();
        public override BaseEdit CreateEditor() => new PictureEdit();
    }

    /// <summary>Text drawn over the picture; a new text redraws the editor.</summary>
    public class PictureEditCaption
    {
        private string _text;
        internal Action Changed;
        public string Text { get { return _text; } set { _text = value; Changed?.Invoke(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class RepositoryItemSearchControl : RepositoryItemButtonEdit
    {
        public ISearchControlClient Client { get; set; }
        public bool ShowMRUButton { get; set; }
    }

    /// <summary>Look-up settings: rows from DataSource, DisplayMember shown, ValueMember kept as the edit value.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object _dataSource;
        private string _displayMember = "", _valueMember = "";
        
        public object DataSource { get { return _dataSource; } set { _dataSource = value; OnChanged(); } }
        public string DisplayMember { get { return _displayMember; } set { _displayMember = value ?? ""; OnChanged(); } }
        public string ValueMember { get { return _valueMember; } set { _valueMember = value ?? ""; OnChanged(); } }
        public DevExpress.XtraEditors.Controls.SearchMode SearchMode { get; set; }
        public BestFitMode BestFitMode { get; set; }

        internal IEnumerable<object> Rows()
        {
            object source = DataSource is IListSource ls ? ls.GetList() : DataSource;
            if (source is IEnumerable e) foreach (object row in e) yield return row;
        }

        internal static object ValueOf(object row, string member)
        {
            if (row == null) return null;
            if (string.IsNullOrEmpty(member)) return row;
            PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(member, true);
            return p?.GetValue(row);
        }

        public object GetDataSourceRowByKeyValue(object keyValue) => Rows().FirstOrDefault(r => Equals(ValueOf(r, ValueMember), keyValue) || (keyValue != null && Equals(ValueOf(r, ValueMember)?.ToString(), keyValue.ToString()) && !(keyValue is string && ValueOf(r, ValueMember) is string)));
        public object GetKeyValueByDisplayText(string displayText) => ValueOf(Rows().FirstOrDefault(r => Equals(ValueOf(r, DisplayMember)?.ToString(), displayText)), ValueMember);

        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value) return NullText ?? "";
            object row = GetDataSourceRowByKeyValue(editValue);
            return row == null ? editValue.ToString() : ValueOf(row, DisplayMember)?.ToString() ?? "";
        }

        internal IList ComboItems() => Rows().Select(r => (object)new ComboItem { Value = ValueOf(r, ValueMember), Text = ValueOf(r, DisplayMember)?.ToString() ?? "" }).ToList();
        public void ForceInitialize() => OnChanged();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public int AutoSearchColumnIndex { get; set; }

        public void PopulateColumns()
        {
            Columns.Clear();
            object row = Rows().FirstOrDefault();
            if (row == null) return;
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(row)) Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
        }
        public override BaseEdit CreateEditor() => new LookUpEdit();
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        /// <summary>
        /// The separator is fixed here, so GetCheckedItems and GetDisplayText always join with ", "
        /// and SetEditValue always splits on commas. In DevExpress SeparatorChar is a settable
        /// property whose default is a comma.
        /// </summary>
        private const char SeparatorChar = ',';
        public bool SelectAllItemVisible { get; set; } = true;
        public bool ItemAutoHeight { get; set; }

        internal string GetCheckedItems() =>
            string.Join(SeparatorChar + " ", Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value?.ToString()));

        internal void SetEditValue(object value)
        {
            var parts = (value?.ToString() ?? "").Split(SeparatorChar).Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
            foreach (CheckedListBoxItem i in Items) i.CheckState = parts.Contains(i.Value?.ToString()) ? CheckState.Checked : CheckState.Unchecked;
        }

        public override string GetDisplayText(object editValue) =>
            string.Join(SeparatorChar + " ", Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString()));
        public override BaseEdit CreateEditor() => new CheckedComboBoxEdit();
    }

    /// <summary>The repository items a grid keeps for its columns' editors.</summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    }

    public class ClearButton : EditorButton { public ClearButton() : base(ButtonPredefines.Delete) { } }
    public class MRUButton : EditorButton { public MRUButton() : base(ButtonPredefines.DropDown) { } }
    public class SearchButton : EditorButton { public SearchButton() : base(ButtonPredefines.Search) { } }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ButtonPredefines { Ellipsis, Delete, Plus, Combo, DropDown, Glyph, Search }
    public enum CameraMenuItemVisibility { Auto }
    public enum StyleIndeterminate { Unchecked, Checked }
    public enum CheckStyles { Standard }
    public enum BestFitMode { BestFit }
    public enum ExceptionMode { NoAction }
    public enum PopupBorderStyles { Simple }
    public enum SearchMode { OnlyInPopup }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
        public ImageLocation Location { get; set; }
    }

    /// <summary>A button beside an editor's text.</summary>
    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// The shortcut, the four appearances, the super tip and enableImageTransparency are
        /// dropped in this stub. DevExpress keeps them on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image,
            KeyShortcut shortcut, SerializableAppearanceObject appearance, SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        { Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageOptions.Location = imageLocation; ImageOptions.Image = image; ToolTip = toolTip; Tag = tag; }
        /// <summary>
        /// The shortcut, the appearances, the super tip and toolTipAnchor are dropped here as well,
        /// and a null imageOptions leaves the default options in place. DevExpress keeps these
        /// settings on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions,
            KeyShortcut shortcut, SerializableAppearanceObject appearance, SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, object superTip, ToolTipAnchor toolTipAnchor)
        { Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; if (imageOptions != null) ImageOptions = imageOptions; ToolTip = toolTip; Tag = tag; }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int Index { get; internal set; }
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public EditorButtonImageOptions ImageOptions { get; private set; } = new EditorButtonImageOptions();
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        private readonly Action _changed;
        public EditorButtonCollection(Action changed) { _changed = changed; }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Renumber(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Renumber(); }
        protected override void ClearItems() { base.ClearItems(); _changed(); }
        protected override void SetItem(int index, EditorButton item) { base.SetItem(index, item); Renumber(); }
        private void Renumber() { for (int i = 0; i < Count; i++) this[i].Index = i; _changed(); }
    }

    /// <summary>A combo box's items; tells the editor when they change.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        private readonly Action _changed;
        private int _updating;
        public ComboBoxItemCollection(Action changed) { _changed = changed; }
        public void AddRange(object[] items) { BeginUpdate(); foreach (var i in items) Add(i); EndUpdate(); }
        public void BeginUpdate() => _updating++;
        public void EndUpdate() { if (--_updating <= 0) { _updating = 0; _changed(); } }
        private void Changed() { if (_updating == 0) _changed(); }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); Changed(); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        private readonly Action _changed;
        public RadioGroupItemCollection(Action changed) { _changed = changed; }
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) base.InsertItem(Count, i); _changed(); }
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); _changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _changed(); }
        protected override void ClearItems() { base.ClearItems(); _changed(); }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value) { Value = value; }
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public override string ToString() => Description ?? Value?.ToString() ?? "";
    }

    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        public CheckedListBoxItem this[string value] => this.FirstOrDefault(i => Equals(i.Value?.ToString(), value));
        public bool Contains(object value) => value is CheckedListBoxItem item ? base.Contains(item) : this.Any(i => Equals(i.Value, value));
        public int IndexOf(object value) { if (value is CheckedListBoxItem item) return base.IndexOf(item); for (int i = 0; i < Count; i++) if (Equals(this[i].Value, value)) return i; return -1; }
        public int Add(object value) { base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value)); return Count - 1; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName) { Caption = caption; }
        public LookUpColumnInfo(string fieldName, int width) : this(fieldName) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption, width) { }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width) { FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment) { SortOrder = sortOrder; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment, sortOrder) { AllowSort = allowSort; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) Add(c); }
        public LookUpColumnInfo this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
    }
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public CheckState State { get; }
    }
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class ItemCheckingEventArgs : CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue) { Index = index; NewValue = newValue; OldValue = oldValue; }
        public int Index { get; }
        public CheckState NewValue { get; set; }
        public CheckState OldValue { get; }
    }

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>The state a check box would be drawn in (used by grids that draw a header check box).</summary>
    public class CheckEditViewInfo
    {
        public CheckEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit item) { Item = item; }
        public DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit Item { get; }
        public object EditValue { get; set; }
    }

    public class BaseListBoxViewInfo
    {
        internal BaseListBoxViewInfo(bool vscroll) { IsNeededVScroll = vscroll; }
        public bool IsNeededVScroll { get; }
    }
}
