/*
 * Shows configuration audit records for a chosen date range in a grid, and lets the user pick a
 * built-in view that filters by section or a saved layout loaded from an XML file. The constructor
 * builds the view list, sets both date pickers to today and loads the audit types. On Load,
 * LoadGridDetails fetches records from the controller for the current view's audit type and dates,
 * binds them, and calls SetupGrid to apply the view's layout and section filter. SetupGrid, the
 * grid's Layout handler and the view add/edit/save handlers share _isManualChange and _isDirty, so
 * layout changes made by code are not counted as unsaved edits. Export writes the grid to an xlsx
 * file in a folder for each operator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Audit;
using DaltaRen.UI.Components;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Controls.EventArguments;
using DaltaRen.UI.Controls.Utility;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using EventArgs = System.EventArgs;
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Interfaces;
using System.IO;
using System.Diagnostics;



namespace DaltaRen.UI.Controls
{
    public partial class ConfigAuditControl : BureauUserControl
    {
        /// <summary>
        /// Views whose ID is at or above this value are treated as saved user layouts in SetupGrid,
        /// and lower IDs as built-in views. This split holds only while the enum-derived list in
        /// PopulateAddEditControl has exactly this many entries, because saved files are numbered
        /// from the list count.
        /// </summary>
        private const int MaxSystemFilters = 7;
        /// <summary>
        /// Subfolder passed to GetUserViewPath, SaveGridView and DeleteUserView, so this control's
        /// saved layouts are kept apart from other controls'.
        /// </summary>
        private const string FolderName = "ConfigAudit";

        /// <summary>
        /// Rows currently bound to the grid; LoadGridDetails replaces the whole list each time.
        /// </summary>
        List<GridConfigAuditRecord> _list = new List<GridConfigAuditRecord>();

        private bool _calledFromMainmenu;
        /// <summary>
        /// While false, layout changes come from code and grvConfigAudit_Layout must not set
        /// _isDirty. Each method that clears it sets it back to true at its end.
        /// </summary>
        private bool _isManualChange = true;
        /// <summary>
        /// Whether the last view applied was a user layout; SetupGrid uses it to restore column
        /// order and sorting when the user switches back to a built-in view.
        /// </summary>
        private bool _isUserView;
        private List<Company> _clientList = new List<Company>();
        private List<AuditType> _auditTypes = new List<AuditType>();
        /// <summary>
        /// Name of the view being edited, passed to SaveGridView along with the current name; empty
        /// when adding or copying.
        /// </summary>
        private string _originalViewName = "";
        

        private readonly Controller.ConfigAuditController _controller = new Controller.ConfigAuditController();
        private ControlParameters _parameters;
        private List<int> _selectedErrorsAndWarningsIDs = new List<int>();
        
        //Constructors
        public ConfigAuditControl(SelectionCriteria criteria, ControlParameters parameters)
            : base(criteria)
        {
            InitializeComponent();

            // The view list must exist before the grid loads, because LoadGridDetails and
            // SetupGrid read ctlAddEditViews.CurrentItem.
            PopulateAddEditControl();
            InitialiseDateRange();

            _auditTypes = AuditType.Get();
            _parameters = parameters;

            // A missing TaskListManager key counts as false, so the control defaults to main-menu
            // mode. When this flag is false, SetupConfigAuditViews hides the view selector.
            _calledFromMainmenu = (!(bool)_parameters.GetValueWithDefault(ParameterKey.TaskListManager.GetDescription(), false));

            SetupConfigAuditControls();
            SetGridDefaults(grvConfigAudit);
        }

        private void cmdMarkResolved_Click(object sender, EventArgs e)
        {
            _controller.ResolveErrorsAndWarnings(SelectionCriteria, _selectedErrorsAndWarningsIDs);
            // refresh the overview grid.
            SetActiveControl(BureauControlId.ErrorsWarnings, _parameters);
        }

        private void item_CheckedChanged(object sender, EventArgs e)
        {
            grvConfigAudit.PostEditor();

            if (grvConfigAudit.GetRowCellValue(grvConfigAudit.FocusedRowHandle, "Selected").ToString() == "True")
            {
                
                _selectedErrorsAndWarningsIDs.Add((int)grvConfigAudit.GetRowCellValue(grvConfigAudit.FocusedRowHandle, "ID"));
            }
            else
            
            {
                var ID = _selectedErrorsAndWarningsIDs.Where(p => p == (int)grvConfigAudit.GetRowCellValue(grvConfigAudit.FocusedRowHandle, "ID")).First();
                _selectedErrorsAndWarningsIDs.Remove(ID);
            }
            
            
        }

        private void SetupConfigAuditControls()
        {
            SetTitle();
            SetupConfigAuditGrid();
            SetupConfigAuditViews();
        }

        private void SetupConfigAuditGrid()
        {
            grvConfigAudit.OptionsView.ShowIndicator = false;
            grvConfigAudit.OptionsView.ShowGroupPanel = false;
            grvConfigAudit.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            grvConfigAudit.OptionsCustomization.AllowSort = true;
            grvConfigAudit.OptionsCustomization.AllowFilter = false;
        }

        private void SetupConfigAuditViews()
        {
            if (!_calledFromMainmenu)
                ctlAddEditViews.Visible = false;
            
        }

        private void SetTitle()
        {
            lblTitle.Text = "Config Audit";
        }

        private void LoadGridDetails()
        {
            try
            {
                List<ConfigAudit> configAuditList = new List<ConfigAudit>();

                // The query covers whole days: from midnight on the start date to 23:59:00 on the
                // end date. For example, picking 1 March to 5 March queries 1 March 00:00 to 5
                // March 23:59.
                DateTime startDate = dteStartDate.Value.Date;
                DateTime endDate = dteEndDate.Value.Date.AddHours(23).AddMinutes(59);
                // The audit type is looked up by the current view's name; a name with no matching
                // config audit type gives -1, which is passed to the controller unchanged.
                int auditTypeID = GetAuditTypeID(ctlAddEditViews.CurrentItem.Name);

                configAuditList.AddRange(_controller.GetConfigAudit(startDate, endDate, auditTypeID));
                // Each record is copied into a grid row with the six fields that the designer's
                // columns bind to by FieldName.
                _list = configAuditList.Select(c => new GridConfigAuditRecord(c.RecordID, c.DateAndTime, c.UserName, c.Section, c.Name, c.ChangeMade)).ToList();

                GridConfigAudit.DataSource = _list;

                // After each bind the ID column is hidden, every other column is made read-only,
                // and the date column is sorted newest first, before SetupGrid applies the view.
                grvConfigAudit.Columns.ColumnByName("colRecordID").Visible = false;
                grvConfigAudit.Columns.ColumnByName("colDateTime").OptionsColumn.AllowEdit = false;
                grvConfigAudit.Columns.ColumnByName("colUser").OptionsColumn.AllowEdit = false;
                grvConfigAudit.Columns.ColumnByName("colSection").OptionsColumn.AllowEdit = false;
                grvConfigAudit.Columns.ColumnByName("colName").OptionsColumn.AllowEdit = false;
                grvConfigAudit.Columns.ColumnByName("colChangeMade").OptionsColumn.AllowEdit = false;
                grvConfigAudit.Columns.ColumnByName("colDateTime").SortOrder = DevExpress.Data.ColumnSortOrder.Descending;

                // The view's filter is applied after binding so that it acts on the newly loaded
                // rows.
                SetupGrid();

                GridConfigAudit.Refresh();
                // A fresh load counts as unchanged, so the selector sees no unsaved layout edits.
                SetFormDirtyState(false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Searches the audit types loaded in the constructor, matching only those flagged as
        /// config types; the first match wins.
        /// </summary>
        private int GetAuditTypeID(string auditTypeName)
        {
            AuditType type = _auditTypes.Where(c => c.Name == auditTypeName && c.ConfigType == true).FirstOrDefault();
            if (type != null) { return type.ID.Value; }
            return -1;
        }

        private string GetClientName(int companyID)
        {

            var client = _clientList.Where(c => c.ID == companyID).FirstOrDefault();
            return client.FullName;
        }

       

        private void SetFormDirtyState(bool state)
        {
            _isDirty = state;
        }

        #region On Event functions

        /// <summary>
        /// Cancels any view edit in the selector, clears the dirty flag, and re-enables search and
        /// the grid with grouping and filtering turned off.
        /// </summary>
        public override void AbandonChanges()
        {
            ctlAddEditViews.AbandonEdit();
            IsDirty = false;
            EnableControls(true);
        }

        /// <summary>
        /// Every refresh fetches again from the controller using the current dates and view.
        /// </summary>
        public override void RefreshControl()
        {
            LoadGridDetails();
        }

        private void InitialiseDateRange()
        {
            // Both pickers start at today. MaxDate is fixed when the control is built, so neither
            // picker can go past that moment.
            dteStartDate.Value = DateTime.Now;
            dteEndDate.Value = DateTime.Now;
            dteStartDate.MaxDate = DateTime.Now;
            dteEndDate.MaxDate = DateTime.Now;            
        }

        #endregion

        #region Views

        /// <summary>
        /// Built-in views come from the ConfigAuditViews enum. Each XML file in the user's view
        /// folder adds one entry named after the file without its extension, with an ID equal to
        /// the list count so far. For example, if the enum gives 7 entries, A.xml and B.xml get IDs
        /// 7 and 8.
        /// </summary>
        private void PopulateAddEditControl(string selectFilter = "")
        {
            List<BureauLogView> viewList = Extensions.GetViewListFromEnum<BureauLogView, ConfigAuditViews >();

            string path = GetUserViewPath(FolderName);
            if (FileUtilities.FolderExists(path))
            {
                DirectoryInfo folder = new DirectoryInfo(path);
                FileInfo[] files = folder.GetFiles("*.xml");

                foreach (FileInfo file in files)
                {
                    viewList.Add(new BureauLogView { ID = viewList.Count, Name = FileUtilities.GetFileName(file.FullName, false) });
                }
            }

            ctlAddEditViews.ItemSuffix = "s";
            ctlAddEditViews.ItemType = typeof(BureauLogView);
            ctlAddEditViews.Items = viewList.ToList<IAddEditItem>();
            ctlAddEditViews.ItemDescription = "View";

            // Reselects a view by name after the list is rebuilt, so a just-saved view stays
            // selected.
            SetAddEditListItem(selectFilter);
        }

        private void SetAddEditListItem(string listItemName)
        {
            // Does nothing when the name is already current or matches no item; otherwise the
            // first item with that name is selected through RefreshItems.
            if (ctlAddEditViews.CurrentItem.Name != listItemName)
            {
                foreach (var item in ctlAddEditViews.Items)
                {
                    if (item.Name == listItemName)
                    {
                        ctlAddEditViews.RefreshItems(null, item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A user view restores its XML layout and takes its filter ID from the grid's Tag. A
        /// built-in view uses its own ID as the filter ID and stores it in Tag. The filter ID then
        /// picks a Section filter; any other ID clears the filter.
        /// </summary>
        private void SetupGrid()
        {
            _isManualChange = false;

            var isUserView = ctlAddEditViews.CurrentItem.ID >= MaxSystemFilters;
            int filterId = 0;


            //// Used for custom layouts

            if (isUserView)
            {
                LoadUserDefinedView(FolderName, ctlAddEditViews.CurrentItem.Name);

                // Tag is updated only when the layout file exists; otherwise the Tag from the
                // previous view stays in use.
                if (grvConfigAudit.Tag != null)
                    filterId = Convert.ToInt32(grvConfigAudit.Tag);
            }
            else
            {
                // A restored layout may have regrouped, reordered or re-sorted columns, so leaving
                // a user view resets grouping, the designer column order and the date sort.
                if (_isUserView)
                {
                    grvConfigAudit.ClearGrouping();
                    colDateTime.VisibleIndex = 1;
                    colUser.VisibleIndex = 2;
                    colSection.VisibleIndex = 3;
                    colName.VisibleIndex = 4;
                    colChangeMade.VisibleIndex = 5;

                    SortGrid();
                }

                filterId = ctlAddEditViews.CurrentItem.ID;
                grvConfigAudit.Tag = filterId;
            }
            
            // For example, a saved layout whose stored filter string is the Checklist view's ID
            // gets that ID in Tag, so the Checklist section filter is applied again after the
            // layout is restored.
            switch (filterId)
            {
                case (int)ConfigAuditViews.BatchProcess:
                    grvConfigAudit.ActiveFilterString = "[Section] = \'Batch Process\'";
                    break;
                case (int)ConfigAuditViews.Checklist:
                    grvConfigAudit.ActiveFilterString = "[Section] = \'Checklist\'";
                    break;
                case (int)ConfigAuditViews.Groups:
                    grvConfigAudit.ActiveFilterString = "[Section] = \'Groups\'";
                    break;
                case (int)ConfigAuditViews.ReportPacks:
                    grvConfigAudit.ActiveFilterString = "[Section] = \'Report Pack\'";
                    break;
                case (int)ConfigAuditViews.Variance:
                    grvConfigAudit.ActiveFilterString = "[Section] = \'Variance\'";
                    break;
                case (int)ConfigAuditViews.BureauStructure:
                    grvConfigAudit.ActiveFilterString = "[Section] = \'Bureau Structure\'";
                    break;
                default:
                    grvConfigAudit.ActiveFilterString = "";
                    break;
            }

            ctlAddEditViews.SetDefaultMode(isUserView);
            // Remembered so the next SetupGrid call knows whether it must reset the layout.
            _isUserView = isUserView;
            _isManualChange = true;
        }

        private void SortGrid(bool ascending = true)
        {
            // Wrapping the change in BeginDataUpdate/EndDataUpdate makes the grid recalculate
            // once, and the finally block ends the update even if sorting throws.
            grvConfigAudit.BeginDataUpdate();
            try
            {
                grvConfigAudit.ClearSorting();
                colDateTime.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            }
            finally
            {
                grvConfigAudit.EndDataUpdate();
            }
        }
        #endregion

        /// <summary>
        /// Data is loaded on Load rather than in the constructor; _isLoading is cleared only after
        /// the first load completes.
        /// </summary>
        private void ConfigAuditControl_Load(object sender, EventArgs e)
        {
            hlpHelp.SetHelpKeyword(this, "Config_Audit.htm");
            LoadGridDetails();
            _isLoading = false;
            this.Focus();
            return;
        }

        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            try
            {
                e.Appearance.ForeColor = System.Drawing.Color.Black;
                e.Appearance.BackColor = isOdd ? Colours.TORRAZODarkWhite : Colours.TORRAZOLightWhite;
            }
            catch
            {
                // Do nothing, just stop the program exiting when the main menu is loaded as an event is called in the menu control.
            }
        }

        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
            //Fix to allow editing when first editable cell column is not the first visible column (i.e. hidden ID column) - issue reported in build 24.1.0.0
            if (gridView.FocusedColumn != colUser)
                gridView.FocusedColumn = colUser;
        }

        #region On Event functions

        /// <summary>
        /// A layout change counts as unsaved only while the selector is in edit mode and the change
        /// was made by the user rather than by code.
        /// </summary>
        private void grvConfigAudit_Layout(object sender, EventArgs e)
        {
            if (ctlAddEditViews.EditMode && _isManualChange == true) _isDirty = true;
        }

        private void ctlAddEditViews_OnSelectedItemChanged(object sender, AddEditEventArgs e)
        {
            SetupGrid();
            RefreshControl();
        }

        private void ctlAddEditViews_OnCheckParentDirty(object sender, AddEditEventArgs e)
        {
            // Lets the selector ask whether the grid holds layout changes that have not been
            // saved.
            e.IsDirty = _isDirty;
        }

        /// <summary>
        /// Adding marks the form dirty at once. Search is disabled, but the grid stays enabled with
        /// grouping and filtering so the user can shape the layout. The original name is kept only
        /// when an existing view is edited.
        /// </summary>
        private void ctlAddEditViews_OnEditing(object sender, AddEditEventArgs e)
        {
            if (ctlAddEditViews.AddMode)
                _isDirty = true;

            EnableControls(false, true);

            if (ctlAddEditViews.EditMode)
                _originalViewName = ctlAddEditViews.CurrentItem.Name;
            else
                _originalViewName = "";

            _isUserView = true;
            ctlAddEditViews.Focus();
        }

        private void ctlAddEditViews_OnAdd(object sender, AddEditEventArgs e)
        {
            // Adding works the same as saving the current grid layout under the name entered.
            ctlAddEditViews_OnSave(sender, e);
        }

        private void ctlAddEditViews_OnSave(object sender, AddEditEventArgs e)
        {
            string viewName = ctlAddEditViews.CurrentItem.Name;

            // Grouping and filtering are switched off before the layout is saved;
            // EnableGroupingAndFiltering guards these option changes so they do not mark the form
            // dirty.
            EnableGroupingAndFiltering(false);

            // Layout events raised while saving must not set _isDirty.
            _isManualChange = false;
            SaveGridView(grvConfigAudit, viewName, _originalViewName, FolderName);

            _isManualChange = true;
            // Rebuilds the list so a new file appears, then reselects it by name.
            PopulateAddEditControl(viewName);
            EnableControls();
            _isDirty = false;
            _isUserView = true;
        }

        private void ctlAddEditViews_OnDelete(object sender, AddEditEventArgs e)
        {
            // After the file is deleted the list is rebuilt, and the grid is set up again for
            // whichever item the selector then holds.
            DeleteUserView(ctlAddEditViews.CurrentItem.Name, FolderName);
            PopulateAddEditControl();

            ctlAddEditViews_OnSelectedItemChanged(sender, e);
        }

        private void ctlAddEditViews_OnCopy(object sender, AddEditEventArgs e)
        {
            // A copy is saved as a new view, so it has no original name.
            _originalViewName = "";
            _isUserView = true;
        }

        private void ctlAddEditViews_OnCancel(object sender, AddEditEventArgs e)
        {
            EnableControls();
            // Applying the current view again discards the layout edits shown in the grid; dirty
            // is cleared last because that step raises layout changes.
            ctlAddEditViews_OnSelectedItemChanged(sender, e);
            _isDirty = false;
        }

        private void ctlAddEditViews_OnNoSave(object sender, AddEditEventArgs e)
        {
            _isDirty = false;
        }

        /// <summary>
        /// The defaults turn everything on except grouping and filtering. Editing calls this with
        /// (false, true): search is off while the grid stays usable for grouping and filtering.
        /// </summary>
        private void EnableControls(bool enable = true, bool enableGroupingAndFiltering = false)
        {
            lblFind.Enabled = enable;
            searchControl.Enabled = enable;
            GridConfigAudit.Enabled = enable || enableGroupingAndFiltering;

            EnableGroupingAndFiltering(enableGroupingAndFiltering);
        }

        private void EnableGroupingAndFiltering(bool enable)
        {
            // These option changes raise grid layout events, so the guard stops them being counted
            // as user edits.
            _isManualChange = false;
            grvConfigAudit.OptionsCustomization.AllowGroup = enable;
            grvConfigAudit.OptionsCustomization.AllowFilter = enable;
            grvConfigAudit.OptionsView.ShowGroupPanel = enable;
            _isManualChange = true;
        }

        private void LoadUserDefinedView(string folder, string name)
        {
            // The file path is the view folder plus the view name plus ".xml"; if the file is
            // missing, the grid layout and Tag are left as they were.
            string file = GetUserViewPath(folder) + name + ".xml";
            file = FileUtilities.GetFullPath(file);

            if (FileUtilities.FileExists(file))
            {
                grvConfigAudit.RestoreLayoutFromXml(file);

                int filterId = 0;
                // A saved layout may store a built-in view ID as its filter string. When the
                // string parses as a number it becomes the section filter through Tag; otherwise
                // Tag is 0 (All). The raw string is then cleared so it is never applied as a
                // filter expression.
                if (int.TryParse(grvConfigAudit.ActiveFilterString, out filterId))
                    grvConfigAudit.Tag = filterId;
                else
                    grvConfigAudit.Tag = 0;

                grvConfigAudit.ActiveFilterString = "";
            }
        }
        #endregion
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // An end date before the start date is moved up to the start date, so the query covers
            // that single day.
            if (dteEndDate.Value < dteStartDate.Value)
            {
                dteEndDate.Value = dteStartDate.Value;
            }
            RefreshControl();
        }

        private void GridConfigAudit_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds a path relative to the current directory, Bureau Dashboard\Exports\ConfigAudit\
        /// followed by the operator ID, with the file named ConfigAudit_ plus both dates as
        /// yyyyMMdd. Exporting the same range again reuses the same file name.
        /// </summary>
        private void cmdExport_Click(object sender, EventArgs e)
        {
            String folderPath = "";
            String fileName = "";
            String exportFolderPath = @"Bureau Dashboard\Exports\ConfigAudit\";

            folderPath = exportFolderPath + this.MyOperatorId;
            // The name starts with a backslash so it can be appended to the folder; Substring(1)
            // removes that backslash when the name is shown in messages.
            fileName = @"\ConfigAudit_" + dteStartDate.Value.ToString("yyyyMMdd") + "_" + dteEndDate.Value.ToString("yyyyMMdd") + ".xlsx";

            FileUtilities.CreateFolder(folderPath + fileName, true);

            try
            {
                grvConfigAudit.ExportToXlsx(folderPath + fileName);

                DialogResult result = MessageBox.Show("The file: " + fileName.Substring(1) + "\n\nhas been created in:\n\n" + FileUtilities.AppendPath(FileUtilities.CurrentPath(), folderPath) + "\"\n\nWould you like to open the file?", "Export File Created", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    try
                    {
                        // The path is wrapped in quotes so spaces in folder names reach the
                        // program as one argument; if the program fails to start, the user gets a
                        // message and the exported file is kept.
                        System.Diagnostics.Process.Start(new ProcessStartInfo() { FileName = "Excel.exe", Arguments = "\"" + folderPath + fileName + "\"" });
                    }
                    catch
                    {
                        MessageBox.Show("Unable to load Excel, please make sure it is installed and working correctly.", "Error Loading Excel");
                    }
                }
            }
            catch
            {
                // Reached when the export or the confirmation dialog throws; the user is told the
                // file was not created, with the same folder shown.
                string message;
                message = "The file: " + fileName.Substring(1) + "\n\nhas not been created in:\n\n" + FileUtilities.AppendPath(FileUtilities.CurrentPath(), folderPath) + "\"\n\nPlease ensure you have permissions to access the path and that the file is not already open.";
                MessageBox.Show(message, "File Not Exported!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }   
        }  
    }
}
