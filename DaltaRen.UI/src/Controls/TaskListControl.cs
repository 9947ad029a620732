/*
 * Shows a filterable, selectable grid of tasks for the current tax year, pay period and operator,
 * and lets the user mark selected tasks complete or not required, or hand automated ones to a
 * batch run. LoadControl fills the view picker from built-in views plus XML files in the user's
 * "Tasks" folder, applies the chosen view, then sorts and loads the grid. Ticking rows sets each
 * task's Selected flag in _list, which decides the button states and which tasks the buttons act
 * on. Saving, copying, deleting and cancelling views go through the add/edit control's events,
 * which use _originalViewName, _isUserView and the dirty flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.Business;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Controls.EventArguments;
using static DaltaRen.UI.Extensions;
using DaltaRen.UI.Forms;
using DaltaRen.UI.Grids;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DaltaRen.UI.Controls
{
    public partial class TaskListControl : BureauUserControl
    {
        /// <summary>
        /// Picker items whose ID is 4 or more are user views loaded from XML; lower IDs pick one of
        /// the date filters in SetupGrid.
        /// </summary>
        private const int MaxSystemFilters = 4;

        /// <summary>
        /// True while the grid layout comes from a user view, so that switching back to a built-in
        /// view resets grouping, column order and sorting.
        /// </summary>
        private bool _isUserView;

        /// <summary>
        /// Set when a checkbox is ticked; OnCheckParentDirty then asks before the selection is
        /// lost.
        /// </summary>
        private bool _isSelectionDirty;

        private MultiSelectGridContainer _gridContainer;

        private readonly TaskListController _controller = new TaskListController();

        /// <summary>
        /// Tasks bound to the grid; their Selected flags drive button enabling and which tasks get
        /// updated or run.
        /// </summary>
        private List<TaskListTask> _list = new List<TaskListTask>();

        /// <summary>
        /// View name to preselect on the first load; LoadControl clears it afterwards so later
        /// loads don't reapply it.
        /// </summary>
        private string _selectFilter = "";

        /// <summary>
        /// Name of the view when editing began, passed to SaveGridView as the earlier name; empty
        /// when adding or copying.
        /// </summary>
        private string _originalViewName = "";


        public TaskListControl(SelectionCriteria criteria, string selectFilter) : base(criteria)
        {
            // AllowSort is set after SetGridDefaults, so this value is the one left in effect by
            // these calls.
            InitializeComponent();
            SetGridDefaults(grvDashboard, false);
            SetupTasksGrid();
            grvDashboard.OptionsCustomization.AllowSort = true;
            _selectFilter = selectFilter;
        }

        
        /// <summary>
        /// Set up the tasks grid
        /// </summary>
        public void SetupTasksGrid()
        {
            // The container ties row selection to each task's "Selected" field, and its
            // SelectionChanged event rebuilds those flags.
            _gridContainer = new MultiSelectGridContainer(grvDashboard, "Selected");
            _gridContainer.Attach();
            _gridContainer.SelectionChanged += new MultiSelectGridContainer.OnSelectionChanged(Grid_SelectionChanged);
            _isDirty = false;
        }

        private void PopulateGrid()
        {
            // A null UserID is passed as 0, and the last-but-one argument is true when the
            // selection is not for an individual.
            _list = _controller.GetTaskList(TaxYear, SelectionCriteria.Period.PayFrequencyChar.ToString(), PayPeriod, SelectionCriteria.Who.UserID ?? 0, !SelectionCriteria.Who.Individual, false);

            // The grid is bound straight to the List, which Grid_EditValueChanged depends on when
            // it casts view.DataSource.
            grdDashboard.DataSource = _list;
            grdDashboard.Refresh();
        }

        private void SortGrid(bool ascending = true)
        {
            // Begin/EndDataUpdate in try/finally batch the sort changes into one re-sort and make
            // sure updates resume even if a step throws.
            grvDashboard.BeginDataUpdate();
            
            try
            {
                // Sorts the user chose are removed first, so only the three keys below apply.
                grvDashboard.ClearSorting();

                // Sort orders are set in this order, so due date is the primary key, then client
                // number, then sequence.
                colDueDate.SortOrder = (ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending);
                colClientID.SortOrder = (ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending);
                colSequence.SortOrder = (ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending);
            }
            finally
            {
                grvDashboard.EndDataUpdate();
            }
        }

        public override void LoadControl()
        {
            // setup the Help File Page
            SetHelpKeyword("Task_List.htm");

            // Keeps chkSelected_CheckedChanged from reacting while the view and data are set up.
            _isLoading = true;

            PopulateAddEditControl(_selectFilter);
            _selectFilter = "";

            // Applies the selected view, sorts, and only then loads the data.
            SetupGrid(true, true);
            EnableControls(true,false);
            _isLoading = false;

            this.Focus();
        }

        public override void RefreshControl()
        {
            PopulateGrid();
        }

        /// <summary>
        /// Populate the View Controller
        /// </summary>
        private void PopulateAddEditControl(string selectFilter = "")
        {
            // Built-in views come first; each XML file then gets ID equal to the list count at
            // that point, so user views continue the numbering.
            List<TaskList> listViews = Extensions.GetViewListFromEnum<TaskList, TaskListViews>();

            string viewPath = GetUserViewPath("Tasks");
            if (FileUtilities.FolderExists(viewPath, true))
            {
                DirectoryInfo di = new DirectoryInfo(viewPath);
                // Files are added in order of their name without extension, and that name is what
                // the picker shows.
                foreach (FileInfo fi in di.GetFiles("*.xml").OrderBy(f => f.FullName.GetFileName(false)))
                {
                    listViews.Add(new TaskList { ID = listViews.Count, Name = fi.FullName.GetFileName(false) });
                }
            }

            ctlAddEditViews.ItemType = typeof(TaskList);
            ctlAddEditViews.Items = listViews.ToList<IAddEditItem>();
            ctlAddEditViews.ItemSuffix = "s";
            ctlAddEditViews.ItemDescription = "View";

            // An empty name keeps whatever item the add/edit control already has as current.
            if (selectFilter != "")
                SetAddEditListItem(selectFilter);
        }

        private void SetAddEditListItem(string listItemName)
        {
            // Goes through the items in order and selects the first one whose name matches;
            // nothing changes if none matches or it is already current.
            if (ctlAddEditViews.CurrentItem.Name != listItemName)
            {
                foreach (IAddEditItem item in ctlAddEditViews.Items)
                {
                    if (item.Name == listItemName)
                    {
                        ctlAddEditViews.RefreshItems(null, item);
                        break;
                    }
                }
            }
        }
        
        private void SetupGrid(bool populate = false, bool sort = false)
        {
            // A user view takes its filter ID from the layout file through the grid's Tag; a
            // built-in view uses its own ID.
            bool userView = (ctlAddEditViews.CurrentItem.ID >= MaxSystemFilters);
            int viewID = 0;

            if (userView)
            {
                LoadUserDefinedView("Tasks", ctlAddEditViews.CurrentItem.Name);
                viewID = (grvDashboard.Tag == null ? 0 : Convert.ToInt32(grvDashboard.Tag));
            }
            else
            {
                // if we swapped from the user view to the system view, make sure any grouping is 
                // cancelled so the columns will get deleted on next refresh
                if (_isUserView)
                {
                    // Grouping is cleared and the columns are put back in a fixed order (Sequence
                    // and Task stay hidden) before the default sort.
                    grvDashboard.ClearGrouping();
                    colSelected.VisibleIndex = 1;
                    colClientID.VisibleIndex = 2;
                    colClientName.VisibleIndex = 3;
                    colTaskDescription.VisibleIndex = 4;
                    colTaskActionDescription.VisibleIndex = 5;
                    colDueDate.VisibleIndex = 6;
                    colAssignedTo.VisibleIndex = 7;
                    SortGrid();
                    // The sort has just been applied, so the optional sort below is skipped to
                    // avoid doing it twice.
                    sort = false;
                }
                viewID = ctlAddEditViews.CurrentItem.ID;
                grvDashboard.Tag = viewID;
            }

            // Filters by due date; the date is written as MM/dd/yyyy between # signs. With today
            // as 10 March, view 1 keeps tasks due on or before 17 March, view 2 keeps all, view 3
            // keeps those due before 10 March, and any other ID keeps those due on or before 10
            // March.
            switch (viewID)
            {
                case 1:
                    grvDashboard.ActiveFilterString = "[DueDate] <= #" + DateTime.Today.AddDays(7).ToString("MM/dd/yyyy") + "#";
                    break;
                case 2:
                    grvDashboard.ActiveFilterString = "";
                    break;
                case 3:
                    grvDashboard.ActiveFilterString = "[DueDate] < #" + DateTime.Today.ToString("MM/dd/yyyy") + "#";
                    break;
                default:
                    grvDashboard.ActiveFilterString = "[DueDate] <= #" + DateTime.Today.ToString("MM/dd/yyyy") + "#";
                    break;
            }
                                                          
            // Passes on whether the current item is a user view.
            ctlAddEditViews.SetDefaultMode(userView);
            _isUserView = userView;

            if (sort) SortGrid();
            if (populate) PopulateGrid();
        }

        public override void AbandonChanges()
        {
            ctlAddEditViews.AbandonEdit();
            IsDirty = false;
            EnableControls(true, false);
        }

        /// <summary>
        /// Nothing is held for saving here, so this always reports success; views are saved by the
        /// OnSave handler.
        /// </summary>
        public override bool SaveChanges()
        {
            return true;
        }


        private void EnableGroupingAndFiltering(bool enable)
        {
            grvDashboard.OptionsCustomization.AllowGroup = enable;
            grvDashboard.OptionsCustomization.AllowFilter = enable;
            grvDashboard.OptionsView.ShowGroupPanel = enable;
        }

        private void EnableControls(bool enable = true, bool enableGroupingAndFiltering=false)
        {
            // if we want to enable grouping and filtering, we still want the grid to be enabled
            lblFind.Enabled = enable;
            txtFind.Enabled = enable;

            colSelected.OptionsColumn.AllowEdit = enable;
            // When editing a view (enable false, grouping true) the grid stays usable so it can be
            // grouped and filtered, while find, ticking and task buttons are off.
            grdDashboard.Enabled = enable ? enable : enableGroupingAndFiltering;
            EnableGroupingAndFiltering(enableGroupingAndFiltering);
            
            EnableTaskControls(enable);

        }

        private void EnableTaskControls(bool enable = true)
        {
            int taskCount = 0;
            int autoTaskCount = 0;

            // Counts the ticked tasks. Only those with RunTypeID 0 or 3 count for Mark Complete;
            // the other buttons need just one ticked task. For ticked tasks of types 1 and 3 the
            // counts are 2 and 1, so all three buttons follow enable.
            List<TaskListTask> selectedList = _list.FindAll(t => t.Selected);
            if (selectedList != null && selectedList.Count > 0)
            {
                taskCount = selectedList.Count;
                autoTaskCount = selectedList.Count(t => t.RunTypeID == 0 || t.RunTypeID == 3);
            }
            btnMarkComplete.Enabled = (autoTaskCount <= 0 ? false : enable);
            btnMarkNotRequired.Enabled = (taskCount <= 0 ? false : enable);
            btnRunTasks.Enabled = (taskCount <= 0 ? false : enable);
        }

        
        private void LoadUserDefinedView(string folder, string name)
        {
            // The path is the user's view folder plus the view name and ".xml"; if the file is
            // missing, the grid's layout and Tag stay as they were.
            string filePath = GetUserViewPath(folder) + name + ".xml";
            filePath = FileUtilities.GetFullPath(filePath);
            
            if (FileUtilities.FileExists(filePath, true))
            {
                grvDashboard.RestoreLayoutFromXml(filePath);
                int tagID;
                // A restored filter string that parses as a number becomes the view ID for
                // SetupGrid's filter switch; anything else gives 0, the "due today or earlier"
                // filter.
                if (int.TryParse(grvDashboard.ActiveFilterString, out tagID ))
                {
                    grvDashboard.Tag = tagID;
                }
                else
                {
                    grvDashboard.Tag = 0;
                }
                // The stored filter is cleared so SetupGrid can apply the date filter for that ID.
                grvDashboard.ActiveFilterString = "";
            }
        }

        private void UpdateTasks(StatusType state)
        {
            // Tasks already in the target status are skipped.
            foreach (TaskListTask t in _list.Where(t => t.Selected && t.StatusID != (int)state ))
            {
                // Complete only applies to tasks with RunTypeID 0 or 3, while Not Required applies
                // to every ticked task.
                if (state != StatusType.Complete || (state == StatusType.Complete && (t.RunTypeID == 0 || t.RunTypeID == 3)))
                    UpdateTask(t, state);
            }

            // refresh the grid
            PopulateGrid();

            // The grid has just been reloaded, so the task buttons are turned off.
            EnableTaskControls(false);
        }

        private void UpdateTask(TaskListTask tasklistTask, StatusType state)
        {
            // Updates the task's existing audit record, or starts a new one for its period and
            // task under the current operator when none is found.
            ChecklistTaskAudit cta = _controller.GetChecklistTaskAuditRecord(tasklistTask.AuditID);
            if (cta == null)
            {
                cta = new ChecklistTaskAudit();
                cta.PeriodID = tasklistTask.PeriodID;
                cta.ChecklistTaskID = tasklistTask.AuditTaskID;
                cta.OperatorID = MyOperatorId;
            }
            cta.Status = (int)state;
            cta.LastUpdate = DateTime.Now;
            _controller.SaveAuditRecord(cta);
        }

        #region Grid Events

        /// <summary>
        /// SelectionChange event as part of MultiSelect Grid Container
        /// </summary>
        public void Grid_SelectionChanged(object sender, EventArgs e)
        {
            Grid_EditValueChanged(sender, e);
        }

        public void Grid_EditValueChanged(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            // All flags are cleared and then set again from the rows selected now, so rows no
            // longer selected lose the flag.
            List<TaskListTask> corpClients = (List<TaskListTask>)view.DataSource;
            // reset all the selected flags
            corpClients.ForEach(r => r.Selected = false); 

            if (view.SelectedRowsCount > 0)
            {
                foreach (int functionRowHandle in view.GetSelectedRows())
                {
                    // Row handles follow the grid's sorting and grouping, so each one is mapped
                    // back to its list index; group rows give a negative index and are skipped.
                    var funcID = view.GetDataSourceRowIndex(functionRowHandle);
                    if (funcID >= 0)
                        corpClients[funcID].Selected = true;
                }
                EnableTaskControls(true);
            }
            else
            {
                EnableTaskControls(false);
            }
        }

        /// <summary>
        /// Left empty so this control does nothing on a mouse-down in the grid.
        /// </summary>
        protected override void GridView_MouseDown(GridView gridView, GridHitInfo hti, bool inHeader)
        {
        }

        #endregion

        /// <summary>
        /// Checkbox changed so set up flags and enable the task buttons
        /// </summary>
        private void chkSelected_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading) return;

            _isSelectionDirty = true;
            // Writes the checkbox value into the task's Selected field now rather than when the
            // cell loses focus, so EnableTaskControls sees the new tick.
            grvDashboard.PostEditor();
            EnableTaskControls(true);
        }

        private void grvDashboard_Layout(object sender, EventArgs e)
        {
            // While a view is being edited, any layout change marks the control dirty.
            if (ctlAddEditViews.EditMode)
                _isDirty = true;
        }

        private void ctlAddEditViews_OnSelectedItemChanged(object sender, AddEditEventArgs e)
        {
            // Reapplies the layout and filter of the newly chosen view without reloading the data.
            SetupGrid(populate: false);
        }

        private void ctlAddEditViews_OnCheckParentDirty(object sender, AddEditEventArgs e)
        {
            if (_isSelectionDirty)
            {
                // Yes clears every Selected flag and continues; No cancels the change of view.
                if (MessageBox.Show("You have selected some tasks. Selection will be lost.  Do you want to continue?", "Task Selection", MessageBoxButtons.YesNo, MessageBoxIcon.Question) 
                    == DialogResult.Yes)
                {
                    _list.Where(t => t.Selected).ToList().ForEach(t => t.Selected = false);
                    _isSelectionDirty = false; 
                }
                else
                {
                    e.Cancel = true;
                }
            }
            e.IsDirty = (IsDirty || _isSelectionDirty);
        }
        
        private void ctlAddEditViews_OnEditing(object sender, AddEditEventArgs e)
        {
            EnableControls(false, true);
            // When adding rather than editing, the earlier name is empty, so saving makes a new
            // view.
            _originalViewName = (ctlAddEditViews.EditMode ? ctlAddEditViews.CurrentItem.Name : "");
            _isUserView = true;
            ctlAddEditViews.Focus();
        }

        private void ctlAddEditViews_OnAdd(object sender, AddEditEventArgs e)
        {
            // Adding a view is saved the same way as editing one.
            ctlAddEditViews_OnSave(sender, e);
        }

        private void ctlAddEditViews_OnSave(object sender, AddEditEventArgs e)
        {
            string name = ctlAddEditViews.CurrentItem.Name;

            EnableControls(true, false);
            // Saves the current layout under the new name, then reloads the picker and selects
            // that name so the saved view is current.
            SaveGridView(grvDashboard, name, _originalViewName, "Tasks");
            PopulateAddEditControl(name);

            _isDirty = false;
            _isUserView = true;
        }

        private void ctlAddEditViews_OnDelete(object sender, AddEditEventArgs e)
        {
            DeleteUserView(ctlAddEditViews.CurrentItem.Name, "Tasks");
        }

        private void ctlAddEditViews_OnCopy(object sender, AddEditEventArgs e)
        {
            // A blank earlier name makes the next save write a new view and keep the source.
            _originalViewName = "";
            _isUserView = true;
        }

        private void ctlAddEditViews_OnCancel(object sender, AddEditEventArgs e)
        {
            EnableControls(true, false);
            // Reapplies the chosen view so layout changes made while editing are dropped.
            ctlAddEditViews_OnSelectedItemChanged(sender, e);
            _isDirty = false;
        }

        private void ctlAddEditViews_OnNoSave(object sender, AddEditEventArgs e)
        {
            _isDirty = false;
        }

        #region Command buttons

        private void btnMarkComplete_Click(object sender, EventArgs e)
        {
            bool proceed = true;
            // Ticked tasks with RunTypeID 1 or 2 are skipped by UpdateTasks, so the user is asked
            // first.
            if (_list.Count(t => t.Selected && (t.RunTypeID == 1 || t.RunTypeID == 2)) > 0)
            {
                proceed = (MessageBox.Show(
                    "You have selected one or more tasks which are not manual so cannot be marked as complete.  Do you wish to continue?",
                    "Mark task as Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
            }

            if (proceed)
                UpdateTasks(StatusType.Complete);
        }


        private void btnMarkNotRequired_Click(object sender, EventArgs e)
        {
            bool proceed = true;
            // A confirmation is shown only when a ticked task has RunTypeID 1; otherwise the
            // update runs at once.
            if (_list.Count(t => t.Selected && t.RunTypeID == 1) > 0)
            {
                proceed = (MessageBox.Show(
                    "Selected tasks will be marked as not required.  Do you wish to continue?",
                    "Mark as Not Required", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
            }

            if (proceed)
                UpdateTasks(StatusType.NotRequired);
        }

        private void cmdRunTasks_Click(object sender, EventArgs e)
        {
            // The button is off while this runs and is turned back on at the end, whichever branch
            // is taken.
            btnRunTasks.Enabled = false;
            // A running process with this name means a batch is in progress, so no new one is
            // started.
            Process[] myProcesses = Process.GetProcessesByName("DaltaRen.BatchProcessor");
            if (myProcesses.Length > 0)
            {
                MessageBox.Show("There is currently a batch in progress");
            }
            else
            {
                bool proceed = true;


                // Only RunTypeID 1 tasks are run, so any other ticked task prompts a warning
                // first.
                if (_list.Count(t => t.Selected && t.RunTypeID != 1) > 0)
                {
                    proceed = (MessageBox.Show(
                        "You have selected one or more tasks which are not automated so will not be run. Do you wish to continue?",
                        "Run Automated Task", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                }

                if (proceed)
                    StartBatchProcessor();
            }
            btnRunTasks.Enabled = true;
        }

        private void StartBatchProcessor()
        {
            // Groups the ticked RunTypeID 1 tasks by client: tasks (client 7, task 2), (7, 5) and
            // (9, 2) give {7: [2, 5], 9: [2]}. Distinct client IDs mean no key is added twice.
            List<TaskListTask> activeTasks = _list.Where(t => t.Selected && t.RunTypeID == 1).ToList();

            Dictionary<int, List<int>> taskClientList = new Dictionary<int, List<int>>();
            foreach (int clientID in activeTasks.Select(t => t.ClientID).Distinct())
            {
                List<int> taskList = activeTasks.Where(t => t.ClientID == clientID).Select(t => t.TaskID).ToList();
                taskClientList.Add(clientID,taskList);
            }

            // The parent form must be a BureauDashboardForm, whose controller runs the batch for
            // this period.
            BureauDashboardForm df = ((BureauDashboardForm) ParentForm);
            var controller = df.controller;
            controller.RunBatchProcessor(this, _controller.CreateRunBatch(taskClientList), TaxYear,
                                         SelectionCriteria.Period.PayFrequencyChar.ToString(), PayPeriod);
        }

        #endregion

        #region Virtual Grid Overrides

        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            try
            {
                // Ticked and unticked rows both get black text with alternating row colours; any
                // error here is ignored so painting goes on.
                e.Appearance.ForeColor = Color.Black;
                e.Appearance.BackColor = (isOdd ? Colours.RPEDarkWhite : Colours.RPELightWhite);
            }
            catch
            {
                // do nothing
            }
        }

        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
            // Keeps keyboard focus on the Select column, so moving between rows lands on the
            // checkbox.
            if (gridView.FocusedColumn != colSelected)
            {
                gridView.FocusedColumn = colSelected;
            }
        }

        #endregion

    }
}
