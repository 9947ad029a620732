/*
 * Shows audit records for a chosen date range in a grid and lets the user switch between built-in
 * views and layouts saved as XML files. The constructor fills the view picker from the
 * ClientAuditViews enum plus any saved layout files, sets the dates and grid options, and the Load
 * event then fetches rows through the controller. Picking a view runs SetupGrid, which either
 * restores a saved layout or resets columns and sort, applies a Section filter chosen by a view
 * number, and reloads the rows. The _isManualChange flag is cleared around layout changes made in
 * code, so the Layout handler marks the control dirty only for the user's own edits while a view
 * is being edited. Export writes the grid to an xlsx file in a per-operator folder.
 */
using DaltaRen.Business.Utility;
using DaltaRen.Data.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Audit;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Components;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.EventArguments;
using DaltaRen.UI.Controls.Utility;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;

namespace DaltaRen.UI.Controls {
    public partial class ClientAuditControl : BureauUserControl {

        /// <summary>
        /// Items with an ID at or above this are treated as saved layouts in SetupGrid; file views
        /// get IDs that follow the enum views, so the enum must yield fewer than this many views
        /// for the split to hold.
        /// </summary>
        private const Int32 MaxSystemFilters = 7;
        /// <summary>
        /// Subfolder of the user view path where layouts are listed, loaded, saved and deleted.
        /// </summary>
        private const String FolderName = "ClientAudit";

        /// <summary>
        /// PopulateAddEditControl runs before _parameters is assigned, and SetupClientAuditViews
        /// reads _calledFromMainmenu, so it must come after that flag is set.
        /// </summary>
        public ClientAuditControl(SelectionCriteria criteria, ControlParameters parameters) : base(criteria) {
            InitializeComponent();
            this.PopulateAddEditControl();
            InitialiseDateRange();
            this._parameters = parameters;
            // A missing RetainChecklistFilters key defaults to false, which makes
            // _calledFromMainmenu true and keeps the view picker visible.
            this._calledFromMainmenu = !(Boolean)this._parameters.GetValueWithDefault(ParameterKey.RetainChecklistFilters.GetDescription(), false);
            this.SetupClientAuditControls();
            this.SetGridDefaults(this.grvClientAudit, false);
        }

        #region Event Handlers

        #region PanelControl_Bottom

        /// <summary>
        /// Passes the IDs gathered by item_CheckedChanged to the controller, then switches to the
        /// ErrorsWarnings control with the same parameters.
        /// </summary>
        private void cmdMarkResolved_Click(Object sender, EventArgs e) {
            this._controller.ResolveErrorsAndWarnings(this.SelectionCriteria, _selectedErrorsAndWarningsIDs);
            SetActiveControl(BureauControlId.ErrorsWarnings, this._parameters);
        }

        #endregion PanelControl_Bottom

        #region grvClientAudit

        private void item_CheckedChanged(Object sender, EventArgs e) {
            // Commits the checkbox edit to the row first, so the Selected cell read next holds the
            // new state rather than the old one.
            this.grvClientAudit.PostEditor();
            if (this.grvClientAudit.GetRowCellValue(this.grvClientAudit.FocusedRowHandle, "Selected").ToString() == "True") {
                this._selectedErrorsAndWarningsIDs.Add((Int32)(this.grvClientAudit.GetRowCellValue(this.grvClientAudit.FocusedRowHandle, "ID")));
            } else {
                // Removes one occurrence of the focused row's ID from the selection list.
                Int32 removeId = this._selectedErrorsAndWarningsIDs.Where(p => p == (Int32)(this.grvClientAudit.GetRowCellValue(this.grvClientAudit.FocusedRowHandle, "ID"))).First();
                this._selectedErrorsAndWarningsIDs.Remove(removeId);
            }
        }

        #endregion grvClientAudit

        #endregion Event Handlers

        #region Methods

        private void SetupClientAuditControls() {
            this.SetTitle();
            this.SetupClientAuditGrid();
            this.SetupClientAuditViews();
        }

        private void SetupClientAuditGrid() {
            this.grvClientAudit.OptionsView.ShowIndicator = false;
            this.grvClientAudit.OptionsView.ShowGroupPanel = false;
            this.grvClientAudit.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            this.grvClientAudit.OptionsCustomization.AllowSort = true;
            this.grvClientAudit.OptionsCustomization.AllowFilter = false;
        }

        private void SetupClientAuditViews() {
            if (!this._calledFromMainmenu) {
                this.ctlAddEditViews.Visible = false;
            }
        }

        private void SetTitle() {
            this.lblTitle.Text = "Client Audit";
        }

        private void LoadGridDetails() {
            try {
                List<ClientAudit> data = new List<ClientAudit>();
                DateTime startDateTemp = this.dteStartDate.Value.Date;
                DateTime endDateTemp = this.dteEndDate.Value.Date;
                // Stretches the end date to 23:59 on that day, so records from the last chosen day
                // are included.
                endDateTemp = endDateTemp.AddHours(23);
                endDateTemp = endDateTemp.AddMinutes(59);
                // The current view's name is mapped to an audit type ID, giving -1 when no audit
                // type matches.
                int auditType = GetAuditTypeID(this.ctlAddEditViews.CurrentItem.Name);
                data.AddRange(_controller.GetClientAudit(startDateTemp, endDateTemp, auditType));
                // _list keeps the projected rows that are bound to the grid.
                this._list = data.Select(c => new GridClientAuditRecord(c.RecordID, c.DateAndTime, c.UserName, c.ClientNo, c.ClientName, c.Section, c.ChangeMade)).ToList();
                this.GridClientAudit.DataSource = this._list;
                // Columns are looked up by their designer Name, so these strings must match the
                // Name values set in the designer.
                this.grvClientAudit.Columns.ColumnByName("colRecordID").Visible = false;
                this.grvClientAudit.Columns.ColumnByName("colDateTime").OptionsColumn.AllowEdit = false;
                this.grvClientAudit.Columns.ColumnByName("colUser").OptionsColumn.AllowEdit = false;
                this.grvClientAudit.Columns.ColumnByName("colClientNo").OptionsColumn.AllowEdit = false;
                this.grvClientAudit.Columns.ColumnByName("colClientName").OptionsColumn.AllowEdit = false;
                this.grvClientAudit.Columns.ColumnByName("colSection").OptionsColumn.AllowEdit = false;
                this.grvClientAudit.Columns.ColumnByName("colChangeMade").OptionsColumn.AllowEdit = false;
                
                // Newest records come first by default; the SetupGrid call below may restore a
                // saved layout that changes this.
                this.grvClientAudit.Columns.ColumnByName("colDateTime").SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                this.SetupGrid();
                this.GridClientAudit.Refresh();
                // Rows that have just been loaded leave the control clean.
                this.SetFormDirtyState(false);
            } catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// A match needs both the name and the ClientType flag; the first match wins, otherwise -1.
        /// </summary>
        private int GetAuditTypeID(string auditTypeName) {
            var billingAuditType = this._auditTypes.Where(c => c.Name == auditTypeName && c.ClientType).FirstOrDefault();
            if (billingAuditType != null) {
                return (Int32)billingAuditType.ID;
            } else {
                return -1;
            }
        }

        private String GetClientName(Int32 companyID) {
            Company company = this._clientList.Where(c => c.ID == companyID).FirstOrDefault();
            return company.FullName;
        }

        private void SetFormDirtyState(Boolean state) {
            this._isDirty = state;
        }

        /// <summary>
        /// Leaves the view edit, clears the dirty state, and re-enables search and grid with
        /// grouping and filtering off.
        /// </summary>
        public override void AbandonChanges() {
            this.ctlAddEditViews.AbandonEdit();
            this.IsDirty = false;
            EnableControls();
        }

        /// <summary>
        /// Reloads rows from the controller using the current dates and selected view.
        /// </summary>
        public override void RefreshControl() {
            this.LoadGridDetails();
        }

        private void InitialiseDateRange() {
            // Value is set before MaxDate, so the later MaxDate is never below it, and neither
            // picker can be moved past the current time.
            this.dteStartDate.Value = DateTime.Now;
            this.dteEndDate.Value = DateTime.Now;
            this.dteStartDate.MaxDate = DateTime.Now;
            this.dteEndDate.MaxDate = DateTime.Now;
        }

        #region AddEditControl - Methods

        /// <summary>
        /// Builds the picker list from the enum views followed by one entry per XML file. Each file
        /// entry gets the list count as its ID, so with seven enum views the files A.xml and B.xml
        /// get 7 and 8.
        /// </summary>
        private void PopulateAddEditControl(String selectFilter = "") {
            List<BureauLogView> viewList = new List<BureauLogView>();
            viewList = Extensions.GetViewListFromEnum<BureauLogView, ClientAuditViews>();

            String folder = this.GetUserViewPath(FolderName);
            if (FileUtilities.FolderExists(folder, true)) {
                var directory = new DirectoryInfo(folder);
                var fileList = directory.GetFiles("*.xml");
                foreach (var file in fileList) {
                    viewList.Add(new BureauLogView { ID = viewList.Count, Name = FileUtilities.GetFileName(file.FullName, false) });
                }
            }

            this.ctlAddEditViews.ItemSuffix = "s";
            this.ctlAddEditViews.ItemType = typeof(BureauLogView);
            this.ctlAddEditViews.Items = viewList.ToList<IAddEditItem>();
            this.ctlAddEditViews.ItemDescription = "View";

            // With the default empty name, the current item is left as it is unless an item with
            // an empty name exists.
            this.SetAddEditListItem(selectFilter);
        }

        /// <summary>
        /// Does nothing if the current item already has this name or if no item matches; otherwise
        /// it selects the first item with that name.
        /// </summary>
        private void SetAddEditListItem(String listItemName) {
            if (this.ctlAddEditViews.CurrentItem.Name != listItemName) {
                foreach (IAddEditItem auditType in this.ctlAddEditViews.Items) {
                    if (auditType.Name == listItemName) {
                        this.ctlAddEditViews.RefreshItems(null, auditType);
                        break;
                    }
                }
            }
        }

        #endregion AddEditControl - Methods

        #region grvClientAudit - Methods

        private void SetupGrid() {
            // Layout changes made below must not mark the control dirty through
            // grvClientAudit_Layout.
            this._isManualChange = false;
            Boolean isUserView = this.ctlAddEditViews.CurrentItem.ID >= MaxSystemFilters;
            Int32 type = 0;

            if (isUserView) {
                this.LoadUserDefinedView(FolderName, this.ctlAddEditViews.CurrentItem.Name);
                // If the restored layout gave no number, Tag is 0.
                if (grvClientAudit.Tag != null) {
                    type = Convert.ToInt32(grvClientAudit.Tag);
                }
            } else {
                // _isUserView still holds whether the previous view was a saved layout; only then
                // are grouping, column order and sort reset, so moving between built-in views
                // keeps the current arrangement.
                if (this._isUserView) {
                    grvClientAudit.ClearGrouping();

                    // colRecordID and colClientNo get no position here.
                    colDateTime.VisibleIndex = 1;
                    colUser.VisibleIndex = 2;
                    colSection.VisibleIndex = 3;
                    colClientName.VisibleIndex = 4;
                    colChangeMade.VisibleIndex = 5;
                                      
                    this.SortGrid();
                }
                // A built-in view stores its ID in Tag, the same place a restored layout's number
                // goes, so the switch below reads one value in both cases.
                type = this.ctlAddEditViews.CurrentItem.ID;
                grvClientAudit.Tag = type;
            }

            // View numbers outside these three cases clear the filter.
            switch (type) {
                case (int)ClientAuditViews.Checklist:
                    grvClientAudit.ActiveFilterString = "[Section] = 'Checklist'";
                    break;
                case (int)ClientAuditViews.ReportPacks:
                    grvClientAudit.ActiveFilterString = "[Section] = 'Report Pack'";
                    break;
                case (int)ClientAuditViews.Variance:
                    grvClientAudit.ActiveFilterString = "[Section] = 'Variance'";
                    break;
                default:
                    grvClientAudit.ActiveFilterString = "";
                    break;
            }
            this.ctlAddEditViews.SetDefaultMode(isUserView);
            this._isUserView = isUserView;
            // Layout changes from here on count as user edits again.
            this._isManualChange = true;
        }

        private void SortGrid(Boolean ascending = true) {
            // BeginDataUpdate and EndDataUpdate batch the sort changes into one re-sort; the
            // finally block ends the update even if clearing throws.
            this.grvClientAudit.BeginDataUpdate();
            try {
                this.grvClientAudit.ClearSorting();
                this.colDateTime.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            } finally {
                this.grvClientAudit.EndDataUpdate();
            }
        }

        #endregion grvClientAudit - Methods

        #endregion Methods

        #region Form Methods

        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, Int32 row, bool isOdd) {
            try {
                e.Appearance.ForeColor = Color.Black;
                // Rows alternate between two background colours based on isOdd.
                e.Appearance.BackColor = isOdd ? Colours.RPEDarkWhite : Colours.RPELightWhite;
            } catch {
            }
        }

        /// <summary>
        /// Each row change moves focus back to the User column.
        /// </summary>
        protected override void GridView_FocusedRowChanged(GridView gridView, Int32 row) {
            if (gridView.FocusedColumn != this.colUser) {
                gridView.FocusedColumn = this.colUser;
            }
        }

        private void grvClientAudit_Layout(object sender, EventArgs e) {
            // Only user layout changes made while a view is being edited mark the control dirty.
            if (this.ctlAddEditViews.EditMode && this._isManualChange) {
                this._isDirty = true;
            }
        }

        #endregion

        #region AddEditControl Event Handlers

        private void ctlAddEditViews_OnSelectedItemChanged(object sender, AddEditEventArgs e) {
            // LoadGridDetails, reached through RefreshControl, calls SetupGrid again after the
            // rows are bound.
            this.SetupGrid();
            RefreshControl();

        }

        private void ctlAddEditViews_OnCheckParentDirty(object sender, AddEditEventArgs e) {
            e.IsDirty = this._isDirty;
        }

        /// <summary>
        /// Add mode starts dirty. Search is then disabled while the grid stays usable with grouping
        /// and filtering on, so the user can shape the layout.
        /// </summary>
        private void ctlAddEditViews_OnEditing(object sender, AddEditEventArgs e) {
            if (this.ctlAddEditViews.AddMode) {
                this._isDirty = true;
            }
            EnableControls(false, true);
            if (this.ctlAddEditViews.EditMode) {
                // The edited view's name is passed to SaveGridView as the original name; it is
                // blank when adding.
                this._originalViewName = this.ctlAddEditViews.CurrentItem.Name;
            } else {
                this._originalViewName = "";
            }
            this._isUserView = true;
            this.ctlAddEditViews.Focus();

        }

        /// <summary>
        /// Adding takes the same path as saving.
        /// </summary>
        private void ctlAddEditViews_OnAdd(object sender, AddEditEventArgs e) {
            ctlAddEditViews_OnSave(sender, e);
        }

        private void ctlAddEditViews_OnSave(object sender, AddEditEventArgs e) {
            String viewName = this.ctlAddEditViews.CurrentItem.Name;
            // Grouping and filtering are switched off before saving, with _isManualChange cleared
            // so those option changes do not count as edits.
            this.EnableGroupingAndFiltering(false);
            this._isManualChange = false;

            this.SaveGridView(this.grvClientAudit, viewName, this._originalViewName, FolderName);

            this._isManualChange = true;
            // Rebuilds the picker so a new file appears, then selects the saved view by name.
            this.PopulateAddEditControl(viewName);
            this.EnableControls();
            this._isDirty = false;
            this._isUserView = true;
        }

        private void ctlAddEditViews_OnDelete(object sender, AddEditEventArgs e) {

            // After the file is deleted, the list is rebuilt with no name to select and the
            // selection handler is rerun to rebuild the grid for the current item.
            this.DeleteUserView(this.ctlAddEditViews.CurrentItem.Name, FolderName);
            this.PopulateAddEditControl();
            this.ctlAddEditViews_OnSelectedItemChanged(sender, e);
        }

        private void ctlAddEditViews_OnCopy(object sender, AddEditEventArgs e) {
            // A copy is saved with a blank original name, the same as an add.
            this._originalViewName = "";
            this._isUserView = true;
        }

        private void ctlAddEditViews_OnCancel(object sender, AddEditEventArgs e) {
            this.EnableControls();
            // Reapplies and reloads the current view before clearing the dirty state.
            this.ctlAddEditViews_OnSelectedItemChanged(sender, e);
            this._isDirty = false;
        }

        private void ctlAddEditViews_OnNoSave(object sender, AddEditEventArgs e) {
            this._isDirty = false;
        }

        #endregion AddEditControl Event Handlers

        #region Helpers


        private void EnableControls(Boolean enable = true, Boolean enableGroupingAndFiltering = false) {
            lblFind.Enabled = enable;
            this.searchControl.Enabled = enable;
            // The grid is enabled whenever enable is true; when it is false, the grid stays
            // enabled only if grouping and filtering are on, as in OnEditing's call with false and
            // true.
            this.GridClientAudit.Enabled = enable ? true : enableGroupingAndFiltering;
            this.EnableGroupingAndFiltering(enableGroupingAndFiltering);
        }

        private void EnableGroupingAndFiltering(Boolean enable) {
            // These option changes are made in code, so the Layout handler must not mark the
            // control dirty.
            this._isManualChange = false;
            this.grvClientAudit.OptionsCustomization.AllowGroup = enable;
            this.grvClientAudit.OptionsCustomization.AllowFilter = enable;
            this.grvClientAudit.OptionsView.ShowGroupPanel = enable;
            this._isManualChange = true;
        }

        private void LoadUserDefinedView(String folder, String name) {
            String folderPath = this.GetUserViewPath(folder);
            String fileName = name + ".xml";
            // Plain concatenation, so the path from GetUserViewPath must already end with a
            // separator.
            String filePath = folderPath + fileName;
            filePath = FileUtilities.GetFullPath(filePath);
            if (FileUtilities.FileExists(filePath, true)) {
                this.grvClientAudit.RestoreLayoutFromXml(filePath);
                Int32 temp = 0;
                // A saved layout carries its view number in its filter string; for example, "2"
                // gives Tag 2, and anything that is not an integer gives 0. The filter is then
                // cleared so SetupGrid applies the real one. If the file is missing, the layout
                // and Tag stay as they were.
                if (Int32.TryParse(grvClientAudit.ActiveFilterString, out temp)) {
                    grvClientAudit.Tag = temp;
                } else {
                    grvClientAudit.Tag = 0;
                }
                grvClientAudit.ActiveFilterString = "";
            }
        }
        #endregion Helpers

        private void cmdRefresh_Click(object sender, EventArgs e) {
            // An end date earlier than the start date is moved up to the start date before
            // reloading.
            if (this.dteEndDate.Value < this.dteStartDate.Value) {
                this.dteEndDate.Value = this.dteStartDate.Value;
            }
            RefreshControl();
        }

        private void cmdExport_Click(object sender, EventArgs e) {
            String exportFolder = "";
            String exportPath = "";
            DialogResult result;
            String message;

            exportFolder = "Bureau Dashboard\\Exports\\ClientAudit\\";

            // The export folder is relative and split per operator; the file name holds both dates
            // in yyyyMMdd form.
            exportFolder = exportFolder + this.MyOperatorId;
            exportPath = "\\ClientAudit_" + this.dteStartDate.Value.ToString("yyyyMMdd") + "_" + this.dteEndDate.Value.ToString("yyyyMMdd") + ".xlsx";

            FileUtilities.CreateFolder(exportFolder + exportPath, true);

            try {
                this.grvClientAudit.ExportToXlsx(exportFolder + exportPath);
                // Substring(1) drops the leading backslash from the file name shown in the
                // message.
                result = MessageBox.Show("The file: " + exportPath.Substring(1) + "\n\nhas been created in:\n\n" + FileUtilities.AppendPath(FileUtilities.CurrentPath(), exportFolder) + "\"" +
                    "\n\nWould you like to open the file?", "Export File Created", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes) {
                    try {
                        // Excel is started with the quoted relative path; if it fails to start, an
                        // error message is shown instead.
                        System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo() {
                            FileName = "Excel.exe",
                            Arguments = "\"" + exportFolder + exportPath + "\""
                        };
                        System.Diagnostics.Process.Start(info);
                    } catch {
                        MessageBox.Show("Unable to load Excel, please make sure it is installed and working correctly.", "Error Loading Excel");
                    }
                }

            } catch {
                // Reached when the xlsx export or the first message throws.
                message = "The file: " + exportPath.Substring(1) + "\n\nhas not been created in:\n\n" + FileUtilities.AppendPath(FileUtilities.CurrentPath(), exportFolder) + "\"" +
                    "\n\nPlease ensure you have permissions to access the path and that the file is not already open.";
                MessageBox.Show(message, "File Not Exported!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void ClientAuditControl_Load(object sender, EventArgs e) {
            hlpHelp.SetHelpKeyword(this, "Client_Audit.htm");
            // Loads the rows and then clears _isLoading.
            this.LoadGridDetails();
            this._isLoading = false;
            this.Focus();
        }

    }
}
