/*
 * Edits task checklists in two modes: with no company number it manages checklist templates
 * through AddEditChecklist, and with one it edits the checklist attached to that company for the
 * current pay frequency. Tasks come from the checklist controller into _includedTasks plus a
 * cloned snapshot, while the standard task list feeds both the available-task list box and the
 * task-type lookups. Each include, remove, reorder, custom add or cell edit changes _includedTasks
 * or the ChecklistTask objects behind grid rows, and then RefreshTaskLists or
 * PopulateIncludedTasks rebuilds both displays from that list. Saving passes _includedTasks to the
 * controller, audits tasks added or removed since the snapshot, and reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Extensions;
using DaltaRen.Data.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Base;
using DaltaRen.UI.Audit;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Controls.Utility;
using DaltaRen.UI.Invocation;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Data.OleDb;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;

namespace DaltaRen.UI.Controls
{
    /// <summary>
    /// A CompanyNo of -1 (notSelected) selects template mode; any other value selects
    /// single-company mode, and most setup, cancel and refresh paths branch on that test.
    /// </summary>
    public class ConfigureCheckListControl : BureauUserControl
    {
        // Constants
        private const int notSelected = -1;
        /// <summary>
        /// Sequence given to the first task of an empty checklist; after that NextSequenceID counts
        /// up from the highest existing sequence.
        /// </summary>
        private const int firstItem = 1;


        /// <summary>
        /// Used only to look up the company's display name; checklist data goes through the
        /// separate controller field below.
        /// </summary>
        private readonly ClientListController _controller = new ClientListController();

        // Local fields
        private Checklist currentChecklist = null;
        /// <summary>
        /// Source of checklists, templates, standard tasks and included tasks, and the target of
        /// every checklist save, apply and delete.
        /// </summary>
        private readonly ClientChecklistController controller = new ClientChecklistController();
        /// <summary>
        /// Standard tasks shown in the list box: those not yet included and not user-defined
        /// (RunType 0). Rebuilt by PopulateAvailableTasks.
        /// </summary>
        private List<Task> availableTasks = new List<Task>();
        /// <summary>
        /// Every standard task for the loaded checklist, ordered by sequence; also the lookup for
        /// task types, task names and the user-defined check.
        /// </summary>
        private List<Task> standardTasks = new List<Task>();
        /// <summary>
        /// Snapshot taken at load time; WriteToAudit compares it with _includedTasks by ID to find
        /// added and removed tasks.
        /// </summary>
        private List<ChecklistTask> _origIncludedTasks = new List<ChecklistTask>();
        /// <summary>
        /// The working checklist. Grid rows hold references to these objects, so cell edits and
        /// swaps change them directly.
        /// </summary>
        private List<ChecklistTask> _includedTasks = new List<ChecklistTask>();
        /// <summary>
        /// Rows bound to the grid; PopulateIncludedTasks replaces it with a new list each time
        /// rather than editing it in place.
        /// </summary>
        private List<GridTasklistRecord> _list = new List<GridTasklistRecord>();
        /// <summary>
        /// Set by OnCopy and cleared by the next OnAdd, which then keeps the current tasks for the
        /// new checklist instead of reloading them.
        /// </summary>
        private bool copiedChecklist = false;
        /// <summary>
        /// ID whose tasks are loaded; stays notSelected until PopulateTaskList finds a current
        /// checklist.
        /// </summary>
        private int selectedChecklistID = notSelected;

        #region DragAndDrop Fields
        /// <summary>
        /// Grid hit recorded on a plain left mouse-down over a data row; a drag starts only while
        /// this is set.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo downHitInfo = null;
        /// <summary>
        /// Mouse-down point in the available list; Point.Empty means the press was not on an item,
        /// so no drag may start.
        /// </summary>
        private Point _dragStartPoint = Point.Empty;
        #endregion

        /// <summary>
        /// The last control that saw mouse-down or mouse-move, checked by each drop handler so a
        /// drop onto its own source does nothing.
        /// </summary>
        object _dragSourceControl;

        /// <summary>
        /// companyId defaults to -1, the notSelected value, which opens the control in template
        /// mode.
        /// </summary>
        public ConfigureCheckListControl(SelectionCriteria criteria, int companyId = -1)
            : base(criteria)
        {
            InitializeComponent();
            // Passing false applies the plain grid-view defaults; per the note, the other setting
            // throws when row select colours are set.
            SetGridDefaults(grdTasklistView, false); //false=gridview otherwise its exceptions for setrowselectcolor()
            CompanyNo = companyId;
        }

        #region Form Events
        /// <summary>
        /// The body is empty and the base is not called, so no base mouse-down handling runs for
        /// this grid.
        /// </summary>
        protected override void GridView_MouseDown(GridView gridView, GridHitInfo hti, bool inHeader)
        {
        }
        private void ConfigureCheckListControl_Load(object sender, EventArgs e)
        {
            // Setup has to finish before the loading flag is cleared, so handlers that check it
            // skip work while the grids are filled.
            InitialSetup();
            _isLoading = false; //Turn off loading indicator
            Focus();
        }
        #endregion
        #region Delegate Events

        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            try
            {
                e.Appearance.ForeColor = Color.Black;
                // Alternates row backgrounds by the odd flag; the empty catch lets a styling
                // failure pass without interrupting painting.
                e.Appearance.BackColor = isOdd ? Colours.TORRAZODarkWhite : Colours.TORRAZOLightWhite;
            }
            catch { }
        }
        /// <summary>
        /// Whenever the focused row changes the focused column moves to StopAfter, so row
        /// navigation never leaves an editable name cell focused.
        /// </summary>
        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
            //If the user has previously clicked on a cell in the grid, make stopafter the focused cell
            if (gridView.FocusedColumn != grdTasklistView.Columns["StopAfter"])
            {
                gridView.FocusedColumn = grdTasklistView.Columns["StopAfter"];
            }
        }
        #endregion
        #region Control Events
        /// <summary>
        /// Entering the list box turns off the grid-only buttons, because the grid row they would
        /// act on is no longer the focus.
        /// </summary>
        private void lstAvailableTasks_Enter(object sender, EventArgs e)
        {
            SetDeleteRemoveButtonState(false);
            SetMoveButtonState(false, false);
            cmdRemoveTask.Enabled = false;

        }
        private void lstAvailableTasks_DoubleClick(object sender, EventArgs e)
        {
            // Only the button is read from the cast event arguments; a right-button double-click
            // adds nothing.
            if (((MouseEventArgs)e).Button != MouseButtons.Right)
            {
                AddTaskToIncludedList();
            }
        }
        /// <summary>
        /// Move up and down share SwapGridRows; true selects upward, and the default false selects
        /// downward.
        /// </summary>
        private void cmdMoveUp_Click(object sender, EventArgs e)
        {
            SwapGridRows(true);
        }
        private void cmdMoveDown_Click(object sender, EventArgs e)
        {
            SwapGridRows();
        }
        private void cmdIncludeTask_Click(object sender, EventArgs e)
        {
            AddTaskToIncludedList();
        }
        private void cmdRemoveTask_Click(object sender, EventArgs e)
        {
            RemoveTaskFromGrid();
        }
        private void cmdAddTask_Click(object sender, EventArgs e)
        {
            AddUserDefinedTask();
        }
        private void cmdDeleteTask_Click(object sender, EventArgs e)
        {
            DeleteUserDefinedTask();
        }
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveChanges();
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            CancelChanges();
        }
        private void cmdApplyToClients_Click(object sender, EventArgs e)
        {
            // Opens the assign-checklist screen with the loaded checklist ID as its argument.
            SetActiveControl(BureauControlId.ConfigureAssignChecklist, selectedChecklistID);
        }
        /// <summary>
        /// Gates in-place editing: only the Task column is checked, and its editor opens only for a
        /// non-null name on a user-defined task.
        /// </summary>
        private void grdTasklistView_ShowingEditor(object sender, CancelEventArgs e)
        {

            var currentView = GridChecklist.FocusedView as GridView;
            // The task ID is read before the column test, so IsUserDefinedTask runs for every
            // editor request and needs a standard task with that ID.
            var taskID = (int)currentView.GetRowCellValue(currentView.FocusedRowHandle, "TaskID");
            var isUserDefinedTask = IsUserDefinedTask(taskID);
            //Don't enable cell editing unless the task is a user-defined task
            if (currentView.FocusedColumn.FieldName == "Task")
            {
                {
                    // An empty name cell also cancels, so blank rows are never made editable here.
                    if (currentView.GetRowCellValue(currentView.FocusedRowHandle, "Task") != null)
                    {
                        if (!isUserDefinedTask) e.Cancel = true;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        /// <summary>
        /// Copies each committed cell value into the row's ChecklistTask through UpdateTask.
        /// </summary>
        private void grdTasklistView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (grdTasklistView != null)
            {
                UpdateTask(e);
            }
        }
        /// <summary>
        /// Marks the form dirty while a value is still being typed, before it is committed.
        /// </summary>
        private void grdTasklistView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            SetFormDirtyState(true);
        }

        /// <summary>
        /// Entering the grid makes its focus rectangle visible first, because SetMoveButtonState
        /// reads that style to decide whether the grid has focus.
        /// </summary>
        private void GridChecklist_Enter(object sender, EventArgs e)
        {
            SetTaskGridFocus(true);
            SetMoveButtonState();
            SetDeleteRemoveButtonState();
            cmdIncludeTask.Enabled = false;
        }

        private void grdTasklistView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Delete, remove and move buttons are all recalculated for the newly focused row.
            SetDeleteRemoveButtonState();
            SetMoveButtonState();
        }

        private void GridChecklist_Leave(object sender, EventArgs e)
        {

            // Commits any open editor on leaving, so CellValueChanged reaches UpdateTask before
            // another control can save or refresh the task list.
            grdTasklistView.PostEditor();
        }

        private void GridChecklist_DoubleClick(object sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button != MouseButtons.Right)
            {
                // The mouse position is converted to grid client coordinates so the hit test can
                // tell a row from a header or empty space.
                System.Drawing.Point pt = grdTasklistView.GridControl.PointToClient(Control.MousePosition);
                DoRowDoubleClick(grdTasklistView, pt);
            }
        }
        #endregion

        #region Initial Setup
        /// <summary>
        /// Sets help topic, grid columns, editors and button states, then loads the company
        /// checklist in company mode; template mode loads through SetupAddEditChecklistControl.
        /// </summary>
        private void InitialSetup()
        {
            if (CompanyNo == -1) SetHelpKeyword("Checklist.htm");
            else SetHelpKeyword("Edit_Client_Checklist.htm");
            
            // Template mode fills the template selector first, which also loads the first
            // template's tasks.
            if (CompanyNo == -1) SetupAddEditChecklistControl();
            frmAllTasks.LookAndFeel.UseDefaultLookAndFeel = false;

            //View settings
            grdTasklistView.OptionsView.ShowIndicator = false;
            grdTasklistView.OptionsView.ShowGroupPanel = false;
            // Removes the new-item row, so tasks enter the grid only through the include and
            // custom-task actions.
            grdTasklistView.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            // Turns off header sorting so the Sequence sort stays the only order shown.
            grdTasklistView.OptionsCustomization.AllowSort = false;


            GridChecklist.DataSource = _list;
            // Columns are built from GridTasklistRecord's properties; the list is empty here, so
            // only the type's shape is used.
            grdTasklistView.PopulateColumns(_list);
            grdTasklistView.Columns["TaskID"].Visible = false;
            grdTasklistView.Columns["Sequence"].Visible = false;
            // The hidden Sequence column still sorts the view ascending, which is how swapped
            // sequence values change the row order shown.
            grdTasklistView.Columns["Sequence"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            grdTasklistView.Columns["Included"].Visible = false;

            var taskNameEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            taskNameEdit.Mask.MaskType = MaskType.RegEx;
            // Name mask: up to 60 characters, each a digit, letter, apostrophe, space or hyphen;
            // an empty value also matches.
            taskNameEdit.Mask.EditMask = "([0-9]|[a-z]|[A-Z]|[' ]|[-]){0,60}";

            var dayOffsetEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            dayOffsetEdit.Mask.MaskType = MaskType.RegEx;
            // Offset mask: an optional minus, then 0 or a one- to three-digit number without
            // leading zero, so the range is -999 to 999.
            dayOffsetEdit.Mask.EditMask = @"([\-]?([1-9][0-9][0-9]|[1-9][0-9]|[0-9]))";
            dayOffsetEdit.Mask.ShowPlaceHolders = false;
            // Selecting all text on mouse-up lets a click replace the whole offset value.
            dayOffsetEdit.MouseUp += new MouseEventHandler(dayOffsetEdit_MouseUp);

            //Set up for task name
            grdTasklistView.Columns["Task"].ColumnEdit = taskNameEdit;
            grdTasklistView.Columns["Task"].Width = 247;

            //Set up for stopafter
            grdTasklistView.Columns["StopAfter"].Width = 90;
            grdTasklistView.Columns["StopAfter"].OptionsColumn.FixedWidth = true;

            //Set up tasktype
            grdTasklistView.Columns["TaskType"].OptionsColumn.AllowEdit = false;
            grdTasklistView.Columns["TaskType"].Width = 110;
            grdTasklistView.Columns["TaskType"].OptionsColumn.AllowEdit = false;
            grdTasklistView.Columns["TaskType"].OptionsColumn.FixedWidth = true;

            //Set up for daylfrom payday
            grdTasklistView.Columns["PayDate"].ColumnEdit = dayOffsetEdit;
            grdTasklistView.Columns["PayDate"].Width = 110;
            grdTasklistView.Columns["PayDate"].OptionsColumn.FixedWidth = true;
            grdTasklistView.Columns["PayDate"].Caption = "+/- Pay Date";

            GridChecklist.Refresh();
            
            // The grid starts without its focus rectangle and with both move buttons disabled,
            // until the user enters it.
            SetTaskGridFocus(false);
            SetMoveButtonState(false, false);

            SetButtonStyle();
            SetFormDirtyState(false);

            // notSelected equals -1, so this is the same company-mode test as the help and
            // template checks above.
            if (CompanyNo != notSelected)
            {
                SetupForSpecificCompany();
            }
        }

        /// <summary>
        /// Assumes the sender is a TextEdit.
        /// </summary>
        private void dayOffsetEdit_MouseUp(object sender, MouseEventArgs e)
        {
            TextEdit te = sender as TextEdit;
            te.SelectAll();

        }
        #endregion
        #region AddEditControl Events
        /// <summary>
        /// -1 means template mode; set only by the constructor.
        /// </summary>
        private int CompanyNo { get; set; }
        private string CompanyName { get; set; }

        /// <summary>
        /// Finds the company's checklist for the current pay frequency, hides the template and
        /// apply controls, and loads that checklist's tasks.
        /// </summary>
        private void SetupForSpecificCompany()
        {
            var checklistID = notSelected;

            // With no company checklist the ID stays notSelected, so the later load asks the
            // controller for that ID.
            var companyChecklist = controller.CompanyChecklist(CompanyNo, SelectionCriteria.Period.PayFrequencyChar);
            if (companyChecklist != null) checklistID = companyChecklist.ChecklistID;

            CompanyName = GetCompanyName(CompanyNo);
            AddEditChecklist.Visible = false;
            cmdApplyToClients.Visible = false;
            lblCheckListCompany.Visible = true;
            lblCheckListCompany.Text = "Checklist for " + CompanyName;

            // A null result leaves currentChecklist null, so PopulateTaskList uses notSelected and
            // SaveChanges later creates a checklist named after the company.
            currentChecklist = controller.GetChecklist(checklistID);

            PopulateTaskList();
            SetFormDirtyState(false);
        }

        /// <summary>
        /// Repopulates the company list on each call and matches on ID; if the list is null the
        /// text "unknown company" is returned.
        /// </summary>
        private string GetCompanyName(int companyID)
        {
            _controller.PopulateCompanyList();
            var companyList = _controller.CompanyList;

            if (companyList != null)
            {
                var selectedCompany = companyList.FirstOrDefault(x => x.ID == companyID);
                return selectedCompany.FullName;
            }

            return "unknown company";
        }

        private void SetupAddEditChecklistControl()
        {
            controller.PopulateChecklists();

            // With a null template list the method returns and leaves the selector and buttons as
            // they are.
            if (controller.ChecklistTemplates == null) return; //No checklists available

            AddEditChecklist.Items = controller.ChecklistTemplates.OrderBy(c => c.Name).ToList<IAddEditItem>();
            AddEditChecklist.ItemDescription = "Checklist Template";
            AddEditChecklist.ItemType = typeof(Checklist);
            //Get the current checklist (first in list)
            currentChecklist = (Checklist) AddEditChecklist.CurrentItem;
            // A null current item means no templates exist: only adding is offered and the rest of
            // the form is disabled.
            if (currentChecklist == null)
            {
                AddEditChecklist.SetAddOnlyMode(true); //Only an add option available
                var panelControl = AddEditChecklist as Control;
                // DisableControls skips AddEditControl instances, so the selector stays usable for
                // the add.
                DisableControls(true, this, panelControl);
                SetApplyToClientsState(false);
                return;
            }
            else
            {
                PopulateTaskList(); //Get task list, pending selection
                SetApplyToClientsState(true);
            }
        }

        private void SetApplyToClientsState(bool state)
        {
            cmdApplyToClients.Enabled = state;
        }

        #endregion
        #region Grid Event Handlers

        // Task Grid Merge fields and methods
        #region Populate Data
        /// <summary>
        /// Grab tasks assigned to the selected checklist
        /// </summary>
        private void LoadSelectedTasksGrid()
        {
            // The loaded ID drives the controller; the included and standard lists are then
            // ordered by Sequence.
            controller.PopulateChecklistTasks(selectedChecklistID);
            _includedTasks = controller.IncludedTasks().OrderBy(t => t.Sequence).ToList();
            standardTasks = controller.StandardTasks().OrderBy(t => t.Sequence).ToList();
            // The snapshot holds Clone results rather than the same references, so later in-place
            // edits to _includedTasks are not seen by the audit comparison.
            _origIncludedTasks = new List<ChecklistTask>();

            foreach (var origTask in _includedTasks)
            {
                _origIncludedTasks.Add(origTask.Clone() as ChecklistTask);
            }

            RefreshTaskLists();
            
        }

        /// <summary>
        /// Chooses the ID from currentChecklist, or notSelected when there is none, and reloads
        /// both task lists for it.
        /// </summary>
        private void PopulateTaskList()
        {
            if (currentChecklist != null)
            {
                selectedChecklistID = currentChecklist.ID;
            }
            else
            {
                selectedChecklistID = notSelected;
            }

            LoadSelectedTasksGrid();
        }

        /// <summary>
        /// Build list of standard tasks not currently included in the checklist
        /// </summary>
        private void PopulateAvailableTasks()
        {
            // A task is available when no included task has its ID and its RunType is non-zero;
            // RunType 0 marks the user-defined template.
            availableTasks = standardTasks.Where(x => !_includedTasks.Any(y => y.TaskID == x.ID) && x.RunType != 0).ToList();
            lstAvailableTasks.DataSource = availableTasks;
            lstAvailableTasks.DisplayMember = "Name";
            lstAvailableTasks.ValueMember = "ID";
            lstAvailableTasks.Refresh();
            // The include button turns on only when at least one task is available.
            cmdIncludeTask.Enabled = availableTasks.Count() > 0;
        }

        /// <summary>
        /// Fill the task grid based on the tasks that are currently included or excluded that we already know about
        /// </summary>
        /// <param name="newItemAdded">Indicates that the item just added is to be focused on</param>
        private void PopulateIncludedTasks(bool newItemAdded = false)
        {
            // Refresh grid on selection of item from combobox
            _list = new List<GridTasklistRecord>();

            // Each row keeps a reference to its ChecklistTask; Action 1 shows as Stop After
            // ticked, and Included is always true.
            foreach (var includedTask in _includedTasks)
            {
                _list.Add(new GridTasklistRecord(includedTask, includedTask.TaskID, includedTask.Sequence,
                    includedTask.Name, true, includedTask.Action == 1, includedTask.DayOffset,
                    GetTaskType(includedTask.TaskID)));
            }

            // Begin and end data update wrap the source swap and the focus moves, so the grid
            // redraws once.
            grdTasklistView.BeginDataUpdate();
            GridChecklist.DataSource = _list;

            // A new item has the highest sequence, so under the ascending Sequence sort it is the
            // last row and gets the name editor.
            if (newItemAdded)
            {
                grdTasklistView.MoveLast();
                grdTasklistView.FocusedColumn = grdTasklistView.Columns["Task"];
                grdTasklistView.ShowEditor();
            }

            // Remove stays off after any rebuild until focus handling enables it again.
            cmdRemoveTask.Enabled = false;
            grdTasklistView.EndDataUpdate();
        }

        /// <summary>
        /// Maps the standard task's RunType to text: 1 is Automated, 2 is Payroll, and any other
        /// value (0 or 3) is Manual. A task ID missing from the standard list gives Unknown.
        /// </summary>
        private string GetTaskType(int taskID)
        {
            var thisTask = standardTasks.FirstOrDefault(t => t.ID == taskID);
            
            if (thisTask != null)
            {
                switch ((RunType)thisTask.RunType)
                {
                    case RunType.Auto:
                        return "Automated";
                    case RunType.Payroll:
                        return "Payroll";
                    default:
                        return "Manual";
                }
            }

            return "Unknown";
        }

        #endregion
        #region Delete Methods
        /// <summary>
        /// Deletes through the controller and clears the selector's current item; the caller
        /// reloads the template list afterwards.
        /// </summary>
        private void DeleteChecklist(Checklist checklist)
        {
            controller.DeleteSelectedChecklist(checklist.ID);
            AddEditChecklist.CurrentItem = null;
            selectedChecklistID = 0;
        }
        #endregion
        #region Grid Operations
        /// <summary>
        /// Adds an unnamed custom task at the end of the grid and opens its name editor.
        /// </summary>
        private void AddUserDefinedTask()
        {
            //Add new task to list
            var t = new ChecklistTask
            {
                Name = "",
                Description = "",
                ChecklistID = selectedChecklistID
            };

            // Custom tasks borrow the ID of the first RunType 0 standard task; if there is none,
            // TaskID and Sequence keep ChecklistTask's defaults.
            var task = standardTasks.FirstOrDefault(st => st.RunType == 0);
            if (task != null)
            {
                t.TaskID = task.ID; //Custom task
                t.Sequence = NextSequenceID();
            }
            
            // The task goes straight into the working list; the available list is not rebuilt,
            // since custom tasks never appear in it.
            _includedTasks.Add(t); //Add new item to checklist
            PopulateIncludedTasks(true); //Order list and fill task grid
            grdTasklistView.ShowEditor();
            SetFormDirtyState(true);
        }

        /// <summary>
        /// Returns one more than the highest sequence, or firstItem for an empty list. Sequences 1,
        /// 2 and 5 give 6, so gaps stay and no new task repeats a sequence.
        /// </summary>
        private int NextSequenceID()
        {
            var seq = firstItem;

            if (0 < _includedTasks.Count)
            {
                seq = _includedTasks.Max(x => x.Sequence) + 1;
            }
            return seq;
        }

        /// <summary>
        /// Asks for confirmation, then removes the focused row's task and rebuilds the grid only.
        /// </summary>
        private void DeleteUserDefinedTask()
        {
            var thisRow = (GridTasklistRecord)grdTasklistView.GetRow(grdTasklistView.FocusedRowHandle);
            DialogResult confirmDelete = MessageBox.Show("Are you sure you want to delete task " + thisRow.Task.Trim() + "?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (confirmDelete == DialogResult.Yes)
            {
                // Removes by the BaseTask reference, so only this row goes even when other custom
                // tasks share its TaskID.
                _includedTasks.Remove(thisRow.BaseTask);
                PopulateIncludedTasks();

                //Return focus to appropriate grid control
                if (0 < _includedTasks.Count) GridChecklist.Focus();
                else lstAvailableTasks.Focus();
                SetFormDirtyState(true);

            }
            else
            {
                //Stay on delete task
                GridChecklist.Focus();
            }
        }

        /// <summary>
        /// true shows the cell focus rectangle and focused-row appearance and clears the list box
        /// selection; false hides the rectangle and turns those appearances off.
        /// </summary>
        private void SetTaskGridFocus(bool focusState)
        {
            // When including tasks or creating new tasks ensure the focus rectangle is not visible
            if (focusState)
            {
                grdTasklistView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
                SetAvailableTaskListFocus(false);
            }
            else
            {
                grdTasklistView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            }

            grdTasklistView.OptionsSelection.EnableAppearanceFocusedCell = focusState;
            grdTasklistView.OptionsSelection.EnableAppearanceFocusedRow = focusState;
            grdTasklistView.OptionsSelection.EnableAppearanceHideSelection = focusState;

        }
        private void SetAvailableTaskListFocus(bool focusState)
        {
            lstAvailableTasks.SelectedIndex = focusState ? 1 : notSelected;
        }
        /// <summary>
        /// Keeps _isDirty and the Save button in step; callers set true after any change and false
        /// after a load, save or cancel.
        /// </summary>
        private void SetFormDirtyState(bool state)
        {
            _isDirty = state;
            cmdSave.Enabled = state;
            // In company mode the Cancel button's state is not changed here, since Cancel there
            // also leaves the screen.
            if(CompanyNo == -1) cmdCancel.Enabled = state;
        }

        #region Add Tasks to Included Task List
        /// <summary>
        /// Move the selected tasks from available task list to included task list
        /// </summary>
        private void AddTaskToIncludedList()
        {
            // Move task into included list
            if (lstAvailableTasks.SelectedIndex != notSelected)
            {
                
                // The list items are Task objects from availableTasks; adding one rebuilds both
                // lists, so it leaves the available list.
                var selectedItem = lstAvailableTasks.SelectedItem as Task;

                if (selectedItem != null)
                {
                    _includedTasks.Add(CreateNewChecklistTask(selectedItem));
                    RefreshTaskLists();
                    SetFormDirtyState(true);
                }
            }
        }
        #endregion
        #region Remove Tasks from Included Task List
        /// <summary>
        /// Remove the selected task from the included task list
        /// </summary>
        private void RemoveTaskFromGrid()
        {
            // Reads the focused row of the grid's focused view; with no row nothing changes.
            var currentView = GridChecklist.FocusedView as GridView;
            var selectedItem = currentView.GetRow(currentView.FocusedRowHandle);

            if (selectedItem != null)
            {
                // Matching is by object reference through BaseTask, so the right row goes even
                // when several included rows share a TaskID, as custom tasks do.
                var selectedTask = (selectedItem as GridTasklistRecord).BaseTask;
                _includedTasks.Remove(selectedTask);
                RefreshTaskLists();

                currentView.Focus();
                SetFormDirtyState(true);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Reorder the available template list
        /// </summary>
        private void ReOrderTemplateList()
        {
            // Sorts the selector's items by name and refreshes them with currentChecklist as the
            // selection, so a new or renamed template falls into place.
            var im = AddEditChecklist.Items;
            im = im.OrderBy(c => c.Name).ToList<IAddEditItem>();
            AddEditChecklist.RefreshItems(im, currentChecklist);
        }
        #endregion
        #region Auxiliary Methods

        /// <summary>
        /// Redisplay both grids
        /// </summary>
        private void RefreshTaskLists()
        {
            // Available tasks are rebuilt first, from the current _includedTasks, and then the
            // grid.
            PopulateAvailableTasks();
            PopulateIncludedTasks();
        }

        /// <summary>
        /// Change the order of the current row with the next/previous row
        /// </summary>
        /// <param name="MoveUp">A flag denoting the direction of movement. Defaults to down.</param>
        private void SwapGridRows(bool MoveUp = false)
        {
            // Works on row handles, which follow the displayed Sequence order; a swap changes
            // sequence values rather than list positions.
            int currentRow = grdTasklistView.FocusedRowHandle;
            int destinationRow;
            if (MoveUp)
            {
                // Row 0 cannot move up, and negative handles are refused too.
                if (currentRow < 1) return;
                destinationRow = currentRow - 1;
            }
            else
            {
                // The last row cannot move down: with 4 rows, handle 3 is at or above 4 − 1 and
                // returns.
                if (currentRow >= grdTasklistView.DataRowCount - 1) return;
                destinationRow = currentRow + 1;
            }
            SwapGridRows(currentRow, destinationRow);
            // After the rebuild the swapped sequences reorder the view, so focusing the
            // destination handle keeps focus on the moved task.
            grdTasklistView.FocusedRowHandle = destinationRow;

            grdTasklistView.Focus();
            SetFormDirtyState(true);

        }

        private void SwapGridRows(int currentRow, int destinationRow)
        {
            var thisRow = (GridTasklistRecord)grdTasklistView.GetRow(currentRow);
            var thatRow = (GridTasklistRecord)grdTasklistView.GetRow(destinationRow);
            var currentSeq = thisRow.Sequence;
            var destinationSeq = thatRow.Sequence;

            // Swaps the two sequence values on the underlying tasks: rows with sequence 2 and 3
            // become 3 and 2, and the ascending sort shows them swapped.
            thisRow.BaseTask.Sequence = destinationSeq;
            thatRow.BaseTask.Sequence = currentSeq;
            PopulateIncludedTasks();
        }

        /// <summary>
        /// Build new checklist item based on task from template. Used for assigning tasks from master and custom templates to client checklists.
        /// </summary>
        /// <param name="selectedItem">The task selected from the task list</param>
        /// <returns>A new ChecklistTask item</returns>
        private ChecklistTask CreateNewChecklistTask(Task selectedItem)
        {
            // New task with the standard task's name as both name and description, the next free
            // sequence, no stop-after action and a zero day offset.
            return new ChecklistTask()
            {
                Name = selectedItem.Name,
                Description = selectedItem.Name,
                TaskID = selectedItem.ID,
                Sequence = NextSequenceID(),
                ChecklistID = selectedChecklistID,
                Action = 0,
                DayOffset = 0
            };
        }

        /// <summary>
        /// Revert to current checklist
        /// </summary>
        private void CancelChanges()
        {
            // With no unsaved changes no prompt appears and the result stays None.
            var result = DialogResult.None;
            if (IsDirty)
            {
                result = MessageBox.Show("You have made changes that have not been saved\n\nDo you want to save?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    SaveChanges();
                }
                else if (result == DialogResult.No)
                {
                    LoadSelectedTasksGrid();
                    SetFormDirtyState(false);
                }
            }

            // In company mode any answer except Cancel, including the no-prompt case, leaves for
            // the client configuration screen.
            if (CompanyNo != notSelected && result != DialogResult.Cancel)
            {
                SetActiveControl(BureauControlId.ConfigureClientConfig, -1);
            }
        }

        /// <summary>
        /// Determine if a ChecklistTask is a user-defined task
        /// </summary>
        /// <param name="taskID">The task number to check</param>
        /// <returns>True if the task is user-defined, false if it is not</returns>
        private bool IsUserDefinedTask(int taskID)
        {
            // Single requires exactly one standard task with this ID and throws otherwise; RunType
            // 0 means user-defined.
            var thisItem = standardTasks.Single(r => r.ID == taskID);
            return thisItem.RunType == 0;
        }
        #region Control Methods
        private void SetButtonStyle()
        {
            //Set button styles here after control has been created
            cmdMoveUp.StyleController = cmdMoveDown.StyleController = cmdIncludeTask.StyleController = cmdRemoveTask.StyleController = null; //Don't use DevExpress skin
            // These four arrow buttons drop the skin style controller and border so their images
            // draw on their own.
            cmdMoveUp.ButtonStyle = cmdMoveDown.ButtonStyle = cmdIncludeTask.ButtonStyle = cmdRemoveTask.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        }
        /// <summary>
        /// Delete follows the user-defined flag, and Remove takes the opposite, but Remove is
        /// touched only when the grid has rows.
        /// </summary>
        private void SetDeleteRemoveButtonState(bool userDefinedTask)
        {
            //Show Delete button only if the row in focus is user-defined
            cmdDeleteTask.Enabled = userDefinedTask;
            if (grdTasklistView.DataRowCount > 0) cmdRemoveTask.Enabled = !userDefinedTask;
        }
        private void SetDeleteRemoveButtonState()
        {
            bool isUserDefinedTask = false;

            var currentView = GridChecklist.FocusedView as GridView;
            var currentTasklistRecord = currentView.GetRow(currentView.FocusedRowHandle);
            if (currentTasklistRecord != null)
            {
                // The task ID is read from the main view's focused row after the null check made
                // on the focused view.
                var taskID = (int)grdTasklistView.GetRowCellValue(grdTasklistView.FocusedRowHandle, "TaskID");
                isUserDefinedTask = IsUserDefinedTask(taskID);
            }
            SetDeleteRemoveButtonState(isUserDefinedTask);
        }

        private void SetMoveButtonState()
        {
            bool allowUp = true;
            bool allowDown = true;
            var currentTasklistRecord = grdTasklistView.GetRow(grdTasklistView.FocusedRowHandle);

            // A focused row exists only when the grid has data. With 3 rows, handle 2 turns Down
            // off because 2 + 1 equals 3, and handle 0 turns Up off.
            if (currentTasklistRecord != null)
            {
                //focus is within grid.  Grid is populated
                if (grdTasklistView.FocusedRowHandle + 1 == grdTasklistView.RowCount) allowDown = false; //Bottom was last row before move or copy
                if (grdTasklistView.FocusedRowHandle == 0) allowUp = false; //Bottom was first or only row move, delete
            }

            //If no item showing the focus is not within the grid 
            if (grdTasklistView.FocusRectStyle == DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None)
            {
                // A None focus rectangle is what SetTaskGridFocus(false) sets, and is taken to
                // mean the grid is not active, so both moves are disabled.
                allowUp = false;
                allowDown = false;
            }

            SetMoveButtonState(allowUp, allowDown);
        }
        private void SetMoveButtonState(bool allowUp, bool allowDown)
        {
            cmdMoveUp.Enabled = allowUp;
            cmdMoveDown.Enabled = allowDown;
        }
        #endregion
        #region Modular methods
        /// <summary>
        /// Copies a committed cell into the row's ChecklistTask: Task sets name and description,
        /// StopAfter sets Action, PayDate sets DayOffset.
        /// </summary>
        private void UpdateTask(CellValueChangedEventArgs e)
        {
            var currentRow = (GridTasklistRecord)grdTasklistView.GetRow(e.RowHandle);

            if (e.Column == grdTasklistView.Columns["Task"])
            {
                {
                    currentRow.BaseTask.Name = e.Value.ToString();
                    currentRow.BaseTask.Description = e.Value.ToString();
                }

            }
            else if (e.Column == grdTasklistView.Columns["StopAfter"])
            {
                // Convert.ToInt16 of the bool gives 1 for ticked and 0 for clear, the Action
                // values PopulateIncludedTasks reads back.
                currentRow.BaseTask.Action = Convert.ToInt16(e.Value);
            }
            else if (e.Column == grdTasklistView.Columns["PayDate"])
            {
                currentRow.BaseTask.DayOffset = Convert.ToInt16(e.Value);
            }
        }

        #endregion
        ///<summary>
        /// Removes the grid row when it is double-clicked.
        /// </summary> 
        private void DoRowDoubleClick(GridView view, System.Drawing.Point pt)
        {
            // Only a hit on a row or row cell removes the task; double-clicks on headers or empty
            // space do nothing.
            GridHitInfo info = view.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell)
            {
                RemoveTaskFromGrid();
            }

        }
        #endregion
        #region IBureauForm Overrides
        /// <summary>
        /// Creates a company checklist if none exists, saves the tasks, applies a new checklist to
        /// the company, audits, then reloads. It always returns true.
        /// </summary>
        public override bool SaveChanges()
        {
            var newChecklist = false;
            
            //new client with no template
            if (currentChecklist == null)
            {
                // Only reached when no checklist was loaded, which happens in company mode when
                // the company has none for this pay frequency.
                currentChecklist = new Checklist();
                currentChecklist.Name = CompanyName;
                currentChecklist.Description = CompanyName;
                currentChecklist.IsTemplate = false;
                newChecklist = true;
            }

            //save checklist
            controller.SaveChecklist(currentChecklist, _includedTasks);
            
            if (newChecklist)
            {
                // A checklist created here is then linked to the company for the current pay
                // frequency, using the ID set on it by the save.
                controller.ApplyChecklistToCompany(CompanyNo, currentChecklist.ID, SelectionCriteria.Period.PayFrequencyChar);
                selectedChecklistID = currentChecklist.ID;
            }
            
            // The audit must run before the reload, because LoadSelectedTasksGrid replaces the
            // snapshot it compares against.
            WriteToAudit();

            LoadSelectedTasksGrid();
            
            
            SetFormDirtyState(false);
            
            return true;
        }

        /// <summary>
        /// Audits task membership only: renames, reorders, stop-after and offset changes are not
        /// compared.
        /// </summary>
        private void WriteToAudit()
        {
            Audit.Audit audit;

            var deletedTaskList = new List<ChecklistTask>();
            var newTaskList = new List<ChecklistTask>();

            //Check for deleted tasks
            foreach (var origTask in _origIncludedTasks)
            {
                // Matching is by ChecklistTask ID. With original IDs 10 and 11 and current IDs 11
                // and 12, task 10 is recorded as deleted and task 12 as new.
                var find = _includedTasks.Find(tsk => tsk.ID == origTask.ID);
                if (find == null) deletedTaskList.Add(origTask);
            }

            //Check for new tasks
            foreach (var existingTask in _includedTasks)
            {
                var find = _origIncludedTasks.Find(tsk => tsk.ID == existingTask.ID);
                if (find == null) newTaskList.Add(existingTask);
            }
            

            // One connection from the dashboard log category serves every audit row and is
            // disposed when the loop ends.
            using (var auditConnection =
                ConnectionHelper.GetConnection(
                    InvocationProperties.InvocationProviderCategories.DashboardLog))
            {
                if (deletedTaskList != null && deletedTaskList.Count > 0)
                {
                    foreach (ChecklistTask auditTask in deletedTaskList)
                    {
                        audit = new Audit.Audit();

                        //Client Configuration Audit
                        if (string.IsNullOrEmpty(CompanyName)) audit.AuditTypeID = AuditType.ChecklistConfig; else audit.AuditTypeID = AuditType.ClientChecklist;

                        // Template mode is detected by an empty CompanyName, which only company
                        // setup fills.
                        audit.AuditActionID = AuditAction.Deleted;
                        audit.Metadata = currentChecklist.Name;
                        audit.Data.Add(new AuditData { AuditID = -1, AuditField = "taskname", AuditFrom = GetTaskName(auditTask.TaskID)});
                        if(string.IsNullOrEmpty(CompanyName)) audit.Data.Add(new AuditData { AuditID = -1, AuditField = "checklistname", AuditFrom = currentChecklist.Name });
                        else
                        {
                            audit.Data.Add(new AuditData { AuditID = -1, AuditField = "clientname", AuditFrom = CompanyName });
                            // In company mode the checklist name is replaced by company number and
                            // name, so company 42 gives metadata starting "42,".
                            audit.Metadata = CompanyNo + "," + CompanyName;
                        }

                        audit.Save(auditConnection);
                    }
                }

                if (newTaskList != null && newTaskList.Count > 0)
                {
                    foreach (ChecklistTask auditTask in newTaskList)
                    {
                        audit = new Audit.Audit();

                        //Client Configuration Audit
                        if (string.IsNullOrEmpty(CompanyName)) audit.AuditTypeID = AuditType.ChecklistConfig; else audit.AuditTypeID = AuditType.ClientChecklist;

                        audit.AuditActionID = AuditAction.New;
                        audit.Metadata = currentChecklist.Name;
                        audit.Data.Add(new AuditData { AuditID = -1, AuditField = "taskname", AuditFrom = GetTaskName(auditTask.TaskID) });
                        if (string.IsNullOrEmpty(CompanyName)) audit.Data.Add(new AuditData { AuditID = -1, AuditField = "checklistname", AuditFrom = currentChecklist.Name });
                        else
                        {
                            audit.Data.Add(new AuditData { AuditID = -1, AuditField = "clientname", AuditFrom = CompanyName });
                            audit.Metadata = CompanyNo + "," + CompanyName;
                        }
                        audit.Save(auditConnection);
                    }
                }
            }
        }

        /// <summary>
        /// Names come from the standard task matched by TaskID, so a custom task is audited under
        /// its template's name; an unmatched ID gives "{Unknown Task}".
        /// </summary>
        private string GetTaskName(int ID)
        {
            Task currentTask = standardTasks.Find(t => t.ID == ID);
            return currentTask != null ? currentTask.Name : "{Unknown Task}";
        }

        /// <summary>
        /// Abandons the selector's edit, clears the dirty flag and re-enables the rest of the form.
        /// </summary>
        public override void AbandonChanges()
        {
            AddEditChecklist.AbandonEdit();
            IsDirty = false;
            DisableControls(false, this, AddEditChecklist);
        }

        /// <summary>
        /// Company mode repeats the company setup; template mode reloads the current checklist's
        /// tasks and rebuilds both lists.
        /// </summary>
        public override void RefreshControl()
        {
            if (CompanyNo != notSelected)
            {
                SetupForSpecificCompany();
                return;
            }

            PopulateTaskList();
            RefreshTaskLists();
        }
        #endregion
        #region UsersAddEditControl Events
        private void AddEditChecklist_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Saves a new template: its description copies the name, it is marked as a template with
        /// parent 0, and its tasks are saved with it.
        /// </summary>
        private void AddEditChecklist_OnAdd(object sender, EventArguments.AddEditEventArgs e)
        {
            if (sender is AddEditControl && e.Item != null)
            {
                currentChecklist = (Checklist)e.Item;
                currentChecklist.Description = currentChecklist.Name;
                currentChecklist.IsTemplate = true;
                currentChecklist.ParentID = 0;
                // After a copy the current tasks are kept, so the new template gets the copied
                // tasks; otherwise tasks are reloaded for the new item.
                if (copiedChecklist)
                {
                    copiedChecklist = false;
                }
                else
                {
                    PopulateTaskList();
                }
                // Saves whatever _includedTasks holds at this point, then takes the checklist's ID
                // for later loads.
                controller.SaveChecklist(currentChecklist, _includedTasks);
                selectedChecklistID = currentChecklist.ID;
                ReOrderTemplateList();
            }
            DisableControls(false, this, (AddEditControl)sender);
            SetFormDirtyState(false);
            // Remove is enabled when the grid has rows, since the rebuilds above leave it off.
            cmdRemoveTask.Enabled = 0 < grdTasklistView.DataRowCount;
        }
        /// <summary>
        /// Reloads the saved tasks only when a plain add is cancelled, because OnEditing emptied
        /// the list for that case; a copy keeps its tasks.
        /// </summary>
        private void AddEditChecklist_OnCancel(object sender, EventArguments.AddEditEventArgs e)
        {
            if (sender is AddEditControl)
            {
                var addEditForm = (AddEditControl)sender;
                if (addEditForm.AddMode && !addEditForm.CopyMode)
                {
                    LoadSelectedTasksGrid();
                }
                DisableControls(false, this, addEditForm);
                SetFormDirtyState(false);
            }
        }
        /// <summary>
        /// Hands the current checklist to the selector as the copy source and flags the copy for
        /// OnAdd.
        /// </summary>
        private void AddEditChecklist_OnCopy(object sender, EventArguments.AddEditEventArgs e)
        {
            if (sender is AddEditControl)
            {
                e.Item = currentChecklist;
                copiedChecklist = true;
            }
        }
        /// <summary>
        /// Deletes the template, re-enables the form and reloads the templates, which selects the
        /// first one or switches to add-only.
        /// </summary>
        private void AddEditChecklist_OnDelete(object sender, EventArguments.AddEditEventArgs e)
        {
            if (sender is AddEditControl && e.Item != null)
            {
                DeleteChecklist((Checklist)e.Item);
                var addEditForm = (AddEditControl)sender;
                DisableControls(false, this, addEditForm);
                SetupAddEditChecklistControl();
            }

        }
        /// <summary>
        /// A plain add starts from an empty task list; a copy keeps the current tasks. The rest of
        /// the form stays locked until save or cancel.
        /// </summary>
        private void AddEditChecklist_OnEditing(object sender, EventArguments.AddEditEventArgs e)
        {
            if (sender is AddEditControl)
            {
                var addEditForm = (AddEditControl)sender;
                if (addEditForm.AddMode && !addEditForm.CopyMode)
                {
                    // Clearing here is why OnCancel reloads the saved tasks after a plain add is
                    // cancelled.
                    _includedTasks = new List<ChecklistTask>();
                    RefreshTaskLists();
                }
                DisableControls(true, this, addEditForm);
                SetFormDirtyState(true);
                AddEditChecklist.Focus();
            }

        }
        /// <summary>
        /// Switching templates reloads that template's tasks, replacing any unsaved changes in the
        /// grid.
        /// </summary>
        private void AddEditChecklist_OnSelectedItemChanged(object sender, EventArguments.AddEditEventArgs e)
        {
            if (e.Item != null)
            {
                currentChecklist = (Checklist)e.Item;
                if (currentChecklist != null)
                {
                    PopulateTaskList();
                    RefreshTaskLists();
                }
            }

        }
        /// <summary>
        /// Saves the selector's item with the working tasks, then reloads from the controller and
        /// unlocks the form.
        /// </summary>
        private void AddEditChecklist_OnSave(object sender, EventArguments.AddEditEventArgs e)
        {
            if (sender is AddEditControl)
            {
                if (e.Item != null)
                {
                    var item = (Checklist)e.Item;
                    controller.SaveChecklist(item, _includedTasks);
                }
                LoadSelectedTasksGrid();
                var addEditForm = (AddEditControl)sender;
                DisableControls(false, this, addEditForm);
                SetFormDirtyState(false);
            }
        }
        /// <summary>
        /// Lets the selector ask whether grid changes are unsaved before it changes the selection.
        /// </summary>
        private void AddEditChecklist_OnCheckParentDirty(object sender, EventArguments.AddEditEventArgs e)
        {
            e.IsDirty = _isDirty;
        }
        /// <summary>
        /// Outside edit mode the current checklist's tasks are reloaded, dropping unsaved grid
        /// changes.
        /// </summary>
        private void AddEditChecklist_OnNoSave(object sender, EventArguments.AddEditEventArgs e)
        {
            var addEditForm = (AddEditControl)sender;
            if (!addEditForm.EditMode && null != currentChecklist)
            {
                PopulateTaskList();
                SetApplyToClientsState(true);
            }
            SetFormDirtyState(false);
        }
        #endregion
        #region Recursive method
        /// <summary>
        /// Walks every child recursively, setting Enabled to the opposite of the disable flag.
        /// </summary>
        private void DisableControls(bool disable, Control controlParam, Control controlToIgnore)
        {
            foreach (Control ctrl in controlParam.Controls)
            {
                // Continue comes before the recursion, so AddEditControl instances and all their
                // children are never changed.
                if (ctrl is AddEditControl) continue;

                // A child named pnlAddEdit stays enabled, while its own children still follow the
                // flag through the recursion.
                if (ctrl.Name != "pnlAddEdit")
                {
                    ctrl.Enabled = !disable;
                }
                else
                {
                    ctrl.Enabled = true;
                }
                DisableControls(disable, ctrl, controlToIgnore);
            }
        }
        #endregion
        #region Drag and drop
        /// <summary>
        /// Starts a list-to-grid drag once the left button has moved far enough from an item press.
        /// </summary>
        private void lstAvailableTasks_MouseMove(object sender, MouseEventArgs e)
        {
            _dragSourceControl = sender as DevExpress.XtraEditors.ListBoxControl;
            ListBoxControl lb = sender as ListBoxControl;

            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                // More than 5 pixels on either axis starts the drag: a press at (10,10) moved to
                // (16,10) has dx 6 and starts it.
                if ((Math.Abs(e.X - _dragStartPoint.X) > 5) || (Math.Abs(e.Y - _dragStartPoint.Y) > 5))
                    lb.DoDragDrop(sender, DragDropEffects.Move);
            }
        }
        private void lstAvailableTasks_MouseDown(object sender, MouseEventArgs e)
        {
            _dragSourceControl = sender as DevExpress.XtraEditors.ListBoxControl;
            ListBoxControl lb = sender as ListBoxControl;
            _dragStartPoint = new Point(e.X, e.Y);
            int ix = lb.IndexFromPoint(_dragStartPoint);
            // A press outside any item clears the start point, so MouseMove never starts a drag
            // from empty space.
            if (ix < 0) _dragStartPoint = Point.Empty;
        }
        private void lstAvailableTasks_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// A drop from the grid removes the focused grid task; a drop from the list itself is
        /// ignored.
        /// </summary>
        private void lstAvailableTasks_DragDrop(object sender, DragEventArgs e)
        {
            if (_dragSourceControl != lstAvailableTasks)
            {
                RemoveTaskFromGrid();
            }
        }
        /// <summary>
        /// Records a drag origin only for a plain left press on a data row; any held modifier key
        /// leaves none.
        /// </summary>
        private void GridChecklist_MouseDown(object sender, MouseEventArgs e)
        {
            _dragSourceControl = sender as DevExpress.XtraGrid.GridControl;
            DevExpress.XtraGrid.GridControl gc = sender as DevExpress.XtraGrid.GridControl;
            GridView currentView = gc.FocusedView as GridView;
            downHitInfo = null;
            var hitInfo = currentView.CalcHitInfo(new Point(e.X, e.Y));

            if (ModifierKeys != Keys.None) return;
            if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0)
                downHitInfo = hitInfo;
        }
        /// <summary>
        /// Starts a grid-to-list drag once the pointer leaves the system drag rectangle around the
        /// press point.
        /// </summary>
        private void GridChecklist_MouseMove(object sender, MouseEventArgs e)
        {
            _dragSourceControl = sender as DevExpress.XtraGrid.GridControl;
            DevExpress.XtraGrid.GridControl gc = sender as DevExpress.XtraGrid.GridControl;
            GridView currentView = gc.FocusedView as GridView;
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                // The rectangle is centred on the hit point: a 4 by 4 drag size at (100,50) covers
                // (98,48) to (102,52).
                Rectangle dragRect = new Rectangle(
                    new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);
                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // Retrieve the clicked row. 
                    var theRow = currentView.GetRow(downHitInfo.RowHandle) as GridTasklistRecord;

                    currentView.GridControl.DoDragDrop(theRow, DragDropEffects.Move);
                    downHitInfo = null;
                    // The hit is cleared so one press starts one drag, and the mouse event is
                    // marked handled within the grid.
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }
        private void GridChecklist_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// A drop from the list includes the list's selected task; a drop from the grid onto itself
        /// does nothing.
        /// </summary>
        private void GridChecklist_DragDrop(object sender, DragEventArgs e)
        {
            if (_dragSourceControl != GridChecklist)
            {
                AddTaskToIncludedList();
            }
        }
        #endregion


        /// <summary>
        /// Any real selection turns on Include and turns off Remove; a cleared selection leaves
        /// both as they were.
        /// </summary>
        private void lstAvailableTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstAvailableTasks.SelectedIndex != notSelected)
            {
                cmdIncludeTask.Enabled = true;
                cmdRemoveTask.Enabled = false;
            }
        }

        /// <summary>
        /// An emptied pay-date editor is stored as "0", so the offset is never blank.
        /// </summary>
        private void grdTasklistView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (grdTasklistView.FocusedColumn == grdTasklistView.Columns["PayDate"] && (e.Value).Equals(""))
            {
                grdTasklistView.SetFocusedRowCellValue(grdTasklistView.FocusedColumn, "0");
            }
        }

        #region Nested types
        /// <summary>
        /// Row model for the grid. The grid shows the plain properties, and edits reach the
        /// database only through the ChecklistTask in BaseTask.
        /// </summary>
        public class GridTasklistRecord
        {
            /// <summary>
            /// Reference into _includedTasks; UpdateTask, swaps and removals all work through it.
            /// </summary>
            public ChecklistTask BaseTask;

            public GridTasklistRecord(ChecklistTask baseTask, int taskID, int sequence, string task, bool included, bool stopAfter, int payDate, string taskType)
            {
                BaseTask = baseTask;
                TaskID = taskID;
                Sequence = sequence;
                Task = task;
                Included = included;
                StopAfter = stopAfter;
                PayDate = payDate;
                TaskType = taskType;
            }

            public int TaskID { get; set; }
            public int Sequence { get; set; }
            public string Task { get; set; }
            public bool Included { get; set; }
            public bool StopAfter { get; set; }
            public int PayDate { get; set; }
            public string TaskType { get; set; }
        }

        /// <summary>
        /// Integer values of Task.RunType as cast in GetTaskType; the user-defined and Manual
        /// values both display as Manual.
        /// </summary>
        private enum RunType
        {
            UserDefined = 0,
            Auto = 1,
            Payroll = 2,
            Manual = 3
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl GridChecklist;
        private DevExpress.XtraGrid.Views.Grid.GridView grdTasklistView;
        /// <summary>
        /// The grid is bound to this source at design time, but InitialSetup replaces the grid's
        /// source with _list.
        /// </summary>
        private System.Windows.Forms.BindingSource gridTasklistRecordBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colTask;
        private DevExpress.XtraGrid.Columns.GridColumn colPayDate;
        private DevExpress.XtraEditors.PanelControl panelControl_Bottom;
        private DevExpress.XtraEditors.LabelControl lblCheckListCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskType;
        private DaltaRen.UI.Components.BureauSimpleButton cmdApplyToClients;
        private DaltaRen.UI.Components.BureauSimpleButton cmdDeleteTask;
        private DaltaRen.UI.Components.BureauSimpleButton cmdAddTask;
        private DaltaRen.UI.Components.BureauSimpleButton cmdCancel;
        private DaltaRen.UI.Components.BureauSimpleButton cmdSave;
        private DaltaRen.UI.Controls.Utility.AddEditControl AddEditChecklist;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.ListBoxControl lstAvailableTasks;
        private DevExpress.XtraEditors.GroupControl frmAllTasks;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DaltaRen.UI.Components.BureauSimpleButton cmdMoveDown;
        private DaltaRen.UI.Components.BureauSimpleButton cmdMoveUp;
        private DaltaRen.UI.Components.BureauSimpleButton cmdRemoveTask;
        private DaltaRen.UI.Components.BureauSimpleButton cmdIncludeTask;
        private DevExpress.XtraGrid.Columns.GridColumn colSequence;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private System.Windows.Forms.ImageList imgListRemoveTask;
        private System.Windows.Forms.ImageList imgListAddTask;

        /// <summary>
        /// Disposes the component container, which holds the binding source and the two image
        /// lists, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the layout, arrow buttons, task list, grid, template selector and bottom button
        /// bar, wires every event handler used above, and hooks Load to
        /// ConfigureCheckListControl_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureCheckListControl));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cmdRemoveTask = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdIncludeTask = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdMoveUp = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdMoveDown = new DaltaRen.UI.Components.BureauSimpleButton();
            this.frmAllTasks = new DevExpress.XtraEditors.GroupControl();
            this.lstAvailableTasks = new DevExpress.XtraEditors.ListBoxControl();
            this.GridChecklist = new DevExpress.XtraGrid.GridControl();
            this.gridTasklistRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grdTasklistView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTask = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSequence = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.AddEditChecklist = new DaltaRen.UI.Controls.Utility.AddEditControl();
            this.lblCheckListCompany = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_Bottom = new DevExpress.XtraEditors.PanelControl();
            this.cmdApplyToClients = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdDeleteTask = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListRemoveTask = new System.Windows.Forms.ImageList(this.components);
            this.cmdAddTask = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgListAddTask = new System.Windows.Forms.ImageList(this.components);
            this.cmdCancel = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdSave = new DaltaRen.UI.Components.BureauSimpleButton();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmAllTasks)).BeginInit();
            this.frmAllTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstAvailableTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridChecklist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTasklistRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTasklistView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).BeginInit();
            this.panelControl_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.hlpHelp.SetHelpNavigator(this.pnlProgress, System.Windows.Forms.HelpNavigator.Topic);
            this.hlpHelp.SetShowHelp(this.pnlProgress, true);
            this.pnlProgress.Size = new System.Drawing.Size(840, 700);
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
            this.hlpHelp.HelpNamespace = "C:\\Program Files\\Microsoft Visual Studio 11.0\\Common7\\IDE\\HelpFiles\\Bureau_Efficiencies.chm";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl1.Controls.Add(this.cmdRemoveTask);
            this.layoutControl1.Controls.Add(this.cmdIncludeTask);
            this.layoutControl1.Controls.Add(this.cmdMoveUp);
            this.layoutControl1.Controls.Add(this.cmdMoveDown);
            this.layoutControl1.Controls.Add(this.frmAllTasks);
            this.layoutControl1.Controls.Add(this.GridChecklist);
            this.layoutControl1.Location = new System.Drawing.Point(20, 103);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1082, 172, 450, 400);
            this.layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(800, 497);
            this.layoutControl1.TabIndex = 42;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // cmdRemoveTask
            // 
            this.cmdRemoveTask.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdRemoveTask.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.cmdRemoveTask.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdRemoveTask.Image = ((System.Drawing.Image)(resources.GetObject("cmdRemoveTask.Image")));
            this.cmdRemoveTask.ImageIndex = 0;
            this.cmdRemoveTask.ImageList = this.imgListLeftArrow;
            this.cmdRemoveTask.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cmdRemoveTask.Location = new System.Drawing.Point(288, 247);
            this.cmdRemoveTask.Name = "cmdRemoveTask";
            this.cmdRemoveTask.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.cmdRemoveTask.Size = new System.Drawing.Size(40, 38);
            this.cmdRemoveTask.TabIndex = 38;
            this.cmdRemoveTask.Click += new System.EventHandler(this.cmdRemoveTask_Click);
            // 
            // cmdIncludeTask
            // 
            this.cmdIncludeTask.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdIncludeTask.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdIncludeTask.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.cmdIncludeTask.Appearance.Options.UseBackColor = true;
            this.cmdIncludeTask.Appearance.Options.UseBorderColor = true;
            this.cmdIncludeTask.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.cmdIncludeTask.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdIncludeTask.Image = ((System.Drawing.Image)(resources.GetObject("cmdIncludeTask.Image")));
            this.cmdIncludeTask.ImageIndex = 0;
            this.cmdIncludeTask.ImageList = this.imgListRightArrow;
            this.cmdIncludeTask.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cmdIncludeTask.Location = new System.Drawing.Point(288, 205);
            this.cmdIncludeTask.Name = "cmdIncludeTask";
            this.cmdIncludeTask.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.cmdIncludeTask.Size = new System.Drawing.Size(40, 38);
            this.cmdIncludeTask.TabIndex = 39;
            this.cmdIncludeTask.Click += new System.EventHandler(this.cmdIncludeTask_Click);
            // 
            // cmdMoveUp
            // 
            this.cmdMoveUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdMoveUp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.cmdMoveUp.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("cmdMoveUp.Image")));
            this.cmdMoveUp.ImageIndex = 0;
            this.cmdMoveUp.ImageList = this.imgListUpArrow;
            this.cmdMoveUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cmdMoveUp.Location = new System.Drawing.Point(758, 205);
            this.cmdMoveUp.Name = "cmdMoveUp";
            this.cmdMoveUp.Size = new System.Drawing.Size(40, 38);
            this.cmdMoveUp.TabIndex = 40;
            this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
            // 
            // cmdMoveDown
            // 
            this.cmdMoveDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdMoveDown.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.cmdMoveDown.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("cmdMoveDown.Image")));
            this.cmdMoveDown.ImageIndex = 0;
            this.cmdMoveDown.ImageList = this.imgListDownArrow;
            this.cmdMoveDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cmdMoveDown.Location = new System.Drawing.Point(758, 247);
            this.cmdMoveDown.Name = "cmdMoveDown";
            this.cmdMoveDown.Size = new System.Drawing.Size(40, 38);
            this.cmdMoveDown.TabIndex = 41;
            this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
            // 
            // frmAllTasks
            // 
            this.frmAllTasks.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.frmAllTasks.Controls.Add(this.lstAvailableTasks);
            this.frmAllTasks.Location = new System.Drawing.Point(2, 2);
            this.frmAllTasks.Name = "frmAllTasks";
            this.frmAllTasks.Size = new System.Drawing.Size(282, 493);
            this.frmAllTasks.TabIndex = 44;
            this.frmAllTasks.Text = "Available Tasks";
            // 
            // lstAvailableTasks
            // 
            this.lstAvailableTasks.AllowDrop = true;
            this.lstAvailableTasks.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstAvailableTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAvailableTasks.Location = new System.Drawing.Point(2, 20);
            this.lstAvailableTasks.Name = "lstAvailableTasks";
            this.lstAvailableTasks.Size = new System.Drawing.Size(278, 471);
            this.lstAvailableTasks.TabIndex = 43;
            this.lstAvailableTasks.SelectedIndexChanged += new System.EventHandler(this.lstAvailableTasks_SelectedIndexChanged);
            this.lstAvailableTasks.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstAvailableTasks_DragDrop);
            this.lstAvailableTasks.DragOver += new System.Windows.Forms.DragEventHandler(this.lstAvailableTasks_DragOver);
            this.lstAvailableTasks.DoubleClick += new System.EventHandler(this.lstAvailableTasks_DoubleClick);
            this.lstAvailableTasks.Enter += new System.EventHandler(this.lstAvailableTasks_Enter);
            this.lstAvailableTasks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstAvailableTasks_MouseDown);
            this.lstAvailableTasks.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstAvailableTasks_MouseMove);
            // 
            // GridChecklist
            // 
            this.GridChecklist.AllowDrop = true;
            this.GridChecklist.DataSource = this.gridTasklistRecordBindingSource;
            gridLevelNode1.RelationName = "Level1";
            this.GridChecklist.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.GridChecklist.Location = new System.Drawing.Point(332, 2);
            this.GridChecklist.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridChecklist.MainView = this.grdTasklistView;
            this.GridChecklist.Name = "GridChecklist";
            this.GridChecklist.Size = new System.Drawing.Size(422, 493);
            this.GridChecklist.TabIndex = 39;
            this.GridChecklist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdTasklistView});
            this.GridChecklist.DragDrop += new System.Windows.Forms.DragEventHandler(this.GridChecklist_DragDrop);
            this.GridChecklist.DragOver += new System.Windows.Forms.DragEventHandler(this.GridChecklist_DragOver);
            this.GridChecklist.DoubleClick += new System.EventHandler(this.GridChecklist_DoubleClick);
            this.GridChecklist.Enter += new System.EventHandler(this.GridChecklist_Enter);
            this.GridChecklist.Leave += new System.EventHandler(this.GridChecklist_Leave);
            this.GridChecklist.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridChecklist_MouseDown);
            this.GridChecklist.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridChecklist_MouseMove);
            // 
            // grdTasklistView
            // 
            this.grdTasklistView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.grdTasklistView.Appearance.HeaderPanel.Options.UseFont = true;
            this.grdTasklistView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Transparent;
            this.grdTasklistView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdTasklistView.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grdTasklistView.Appearance.SelectedRow.Options.UseFont = true;
            this.grdTasklistView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTask,
            this.colTaskType,
            this.colPayDate,
            this.colSequence});
            this.grdTasklistView.CustomizationFormBounds = new System.Drawing.Rectangle(902, 562, 216, 178);
            this.grdTasklistView.GridControl = this.GridChecklist;
            this.grdTasklistView.Name = "grdTasklistView";
            this.grdTasklistView.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this.grdTasklistView.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.Save;
            this.grdTasklistView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.grdTasklistView.OptionsView.ShowGroupPanel = false;
            this.grdTasklistView.PaintStyleName = "Skin";
            this.grdTasklistView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.grdTasklistView_ShowingEditor);
            this.grdTasklistView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grdTasklistView_FocusedRowChanged);
            this.grdTasklistView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grdTasklistView_CellValueChanged);
            this.grdTasklistView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grdTasklistView_CellValueChanging);
            this.grdTasklistView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.grdTasklistView_ValidatingEditor);
            // 
            // colTask
            // 
            this.colTask.FieldName = "Task";
            this.colTask.Name = "colTask";
            this.colTask.OptionsColumn.AllowEdit = false;
            this.colTask.Visible = true;
            this.colTask.VisibleIndex = 0;
            this.colTask.Width = 157;
            // 
            // colTaskType
            // 
            this.colTaskType.FieldName = "TaskType";
            this.colTaskType.Name = "colTaskType";
            this.colTaskType.OptionsColumn.AllowEdit = false;
            this.colTaskType.OptionsColumn.FixedWidth = true;
            this.colTaskType.Visible = true;
            this.colTaskType.VisibleIndex = 1;
            this.colTaskType.Width = 110;
            // 
            // colPayDate
            // 
            this.colPayDate.Caption = "+/- Pay Date";
            this.colPayDate.FieldName = "PayDate";
            this.colPayDate.Name = "colPayDate";
            this.colPayDate.Visible = true;
            this.colPayDate.VisibleIndex = 2;
            this.colPayDate.Width = 92;
            // 
            // colSequence
            // 
            this.colSequence.Caption = "Sequence";
            this.colSequence.FieldName = "Sequence";
            this.colSequence.Name = "colSequence";
            this.colSequence.Visible = true;
            this.colSequence.VisibleIndex = 3;
            this.colSequence.Width = 100;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(800, 497);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.GridChecklist;
            this.layoutControlItem1.Location = new System.Drawing.Point(330, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(426, 497);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.frmAllTasks;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(286, 497);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(756, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(44, 203);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(756, 287);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(44, 210);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(286, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(44, 203);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(286, 287);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(44, 210);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.cmdMoveDown;
            this.layoutControlItem3.Location = new System.Drawing.Point(756, 245);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(44, 42);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.cmdMoveUp;
            this.layoutControlItem4.Location = new System.Drawing.Point(756, 203);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(44, 42);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.cmdIncludeTask;
            this.layoutControlItem5.Location = new System.Drawing.Point(286, 203);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(44, 42);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.cmdRemoveTask;
            this.layoutControlItem6.Location = new System.Drawing.Point(286, 245);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(44, 42);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // AddEditChecklist
            // 
            this.AddEditChecklist.AddMode = false;
            this.AddEditChecklist.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.AddEditChecklist.Appearance.Options.UseBackColor = true;
            this.AddEditChecklist.CopyMode = false;
            this.AddEditChecklist.CurrentItem = null;
            this.AddEditChecklist.EditMode = false;
            this.AddEditChecklist.IsDirty = false;
            this.AddEditChecklist.ItemDescription = null;
            this.AddEditChecklist.Items = null;
            this.AddEditChecklist.ItemSuffix = " Name";
            this.AddEditChecklist.ItemType = null;
            this.AddEditChecklist.Location = new System.Drawing.Point(20, 56);
            this.AddEditChecklist.Name = "AddEditChecklist";
            this.AddEditChecklist.Size = new System.Drawing.Size(528, 33);
            this.AddEditChecklist.TabIndex = 72;
            this.AddEditChecklist.OnAdd += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditChecklist_OnAdd);
            this.AddEditChecklist.OnEditing += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditChecklist_OnEditing);
            this.AddEditChecklist.OnSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditChecklist_OnSave);
            this.AddEditChecklist.OnCancel += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditChecklist_OnCancel);
            this.AddEditChecklist.OnDelete += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditChecklist_OnDelete);
            this.AddEditChecklist.OnCopy += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditChecklist_OnCopy);
            this.AddEditChecklist.OnSelectedItemChanged += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditChecklist_OnSelectedItemChanged);
            this.AddEditChecklist.OnCheckParentDirty += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditChecklist_OnCheckParentDirty);
            this.AddEditChecklist.OnNoSave += new System.EventHandler<DaltaRen.UI.Controls.EventArguments.AddEditEventArgs>(this.AddEditChecklist_OnNoSave);
            this.AddEditChecklist.Load += new System.EventHandler(this.AddEditChecklist_Load);
            // 
            // lblCheckListCompany
            // 
            this.lblCheckListCompany.Location = new System.Drawing.Point(20, 66);
            this.lblCheckListCompany.Name = "lblCheckListCompany";
            this.lblCheckListCompany.Size = new System.Drawing.Size(94, 13);
            this.lblCheckListCompany.TabIndex = 42;
            this.lblCheckListCompany.Text = "Checklist for <{0}>";
            this.lblCheckListCompany.Visible = false;
            // 
            // panelControl_Bottom
            // 
            this.panelControl_Bottom.Appearance.BackColor = System.Drawing.Color.FromArgb(23, 87, 135);
            this.panelControl_Bottom.Appearance.BackColor2 = System.Drawing.Color.FromArgb(23, 87, 135);
            this.panelControl_Bottom.Appearance.Options.UseBackColor = true;
            this.panelControl_Bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Bottom.Controls.Add(this.cmdApplyToClients);
            this.panelControl_Bottom.Controls.Add(this.cmdDeleteTask);
            this.panelControl_Bottom.Controls.Add(this.cmdAddTask);
            this.panelControl_Bottom.Controls.Add(this.cmdCancel);
            this.panelControl_Bottom.Controls.Add(this.cmdSave);
            this.panelControl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_Bottom.Location = new System.Drawing.Point(0, 620);
            this.panelControl_Bottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl_Bottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_Bottom.Name = "panelControl_Bottom";
            this.panelControl_Bottom.Size = new System.Drawing.Size(840, 80);
            this.panelControl_Bottom.TabIndex = 41;
            // 
            // cmdApplyToClients
            // 
            this.cmdApplyToClients.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdApplyToClients.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdApplyToClients.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdApplyToClients.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdApplyToClients.Appearance.Options.UseBackColor = true;
            this.cmdApplyToClients.Appearance.Options.UseFont = true;
            this.cmdApplyToClients.Appearance.Options.UseForeColor = true;
            this.cmdApplyToClients.Appearance.Options.UseTextOptions = true;
            this.cmdApplyToClients.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdApplyToClients.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdApplyToClients.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdApplyToClients.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdApplyToClients.AppearanceHovered.Options.UseForeColor = true;
            this.cmdApplyToClients.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdApplyToClients.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdApplyToClients.Image = ((System.Drawing.Image)(resources.GetObject("cmdApplyToClients.Image")));
            this.cmdApplyToClients.ImageIndex = 0;
            this.cmdApplyToClients.ImageList = this.imgListApplyToClients;
            this.cmdApplyToClients.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdApplyToClients.Location = new System.Drawing.Point(578, 9);
            this.cmdApplyToClients.Name = "cmdApplyToClients";
            this.cmdApplyToClients.Size = new System.Drawing.Size(81, 71);
            this.cmdApplyToClients.TabIndex = 58;
            this.cmdApplyToClients.Text = "Apply to Clients";
            this.cmdApplyToClients.Click += new System.EventHandler(this.cmdApplyToClients_Click);
            // 
            // cmdDeleteTask
            // 
            this.cmdDeleteTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDeleteTask.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdDeleteTask.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdDeleteTask.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdDeleteTask.Appearance.Options.UseBackColor = true;
            this.cmdDeleteTask.Appearance.Options.UseFont = true;
            this.cmdDeleteTask.Appearance.Options.UseForeColor = true;
            this.cmdDeleteTask.Appearance.Options.UseTextOptions = true;
            this.cmdDeleteTask.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdDeleteTask.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdDeleteTask.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdDeleteTask.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdDeleteTask.AppearanceHovered.Options.UseForeColor = true;
            this.cmdDeleteTask.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdDeleteTask.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdDeleteTask.Image = ((System.Drawing.Image)(resources.GetObject("cmdDeleteTask.Image")));
            this.cmdDeleteTask.ImageIndex = 0;
            this.cmdDeleteTask.ImageList = this.imgListRemoveTask;
            this.cmdDeleteTask.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdDeleteTask.Location = new System.Drawing.Point(483, 9);
            this.cmdDeleteTask.Name = "cmdDeleteTask";
            this.cmdDeleteTask.Size = new System.Drawing.Size(89, 71);
            this.cmdDeleteTask.TabIndex = 57;
            this.cmdDeleteTask.Text = "Delete Custom Task";
            this.cmdDeleteTask.Click += new System.EventHandler(this.cmdDeleteTask_Click);
            // 
            // imgListRemoveTask
            // 
            this.imgListRemoveTask.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListRemoveTask.ImageStream")));
            this.imgListRemoveTask.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListRemoveTask.Images.SetKeyName(0, "83643-delete-custom-task-v2-unofficial.png");
            this.imgListRemoveTask.Images.SetKeyName(1, "83643-delete-custom-task-disabled-v2.png");
            // 
            // cmdAddTask
            // 
            this.cmdAddTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddTask.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdAddTask.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdAddTask.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdAddTask.Appearance.Options.UseBackColor = true;
            this.cmdAddTask.Appearance.Options.UseFont = true;
            this.cmdAddTask.Appearance.Options.UseForeColor = true;
            this.cmdAddTask.Appearance.Options.UseTextOptions = true;
            this.cmdAddTask.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdAddTask.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdAddTask.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdAddTask.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdAddTask.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAddTask.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddTask.Image")));
            this.cmdAddTask.ImageIndex = 0;
            this.cmdAddTask.ImageList = this.imgListAddTask;
            this.cmdAddTask.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdAddTask.Location = new System.Drawing.Point(388, 9);
            this.cmdAddTask.Name = "cmdAddTask";
            this.cmdAddTask.Size = new System.Drawing.Size(89, 71);
            this.cmdAddTask.TabIndex = 56;
            this.cmdAddTask.Text = "Add Custom Task";
            this.cmdAddTask.Click += new System.EventHandler(this.cmdAddTask_Click);
            // 
            // imgListAddTask
            // 
            this.imgListAddTask.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListAddTask.ImageStream")));
            this.imgListAddTask.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListAddTask.Images.SetKeyName(0, "83643-add-custom-task-v1.png");
            this.imgListAddTask.Images.SetKeyName(1, "83643-add-custom-task-disabled-v1.png");
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdCancel.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdCancel.Appearance.Options.UseBackColor = true;
            this.cmdCancel.Appearance.Options.UseFont = true;
            this.cmdCancel.Appearance.Options.UseForeColor = true;
            this.cmdCancel.Appearance.Options.UseTextOptions = true;
            this.cmdCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdCancel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdCancel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdCancel.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdCancel.AppearanceHovered.Options.UseForeColor = true;
            this.cmdCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
            this.cmdCancel.ImageIndex = 0;
            this.cmdCancel.ImageList = this.imgListCancel;
            this.cmdCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdCancel.Location = new System.Drawing.Point(746, 9);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(89, 71);
            this.cmdCancel.TabIndex = 55;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdSave.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdSave.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdSave.Appearance.Options.UseBackColor = true;
            this.cmdSave.Appearance.Options.UseFont = true;
            this.cmdSave.Appearance.Options.UseForeColor = true;
            this.cmdSave.Appearance.Options.UseTextOptions = true;
            this.cmdSave.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdSave.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdSave.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdSave.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.cmdSave.AppearanceHovered.Options.UseForeColor = true;
            this.cmdSave.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
            this.cmdSave.ImageIndex = 0;
            this.cmdSave.ImageList = this.imgListSave;
            this.cmdSave.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdSave.Location = new System.Drawing.Point(665, 9);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(75, 71);
            this.cmdSave.TabIndex = 54;
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(23, 87, 135);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(207, 33);
            this.lblTitle.TabIndex = 75;
            this.lblTitle.Text = "Configure Checklist";
            // 
            // ConfigureCheckListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblCheckListCompany);
            this.Controls.Add(this.AddEditChecklist);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.panelControl_Bottom);
            this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "ConfigureCheckListControl";
            this.hlpHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(840, 700);
            this.Load += new System.EventHandler(this.ConfigureCheckListControl_Load);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.panelControl_Bottom, 0);
            this.Controls.SetChildIndex(this.layoutControl1, 0);
            this.Controls.SetChildIndex(this.AddEditChecklist, 0);
            this.Controls.SetChildIndex(this.lblCheckListCompany, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frmAllTasks)).EndInit();
            this.frmAllTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstAvailableTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridChecklist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTasklistRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTasklistView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).EndInit();
            this.panelControl_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
