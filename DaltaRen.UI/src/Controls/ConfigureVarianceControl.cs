/*
 * Edits variance templates: each template is a set of variance items, each with an included flag
 * and a percentage or value difference. With no company number, the add/edit strip drives
 * choosing, adding, copying and deleting named templates, and LoadVarianceTemplates fills it; with
 * a company number, RefreshControl calls SetupForCompany, which hides that strip and loads the
 * template assigned to that company. In both modes LoadVarianceDetails builds the grid rows,
 * snapshots the stored rows and binds the grid. Saving reads the rows back through
 * GetVariancesFromGrid, stores them through the controller and audits them against the snapshot.
 * currentVarianceTemplate, _selectedVarianceTemplateID and _isDirty are the shared state that
 * every handler reads.
 */
using DaltaRen.Data.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.Business.Utility;
using DevExpress.XtraGrid.Columns;
using DaltaRen.UI.Controller;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DaltaRen.UI.Controls.EventArguments;
using DevExpress.XtraEditors;
using DaltaRen.Data;
using DaltaRen.Data.Interfaces;
using DaltaRen.UI.Audit;
using DaltaRen.UI.Invocation;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Controls.Utility;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureVarianceControl : BureauUserControl
    {
        #region Fields

        /// <summary>
        /// Value of _selectedVarianceTemplateID when no template is chosen; LoadVarianceDetails
        /// then lists every master variance as an unchecked blank row.
        /// </summary>
        private const int _notSelected = -1;
        /// <summary>
        /// CompanyNo value that selects template-management mode; any other value puts the control
        /// in company mode.
        /// </summary>
        private const int _noCompany = -1;
        private ClientListController clientController = new ClientListController();
        private ClientVarianceController controller = new ClientVarianceController();
        /// <summary>
        /// Master list of variances, loaded on demand whenever it is found empty; it supplies names
        /// for display and audit, and the blank rows shown when no template is selected.
        /// </summary>
        private List<Variance> varianceItems = new List<Variance>();
        private List<VarianceTemplate> clientVarianceTemplates = new List<VarianceTemplate>();
        /// <summary>
        /// Rows of the current template, either as last fetched by LoadVarianceDetails or as last
        /// rebuilt from the grid; DeleteVarianceTemplate walks this list to find the rows to
        /// delete.
        /// </summary>
        private List<VarianceTemplateVariance> varianceTemplateVariances = new List<VarianceTemplateVariance>();
        /// <summary>
        /// Baseline taken at each LoadVarianceDetails from Clone() of every row; WriteToAudit
        /// compares the saved rows against it to find what changed.
        /// </summary>
        private List<VarianceTemplateVariance> origVarianceTemplateVariances = new List<VarianceTemplateVariance>();
        private VarianceTemplate currentVarianceTemplate;
        /// <summary>
        /// Records bound to the grid by RefreshGridView; in-place cell edits land in these records,
        /// which GetVariancesFromGrid later reads.
        /// </summary>
        private List<VarianceGridRecord> gridViewVariances = new List<VarianceGridRecord>();
        /// <summary>
        /// ID of the template whose rows are shown, or _notSelected.
        /// </summary>
        private int _selectedVarianceTemplateID = _notSelected;
        /// <summary>
        /// True unless the control was built read-only; in company mode it decides whether the grid
        /// is editable, whether Save is shown and where Cancel navigates.
        /// </summary>
        private bool _editCompanyMode;
        /// <summary>
        /// Set by OnCopy so that the next OnSave saves the grid rows under the copy, even though
        /// its ID may still be -1, and then reloads the template list.
        /// </summary>
        private bool _copiedVarianceTemplate;

        private int CompanyNo { get; set; }
        /// <summary>
        /// Filled only by SetupForCompany, so it stays empty in template mode; WriteToAudit picks
        /// the audit type and the extra client data from whether it is empty.
        /// </summary>
        private string CompanyName { get; set; }

        #endregion Fields

        #region Construction and Destruction

        /// <summary>
        /// Omitting companyId gives template mode; the read-only flag is stored inverted, so the
        /// default of false means editable.
        /// </summary>
        public ConfigureVarianceControl(SelectionCriteria criteria, int companyId = _noCompany, bool IsReadOnlyControl = false)
            : base(criteria)
        {
            // InitializeComponent wires the Load handler, which performs the actual data loading
            // once the control is shown.
            InitializeComponent();
            CompanyNo = companyId;
            _editCompanyMode = !IsReadOnlyControl;
            _isLoading = false;
        }

        #endregion Construction and Destruction

        #region Public Methods

        /// <summary>
        /// Only company mode has work to do here: it refreshes the company label, the buttons and
        /// the grid; in template mode the add/edit strip keeps its own state.
        /// </summary>
        public override void RefreshControl()
        {
            if (CompanyNo != _noCompany)
            {
                SetupForCompany();
            }
        }

        /// <summary>
        /// Uses the same save path as the Save button but without navigating afterwards, and
        /// returns true.
        /// </summary>
        public override bool SaveChanges()
        {
            SaveVarianceDetails();
            return true;
        }

        //Call to abandon all changes that have been made and revert back to original.  Used by another (the parent) control
        public override void AbandonChanges()
        {
            // Sets IsDirty directly instead of going through SetFormDirtyState, so the enabled
            // state of Save and Cancel is not changed here.
            ctladdEditVariance.AbandonEdit();
            IsDirty = false;
            DisableControls(false, this, ctladdEditVariance);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Alternating rows get two shades on black text; any exception while styling is swallowed
        /// so that painting carries on.
        /// </summary>
        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            try
            {
                e.Appearance.ForeColor = System.Drawing.Color.Black;
                e.Appearance.BackColor = isOdd ? Colours.TORRAZODarkWhite : Colours.TORRAZOLightWhite;
            }
            catch { }
        }

        /// <summary>
        /// Focus changes need no action because row data is read only on save.
        /// </summary>
        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
        }

        #endregion Protected Methods

        #region Private Methods

        #region Event Handlers

        /// <summary>
        /// Picks the help topic from the mode: template management, editable company or read-only
        /// company.
        /// </summary>
        private void ConfigureVarianceControl_Load(object sender, EventArgs e)
        {
            if (CompanyNo == _noCompany)
            {
                this.SetHelpKeyword("Variance.htm");
            }
            else if (_editCompanyMode)
            {
                this.SetHelpKeyword("Edit_Variance.htm");
            }
            else
            {
                this.SetHelpKeyword("View_Variance.htm");
            }

            // In company mode the title is shortened, since the company name label below it
            // identifies the context.
            if (CompanyNo != _noCompany)
            {
                this.lblTitle.Text = "Variance";
            }

            // InitialiseGrid must run first because it attaches the checkbox and masked editors to
            // columns by field name. LoadVarianceTemplates only acts in template mode, and
            // SetDefaultEntry loads the master variances when no templates exist; company data
            // arrives through RefreshControl instead.
            InitialiseGrid();
            LoadVarianceTemplates(false);
            SetDefaultEntry();

            SetGridDefaults(grdVarianceView, false);

            _isLoading = false;
            this.Focus();
        }

        /// <summary>
        /// PostEditor pushes the checkbox state into the bound record at once, so RowIsSelected
        /// sees the new value before the editor closes.
        /// </summary>
        private void item_CheckedChanged(object sender, EventArgs e)
        {
            grdVarianceView.PostEditor();
            SetFormDirtyState(true);
        }

        /// <summary>
        /// Difference cells may be edited only on rows whose Included box is ticked, and only when
        /// the other difference is zero; for example, a row showing value "5.00" blocks the
        /// percentage editor. Opening an allowed editor marks the form dirty.
        /// </summary>
        private void grdVarianceView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (grdVarianceView.FocusedColumn.FieldName == "DifferenceValue" || grdVarianceView.FocusedColumn.FieldName == "DifferencePercentage")
            {
                if (!RowIsSelected(grdVarianceView, grdVarianceView.FocusedRowHandle) || !EditVarianceAllowed())
                {
                    e.Cancel = true;
                    return;
                }
                SetFormDirtyState(true);
            }
        }

        /// <summary>
        /// Once a difference editor is open, editors switch to opening on mouse-up;
        /// grdVarianceView_MouseDown sets the mode back to Default.
        /// </summary>
        private void grdVarianceView_ShownEditor(object sender, EventArgs e)
        {
            if (grdVarianceView.FocusedColumn.FieldName == "DifferenceValue" || grdVarianceView.FocusedColumn.FieldName == "DifferencePercentage")
            {
                grdVarianceView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
            }
        }

        /// <summary>
        /// Normalises the edited difference cell to a two-decimal string: "7." becomes "7.00", null
        /// becomes "0.00", and text that fails decimal.TryParse leaves 0 and also becomes "0.00".
        /// Parsing and formatting both use the current culture.
        /// </summary>
        private void grdVarianceView_HiddenEditor(object sender, EventArgs e)
        {
            if (grdVarianceView.FocusedColumn == grdVarianceView.Columns["DifferencePercentage"] || grdVarianceView.FocusedColumn == grdVarianceView.Columns["DifferenceValue"])
            {
                object cellValue = 0;
                decimal parsed = 0;
                decimal parsed2 = 0;

                if (grdVarianceView.FocusedColumn == grdVarianceView.Columns["DifferencePercentage"])
                {
                    if (grdVarianceView.GetFocusedRowCellValue(grdVarianceView.Columns["DifferencePercentage"]) != null)
                    {
                        cellValue = grdVarianceView.GetFocusedRowCellValue(grdVarianceView.Columns["DifferencePercentage"]);
                    }
                    else
                    {
                        cellValue = "0";
                    }
                    decimal.TryParse(cellValue.ToString(), out parsed);
                    cellValue = string.Format("{0:0.00}", parsed);
                }
                else if (grdVarianceView.FocusedColumn == grdVarianceView.Columns["DifferenceValue"])
                {
                    if (grdVarianceView.GetFocusedRowCellValue(grdVarianceView.Columns["DifferenceValue"]) != null)
                    {
                        cellValue = grdVarianceView.GetFocusedRowCellValue(grdVarianceView.Columns["DifferenceValue"]);
                    }
                    else
                    {
                        cellValue = "0";
                    }
                    decimal.TryParse(cellValue.ToString(), out parsed2);
                    cellValue = string.Format("{0:0.00}", parsed2);
                }
                // The cell is rewritten even when its value has not changed, which keeps every
                // edited difference in the same format.
                grdVarianceView.SetFocusedRowCellValue(grdVarianceView.FocusedColumn, cellValue);
            }
        }

        /// <summary>
        /// Commits any open editor before the click moves focus and restores the default editor
        /// show mode.
        /// </summary>
        private void grdVarianceView_MouseDown(object sender, MouseEventArgs e)
        {
            grdVarianceView.PostEditor();
            grdVarianceView.OptionsBehavior.EditorShowMode = EditorShowMode.Default;
        }

        /// <summary>
        /// FormDirtyCheck may save or reload first, and only an answer of Cancel stops the switch;
        /// the selected template ID, which may be -1, is handed to the assignment screen.
        /// </summary>
        private void cmdApplyToClients_Click(object sender, EventArgs e)
        {
            if (FormDirtyCheck() != System.Windows.Forms.DialogResult.Cancel)
            {
                this.SetActiveControl(BureauControlId.ConfigureAssignVariance, _selectedVarianceTemplateID);
            }
        }
        
        /// <summary>
        /// After saving, an editable company view returns to the client configuration screen;
        /// template mode stays where it is.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveVarianceDetails();
            if (_editCompanyMode && CompanyNo != _noCompany)
            {
                base.SetActiveControl(BureauControlId.ConfigureClientConfig, -1);
            }
        }

        /// <summary>
        /// The save prompt appears first in every mode. In read-only company mode the control
        /// always goes to the client list whatever the answer; in editable company mode it goes to
        /// client configuration unless the user chose Cancel; in template mode the prompt is the
        /// only effect.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult dlgResult = FormDirtyCheck();

            if (!_editCompanyMode && CompanyNo != _noCompany)
            {
                _isDirty = false;
                base.SetActiveControl(BureauControlId.ClientList, -1);
            }
            else
            {
                if (CompanyNo != _noCompany && dlgResult != System.Windows.Forms.DialogResult.Cancel)
                {
                    _isDirty = false;
                    base.SetActiveControl(BureauControlId.ConfigureClientConfig, -1);
                }
            }
        }

        #endregion Event Handlers

        #region AddEditControl

        private void ctladdEditVariance_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Persists the new item through the OnSave path and then rebuilds the grid from the stored
        /// rows.
        /// </summary>
        private void addEditControl_OnAdd(object sender, AddEditEventArgs e)
        {
            addEditControl_OnSave(sender, e);
            LoadVarianceDetails();
        }

        /// <summary>
        /// Plain add mode (not a copy) had emptied the grid in OnEditing, so the stored rows are
        /// reloaded to restore it; a cancelled copy keeps the rows it shows.
        /// </summary>
        private void addEditControl_OnCancel(object sender, AddEditEventArgs e)
        {
            if (sender is AddEditControl)
            {
                AddEditControl addeditcontroller = (AddEditControl)sender;
                if (addeditcontroller.AddMode && !addeditcontroller.CopyMode)
                {
                    LoadVarianceDetails();
                }
                DisableControls(false, this, addeditcontroller);
                SetFormDirtyState(false);
            }
        }

        /// <summary>
        /// Hands the current template to the add/edit control as the source of the copy and marks
        /// the next save as a copy.
        /// </summary>
        private void addEditControl_OnCopy(object sender, AddEditEventArgs e)
        {
            if (sender is AddEditControl)
            {
                e.Item = currentVarianceTemplate;
                _copiedVarianceTemplate = true;
            }
        }

        /// <summary>
        /// Deletes the template and its rows, re-enables the form, then reloads the list;
        /// DeleteVarianceTemplate cleared CurrentItem, so the reload picks up whatever item the
        /// add/edit control makes current.
        /// </summary>
        private void addEditControl_OnDelete(object sender, AddEditEventArgs e)
        {
            if (sender is AddEditControl && e.Item != null)
            {
                VarianceTemplate variance = (VarianceTemplate)e.Item;
                DeleteVarianceTemplate(variance.ID);

                AddEditControl addeditcontroller = (AddEditControl)sender;
                DisableControls(false, this, addeditcontroller);
                LoadVarianceTemplates(false);
            }
        }

        /// <summary>
        /// Starting a plain add shows an empty grid, while a copy keeps the rows being copied.
        /// Every control except the add/edit strip is then disabled and the form marked dirty until
        /// the edit is saved or cancelled.
        /// </summary>
        private void addEditControl_OnEditing(object sender, AddEditEventArgs e)
        {
            if (sender is AddEditControl)
            {
                AddEditControl addeditcontroller = (AddEditControl)sender;
                if (addeditcontroller.AddMode && !addeditcontroller.CopyMode)
                {
                    gridViewVariances = new List<VarianceGridRecord>();
                    RefreshGridView();
                }
                DisableControls(true, this, addeditcontroller);
                SetFormDirtyState(true);
                ctladdEditVariance.Focus();
            }
        }

        /// <summary>
        /// A non-null item becomes the current template and its rows are loaded; a null item falls
        /// back to SetDefaultEntry.
        /// </summary>
        private void addEditControl_OnSelectedItemChanged(object sender, AddEditEventArgs e)
        {
            if (e.Item != null)
            {
                currentVarianceTemplate = (VarianceTemplate)e.Item;
                if (currentVarianceTemplate != null)
                {
                    _selectedVarianceTemplateID = currentVarianceTemplate.ID;
                    LoadVarianceDetails();
                }
            }
            else
            {
                SetDefaultEntry();
            }
        }

        /// <summary>
        /// Lets the add/edit control ask whether the grid holds unsaved changes before it switches
        /// items.
        /// </summary>
        private void addEditControl_OnCheckParentDirty(object sender, AddEditEventArgs e)
        {
            e.IsDirty = _isDirty;
        }

        /// <summary>
        /// The user declined to save, so grid edits are discarded by reloading the stored rows.
        /// </summary>
        private void addEditControl_OnNoSave(object sender, AddEditEventArgs e)
        {
            LoadVarianceDetails();
            SetFormDirtyState(false);
        }

        /// <summary>
        /// Name is copied into Description and the item is marked as a template. A brand-new item
        /// (ID -1 and not a copy) is saved with the master variance list, not the grid; any other
        /// item is saved with the rows read from the grid. New items and copies then become the
        /// selection, and the template list is reloaded so that they appear in it.
        /// </summary>
        private void addEditControl_OnSave(object sender, AddEditEventArgs e)
        {
            Boolean updateList = false;

            currentVarianceTemplate = (VarianceTemplate)e.Item;
            currentVarianceTemplate.Description = currentVarianceTemplate.Name;
            currentVarianceTemplate.IsTemplate = true;

            if (currentVarianceTemplate.ID == -1 && !_copiedVarianceTemplate)
            {
                controller.SaveVarianceTemplate(currentVarianceTemplate, varianceItems);
                updateList = true;
            }
            else
            {
                varianceTemplateVariances = GetVariancesFromGrid();
                controller.SaveVariance(currentVarianceTemplate, varianceTemplateVariances);
                if (_copiedVarianceTemplate)
                {
                    updateList = true;
                    _copiedVarianceTemplate = false;
                }
            }

            if (updateList)
            {
                _selectedVarianceTemplateID = currentVarianceTemplate.ID;
                LoadVarianceTemplates(false);
            }

            DisableControls(false, this, (AddEditControl)sender);
            SetFormDirtyState(false);
        }

        /// <summary>
        /// Walks the control tree recursively and sets Enabled to the opposite of disable on every
        /// control. AddEditControl instances are skipped and their children never visited, and a
        /// control named "pnlAddEdit" is always enabled, though its children are still processed.
        /// </summary>
        private void DisableControls(bool disable, Control controlParam, Control controlToIgnore)
        {
            foreach (Control control in controlParam.Controls)
            {
                if (!(control is AddEditControl))
                {
                    if (control.Name != "pnlAddEdit")
                    {
                        control.Enabled = !disable;
                    }

                    else
                    {
                        control.Enabled = true;
                    }
                    DisableControls(disable, control, controlToIgnore);
                }
            }
        }
        #endregion AddEditControl

        #region Gridview Methods

        /// <summary>
        /// Hides the indicator, the group panel and the new-item row (overriding the designer's
        /// Bottom setting), and turns off sorting so that rows stay in sequence order.
        /// </summary>
        private void InitialiseGrid()
        {
            grdVarianceView.OptionsView.ShowIndicator = false;
            grdVarianceView.OptionsView.ShowGroupPanel = false;
            grdVarianceView.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            grdVarianceView.OptionsCustomization.AllowSort = false;

            // Set up the check boxes
            var editCheck = new RepositoryItemCheckEdit();
            // A fresh checkbox editor is attached so that its CheckedChanged can post each click
            // straight into the data.
            grdVarianceList.RepositoryItems.Add(editCheck);
            grdVarianceView.Columns["Included"].ColumnEdit = editCheck;
            editCheck.CheckedChanged += new EventHandler(item_CheckedChanged);

            // Set up for % limited textedit
            var editPercentageDiff = new RepositoryItemTextEdit();
            // Percentage mask: one or two digits, a required point, then up to two decimals;
            // "12.5" and "5." match but "123.0" does not.
            editPercentageDiff.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            editPercentageDiff.Mask.EditMask = @"([0-9]{1,2}[.]{1}[0-9]{0,2})";
            grdVarianceView.Columns["DifferencePercentage"].OptionsColumn.AllowEdit = true;
            grdVarianceView.Columns["DifferencePercentage"].AppearanceCell.Options.UseTextOptions = true;
            grdVarianceView.Columns["DifferencePercentage"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            grdVarianceView.Columns["DifferencePercentage"].ColumnEdit = editPercentageDiff;

            // Set up for decimal limited textedit
            var editValueDiff = new RepositoryItemTextEdit();
            // Value mask: one to four digits, a required point, then up to two decimals; "1234.56"
            // matches but "12345.0" does not.
            editValueDiff.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            editValueDiff.Mask.EditMask = @"([0-9]{1,4}[.]{1}[0-9]{0,2})";
            grdVarianceView.Columns["DifferenceValue"].OptionsColumn.AllowEdit = true;
            grdVarianceView.Columns["DifferenceValue"].AppearanceCell.Options.UseTextOptions = true;
            grdVarianceView.Columns["DifferenceValue"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            grdVarianceView.Columns["DifferenceValue"].ColumnEdit = editValueDiff;
            grdVarianceList.Refresh();
        }

        /// <summary>
        /// Shows the company name in place of the add/edit strip and hides Apply to Clients. A
        /// read-only view relabels Cancel as "Back", and Save stays disabled until an edit marks
        /// the form dirty.
        /// </summary>
        private void SetupForCompany()
        {
            CompanyName = GetCompanyName(CompanyNo);
            lblVarianceCompany.Visible = true;
            lblVarianceCompany.Text = CompanyName;
            ctladdEditVariance.Visible = false;
            if (!_editCompanyMode)
            {
                cmdCancel.ImageList = this.imgListCancel;
                cmdCancel.Text = "Back";
            }
            else
            {
                cmdCancel.ImageList = this.imgListCancel;
            }
            cmdCancel.Enabled = true;
            cmdApplyToClients.Visible = false;

            cmdSave.Enabled = false;
            cmdSave.Visible = _editCompanyMode;
            // Read-only company mode locks every cell, not just the difference columns.
            grdVarianceView.OptionsBehavior.Editable = _editCompanyMode;

            CompanyVariances companyVariance = new CompanyVariances();
            // Looks up the template assigned to this company for the current pay frequency. With
            // none, the selection becomes _notSelected, so the grid lists master variances and a
            // later save creates and assigns a company-specific template.
            companyVariance = controller.GetCompanyVariance(CompanyNo, SelectionCriteria.Period.PayFrequencyChar);
            if (companyVariance != null)
            {
                currentVarianceTemplate = controller.GetVarianceTemplate(companyVariance.VarianceTemplateID);
                _selectedVarianceTemplateID = currentVarianceTemplate.ID;
            }
            else
            {
                _selectedVarianceTemplateID = _notSelected;
            }
            LoadVarianceDetails();
        }
        #endregion Gridview Methods

        /// <summary>
        /// Only template mode loads a list. Templates are bound sorted by Name; with forceReload
        /// false, the add/edit control's current item is kept, and if that is null, whatever item
        /// it holds after binding is used.
        /// </summary>
        private void LoadVarianceTemplates(bool forceReload = false)
        {
            if (CompanyNo == _noCompany)
            {
                clientVarianceTemplates = controller.PopulateVariances();
                if (clientVarianceTemplates != null)
                {
                    if (!forceReload)
                    {
                        currentVarianceTemplate = (VarianceTemplate)this.ctladdEditVariance.CurrentItem;
                    }

                    this.ctladdEditVariance.Items = clientVarianceTemplates.OrderBy(c => c.Name).ToList<IAddEditItem>();
                    this.ctladdEditVariance.ItemDescription = "Variance Template";
                    this.ctladdEditVariance.ItemType = typeof(VarianceTemplate);

                    if (currentVarianceTemplate == null && (VarianceTemplate)this.ctladdEditVariance.CurrentItem != null)
                    {
                        currentVarianceTemplate = (VarianceTemplate)this.ctladdEditVariance.CurrentItem;
                    }
                }
                // With a current template its rows are shown; with none, the strip allows only
                // adding, the rest of the form is disabled and Apply to Clients is turned off.
                if (currentVarianceTemplate != null)
                {
                    if (currentVarianceTemplate != null)
                    {
                        _selectedVarianceTemplateID = currentVarianceTemplate.ID;
                    }
                    LoadVarianceDetails();
                }
                else
                {
                    ctladdEditVariance.SetAddOnlyMode();
                    AddEditControl addeditcontroller = ctladdEditVariance; DisableControls(true, this, addeditcontroller);
                    SetApplyToClientsState(false);
                }
            }
        }

        /// <summary>
        /// Fills varianceItems from the controller; callers run this when the list is found empty.
        /// </summary>
        private void LoadDefaultVarianceItems()
        {
            varianceItems = controller.GetVarianceItems();
        }

        /// <summary>
        /// Rebuilds the grid rows from scratch and ends with the form clean.
        /// </summary>
        private void LoadVarianceDetails()
        {
            string perc = string.Empty;
            string value = string.Empty;

            gridViewVariances = new List<VarianceGridRecord>();

            if (varianceItems.Count == 0)
            {
                LoadDefaultVarianceItems();
            }

            // The selected ID chooses the branch, but rows are fetched by
            // currentVarianceTemplate.ID, so both values have to be set together before this runs.
            if (_selectedVarianceTemplateID != _notSelected)
            {
                varianceTemplateVariances = controller.GetVarianceTemplateVariances(currentVarianceTemplate.ID);

                foreach (VarianceTemplateVariance templateVariance in varianceTemplateVariances)
                {
                    // Difference texts show only for included rows or rows with a non-zero
                    // difference: excluded with 0 and 0 gives "" and "", while included with 0 and
                    // 2.5 gives "0.00" and "2.50".
                    if (templateVariance.IsIncluded || templateVariance.DifferencePercentage != 0 || templateVariance.DifferenceValue != 0)
                    {
                        perc = string.Format("{0:0.00}", templateVariance.DifferencePercentage);
                        value = string.Format("{0:0.00}", templateVariance.DifferenceValue);
                    }
                    else
                    {
                        perc = string.Empty;
                        value = string.Empty;
                    }

                    VarianceGridRecord record = new VarianceGridRecord(templateVariance.ID, templateVariance.IsIncluded, GetVarianceDescription(templateVariance.VarianceID),
                        templateVariance.VarianceID, perc, value);
                    gridViewVariances.Add(record);
                }
            }
            else
            {
                // With no template, each master variance becomes an unchecked row with record ID 0
                // and blank differences.
                foreach (Variance templateVariance in varianceItems)
                {
                    VarianceGridRecord record = new VarianceGridRecord(0, false, templateVariance.Name, templateVariance.ID, "", "");

                    gridViewVariances.Add(record);

                }
            }

            // The audit baseline is taken from varianceTemplateVariances as it stands; in the
            // no-template branch that list keeps whatever it held before this call.
            origVarianceTemplateVariances = new List<VarianceTemplateVariance>();
            foreach (var i in varianceTemplateVariances)
            {
                origVarianceTemplateVariances.Add((VarianceTemplateVariance)i.Clone());
            }

            RefreshGridView();
            SetFormDirtyState(false);
        }

        /// <summary>
        /// In company mode with no assigned template, a non-template VarianceTemplate named after
        /// the company is created here.
        /// </summary>
        private void SaveVarianceDetails()
        {
            Boolean newVariance = false;
            if (currentVarianceTemplate == null)
            {
                currentVarianceTemplate = new VarianceTemplate();
                currentVarianceTemplate.Name = CompanyName;
                currentVarianceTemplate.Description = CompanyName;
                currentVarianceTemplate.IsTemplate = false;
                newVariance = true;
            }

            // The rows are read from the grid, saved, then audited against the baseline; the audit
            // must come before LoadVarianceDetails, which replaces that baseline.
            varianceTemplateVariances = GetVariancesFromGrid();

            controller.SaveVariance(currentVarianceTemplate, varianceTemplateVariances);
            WriteToAudit();

            // A newly created company template is linked to the company for the current pay
            // frequency, using the ID as it stands after the save call.
            if (newVariance)
            {
                controller.ApplyVarianceToCompany(CompanyNo, currentVarianceTemplate.ID, SelectionCriteria.Period.PayFrequencyChar);
                _selectedVarianceTemplateID = currentVarianceTemplate.ID;
            }

            LoadVarianceDetails();
            SetFormDirtyState(false);
        }

        /// <summary>
        /// Writes one audit entry for each change between the baseline and the saved rows, all
        /// through a single DashboardLog connection.
        /// </summary>
        private void WriteToAudit()
        {
            Audit.Audit auditEntry;

            // Removed means a row included in the baseline has no row with the same ID that is
            // still included; added is the reverse. For example, ID 7 ticked before and unticked
            // now gives a Deleted entry.
            var updateVars = origVarianceTemplateVariances.Where(v => v.IsIncluded).Where(v => varianceTemplateVariances.Find(var => var.ID == v.ID && var.IsIncluded) == null).ToList();
            var newVars = varianceTemplateVariances.Where(v => v.IsIncluded).Where(v => origVarianceTemplateVariances.Find(var => var.ID == v.ID && var.IsIncluded) == null).ToList();

            // Each tuple holds variance name, old value, new value and company name; a row with no
            // baseline match is compared against zero, so only its non-zero differences are
            // recorded.
            var perc = new List<Tuple<string, string, string, string>>();
            var value = new List<Tuple<string, string, string, string>>();

            foreach (VarianceTemplateVariance var in varianceTemplateVariances)
            {
                VarianceTemplateVariance ovar = origVarianceTemplateVariances.Find(ov => ov.ID == var.ID);
                if (ovar != null)
                {
                    if (ovar.DifferencePercentage != var.DifferencePercentage)
                    {
                        perc.Add(new Tuple<string, string, string, string>(GetVarianceName(var.VarianceID), ovar.DifferencePercentage.ToString(), var.DifferencePercentage.ToString(), CompanyName));
                    }
                    if (ovar.DifferenceValue != var.DifferenceValue)
                    {
                        value.Add(new Tuple<string, string, string, string>(GetVarianceName(var.VarianceID), ovar.DifferenceValue.ToString(), var.DifferenceValue.ToString(), CompanyName));
                    }
                }
                else
                {
                    if (var.DifferencePercentage != 0)
                    {
                        perc.Add(new Tuple<string, string, string, string>(GetVarianceName(var.VarianceID), "0", var.DifferencePercentage.ToString(), CompanyName));
                    }
                    if (var.DifferenceValue != 0)
                    {
                        value.Add(new Tuple<string, string, string, string>(GetVarianceName(var.VarianceID), "0", var.DifferenceValue.ToString(), CompanyName));
                    }
                }
            }

            // Every entry gets type Company when CompanyName is empty and CompanyVariance
            // otherwise; with a company, a clientname item is added and the metadata becomes
            // "CompanyNo,CompanyName" in place of the template name.
            using (var connection = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.DashboardLog))
            {
                // Added Variances
                if (newVars != null && newVars.Count > 0)
                {
                    foreach (var item in newVars)
                    {
                        auditEntry = new Audit.Audit();
                        if (string.IsNullOrEmpty(CompanyName))
                        {
                            auditEntry.AuditTypeID = Audit.AuditType.Company;
                        }
                        else
                        {
                            auditEntry.AuditTypeID = Audit.AuditType.CompanyVariance;
                        }
                        auditEntry.AuditActionID = Audit.AuditAction.Created;
                        auditEntry.Metadata = currentVarianceTemplate.Name;
                        auditEntry.Data.Add(new Audit.AuditData()
                        {
                            AuditID = -1,
                            AuditField = "variancename",
                            AuditFrom = GetVarianceName(item.VarianceID),
                        });
                        auditEntry.Data.Add(new Audit.AuditData()
                        {
                            AuditID = -1,
                            AuditField = "variancetemplatename",
                            AuditFrom = currentVarianceTemplate.Name,
                        });
                        if (!string.IsNullOrEmpty(CompanyName))
                        {
                            auditEntry.Data.Add(new Audit.AuditData()
                            {
                                AuditID = -1,
                                AuditField = "clientname",
                                AuditFrom = CompanyName,
                            });
                            auditEntry.Metadata = CompanyNo.ToString() + "," + CompanyName;
                        }
                        auditEntry.Save(connection);
                    }
                }

                // Removed Variances
                if (updateVars != null && updateVars.Count > 0)
                {
                    foreach (var item in updateVars)
                    {
                        auditEntry = new Audit.Audit();
                        if (string.IsNullOrEmpty(CompanyName))
                        {
                            auditEntry.AuditTypeID = Audit.AuditType.Company;
                        }
                        else
                        {
                            auditEntry.AuditTypeID = Audit.AuditType.CompanyVariance;
                        }
                        auditEntry.AuditActionID = Audit.AuditAction.Deleted;
                        auditEntry.Metadata = currentVarianceTemplate.Name;
                        auditEntry.Data.Add(new Audit.AuditData()
                        {
                            AuditID = -1,
                            AuditField = "variancename",
                            AuditFrom = GetVarianceName(item.VarianceID),
                        });
                        auditEntry.Data.Add(new Audit.AuditData()
                        {
                            AuditID = -1,
                            AuditField = "variancetemplatename",
                            AuditFrom = currentVarianceTemplate.Name,
                        });
                        if (!string.IsNullOrEmpty(CompanyName))
                        {
                            auditEntry.Data.Add(new Audit.AuditData()
                            {
                                AuditID = -1,
                                AuditField = "clientname",
                                AuditFrom = CompanyName,
                            });
                            auditEntry.Metadata = CompanyNo.ToString() + "," + CompanyName;
                        }
                        auditEntry.Save(connection);
                    }
                }

                // Percentage changes use the FieldPercentage action and record old and new values
                // as AuditFrom and AuditTo under "fieldvalue".
                if (perc != null && perc.Count > 0)
                {
                    foreach (var item in perc)
                    {
                        auditEntry = new Audit.Audit();
                        if (string.IsNullOrEmpty(CompanyName))
                        {
                            auditEntry.AuditTypeID = Audit.AuditType.Company;
                        }
                        else
                        {
                            auditEntry.AuditTypeID = Audit.AuditType.CompanyVariance;
                        }
                        auditEntry.AuditActionID = Audit.AuditAction.FieldPercentage;
                        auditEntry.Metadata = currentVarianceTemplate.Name;
                        auditEntry.Data.Add(new Audit.AuditData()
                        {
                            AuditID = -1,
                            AuditField = "variancename",
                            AuditFrom = item.Item1,
                        });
                        auditEntry.Data.Add(new Audit.AuditData()
                        {
                            AuditID = -1,
                            AuditField = "variancetemplatename",
                            AuditFrom = currentVarianceTemplate.Name,
                        });
                        auditEntry.Data.Add(new Audit.AuditData()
                        {
                            AuditID = -1,
                            AuditField = "fieldvalue",
                            AuditFrom = item.Item2,
                            AuditTo = item.Item3,
                        });
                        if (!string.IsNullOrEmpty(CompanyName))
                        {
                            auditEntry.Data.Add(new Audit.AuditData()
                            {
                                AuditID = -1,
                                AuditField = "clientname",
                                AuditFrom = item.Item4,
                            });
                            auditEntry.Metadata = CompanyNo.ToString() + "," + CompanyName;
                        }
                        auditEntry.Save(connection);
                    }
                }

                // Value changes follow the same shape under the FieldValue action.
                if (value != null && value.Count > 0)
                {
                    foreach (var item in value)
                    {
                        auditEntry = new Audit.Audit();
                        if (string.IsNullOrEmpty(CompanyName))
                        {
                            auditEntry.AuditTypeID = Audit.AuditType.Company;
                        }
                        else
                        {
                            auditEntry.AuditTypeID = Audit.AuditType.CompanyVariance;
                        }
                        auditEntry.AuditActionID = Audit.AuditAction.FieldValue;
                        auditEntry.Metadata = currentVarianceTemplate.Name;
                        auditEntry.Data.Add(new Audit.AuditData()
                        {
                            AuditID = -1,
                            AuditField = "variancename",
                            AuditFrom = item.Item1,
                        });
                        auditEntry.Data.Add(new Audit.AuditData()
                        {
                            AuditID = -1,
                            AuditField = "variancetemplatename",
                            AuditFrom = currentVarianceTemplate.Name,
                        });
                        auditEntry.Data.Add(new Audit.AuditData()
                        {
                            AuditID = -1,
                            AuditField = "fieldvalue",
                            AuditFrom = item.Item2,
                            AuditTo = item.Item3,
                        });
                        if (!string.IsNullOrEmpty(CompanyName))
                        {
                            auditEntry.Data.Add(new Audit.AuditData()
                            {
                                AuditID = -1,
                                AuditField = "clientname",
                                AuditFrom = item.Item4,
                            });
                            auditEntry.Metadata = CompanyNo.ToString() + "," + CompanyName;
                        }
                        auditEntry.Save(connection);
                    }
                }
            }
        }

        /// <summary>
        /// Looks only in the already-loaded master list and, unlike GetVarianceDescription, does
        /// not load it, returning a placeholder name when nothing matches.
        /// </summary>
        private string GetVarianceName(int ID)
        {
            Variance variance = varianceItems.Find(v => v.ID == ID);
            if (variance != null)
            {
                return variance.Name;
            }

            return "{Unknown Variance}";
        }

        /// <summary>
        /// Repopulates the whole company list on every call and returns the FullName of the entry
        /// with a matching ID; a null list gives an empty string.
        /// </summary>
        private string GetCompanyName(int companyID)
        {
            List<Company> companyList;
            Company company;

            clientController.PopulateCompanyList();
            companyList = clientController.CompanyList;

            if (companyList != null)
            {
                company = companyList.FirstOrDefault(x => x.ID == companyID);
                return company.FullName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Loads the master list if it is empty, then returns the matching name or "Unknown".
        /// </summary>
        private string GetVarianceDescription(int varianceID)
        {
            if (varianceItems.Count == 0)
                LoadDefaultVarianceItems();

            Variance variance = varianceItems.Where(i => i.ID == varianceID).FirstOrDefault();
            if (variance != null)
            {
                return variance.Name;
            }
            else
            {
                return "Unknown";
            }
        }

        /// <summary>
        /// Deletes only those rows in varianceTemplateVariances (the rows last loaded or read from
        /// the grid) that belong to this template, then the template itself, and clears the
        /// selection state.
        /// </summary>
        private void DeleteVarianceTemplate(int varianceTemplateID)
        {
            foreach (var variance in varianceTemplateVariances)
            {
                if (variance.VarianceTemplateID == varianceTemplateID)
                {
                    controller.DeleteVarianceTemplateVariance(variance.ID);
                }
            }

            controller.DeleteVarianceTemplate(varianceTemplateID);

            varianceTemplateVariances = new List<VarianceTemplateVariance>();
            ctladdEditVariance.CurrentItem = null;
            _selectedVarianceTemplateID = _notSelected;
        }

        /// <summary>
        /// Only one difference may be set per row: the value cell can be edited while the
        /// percentage parses to 0, and the percentage cell while the value does. Blank text fails
        /// to parse and counts as 0; for example, percentage "3.50" with a blank value blocks the
        /// value cell and allows the percentage cell.
        /// </summary>
        private bool EditVarianceAllowed()
        {
            double diffOrig = 0;
            double diffPerc = 0;
            object DifferenceValue = grdVarianceView.GetRowCellValue(grdVarianceView.FocusedRowHandle, "DifferenceValue");
            object DifferencePercentage = grdVarianceView.GetRowCellValue(grdVarianceView.FocusedRowHandle, "DifferencePercentage");
            if (DifferenceValue != null)
                double.TryParse(DifferenceValue.ToString(), out diffOrig);

            if (DifferencePercentage != null)
                double.TryParse(DifferencePercentage.ToString(), out diffPerc);

            if (grdVarianceView.FocusedColumn.FieldName == "DifferenceValue")
            {
                return diffPerc == 0;
            }
            else
            {
                return diffOrig == 0;
            }
        }


        /// <summary>
        /// Compares the cell's text with "True", the string form of a true bool.
        /// </summary>
        private bool RowIsSelected(GridView view, int row)
        {
            return (view.GetRowCellValue(row, "Included").ToString() == "True");
        }

        #region GridView Data

        /// <summary>
        /// Builds fresh objects from the grid records in display order, numbering Sequence from 1,
        /// and also stores them in varianceTemplateVariances. Blank or unparseable text becomes 0,
        /// so a record with percentage "2.50" and value "" gives 2.50 and 0.
        /// </summary>
        private List<VarianceTemplateVariance> GetVariancesFromGrid()
        {
            int templateSequence = 1;

            varianceTemplateVariances = new List<VarianceTemplateVariance>();
            foreach (VarianceGridRecord item in gridViewVariances)
            {
                VarianceTemplateVariance variance = new VarianceTemplateVariance();
                variance.ID = item.ID;
                variance.IsIncluded = item.Included;
                variance.VarianceTemplateID = currentVarianceTemplate.ID;
                variance.VarianceID = item.VarianceID;
                variance.Sequence = templateSequence++;
                decimal parsed = 0;
                decimal parsed2 = 0;
                decimal.TryParse(item.DifferenceValue, out parsed);
                decimal.TryParse(item.DifferencePercentage, out parsed2);
                variance.DifferenceValue = parsed;
                variance.DifferencePercentage = parsed2;

                varianceTemplateVariances.Add(variance);
            }
            return varianceTemplateVariances;
        }

        /// <summary>
        /// Binds the grid straight to the record list in place of the designer's BindingSource;
        /// ForceInitialize makes the grid build its rows before Refresh.
        /// </summary>
        private void RefreshGridView()
        {
            grdVarianceList.DataSource = gridViewVariances;
            grdVarianceList.ForceInitialize();
            grdVarianceList.Refresh();
        }

        #endregion GridView Data

        /// <summary>
        /// In template mode with no templates, loads the master variances so that a first template
        /// can be added from them.
        /// </summary>
        private void SetDefaultEntry()
        {
            if ((CompanyNo == _noCompany) && (clientVarianceTemplates.Count == 0))
            {
                LoadDefaultVarianceItems();
            }
        }

        /// <summary>
        /// Save and Cancel follow the dirty state, except that in company mode Cancel stays enabled
        /// because it is the way back out of the screen.
        /// </summary>
        private void SetFormDirtyState(bool state)
        {
            _isDirty = state;
            cmdSave.Enabled = state;
            cmdCancel.Enabled = state;
            if (CompanyNo != _noCompany)
            {
                cmdCancel.Enabled = true;
            }
        }

        private void SetApplyToClientsState(bool state)
        {
            cmdApplyToClients.Enabled = state;
        }

        /// <summary>
        /// Asks only when there are unsaved changes: Yes saves, No reloads the stored rows and
        /// throws away the edits, Cancel leaves everything as it is. A clean form returns None,
        /// which callers treat as permission to go on.
        /// </summary>
        private DialogResult FormDirtyCheck()
        {
            System.Windows.Forms.DialogResult currentState = System.Windows.Forms.DialogResult.None;
            if (_isDirty)
            {
                currentState = (System.Windows.Forms.MessageBox.Show("You have made changes that have not been saved. \n\nDo you want to save?", "Save Changes?", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning));

                if (currentState == System.Windows.Forms.DialogResult.Yes)
                {
                    SaveVarianceDetails();
                }
                else if (currentState == System.Windows.Forms.DialogResult.No)
                {
                    LoadVarianceDetails();
                }
            }
            return currentState;
        }

        #endregion Private Methods
    }
}
