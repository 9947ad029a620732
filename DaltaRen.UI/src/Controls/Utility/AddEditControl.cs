/*
 * A DevExpress user control that lists IAddEditItem objects by Name in a lookup editor and lets
 * the user add, edit, copy, delete, save and cancel them. It has a browse state, where the editor
 * only selects, and an edit state, where its text is typed and the first two buttons act as Save
 * and Cancel. The host supplies Items, ItemType and ItemDescription, and reacts to the events.
 * Before any step that leaves the current item, ParentControlDirty asks the host, through
 * OnCheckParentDirty, whether to stop or to offer a save. New items carry ID -1 until applied: an
 * ID above zero raises OnSave, any other ID raises OnAdd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.UI.Controls.EventArguments;
using DaltaRen.Data.Interfaces;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DaltaRen.UI.Controller;
using DaltaRen.Data.Models;

namespace DaltaRen.UI.Controls.Utility
{
    public partial class AddEditControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Backing field for EditMode; read by the click, key and popup handlers to choose between
        /// browse and edit behaviour.
        /// </summary>
        private bool _editMode;
        /// <summary>
        /// Set by SetAddMode, SetDefaultMode and SetEditMode; when true, the Cancel button stays
        /// disabled in add mode, so an add cannot be backed out of.
        /// </summary>
        private bool _addOnlyMode;
        /// <summary>
        /// Holds the caller's list reference; AddNewItem and RemoveListEntry add to it and remove
        /// from it in place.
        /// </summary>
        private List<IAddEditItem> _items = null;
        private string _itemDescription = null;
        /// <summary>
        /// The name captured before an add, copy or edit starts; the cancel paths write it back so
        /// the original item can be found again.
        /// </summary>
        private string _originalName = "";
        /// <summary>
        /// Set when ApplyExistingEntry rejects a duplicate name; CancelNewEntry then skips its
        /// first removal branch, and clears the flag at the end.
        /// </summary>
        private bool _isDuplicate = false;
        /// <summary>
        /// Appended to ItemDescription for the label, so "Client" shows as "Client Name"; it is
        /// read only when ItemDescription is assigned, so set ItemSuffix first.
        /// </summary>
        private string _itemSuffix = " Name";
        #region Events
        public event EventHandler<AddEditEventArgs> OnAdd;
        public event EventHandler<AddEditEventArgs> OnEditing;
        public event EventHandler<AddEditEventArgs> OnSave;
        public event EventHandler<AddEditEventArgs> OnCancel;
        public event EventHandler<AddEditEventArgs> OnDelete;
        public event EventHandler<AddEditEventArgs> OnCopy;
        public event EventHandler<AddEditEventArgs> OnSelectedItemChanged;
        /// <summary>
        /// The handler sets Cancel to block the action outright, or IsDirty to make
        /// ParentControlDirty offer a save; it is raised without a null check, so the host must
        /// subscribe.
        /// </summary>
        public event EventHandler<AddEditEventArgs> OnCheckParentDirty;
        /// <summary>
        /// Raised without a null check when the user answers No to the save prompt.
        /// </summary>
        public event EventHandler<AddEditEventArgs> OnNoSave;
        #endregion
        #region Properties
        public List<IAddEditItem> Items
        {
            get { return _items; }
            // Assigning rebinds the editor through RefreshItems, which selects the first item and
            // clears IsDirty.
            set
            {
                _items = value;
                RefreshItems();
            }
        }
        public string ItemDescription
        {
            get { return _itemDescription; }
            set
            {
                labelControl1.Text = value + _itemSuffix;
                _itemDescription = value;
            }
        }
        public string ItemSuffix
        {
            get { return _itemSuffix; }
            // Changing the suffix does not update the label until ItemDescription is assigned
            // again.
            set
            {
                _itemSuffix = value;
            }
        }
        /// <summary>
        /// The concrete type that AddNewItem creates with Activator.CreateInstance; it needs a
        /// parameterless constructor and must implement IAddEditItem, and add or copy throws while
        /// it is null.
        /// </summary>
        public Type ItemType { get; set; }
        /// <summary>
        /// Set true when editing starts and false after any refresh, save or cancel; the control
        /// itself only writes it.
        /// </summary>
        public bool IsDirty { get; set; }
        /// <summary>
        /// The item shown while browsing; cboItems_TextChanged writes every text change into its
        /// Name, which is why the cancel paths restore _originalName onto it.
        /// </summary>
        public IAddEditItem CurrentItem { get; set; }
        public bool EditMode
        {
            get { return _editMode; }
            // Entering edit mode makes the text editable and swaps the first two buttons' images
            // to Save and Cancel; leaving it restores Add and Delete and also clears AddMode.
            set
            {
                if (value)
                {
                    cboItems.Properties.TextEditStyle = TextEditStyles.Standard;
                    cmdAddConfirm.ImageList = imgListSave;
                    cmdDeleteCancel.ImageList = imgListCancel;
                }
                else
                {
                    cboItems.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                    cmdAddConfirm.ImageList = imgListAdd;
                    cmdDeleteCancel.ImageList = imgListDelete;
                    AddMode = false;
                }
                cboItems.Focus();
                _editMode = value;
            }
        }
        /// <summary>
        /// Set by cboItems_EditValueChanging for edits made outside copy mode; it decides whether
        /// Cancel first consults the parent and what AbandonEdit returns.
        /// </summary>
        private bool ThisControlDirty { get; set; }
        public bool AddMode { get; set; }
        public bool CopyMode { get; set; }
        public bool AddOnlyMode
        {
            get { return _addOnlyMode; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Only this constructor calls InitialiseAdditionalComboSettings, which adds the Name
        /// column and the popup settings.
        /// </summary>
        public AddEditControl()
        {
            InitializeComponent();
            InitialiseAdditionalComboSettings();
            EditMode = false;
        }
        public AddEditControl(List<IAddEditItem> items)
        {
            InitializeComponent();
            Items = items;
            EditMode = false;
        }
        #endregion
        #region Event Handlers
        private void AddEditControl_Load(object sender, EventArgs e)
        {

        }
        private void AddEditControl_Leave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// In edit mode the button saves through ApplyExistingEntry; in browse mode it starts a new
        /// item, but only when the parent is not dirty. CopyMode is cleared on either path.
        /// </summary>
        private void cmdAddConfirm_Click(object sender, EventArgs e)
        {
            if (EditMode)
            {
                ApplyExistingEntry();
            }
            else
            {
                if (!ParentControlDirty())
                {
                    _originalName = cboItems.Text;
                    ApplyNewEntry(sender, e);
                }
            }
            CopyMode = false;
        }
        /// <summary>
        /// In edit mode the button cancels; the parent is consulted first only when the text was
        /// actually changed here. In browse mode it deletes the selected item after confirmation.
        /// </summary>
        private void cmdDeleteCancel_Click(object sender, EventArgs e)
        {
            if (EditMode)
            {
                if (ThisControlDirty)
                {
                    if (!ParentControlDirty())
                    {
                        CancelNewEntry();
                    }
                }
                else
                {
                    CancelNewEntry();
                }
            }
            else
            {
                RemoveListEntry();
            }
        }
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (!ParentControlDirty())
            {
                EditClicked();
            }
        }
        /// <summary>
        /// EditMode is set before AddMode because the EditMode setter clears AddMode only when
        /// leaving edit mode. The add path keeps the current add-only state, so an add-only control
        /// stays without Cancel. OnEditing receives the selected row.
        /// </summary>
        private void EditClicked(bool isAdd = false)
        {
            EditMode = true;
            AddMode = isAdd;
            if (isAdd)
            {
                SetAddMode(AddOnlyMode);
            }
            else
            {
                SetEditMode();
            }
            if (OnEditing != null)
            {
                OnEditing(this, new AddEditEventArgs((IAddEditItem)cboItems.GetSelectedDataRow()));
            }
            IsDirty = true;
        }
        /// <summary>
        /// At caret position 0, Space and Backspace are swallowed, so a name cannot gain a leading
        /// space and a selection starting at 0 cannot be wiped with Backspace. From 60 characters
        /// on, every key except Backspace, Left and Right is swallowed, Delete included.
        /// </summary>
        private void cboItems_KeyDown(object sender, KeyEventArgs e)
        {
            if ((sender as DevExpress.XtraEditors.LookUpEdit).SelectionStart == 0)
            {
                if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Back)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
            else if ((sender as DevExpress.XtraEditors.LookUpEdit).Text.Length >= 60 && e.KeyCode != Keys.Back && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
        private void cboItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only Backspace (char 8), letters, digits, hyphen, apostrophe and space; for
            // example '_' or '.' is rejected.
            e.Handled = e.KeyChar != 8 && !Char.IsLetter(e.KeyChar) && !Char.IsDigit(e.KeyChar) && !"-' ".Contains(e.KeyChar);
        }
        /// <summary>
        /// ItemType is checked before the parent is consulted. The copy is named from the selected
        /// item with isNew false, so no description is appended: "Payroll" becomes "Payroll -
        /// Copy", or "Payroll - Copy 2" if that name is taken. OnCopy sees the new item while all
        /// buttons are disabled, and EditClicked(true) then shows the add-mode buttons.
        /// </summary>
        private void cmdCopy_Click(object sender, EventArgs e)
        {
            if (ItemType == null)
            {
                throw new Exception("Item Type has not been defined");
            }
            if (!ParentControlDirty())
            {
                CopyMode = true;
                _originalName = cboItems.Text;
                IAddEditItem item = AddNewItem(((IAddEditItem)cboItems.GetSelectedDataRow()).Name + " - Copy", false);
                DisableButtons();
                if (OnCopy != null)
                {
                    OnCopy(this, new AddEditEventArgs(item));
                }
                EditClicked(true);
            }
        }
        /// <summary>
        /// In browse mode a dirty parent vetoes the selection change, which can show the save
        /// prompt on every change. In edit mode any change marks this control dirty, except during
        /// a copy.
        /// </summary>
        private void cboItems_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (!EditMode && ParentControlDirty())
            {
                e.Cancel = true;
            }
            else if (EditMode)
            {
                if (!CopyMode)
                {
                    ThisControlDirty = true;
                }
            }
        }
        /// <summary>
        /// Reacts only while browsing. Assigning EditValue here raises the event again, but the
        /// selected row then equals CurrentItem, so the handler stops. On a dirty parent the editor
        /// snaps back to CurrentItem's name.
        /// </summary>
        private void cboItems_EditValueChanged(object sender, EventArgs e)
        {
            if (!EditMode)
            {
                IAddEditItem item = (IAddEditItem)cboItems.GetSelectedDataRow();
                if (item != null && item != CurrentItem)
                {
                    if (!ParentControlDirty())
                    {
                        cboItems.EditValue = item.Name;
                        if (CurrentItem != item)
                        {
                            CurrentItem = item;
                            if (OnSelectedItemChanged != null)
                            {
                                OnSelectedItemChanged(this, new AddEditEventArgs(CurrentItem));
                            }
                        }
                    }
                    else
                    {
                        item = CurrentItem;
                        cboItems.EditValue = item.Name;
                    }
                }
            }
        }
        private void cboItems_TextChanged(object sender, EventArgs e)
        {
            CurrentItem.Name = cboItems.Text;
        }
        /// <summary>
        /// The list cannot open while editing, so the selection cannot move away from the item
        /// being edited.
        /// </summary>
        private void cboItems_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (EditMode)
            {
                e.Cancel = true;
            }
        }
        #endregion
        #region Method Declarations
        /// <summary>
        /// Used to update the drop down items. If passed a selectedItem, find this selected item from the list and make it the 
        /// item that is displayed.
        /// </summary>
        /// <param name="items">List of items (Current Department/Client etc.)</param>
        /// <param name="selectedItem">(Optional)Item (One of the list items parameter) that you would like to be defaulted to.</param>
        public void RefreshItems(List<IAddEditItem> items = null, IAddEditItem selectedItem = null)
        {
            // A non-null list is assigned through the Items setter, which calls this method again
            // without arguments; the inner call selects the first item, then this call applies
            // selectedItem.
            if (items != null)
            {
                Items = items;
            }
            cboItems.Properties.ValueMember = "Name";
            cboItems.Properties.DisplayMember = "Name";
            if (Items != null)
            {
                cboItems.Properties.DataSource = Items;
                // One row per item, so the popup shows the whole list.
                cboItems.Properties.DropDownRows = Items.Count;
            }
            // Makes the new data source take effect before EditValue is set below.
            cboItems.Properties.ForceInitialize();
            bool selectedItemfound = false;
            if (selectedItem != null)
            {
                // Matched by Name rather than by reference, so an item whose name equals an entry
                // in the list selects that entry; with no match CurrentItem becomes null and the
                // first item is used.
                CurrentItem = Items.FirstOrDefault(i => i.Name == selectedItem.Name);
                if (CurrentItem != null)
                {
                    selectedItemfound = true;
                }
            }
            // With an empty list and no match, CurrentItem keeps its earlier value, which is null
            // when a selectedItem was given but not found.
            if (!selectedItemfound)
            {
                if (Items != null && 0 < Items.Count())
                {
                    CurrentItem = Items.First();
                }
            }
            if (CurrentItem != null)
            {
                cboItems.EditValue = CurrentItem.Name;
                cboItems.Refresh();
                cboItems.Focus();
            }
            IsDirty = false;
            DetermineEnableDropDown();
        }
        /// <summary>
        /// Same steps as ApplyNewEntry but without consulting the parent, so the host can start a
        /// new entry directly.
        /// </summary>
        internal void SetNewEntry()
        {
            AddNewItem("New", true);
            EditClicked(true);
        }

        #region Support Methods

        /// <summary>
        /// Returns true only when edit mode held typed changes; in edit mode it always cancels, and
        /// outside edit mode it does nothing and returns false.
        /// </summary>
        public bool AbandonEdit()
        {
            bool dirty = false;
            if (EditMode)
            {
                if (ThisControlDirty)
                {
                    dirty = true;
                }
                CancelNewEntry();
            }
            return dirty;
        }
        private void InitialiseAdditionalComboSettings()
        {
            cboItems.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cboItems.Properties.ShowHeader = false;
            cboItems.Properties.ShowFooter = false;
            cboItems.Properties.ShowLines = false;
            // With the designer width of 162 the popup is at least 132 pixels wide.
            cboItems.Properties.PopupFormMinSize = new System.Drawing.Size(cboItems.Width - 30, 0);
            cboItems.Properties.SearchMode = SearchMode.OnlyInPopup;
            cboItems.Properties.AutoSearchColumnIndex = 1;
            DetermineEnableDropDown();
        }
        /// <summary>
        /// A null or empty list disables both the editor and its label.
        /// </summary>
        private void DetermineEnableDropDown()
        {
            if (Items == null)
            {
                EnableDropDown(false);
            }
            else
            {
                if (Items.Count > 0)
                {
                    EnableDropDown(true);
                }
                else
                {
                    EnableDropDown(false);
                }
            }
        }
        private void EnableDropDown(bool p_enable)
        {
            cboItems.Enabled = p_enable;
            labelControl1.Enabled = p_enable;
        }
        /// <summary>
        /// With isNew the description is appended: "New" with ItemDescription "Client" tries "New
        /// Client", then "New Client 2", "New Client 3" and so on until a name is free. The
        /// 100-character cut comes after the uniqueness loop.
        /// </summary>
        private string GetUniqueName(string name, bool isNew = true)
        {
            int i = 2;
            string newName = "";
            string baseName = null;
            if (isNew)
            {
                baseName = name + " " + ItemDescription;
            }
            else
            {
                baseName = name;
            }
            newName = baseName;
            while (!UniqueName(newName))
            {
                newName = baseName + " " + i.ToString();
                i++;
            }
            if (newName.Length > 100)
            {
                newName = newName.Substring(0, 100);
            }
            return newName;
        }
        /// <summary>
        /// Exact, case-sensitive comparison against every name in Items.
        /// </summary>
        private bool UniqueName(string name)
        {
            return !Items.Exists(i => i.Name == name);
        }
        internal void SetAddOnlyMode(bool addOnly = true)
        {
            SetAddMode(addOnly);
        }
        /// <summary>
        /// All four buttons are shown; Delete and Edit are enabled only when AllowEdit is true.
        /// </summary>
        internal void SetDefaultMode(bool AllowEdit = true)
        {
            ShowButtons();
            EnableButtons(true, AllowEdit, AllowEdit, true);
            _addOnlyMode = false;
        }
        /// <summary>
        /// Shows only the first two buttons; with addOnly the second one is disabled.
        /// </summary>
        internal void SetAddMode(bool addOnly = false)
        {
            ShowButtons(true, true, false, false);
            EnableButtons(true, !addOnly, false, false);
            _addOnlyMode = addOnly;
        }
        /// <summary>
        /// Records the name at the start of the edit so that CancelNewEntry can put it back.
        /// </summary>
        internal void SetEditMode()
        {
            ShowButtons();
            EnableButtons(true, true, false, false);
            _originalName = cboItems.Text;
            _addOnlyMode = false;
        }
        internal void ShowButtons(bool addConfirm = true, bool deleteCancel = true, bool edit = true, bool copy = true)
        {
            cmdAddConfirm.Visible = addConfirm;
            cmdDeleteCancel.Visible = deleteCancel;
            cmdEdit.Visible = edit;
            cmdCopy.Visible = copy;
        }
        internal void DisableButtons()
        {
            EnableButtons(false, false, false, false);
        }
        internal void EnableButtons(bool addConfirm = true, bool deleteCancel = true, bool edit = true, bool copy = true)
        {
            cmdAddConfirm.Enabled = addConfirm;
            cmdDeleteCancel.Enabled = deleteCancel;
            cmdEdit.Enabled = edit;
            cmdCopy.Enabled = copy;
        }
        /// <summary>
        /// ID -1 marks the item as unsaved, and it is appended at the end of the list;
        /// CancelNewEntry depends on both. RefreshItems then selects it by name and makes it
        /// CurrentItem.
        /// </summary>
        private IAddEditItem AddNewItem(string name, bool isNew)
        {
            if (ItemType == null)
            {
                throw new Exception("Item Type has not been defined");
            }
            IAddEditItem newItem = (IAddEditItem)Activator.CreateInstance(ItemType);
            newItem.ID = -1;
            newItem.Name = GetUniqueName(name, isNew);
            Items.Add(newItem);
            RefreshItems(Items, newItem);
            return newItem;
        }
        private void ApplyNewEntry(object sender, EventArgs e)
        {
            AddNewItem("New", true);
            EditClicked(true);
        }
        /// <summary>
        /// The name is trimmed before the duplicate count, and the item itself is counted once.
        /// With items "A" and "B", editing "B" to "A " trims to "A", the count is 2 and the save is
        /// refused. Returns false on a duplicate or an empty name, which ParentControlDirty turns
        /// into Cancel.
        /// </summary>
        private bool ApplyExistingEntry()
        {
            bool applySucceeded = true;
            _isDuplicate = false;
            IAddEditItem selectedItem = (IAddEditItem)cboItems.GetSelectedDataRow();
            if (selectedItem != null && selectedItem.Name != "")
            {
                selectedItem.Name = selectedItem.Name.Trim();
                int countAllowed = 1;
                if (countAllowed < Items.Count(i => i.Name == selectedItem.Name))
                {
                    MessageBox.Show("Cannot have a duplicate " + ItemDescription + " Name", "Duplicate " + ItemDescription + " Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cboItems.Focus();
                    _isDuplicate = true;
                    applySucceeded = false;
                }
                else
                {
                    if (0 < selectedItem.ID)
                    {
                        if (OnSave != null)
                        {
                            OnSave(this, new AddEditEventArgs(selectedItem));
                        }
                    }
                    else
                    {
                        if (OnAdd != null)
                        {
                            OnAdd(this, new AddEditEventArgs(selectedItem));
                        }
                    }
                    // RefreshItems runs while still in edit mode and so marks this control dirty
                    // through EditValueChanging; ThisControlDirty is therefore cleared last.
                    RefreshItems(Items, selectedItem);
                    SetDefaultMode();
                    EditMode = false;
                    IsDirty = false;
                    ThisControlDirty = false;
                    applySucceeded = true;
                }
            }
            else
            {
                if (selectedItem == null || selectedItem.Name == "")
                {
                    MessageBox.Show("You must enter a " + ItemDescription + " name", ItemDescription + " Name Missing", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cboItems.Focus();
                    applySucceeded = false;
                }
            }
            return applySucceeded;
        }
        /// <summary>
        /// An unsaved item (ID -1) that was not refused as a duplicate is removed. In add mode with
        /// another row selected, the last list entry, the one AddNewItem appended, is removed
        /// instead.
        /// </summary>
        private void CancelNewEntry()
        {
            IAddEditItem selectedItem = (IAddEditItem)cboItems.GetSelectedDataRow();
            if (!_isDuplicate && selectedItem.ID == -1)
            {
                Items.Remove(selectedItem);
                // CurrentItem is the removed new item; giving it the original name makes
                // RefreshItems find the original entry by name. For a cancelled copy of "Payroll",
                // the copy is renamed "Payroll" and the list's "Payroll" is reselected.
                CurrentItem.Name = _originalName;
                RefreshItems(Items, CurrentItem);
            }
            if (AddMode && selectedItem.ID != -1)
            {
                Items.RemoveAt(Items.Count - 1);
                CurrentItem.Name = _originalName;
                RefreshItems(Items, CurrentItem);
            }
            SetDefaultMode();
            if (OnCancel != null)
            {
                OnCancel(this, new AddEditEventArgs((IAddEditItem)cboItems.GetSelectedDataRow()));
            }
            if (CurrentItem != null)
            {
                // After a plain edit the editor gets the name as it was when editing began.
                if (EditMode && !AddMode)
                {
                    cboItems.EditValue = _originalName;
                }
                else
                {
                    cboItems.EditValue = CurrentItem.Name;
                }
            }
            // Leaving edit mode also clears AddMode, and all dirty and duplicate flags are cleared
            // afterwards.
            EditMode = false;
            SetDefaultMode();
            IsDirty = false;
            ThisControlDirty = false;
            _isDuplicate = false;
        }
        private void RemoveListEntry()
        {
            IAddEditItem selectedItem = (IAddEditItem)cboItems.GetSelectedDataRow();
            DialogResult dr = System.Windows.Forms.DialogResult.Yes;
            
            // For CompanyGroup items an assigned batch blocks the delete. The OK-only message
            // leaves the result as OK rather than Yes, so the confirmation and the removal below
            // are skipped.
            if (this.ItemType == typeof(CompanyGroup))
            {
                BatchProcessController bpc = new BatchProcessController();
                Batch batch = new Batch();
                bpc.PopulateBatch();
                batch = bpc.PopulateBatchForSelectedGroup(selectedItem.ID);
                if (batch != null)
                {
                    dr = System.Windows.Forms.MessageBox.Show("You cannot delete " + selectedItem.Name + " because " + batch.Name + " is assigned to this group." + Environment.NewLine + Environment.NewLine +
                        "To delete the group, first un-assign the batch process and then retry.",
                        "Unable to Delete Group", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
            }
            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
                dr = System.Windows.Forms.MessageBox.Show("Are you sure you want to delete " + ItemDescription + " '" + selectedItem.Name + "'?", "Delete " + ItemDescription, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    DisableButtons();
                    // The item leaves the list before OnDelete is raised, so handlers already see
                    // the shortened list.
                    Items.Remove(selectedItem);
                    if (OnDelete != null)
                    {
                        OnDelete(this, new AddEditEventArgs(selectedItem));
                    }

                    // With no selectedItem given, RefreshItems falls back to the first remaining
                    // item. An empty list switches to add-only mode, where the new-item button is
                    // the only action.
                    RefreshItems();
                    if (0 < Items.Count())
                    {
                        SetDefaultMode();
                    }
                    else
                    {
                        SetAddMode(true);
                    }
                    if (OnSelectedItemChanged != null)
                    {
                        OnSelectedItemChanged(this, new AddEditEventArgs(CurrentItem));
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when the caller must stop. A handler setting Cancel stops at once without a
        /// prompt. If it sets IsDirty, Yes saves (through ApplyExistingEntry in edit mode,
        /// otherwise through OnSave and its SaveSuccessful) and stops only if the save fails. No
        /// clears this control's dirty flag, raises OnNoSave and lets the caller continue. Cancel
        /// stops. A clean parent leaves the result None and returns false.
        /// </summary>
        private bool ParentControlDirty()
        {
            System.Windows.Forms.DialogResult dr = System.Windows.Forms.DialogResult.None;
            AddEditEventArgs e = new AddEditEventArgs(null);
            OnCheckParentDirty(this, e);
            if (e.Cancel)
            {
                return true;
            }
            if (e.IsDirty)
            {
                dr = System.Windows.Forms.MessageBox.Show("You have made changes that have not been saved."
                                                        + Environment.NewLine + Environment.NewLine + "Do you want to save?",
                                                        "Save Changes?", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning);
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    if (EditMode)
                    {
                        if (!ApplyExistingEntry())
                        {
                            dr = System.Windows.Forms.DialogResult.Cancel;
                        }
                    }
                    else
                    {
                        if (CurrentItem != null && CurrentItem.Name != "" && OnSave != null)
                        {
                            AddEditEventArgs senderEA = new AddEditEventArgs(CurrentItem);
                            OnSave(this, senderEA);
                            if (!senderEA.SaveSuccessful)
                            {
                                dr = System.Windows.Forms.DialogResult.Cancel;
                            }
                            else
                            {
                                // The saved name becomes the baseline for a later cancel.
                                _originalName = CurrentItem.Name;
                            }
                        }
                    }
                }
                else if (dr == System.Windows.Forms.DialogResult.No)
                {
                    ThisControlDirty = false;
                    OnNoSave(this, e);
                }
            }
            return (dr == System.Windows.Forms.DialogResult.Cancel);
        }
        #endregion
        #endregion

        /// <summary>
        /// A right click assigns a new, empty ContextMenuStrip to the editor, in place of its
        /// built-in text menu.
        /// </summary>
        private void cboItems_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                cboItems.Properties.ContextMenuStrip = new ContextMenuStrip();
            }
        }
    }
}
