/*
 * Shows error and warning records in a grid where the user can tick rows and mark them resolved,
 * or, when opened from the main menu, switch between built-in and saved grid layouts ("views").
 * LoadGridDetails asks the controller for errors, warnings or both according to the parameters,
 * maps each record to a GridErrorWarningRecord (looking up the client name from a separately
 * loaded client list), binds the list and configures the columns for the calling context.
 * SetupGrid then applies the selected view: built-in items filter by their ID, while user items
 * restore an XML layout file whose stored filter number is carried in the grid's Tag. The
 * _isManualChange flag is turned off around programmatic layout changes so that only user changes
 * mark an edited view dirty. Tick-box changes maintain a list of selected IDs, which the Mark as
 * Resolved button passes to the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DaltaRen.Business;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Components;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Controls.EventArguments;
using DaltaRen.UI.Controls.Utility;

namespace DaltaRen.UI.Controls
{
    /// <summary>
    /// Grid-based user control for viewing error and warning records, marking them resolved and
    /// managing saved grid views.
    /// </summary>
    public class ErrorsWarningsControl : BureauUserControl
    {
        #region Private Variables & Constants

        /// <summary>
        /// Views list items with an ID below this value are built-in views; SetupGrid treats ID 3
        /// and above as user layouts loaded from file.
        /// </summary>
        private const int MaxSystemFilters = 3;
        /// <summary>
        /// Sub-folder name passed to GetUserViewPath, where user view layouts are kept as .xml
        /// files.
        /// </summary>
        private const string FolderName = "ErrorsWarnings";
        /// <summary>
        /// True while layout changes come from the user; grvErrorsWarnings_Layout only marks the
        /// view dirty while this is true and the views control is in edit mode.
        /// </summary>
        private bool _isManualChange = true;
        /// <summary>
        /// The negation of the CalledFromClientOverview parameter; it chooses the visible columns,
        /// the sort order, and whether the views control or the Mark as Resolved button is shown.
        /// </summary>
        private bool _calledFromMainmenu;
        /// <summary>
        /// Whether the grid currently holds a user layout; SetupGrid uses it to reset grouping,
        /// column order and sorting when switching back to a built-in view.
        /// </summary>
        private bool _isUserView;
        /// <summary>
        /// Rows bound to the grid, rebuilt on every load with Selected set to false.
        /// </summary>
        private List<GridErrorWarningRecord> _list = new List<GridErrorWarningRecord>();
        /// <summary>
        /// Clients used by GetClientName to fill the client name column; it must be loaded before
        /// the rows are mapped.
        /// </summary>
        private List<Company> _clientList = new List<Company>();
        /// <summary>
        /// Name of the view before editing, passed to SaveGridView; it is empty for new or copied
        /// views.
        /// </summary>
        private string _originalViewName = "";
        /// <summary>
        /// IDs of ticked rows, kept in step with the check boxes and cleared on each load.
        /// </summary>
        private List<int> _selectedErrorsAndWarningsIDs = new List<int>();
        private ControlParameters _parameters;

        private ErrorsWarningsController _controller = new ErrorsWarningsController();

        #endregion
        #region Constructors

        /// <summary>
        /// Order matters: the views list is filled before the grid is set up, and _parameters and
        /// _calledFromMainmenu must be set before SetupErrorsWarningsControls, because SetTitle and
        /// the button and view setup read them.
        /// </summary>
        public ErrorsWarningsControl(SelectionCriteria criteria, ControlParameters parameters)
            : base(criteria)
        {
            InitializeComponent();
            PopulateAddEditControl();
            _parameters = parameters;
            // The default is false, so when the key is missing the control behaves as if opened
            // from the main menu.
            _calledFromMainmenu = !(bool)_parameters.GetValueWithDefault(ParameterKey.CalledFromClientOverview.GetDescription(), false);
            SetupErrorsWarningsControls();
            SetGridDefaults(grvErrorsWarnings, false);
        }

        #endregion
        #region Events

        /// <summary>
        /// Handles the Click event of the cmdMarkResolved control.
        /// </summary>
        /// <param name="sender">The source of the event.</param><param name="e">The <see cref="T:System.EventArgs" /> instance containing the event data.</param>
        private void cmdMarkResolved_Click(object sender, EventArgs e)
        {

            // Sends every ticked ID to the controller; the selection list is only cleared by
            // LoadGridDetails.
            _controller.ResolveErrorsAndWarnings(SelectionCriteria, _selectedErrorsAndWarningsIDs);
            SetActiveControl(BureauControlId.ErrorsWarnings, _parameters); 
        }


        /// <summary>
        /// Handles the CheckedChanged event of the item control.
        /// </summary>
        /// <param name="sender">The source of the event.</param><param name="e">The <see cref="T:System.EventArgs" /> instance containing the event data.</param>
        private void item_CheckedChanged(object sender, EventArgs e)
        {
            // Commits the check editor's new value to the row first, so the read below sees the
            // state after the click.
            grvErrorsWarnings.PostEditor();
            // The Selected cell is a bool, so its string form is "True" when ticked.
            if (grvErrorsWarnings.GetRowCellValue(grvErrorsWarnings.FocusedRowHandle, "Selected").ToString() == "True")
            {
                _selectedErrorsAndWarningsIDs.Add(Convert.ToInt32(grvErrorsWarnings.GetRowCellValue(grvErrorsWarnings.FocusedRowHandle, "ID")));
            }
            else
            {
                // Removes one matching entry; this relies on the ID having been added when the box
                // was ticked.
                var current = _selectedErrorsAndWarningsIDs.Where(p => p == Convert.ToInt32(grvErrorsWarnings.GetRowCellValue(grvErrorsWarnings.FocusedRowHandle, "ID"))).First();
                _selectedErrorsAndWarningsIDs.Remove(current);
            }

            // The button stays enabled only while at least one row is ticked.
            SetMarkAsResolvedButtonState(_selectedErrorsAndWarningsIDs.Count > 0);
        }

        /// <summary>
        /// Handles the OnAdd event of the ctlAddEditViews control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddEditEventArgs"/> instance containing the event data.</param>
        private void ctlAddEditViews_OnAdd(object sender, AddEditEventArgs e)
        {
            // Adding a new view is saved the same way as an edited one.
            ctlAddEditViews_OnSave(sender, e);
        }

        /// <summary>
        /// Handles the OnCancel event of the ctlAddEditViews control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddEditEventArgs"/> instance containing the event data.</param>
        private void ctlAddEditViews_OnCancel(object sender, AddEditEventArgs e)
        {
            // Restores find and grid access with grouping and filtering off, then re-applies the
            // current view through SetupGrid, which discards unsaved layout changes.
            EnableControls(true, false);
            ctlAddEditViews_OnSelectedItemChanged(sender, e);

            _isDirty = false;
        }

        /// <summary>
        /// Handles the OnCheckParentDirty event of the ctlAddEditViews control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddEditEventArgs"/> instance containing the event data.</param>
        private void ctlAddEditViews_OnCheckParentDirty(object sender, AddEditEventArgs e)
        {
            // Lets the views control find out whether the grid layout has unsaved changes.
            e.IsDirty = _isDirty;
        }

        /// <summary>
        /// Handles the OnCopy event of the ctlAddEditViews control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddEditEventArgs"/> instance containing the event data.</param>
        private void ctlAddEditViews_OnCopy(object sender, AddEditEventArgs e)
        {
            // A copy has no original name and is treated as a user view when saved.
            _originalViewName = "";
            _isUserView = true;
        }

        /// <summary>
        /// Handles the OnDelete event of the ctlAddEditViews control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddEditEventArgs"/> instance containing the event data.</param>
        private void ctlAddEditViews_OnDelete(object sender, AddEditEventArgs e)
        {
            // Removes the layout file, rebuilds the item list from the folder and applies
            // whichever item is now current.
            DeleteUserView(ctlAddEditViews.CurrentItem.Name, FolderName);
            PopulateAddEditControl();
            ctlAddEditViews_OnSelectedItemChanged(sender, e);

        }

        /// <summary>
        /// Handles the OnEditing event of the ctlAddEditViews control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddEditEventArgs"/> instance containing the event data.</param>
        private void ctlAddEditViews_OnEditing(object sender, AddEditEventArgs e)
        {
            // A new view is unsaved from the start, so it is dirty before any layout change.
            if (ctlAddEditViews.AddMode)
            {
                _isDirty = true;
            }

            // Disables find while enabling grouping and filtering; EnableControls keeps the grid
            // enabled because the second argument is true.
            EnableControls(false, true);

            if (ctlAddEditViews.EditMode)
            {
                // Keeps the pre-edit name so SaveGridView can match the saved file against its old
                // name.
                _originalViewName = ctlAddEditViews.CurrentItem.Name;
            }
            else
            {
                _originalViewName = "";
            }

            _isUserView = true;
            ctlAddEditViews.Focus();
        }

        /// <summary>
        /// Handles the OnNoSave event of the ctlAddEditViews control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddEditEventArgs"/> instance containing the event data.</param>
        private void ctlAddEditViews_OnNoSave(object sender, AddEditEventArgs e)
        {
            _isDirty = false;
        }

        /// <summary>
        /// Handles the OnSave event of the ctlAddEditViews control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddEditEventArgs"/> instance containing the event data.</param>
        private void ctlAddEditViews_OnSave(object sender, AddEditEventArgs e)
        {
            // The name is read before PopulateAddEditControl rebuilds the items, so the saved view
            // can be reselected afterwards.
            string name = ctlAddEditViews.CurrentItem.Name;

            // EnableGroupingAndFiltering sets _isManualChange back to true when it finishes, so
            // the flag is cleared again on the next line to keep layout events raised during the
            // save from setting the dirty flag.
            EnableGroupingAndFiltering(false);
            _isManualChange = false;
            SaveGridView(grvErrorsWarnings, name, _originalViewName, FolderName);
            _isManualChange = true;

            // Rebuilds the list to include the saved file and selects it by name.
            PopulateAddEditControl(name);
            EnableControls();

            _isDirty = false;
            _isUserView = true;
        }

        /// <summary>
        /// Handles the OnSelectedItemChanged event of the ctlAddEditViews control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddEditEventArgs"/> instance containing the event data.</param>
        private void ctlAddEditViews_OnSelectedItemChanged(object sender, AddEditEventArgs e)
        {
            // Every change of the selected view re-applies layout and filter through SetupGrid.
            SetupGrid();
        }

        /// <summary>
        /// Handles the Load event of the ErrorsWarningsControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ErrorsWarningsControl_Load(object sender, EventArgs e)
        {
            // Loading runs before _isLoading is cleared, so the flag stays set while the data is
            // loaded.
            hlpHelp.SetHelpKeyword(this, @"Errors_&_Warnings_Log.htm");
            LoadGridDetails();
            _isLoading = false;
            Focus();
        }

        /// <summary>
        /// Handles the Layout event of the grvErrorsWarnings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void grvErrorsWarnings_Layout(object sender, EventArgs e)
        {
            // Layout changes only count as edits while a view is being edited and the change did
            // not come from code.
            if (ctlAddEditViews.EditMode && _isManualChange)
            {
                _isDirty = true;
            }
        }


        #endregion

        #region Overrides

        /// <summary>
        /// Abandons the changes.
        /// </summary>
        public override void AbandonChanges()
        {
            // Drops the views control's edit, clears the dirty state and returns the controls to
            // browsing mode.
            ctlAddEditViews.AbandonEdit();
            IsDirty = false;
            EnableControls();
        }


        /// <summary>
        /// Keeps the Selected column focused when the focused row changes.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <param name="row">The focused row.</param>
        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
            // Keeps focus on the Selected check-box column whenever the focused row moves.
            if (gridView.FocusedColumn != colSelected)
            {
                gridView.FocusedColumn = colSelected;
            }
        }

        /// <summary>
        /// Sets the style of a grid row.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <param name="e">The <see cref="RowStyleEventArgs"/> instance containing the event data.</param>
        /// <param name="row">The row.</param>
        /// <param name="isOdd">if set to <c>true</c> the row is odd.</param>
        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            try
            {
                e.Appearance.ForeColor = Color.Black;
                // Alternates the row background by isOdd, with black text on every row.
                e.Appearance.BackColor = isOdd ? Colours.TORRAZODarkWhite : Colours.TORRAZOLightWhite;
            }
            catch { }
        }

        /// <summary>
        /// Refreshes all controls on from the data.
        /// </summary>
        public override void RefreshControl()
        {
            // A refresh reloads the records and re-applies the current view.
            LoadGridDetails();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Enables the controls.
        /// </summary>
        private void EnableControls(bool enable = true, bool enableGroupingAndFiltering = false)
        {
            // With the defaults (true, false), everything is enabled and grouping is off. With
            // (false, true), as used while editing, find is disabled but the grid stays enabled so
            // the user can group and filter.
            lblFind.Enabled = enable;
            searchControl.Enabled = enable;
            GridErrorsWarningsClient.Enabled = enable ? true : enableGroupingAndFiltering;
            EnableGroupingAndFiltering(enableGroupingAndFiltering);
        }

        /// <summary>
        /// Enables the grouping and filtering.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        private void EnableGroupingAndFiltering(bool enable)
        {
            // Switching these options raises layout changes, so the guard keeps them from marking
            // the view dirty; it always ends set to true.
            _isManualChange = false;
            grvErrorsWarnings.OptionsCustomization.AllowGroup = enable;
            grvErrorsWarnings.OptionsCustomization.AllowFilter = enable;
            grvErrorsWarnings.OptionsView.ShowGroupPanel = enable;
            _isManualChange = true;
        }


        /// <summary>
        /// Gets the name of the client.
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <returns></returns>
        private string GetClientName(int companyID)
        {
            // Looks up the client by ID in the list loaded by LoadGridDetails; it is only called
            // for records that have a CompanyID.
            var client = _clientList.Where(c => c.ID == companyID).FirstOrDefault();
            return client.FullName;
        }


        /// <summary>
        /// Loads the grid details.
        /// </summary>
        private  void LoadGridDetails()
        {

            try
            {
                //Get the list of Errors/Warnings
                List<ErrorWarning> errorWarnings = new List<ErrorWarning>();

                // Both flags default to true. When both are on, one combined query is made;
                // otherwise each enabled kind is fetched separately, and with both off the list
                // stays empty.
                if ((bool)_parameters.GetValueWithDefault(ParameterKey.ShowErrors.GetDescription(), true) &&
                    (bool)_parameters.GetValueWithDefault(ParameterKey.ShowWarnings.GetDescription(), true))
                {
                    errorWarnings.AddRange(_controller.GetErrorsAndWarnings(SelectionCriteria));
                }
                else
                {
                    if ((bool)_parameters.GetValueWithDefault(ParameterKey.ShowErrors.GetDescription(), true))
                    {
                        errorWarnings.AddRange(_controller.GetErrors(SelectionCriteria));
                    }

                    if ((bool)_parameters.GetValueWithDefault(ParameterKey.ShowWarnings.GetDescription(), true))
                    {
                        errorWarnings.AddRange(_controller.GetWarnings(SelectionCriteria));
                    }
                }


                // Clients are loaded before the mapping below, because ToList runs GetClientName
                // for each record at once. Records without a CompanyID get an empty client name.
                _clientList = _controller.GetClients(SelectionCriteria);


                //Convert to Grid List
                _list = errorWarnings.Select(e => new GridErrorWarningRecord(e.ID, false, e.CompanyID, !e.CompanyID.HasValue ? "" : GetClientName(e.CompanyID.Value), e.Activity, e.Details, e.Employee, e.IsError, e.RaisedOn, e.RaisedBy)).ToList();
                // The new list is bound on every load, replacing the previous rows.
                GridErrorsWarningsClient.DataSource = _list;

                // From the main menu, the selection and employee columns are hidden. From a client
                // overview, the type, date and user columns are hidden, and the Selected column
                // gets a new check editor, registered with the grid, whose changes go to
                // item_CheckedChanged.
                if (_calledFromMainmenu)
                {
                    grvErrorsWarnings.Columns.ColumnByName("colSelected").Visible = false;
                    grvErrorsWarnings.Columns.ColumnByName("colEmployeeName").Visible = false;
                }
                else
                {
                    grvErrorsWarnings.Columns.ColumnByName("colType").Visible = false;
                    grvErrorsWarnings.Columns.ColumnByName("colDate").Visible = false;
                    grvErrorsWarnings.Columns.ColumnByName("colUser").Visible = false;

                    //Assign the repository control
                    var repositoryItemCheckEdit = new RepositoryItemCheckEdit();
                    GridErrorsWarningsClient.RepositoryItems.Add(repositoryItemCheckEdit);
                    grvErrorsWarnings.Columns.ColumnByName("colSelected").ColumnEdit = repositoryItemCheckEdit;
                    repositoryItemCheckEdit.CheckedChanged += item_CheckedChanged;
                }

                // Set the column visibilty and properties
                grvErrorsWarnings.Columns.ColumnByName("colID").Visible = false;
                // Every display column is read-only, so Selected is the only column the user can
                // edit.
                grvErrorsWarnings.Columns.ColumnByName("colClientNo").OptionsColumn.AllowEdit = false;
                grvErrorsWarnings.Columns.ColumnByName("colClientName").OptionsColumn.AllowEdit = false;
                grvErrorsWarnings.Columns.ColumnByName("colTask").OptionsColumn.AllowEdit = false;
                grvErrorsWarnings.Columns.ColumnByName("colDescription").OptionsColumn.AllowEdit = false;
                grvErrorsWarnings.Columns.ColumnByName("colEmployeeName").OptionsColumn.AllowEdit = false;
                grvErrorsWarnings.Columns.ColumnByName("colType").OptionsColumn.AllowEdit = false;
                grvErrorsWarnings.Columns.ColumnByName("colDate").OptionsColumn.AllowEdit = false;
                grvErrorsWarnings.Columns.ColumnByName("colUser").OptionsColumn.AllowEdit = false;

                // From the main menu, the newest records come first; from a client overview, rows
                // are sorted by client name from A to Z.
                if (_calledFromMainmenu)
                {
                    grvErrorsWarnings.Columns.ColumnByName("colDate").SortOrder = ColumnSortOrder.Descending;
                }
                else
                {
                    grvErrorsWarnings.Columns.ColumnByName("colClientName").SortOrder = ColumnSortOrder.Ascending;
                }

                // The view is applied only after the columns are configured, so a restored user
                // layout can override these settings.
                SetupGrid();

                GridErrorsWarningsClient.Refresh();

                // The rows were rebuilt with Selected false, so the stored IDs and the button
                // state are reset to match.
                _selectedErrorsAndWarningsIDs.Clear();
                cmdMarkResolved.Enabled = false;
                SetFormDirtyState(false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the user defined view.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="name">The name.</param>
        private void LoadUserDefinedView(string folder, string name)
        {
            // The file name is the view name plus ".xml" appended to the user view folder path;
            // for example, the view "Pending" reads "Pending.xml" from that folder.
            string viewPath = GetUserViewPath(folder);
            string view = viewPath + name + ".xml";

            view = FileUtilities.GetFullPath(view);

            // If the file is missing, the layout and the grid's Tag are left as they were.
            if (FileUtilities.FileExists(view, true))
            {
                grvErrorsWarnings.RestoreLayoutFromXml(view);

                int value = 0;
                // The layout file's filter string is expected to hold the plain filter number, not
                // a real filter expression. A value that does not parse as an integer gives 0.
                if (int.TryParse(grvErrorsWarnings.ActiveFilterString, out value))
                {
                    grvErrorsWarnings.Tag = value;
                }
                else
                {
                    grvErrorsWarnings.Tag = 0;
                }

                // Cleared so that SetupGrid sets the real filter expression from the stored
                // number.
                grvErrorsWarnings.ActiveFilterString = "";
            }
        }

        /// <summary>
        /// Populates the add edit control.
        /// </summary>
        /// <param name="selectFilter">The select filter.</param>
        private void PopulateAddEditControl(string selectFilter = "")
        {
            // Built-in views come from the enum and always come first in the list.
            var items = Extensions.GetViewListFromEnum<BureauLogView, ErrorsWarningsViews>();

            string folderName = GetUserViewPath(FolderName);

            if (FileUtilities.FolderExists(folderName, true))
            {
                var filesPath = new DirectoryInfo(folderName);

                // Each file's ID is the item count before it is added, so file items are numbered
                // after the enum items; with three enum items, the first file gets ID 3 and the
                // next gets 4.
                foreach (var file in filesPath.GetFiles("*.xml"))
                {
                    items.Add(new BureauLogView()
                    {
                        ID = items.Count,
                        Name = FileUtilities.GetFileName(file.FullName, false)
                    });
                }
            }

            ctlAddEditViews.ItemSuffix = "s";
            ctlAddEditViews.ItemType = typeof(BureauLogView);
            ctlAddEditViews.Items = items.ToList<IAddEditItem>();
            ctlAddEditViews.ItemDescription = "View";

            // Selects the named item if there is one; otherwise the current selection stays.
            SetAddEditListItem(selectFilter);
        }


        /// <summary>
        /// Setups the error warning grid.
        /// </summary>
        private void SetupErrorsWarningsGrid()
        {
            //Settings for grid
            grvErrorsWarnings.OptionsView.ShowIndicator = false;
            // Grouping is off by default and is only turned on while a view is being edited.
            grvErrorsWarnings.OptionsView.ShowGroupPanel = false;
            grvErrorsWarnings.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            grvErrorsWarnings.OptionsCustomization.AllowSort = true;
            grvErrorsWarnings.OptionsCustomization.AllowFilter = false;
        }

        /// <summary>
        /// Setups the error warning buttons.
        /// </summary>
        private void SetupErrorsWarningsButtons()
        {
            // The resolve button is only offered when opened from a client overview, which is also
            // the only case where the Selected column is shown.
            if (_calledFromMainmenu)
            {
                cmdMarkResolved.Visible = false;
            }
        }

        /// <summary>
        /// Setups the error warning controls.
        /// </summary>
        private void SetupErrorsWarningsControls()
        {
            // SetTitle reads _parameters, so this must run after the constructor assigns it.
            SetTitle();
            SetupErrorsWarningsGrid();
            SetupErrorsWarningsButtons();
            SetupErrorsWarningsViews();
        }

        /// <summary>
        /// Setups the error warning views.
        /// </summary>
        private void SetupErrorsWarningsViews()
        {
            // Saved views are only available when opened from the main menu.
            if (!_calledFromMainmenu)
            {
                ctlAddEditViews.Visible = false;
            }
        }


        /// <summary>
        /// Setups the grid.
        /// </summary>
        private void SetupGrid()
        {
            // All layout changes here are programmatic, so the guard stops them from marking the
            // view dirty until it is set back at the end.
            _isManualChange = false;
            bool isUserView = ctlAddEditViews.CurrentItem.ID >= MaxSystemFilters;
            int filterType = 0;

            if (isUserView)
            {
                LoadUserDefinedView(FolderName, ctlAddEditViews.CurrentItem.Name);

                // The Tag holds the filter number taken from the layout file; if the file was
                // missing, the value left by the previous view is used.
                if (grvErrorsWarnings.Tag != null)
                {
                    filterType = Convert.ToInt32(grvErrorsWarnings.Tag);
                }
            }
            else
            {
                // When switching from a user layout to a built-in view, grouping is cleared, the
                // display columns get a fixed order, and the grid is re-sorted by date; a built-in
                // to built-in switch leaves the layout alone.
                if (_isUserView)
                {
                    grvErrorsWarnings.ClearGrouping();

                    colClientNo.VisibleIndex = 1;
                    colClientName.VisibleIndex = 2;
                    colTask.VisibleIndex = 3;
                    colType.VisibleIndex = 4;
                    colDescription.VisibleIndex = 5;
                    colDate.VisibleIndex = 6;
                    colUser.VisibleIndex = 7;

                    SortGrid();
                }

                // For built-in views, the item ID is the filter number and is stored in the Tag so
                // a later save keeps it.
                filterType = ctlAddEditViews.CurrentItem.ID;
                grvErrorsWarnings.Tag = filterType;
            }

            // Filter 1 shows only errors, 2 shows only warnings, and any other value shows
            // everything; for example, a user layout whose stored filter string is "2" ends up
            // showing only warnings.
            switch (filterType)
            {
                case 1:
                    grvErrorsWarnings.ActiveFilterString = "[Type] = 'Error'";
                    break;
                case 2:
                    grvErrorsWarnings.ActiveFilterString = "[Type] = 'Warning'";
                    break;
                default:
                    grvErrorsWarnings.ActiveFilterString = "";
                    break;
            }

            // Records whether the grid now holds a user layout, so the next built-in selection
            // knows to reset the columns.
            ctlAddEditViews.SetDefaultMode(isUserView);
            _isUserView = isUserView;
            _isManualChange = true;
        }


        /// <summary>
        /// Sets the add edit list item.
        /// </summary>
        /// <param name="listItemName">Name of the list item.</param>
        private void SetAddEditListItem(string listItemName)
        {
            // Only acts when the name differs from the current item; when no item has that name,
            // the selection is unchanged.
            if (ctlAddEditViews.CurrentItem.Name != listItemName)
            {
                foreach (var item in ctlAddEditViews.Items)
                {
                    if (item.Name == listItemName)
                    {
                        ctlAddEditViews.RefreshItems(null, item as IAddEditItem);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the state of the mark as resolved button.
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        private void SetMarkAsResolvedButtonState(bool state)
        {
            cmdMarkResolved.Enabled = state;
        }

        /// <summary>
        /// Sets the state of the form dirty.
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        private void SetFormDirtyState(bool state)
        {
            _isDirty = state;
        }

        private void SetTitle()
        {
            // Both flags default to true, matching the defaults LoadGridDetails uses to choose its
            // queries.
            bool blnShowErrors = (bool)_parameters.GetValueWithDefault(ParameterKey.ShowErrors.GetDescription(), true);
            bool blnShowWarnings = (bool)_parameters.GetValueWithDefault(ParameterKey.ShowWarnings.GetDescription(), true);

            // The last branch covers every case where errors are not shown, including both flags
            // being off.
            if (blnShowErrors && blnShowWarnings)
            {
                lblTitle.Text = "Resolved Errors && Warnings";
            }
            else if (blnShowErrors)
            {
                lblTitle.Text = "Outstanding Errors";
            }
            else
            {
                lblTitle.Text = "Outstanding Warnings";
            }

        }


        /// <summary>
        /// Sorts the grid.
        /// </summary>
        private void SortGrid(bool ascending = true)
        {
            // Batching the change means the grid re-sorts once, and the finally block makes sure
            // EndDataUpdate runs even if sorting throws.
            grvErrorsWarnings.BeginDataUpdate();

            try
            {
                grvErrorsWarnings.ClearSorting();
                colDate.SortOrder = ColumnSortOrder.Descending;

            }
            finally
            {
                grvErrorsWarnings.EndDataUpdate();
            }

        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container holding this control's components before the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorsWarningsControl));
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelControl_Bottom = new DevExpress.XtraEditors.PanelControl();
            this.cmdMarkResolved = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListMarkResolved = new System.Windows.Forms.ImageList(this.components);
            this.GridErrorsWarningsClient = new DevExpress.XtraGrid.GridControl();
            this.grvErrorsWarnings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTask = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.searchControl = new DevExpress.XtraEditors.SearchControl();
            this.lblFind = new System.Windows.Forms.Label();
            this.ctlAddEditViews = new DaltaRen.UI.Controls.Utility.AddEditControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).BeginInit();
            this.panelControl_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridErrorsWarningsClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvErrorsWarnings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.hlpHelp.SetHelpNavigator(this.pnlProgress, System.Windows.Forms.HelpNavigator.Topic);
            this.hlpHelp.SetShowHelp(this.pnlProgress, true);
            this.pnlProgress.Size = new System.Drawing.Size(1034, 630);
            // 
            // imgListCancel
            // 
            this.imgListCancel.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListCancel.ImageStream")));
            this.imgListCancel.Images.SetKeyName(0, "82641-cancel-v1.png");
            this.imgListCancel.Images.SetKeyName(1, "82641-cancel-disabled-v1.png");
            // 
            // imgListSave
            // 
            this.imgListSave.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSave.ImageStream")));
            this.imgListSave.Images.SetKeyName(0, "82641-save-v1.png");
            this.imgListSave.Images.SetKeyName(1, "82641-save-disabled-v1.png");
            // 
            // imgListLeftArrow
            // 
            this.imgListLeftArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListLeftArrow.ImageStream")));
            this.imgListLeftArrow.Images.SetKeyName(0, "82643-left-arrow-v3.png");
            this.imgListLeftArrow.Images.SetKeyName(1, "82643-left-arrow-disabled-v3.png");
            // 
            // imgListRightArrow
            // 
            this.imgListRightArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListRightArrow.ImageStream")));
            this.imgListRightArrow.Images.SetKeyName(0, "82643-right-arrow-v3.png");
            this.imgListRightArrow.Images.SetKeyName(1, "82643-right-arrow-disabled-v3.png");
            // 
            // imgListBack
            // 
            this.imgListBack.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListBack.ImageStream")));
            this.imgListBack.Images.SetKeyName(0, "82641-back-v2.png");
            // 
            // imgListUpArrow
            // 
            this.imgListUpArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListUpArrow.ImageStream")));
            this.imgListUpArrow.Images.SetKeyName(0, "83643-move-task-up-v3.png");
            this.imgListUpArrow.Images.SetKeyName(1, "83643-move-task-up-disabled-v3.png");
            // 
            // imgListDownArrow
            // 
            this.imgListDownArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListDownArrow.ImageStream")));
            this.imgListDownArrow.Images.SetKeyName(0, "83643-move-task-down-v3.png");
            this.imgListDownArrow.Images.SetKeyName(1, "83643-move-task-down-disabled-v3.png");
            // 
            // imgListMarkComplete
            // 
            this.imgListMarkComplete.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkComplete.ImageStream")));
            this.imgListMarkComplete.Images.SetKeyName(0, "82643-mark-task-complete-v1.png");
            this.imgListMarkComplete.Images.SetKeyName(1, "82643-mark-task-complete-disabled-v1.png");
            // 
            // imgListMarkNotRequired
            // 
            this.imgListMarkNotRequired.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkNotRequired.ImageStream")));
            this.imgListMarkNotRequired.Images.SetKeyName(0, "82643-mark-task-not-required-v1.png");
            this.imgListMarkNotRequired.Images.SetKeyName(1, "82643-mark-task-not-required-disabled-v1.png");
            // 
            // imgListRun
            // 
            this.imgListRun.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListRun.ImageStream")));
            this.imgListRun.Images.SetKeyName(0, "83644-run-v1.png");
            this.imgListRun.Images.SetKeyName(1, "83644-run-disabled-v1.png");
            // 
            // imgListApplyToClients
            // 
            this.imgListApplyToClients.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListApplyToClients.ImageStream")));
            this.imgListApplyToClients.Images.SetKeyName(0, "83643-apply-to-clients-v1.png");
            this.imgListApplyToClients.Images.SetKeyName(1, "83643-apply-to-clients-disabled-v1.png");
            // 
            // hlpHelp
            // 
            this.hlpHelp.HelpNamespace = "C:\\Program Files\\Microsoft Visual Studio 11.0\\Common7\\IDE\\HelpFiles\\Bureau_Efficie" +
    "ncies.chm";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // panelControl_Bottom
            // 
            this.panelControl_Bottom.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl_Bottom.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl_Bottom.Appearance.Options.UseBackColor = true;
            this.panelControl_Bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Bottom.Controls.Add(this.cmdMarkResolved);
            this.panelControl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_Bottom.Location = new System.Drawing.Point(0, 550);
            this.panelControl_Bottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl_Bottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_Bottom.Name = "panelControl_Bottom";
            this.panelControl_Bottom.Size = new System.Drawing.Size(1034, 80);
            this.panelControl_Bottom.TabIndex = 42;
            // 
            // cmdMarkResolved
            // 
            this.cmdMarkResolved.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdMarkResolved.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdMarkResolved.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdMarkResolved.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdMarkResolved.Appearance.Options.UseBackColor = true;
            this.cmdMarkResolved.Appearance.Options.UseFont = true;
            this.cmdMarkResolved.Appearance.Options.UseForeColor = true;
            this.cmdMarkResolved.Appearance.Options.UseTextOptions = true;
            this.cmdMarkResolved.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdMarkResolved.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdMarkResolved.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdMarkResolved.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdMarkResolved.AppearanceHovered.Options.UseForeColor = true;
            this.cmdMarkResolved.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdMarkResolved.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdMarkResolved.Image = ((System.Drawing.Image)(resources.GetObject("cmdMarkResolved.Image")));
            this.cmdMarkResolved.ImageIndex = 0;
            this.cmdMarkResolved.ImageList = this.imgListMarkResolved;
            this.cmdMarkResolved.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdMarkResolved.Location = new System.Drawing.Point(958, 5);
            this.cmdMarkResolved.Name = "cmdMarkResolved";
            this.cmdMarkResolved.Size = new System.Drawing.Size(71, 71);
            this.cmdMarkResolved.TabIndex = 43;
            this.cmdMarkResolved.Text = "Mark as Resolved";
            this.cmdMarkResolved.Click += new System.EventHandler(this.cmdMarkResolved_Click);
            // 
            // imgListMarkResolved
            // 
            this.imgListMarkResolved.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkResolved.ImageStream")));
            this.imgListMarkResolved.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListMarkResolved.Images.SetKeyName(0, "82643-mark-as-resolved-v1.png");
            this.imgListMarkResolved.Images.SetKeyName(1, "82643-mark-as-resolved-disabled-v1.png");
            // 
            // GridErrorsWarningsClient
            // 
            this.GridErrorsWarningsClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GridErrorsWarningsClient.Location = new System.Drawing.Point(20, 103);
            this.GridErrorsWarningsClient.MainView = this.grvErrorsWarnings;
            this.GridErrorsWarningsClient.Name = "GridErrorsWarningsClient";
            this.GridErrorsWarningsClient.Size = new System.Drawing.Size(994, 426);
            this.GridErrorsWarningsClient.TabIndex = 43;
            this.GridErrorsWarningsClient.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvErrorsWarnings});
            // 
            // grvErrorsWarnings
            // 
            this.grvErrorsWarnings.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.grvErrorsWarnings.Appearance.HeaderPanel.Options.UseFont = true;
            this.grvErrorsWarnings.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grvErrorsWarnings.Appearance.SelectedRow.Options.UseFont = true;
            this.grvErrorsWarnings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colSelected,
            this.colClientNo,
            this.colClientName,
            this.colTask,
            this.colType,
            this.colDescription,
            this.colDate,
            this.colEmployeeName,
            this.colUser});
            this.grvErrorsWarnings.GridControl = this.GridErrorsWarningsClient;
            this.grvErrorsWarnings.Name = "grvErrorsWarnings";
            this.grvErrorsWarnings.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this.grvErrorsWarnings.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.RaiseInvalidValueException;
            this.grvErrorsWarnings.OptionsView.EnableAppearanceEvenRow = true;
            this.grvErrorsWarnings.OptionsView.EnableAppearanceOddRow = true;
            this.grvErrorsWarnings.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.grvErrorsWarnings.OptionsView.ShowGroupPanel = false;
            this.grvErrorsWarnings.OptionsView.ShowIndicator = false;
            this.grvErrorsWarnings.PaintStyleName = "Skin";
            this.grvErrorsWarnings.Layout += new System.EventHandler(this.grvErrorsWarnings_Layout);
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.OptionsColumn.FixedWidth = true;
            this.colID.Visible = true;
            this.colID.VisibleIndex = 0;
            this.colID.Width = 80;
            // 
            // colSelected
            // 
            this.colSelected.Caption = "Selected";
            this.colSelected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSelected.FieldName = "Selected";
            this.colSelected.Name = "colSelected";
            this.colSelected.OptionsColumn.FixedWidth = true;
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 1;
            this.colSelected.Width = 60;
            // 
            // colClientNo
            // 
            this.colClientNo.AppearanceHeader.Options.UseTextOptions = true;
            this.colClientNo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colClientNo.Caption = "Client No";
            this.colClientNo.FieldName = "ClientNo";
            this.colClientNo.Name = "colClientNo";
            this.colClientNo.OptionsColumn.FixedWidth = true;
            this.colClientNo.Visible = true;
            this.colClientNo.VisibleIndex = 2;
            this.colClientNo.Width = 80;
            // 
            // colClientName
            // 
            this.colClientName.Caption = "Client Name";
            this.colClientName.FieldName = "ClientName";
            this.colClientName.Name = "colClientName";
            this.colClientName.OptionsColumn.AllowEdit = false;
            this.colClientName.Visible = true;
            this.colClientName.VisibleIndex = 3;
            this.colClientName.Width = 110;
            // 
            // colTask
            // 
            this.colTask.Caption = "Task";
            this.colTask.FieldName = "Task";
            this.colTask.Name = "colTask";
            this.colTask.Visible = true;
            this.colTask.VisibleIndex = 4;
            this.colTask.Width = 110;
            // 
            // colType
            // 
            this.colType.AppearanceHeader.Options.UseTextOptions = true;
            this.colType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colType.Caption = "Type";
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.OptionsColumn.FixedWidth = true;
            this.colType.Visible = true;
            this.colType.VisibleIndex = 5;
            this.colType.Width = 110;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 6;
            this.colDescription.Width = 110;
            // 
            // colDate
            // 
            this.colDate.AppearanceHeader.Options.UseTextOptions = true;
            this.colDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDate.Caption = "Date";
            this.colDate.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.colDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDate.FieldName = "RaisedOn";
            this.colDate.Name = "colDate";
            this.colDate.OptionsColumn.FixedWidth = true;
            this.colDate.Visible = true;
            this.colDate.VisibleIndex = 7;
            this.colDate.Width = 125;
            // 
            // colEmployeeName
            // 
            this.colEmployeeName.AppearanceHeader.Options.UseTextOptions = true;
            this.colEmployeeName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEmployeeName.Caption = "Employee Name";
            this.colEmployeeName.FieldName = "EmployeeName";
            this.colEmployeeName.Name = "colEmployeeName";
            this.colEmployeeName.Visible = true;
            this.colEmployeeName.VisibleIndex = 8;
            this.colEmployeeName.Width = 101;
            // 
            // colUser
            // 
            this.colUser.AppearanceHeader.Options.UseTextOptions = true;
            this.colUser.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colUser.Caption = "User";
            this.colUser.FieldName = "RaisedBy";
            this.colUser.Name = "colUser";
            this.colUser.Visible = true;
            this.colUser.VisibleIndex = 9;
            this.colUser.Width = 122;
            // 
            // searchControl
            // 
            this.searchControl.AllowDrop = true;
            this.searchControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchControl.Client = this.GridErrorsWarningsClient;
            this.searchControl.Location = new System.Drawing.Point(814, 63);
            this.searchControl.Name = "searchControl";
            this.searchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl.Properties.Client = this.GridErrorsWarningsClient;
            this.searchControl.Size = new System.Drawing.Size(200, 20);
            this.searchControl.TabIndex = 45;
            // 
            // lblFind
            // 
            this.lblFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(782, 66);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(27, 13);
            this.lblFind.TabIndex = 46;
            this.lblFind.Text = "Find";
            // 
            // ctlAddEditViews
            // 
            this.ctlAddEditViews.AddMode = false;
            this.ctlAddEditViews.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ctlAddEditViews.Appearance.Options.UseBackColor = true;
            this.ctlAddEditViews.CopyMode = false;
            this.ctlAddEditViews.CurrentItem = null;
            this.ctlAddEditViews.EditMode = false;
            this.ctlAddEditViews.IsDirty = false;
            this.ctlAddEditViews.ItemDescription = null;
            this.ctlAddEditViews.Items = null;
            this.ctlAddEditViews.ItemSuffix = " Name";
            this.ctlAddEditViews.ItemType = null;
            this.ctlAddEditViews.Location = new System.Drawing.Point(20, 56);
            this.ctlAddEditViews.Name = "ctlAddEditViews";
            this.ctlAddEditViews.Size = new System.Drawing.Size(408, 34);
            this.ctlAddEditViews.TabIndex = 47;
            this.ctlAddEditViews.OnAdd += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnAdd);
            this.ctlAddEditViews.OnEditing += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnEditing);
            this.ctlAddEditViews.OnSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnSave);
            this.ctlAddEditViews.OnCancel += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnCancel);
            this.ctlAddEditViews.OnDelete += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnDelete);
            this.ctlAddEditViews.OnCopy += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnCopy);
            this.ctlAddEditViews.OnSelectedItemChanged += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnSelectedItemChanged);
            this.ctlAddEditViews.OnCheckParentDirty += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnCheckParentDirty);
            this.ctlAddEditViews.OnNoSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.ctlAddEditViews_OnNoSave);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(199, 33);
            this.lblTitle.TabIndex = 74;
            this.lblTitle.Text = "Errors && Warnings";
            // 
            // ErrorsWarningsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ctlAddEditViews);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.searchControl);
            this.Controls.Add(this.GridErrorsWarningsClient);
            this.Controls.Add(this.panelControl_Bottom);
            this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "ErrorsWarningsControl";
            this.hlpHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(1034, 630);
            this.Load += new System.EventHandler(this.ErrorsWarningsControl_Load);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.panelControl_Bottom, 0);
            this.Controls.SetChildIndex(this.GridErrorsWarningsClient, 0);
            this.Controls.SetChildIndex(this.searchControl, 0);
            this.Controls.SetChildIndex(this.lblFind, 0);
            this.Controls.SetChildIndex(this.ctlAddEditViews, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).EndInit();
            this.panelControl_Bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridErrorsWarningsClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvErrorsWarnings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl_Bottom;
        /// <summary>
        /// Grid control whose data source is replaced with _list on every load.
        /// </summary>
        private DevExpress.XtraGrid.GridControl GridErrorsWarningsClient;
        /// <summary>
        /// Main grid view; its Tag holds the numeric filter type that SetupGrid turns into a filter
        /// expression.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView grvErrorsWarnings;
        private DaltaRen.UI.Components.BureauSimpleButton cmdMarkResolved;
        /// <summary>
        /// The tick-box column bound to the record's Selected field; FocusedRowChanged keeps focus
        /// on it.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colClientNo;
        private DevExpress.XtraGrid.Columns.GridColumn colClientName;
        private DevExpress.XtraGrid.Columns.GridColumn colTask;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeeName;
        private DevExpress.XtraEditors.SearchControl searchControl;
        private System.Windows.Forms.Label lblFind;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colUser;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// View picker and editor whose events drive saving, deleting, copying and switching grid
        /// layouts.
        /// </summary>
        private DaltaRen.UI.Controls.Utility.AddEditControl ctlAddEditViews;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private System.Windows.Forms.ImageList imgListMarkResolved;

        #endregion
    }
}
