/*
 * Builds one radio button per string, or one check box when multiselect is on, and reports which
 * entries the user picked. Initialise or SetCheckListItems rebuilds the entries through
 * DisplayItems, which also works out the size a caller should give the control. SetSelectedItem
 * and SetSelectedItems pre-check entries by their text. The Select button collects the Tag text of
 * each checked entry into a new list and raises SelectedItemsEvent; Cancel, the X picture and the
 * title panel raise CancelSelectionEvent. Both dispose paths go through DisposeApp, and flags make
 * repeat calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI.Common
{
    /// <summary>
    /// Radio select form
    /// </summary>
    public partial class GenericRadioButtonPickerForm : UserControl
    {
        /// <summary>
        /// Listeners get the Tag text of each checked entry in display order, and an empty list
        /// when nothing is checked.
        /// </summary>
        public delegate void SelectedItems(List<string> items);

        public delegate void CancelSelection();

        /// <summary>
        /// Holds the caller's own list when set by Initialise, so the Clear in DisposeApp empties
        /// that caller's list too.
        /// </summary>
        private List<string> _items;

        /// <summary>
        /// ClearCheckboxes always leaves this as a new empty list, and DisposeApp sets it to null.
        /// Each entry is a CheckBox or a RadioButton, matching the mode in force when it was built.
        /// </summary>
        private List<Control> _checkBoxes;

        private bool _processingCheckBoxes;

        private bool _hasAppBeenDisposed;

        private bool _hasControlBeenDisposed;

        private RadioButtonPickerFormIcon _icon;

        private List<string> _selectedItems;

        private bool _allowMultiSelect;

        /// <summary>
        /// DisplayItems computes these and ControlWidth and ControlHeight report them, but nothing
        /// here resizes the control to them.
        /// </summary>
        private int _width;

        private int _height;

        /// <summary>
        /// Invoked If the user has selected items. In Multiselect the items will be a list of all items checked or of single item if not multiselect.
        /// You can retrieve the osition of the selected index(es) from the items themselves.
        /// If the list is empty then no items were selected.
        /// </summary>
        public event SelectedItems SelectedItemsEvent;

        /// <summary>
        /// Invoked if the user hits cancel
        /// </summary>
        public event CancelSelection CancelSelectionEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        public GenericRadioButtonPickerForm()
        {
            InitializeComponent();

            this.HideAllFormIcons();
        }

        /// <summary>
        /// Initialise control
        /// </summary>
        /// <param name="multiselect"> multiselect flag</param>
        public void Initialise(bool multiselect = false, List<string> items = null)
        {
            // The mode must be stored before DisplayItems runs, because DisplayItems reads it to
            // choose between check boxes and radio buttons.
            _allowMultiSelect = multiselect;
            _items = items;
            this.DisplayItems(items);
        }

        public void SetCheckListItems(string[] items)
        {
            // Null becomes an empty list, so DisplayItems still runs its final subtraction and
            // reports a height of 150 - 17 = 133. A null list passed to Initialise returns early
            // and leaves 150. The multiselect mode from the last Initialise call is kept.
            if (items != null)
                _items = items.ToList();
            else
                _items = new List<string>();

            this.DisplayItems(_items);
        }

        public RadioButtonPickerFormIcon DisplayIcon
        {
            set
            {
                _icon = value;
                // Only Question makes a picture visible; every other value leaves all icons
                // hidden.
                this.SetFormIcon(_icon);
            }
        }

        public List<string> SelectedCheckedItems
        {
            get
            {
                return _selectedItems;
            }
        }

        public bool HasAppBeenDisposed
        {
            get
            {
                return _hasAppBeenDisposed;
            }
        }

        public bool HasControlBeenDisposed
        {
            get
            {
                return _hasControlBeenDisposed;
            }
        }

        public string SelectButtonText
        {
            set
            {
                this.btnSelect.Text = value;
            }
        }

        public bool IsMultiselect
        {
            get{return _allowMultiSelect;}
        }

        public string Caption
        {
            set
            {
                this.label1.Text = value;
            }
        }

        public string Title
        {
            set
            {
                this.lblTitle.Text = value;
            }
        }

        public int ControlWidth
        {
            get
            {
                return _width;
            }
        }

        public int ControlHeight
        {
            get
            {
                return _height;
            }
        }

        private void SetFormIcon(RadioButtonPickerFormIcon _icon)
        {
            this.HideAllFormIcons();

            if (_icon == RadioButtonPickerFormIcon.Question)
            {
                this.picQuestion.Visible = true;
            }
        }

        private void HideAllFormIcons()
        {
            this.picQuestion.Visible = false;
        }

        internal bool SetSelectedItems(string[] items)
        {
            // Every item is tried even after one fails, and the result is true only when all of
            // them succeed. A null array throws from the foreach and is not caught.
            int issues = 0;
            
            foreach(var item in items)
            {
                if (!this.SetSelectedItem(item))
                {
                    ++issues;
                }

            }

            if (issues > 0)
                return false;

            return true;
        }

        public bool SetSelectedItem(string item)
        {
            try
            {
                // Allow for missing items
                var checkbox = this._checkBoxes.Where(x => x.Text == item);

                if (checkbox == null && checkbox.Count() > 0)
                {
                    return false;
                }

                // Matching is on the exact, case-sensitive displayed text. If no entry matches,
                // SingleOrDefault returns null and the member access throws; two entries with the
                // same text make SingleOrDefault throw. Both cases end in the catch and return
                // false. In single-select mode, checking one radio clears the others because they
                // all share this control as their container.
                if (_allowMultiSelect)
                {
                    (checkbox.SingleOrDefault() as CheckBox).Checked = true;
                }
                else
                {
                    (checkbox.SingleOrDefault() as RadioButton).Checked = true;
                }
            }
            catch (Exception)
            {
                return false;
            }            

            return true;
        }

        private void DisplayItems(List<string> items)
        {
            // Height worked through for three items: 150 + 3 × (17 + 30) - 17 = 274. The entries
            // sit at tops 80, 110 and 140. Width stays 460 whatever the item count.
            this._width = 460; // initial width
            this._height = 150; // initial height

            int topOffset = 80;
            int leftOffset = 90;
            int height = 17;
            int gap = 30;

            this.ClearCheckboxes();

            if (items == null) { return; }
             
            foreach (var item in items)
            {
                // If multi select display checkboxes else radios
                Control checkbox = null;
                if (_allowMultiSelect)
                {
                    checkbox = new CheckBox();
                    (checkbox as CheckBox).CheckedChanged += new EventHandler(this.checkbox_checked);
                }
                else
                {
                    checkbox = new RadioButton();
                    (checkbox as RadioButton).CheckedChanged += new EventHandler(this.checkbox_checked);
                }

                // Spaces are removed only from Name, so "Net Pay" becomes "NetPay". Tag keeps the
                // original text, and that is what btnSelect_Click reports.
                checkbox.Name = item.Replace(" ", "");
                checkbox.Text = item;
                checkbox.Tag = item;
                checkbox.Visible = true;
                checkbox.Left = leftOffset;
                checkbox.Top = topOffset;
                checkbox.AutoSize = true;

                // The list lets entries be found and cleared later. Adding them to this control's
                // Controls is what makes the radio buttons mutually exclusive.
                this._checkBoxes.Add(checkbox);

                this.Controls.Add(checkbox);
                topOffset += gap;

                this._height += height + gap; // set the form height incrementally
            }

            this._height -= height; // drop very last one             
        }

        private void ClearCheckboxes()
        {
            if (this._checkBoxes != null && this._checkBoxes.Count > 0)
            {
                foreach (var item in this._checkBoxes)
                {
                    // Disposing a WinForms control removes it from its parent's Controls, so the
                    // old entries leave the layout before the list is reset.
                    item.Visible = false;
                    item.Dispose();
                }

                this._checkBoxes.Clear();
            }

            this._checkBoxes = new List<Control>();
        }

        private void checkbox_checked(object sender, EventArgs e)
        {
        } 

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // A fresh list is built on each click. SelectedCheckedItems then returns the same
            // instance that was passed to the listeners.
            this._selectedItems = new List<string>();

            foreach (var item in this._checkBoxes)
            {
                if (this.ControlSelectState(item))
                {
                    this._selectedItems.Add((string)item.Tag);
                }
            }

            if (this.SelectedItemsEvent != null) SelectedItemsEvent(this._selectedItems);
        }

        private bool ControlSelectState(Control item)
        {
            // The cast depends on the entries having been built under the current mode. That holds
            // because Initialise rebuilds the entries whenever it changes the mode.
            if (_allowMultiSelect)
            {
                return ((CheckBox)item).Checked;
            }
            else
            {
                return ((RadioButton)item).Checked;
            }
        }

        private void GenericRadioButtonPickerForm_Resize(object sender, EventArgs e)
        {
            // For the default width of 423: the select button's left is 423 - 160 - 20 = 243, and
            // Cancel's left is 243 + 75 + 10 = 328. The X picture sits 15 px from the right edge.
            this.picXButton.Top = 10;
            this.picXButton.Left = this.Width - this.picXButton.Width - 15;

            int width = this.btnSelect.Width + this.btnCancel.Width + 10;
            this.btnSelect.Left = this.Width - width - 20;
            this.btnCancel.Left = this.btnSelect.Left + this.btnSelect.Width + 10;
        }

        private void picXButton_Click(object sender, EventArgs e)
        {
            // The designer also wires the title panel's Click here. Unlike Cancel, this path keeps
            // the entries.
            if (this.CancelSelectionEvent != null) CancelSelectionEvent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Entries are cleared first, so a later Select reports an empty list until items are
            // set again.
            this.ClearCheckboxes();

            if (this.CancelSelectionEvent != null) CancelSelectionEvent();
        }


        /// <summary>
        /// Dispose of System.
        /// </summary>
        public void DisposeApp()
        {
            // Afterwards SelectedCheckedItems returns null, and every child control, including the
            // designer ones, is disposed.
            if (this._hasAppBeenDisposed) return;           

            this.ClearCheckboxes();

            if (_items != null) _items.Clear();

            _checkBoxes = null;
            _items = null;
            _selectedItems = null;

            foreach (var item in this.Controls)
            {
                (item as Control).Dispose();
            }
            this._hasAppBeenDisposed = true;
        }

        /// <summary>
        /// Dispose of Window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this._hasControlBeenDisposed) return;

            // DisposeApp runs whatever the value of disposing. Its own flag stops it repeating
            // when DisposeApp was already called directly.
            this.DisposeApp();

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);

            _hasControlBeenDisposed = true;
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Capture is released before the non-client message is sent. The message goes to
                // the handle of the control three parents up, so this needs three ancestors to
                // exist.
                panel1.Capture = false;
                Message msg = Message.Create(this.Parent.Parent.Parent.Handle, 0xA1, new IntPtr(0x2), IntPtr.Zero); //WM_NCLBUTTONDOWN
                this.DefWndProc(ref msg);
            }
        }
    } // end control

    /// <summary>
    /// Only Question has a matching picture in SetFormIcon.
    /// </summary>
    public enum RadioButtonPickerFormIcon {Default, Question, Warning, Information, None};
}
