/*
 * Drives a screen for configuring batches, where each batch has a name, a company group and a set
 * of tasks that move between an available list and a selected list. The batch name picker raises
 * add, edit, save, cancel, delete, copy and selection events. This control handles them by
 * reloading task lists from the controller, rebinding the two list boxes and the group lookup, and
 * switching controls on or off. The task lists live on the controller, so every move edits
 * controller.AllTasks and controller.SelectedTasks and then rebinds both boxes through
 * PopulateListBoxes. Saving checks the group and name, stores the batch with its selected tasks,
 * then writes an audit record for each task added or removed compared with
 * controller.OrigSelectedTasks. LoadControl must run first, because it sets currentBatch, which
 * many handlers read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using DaltaRen.UI.Invocation;
using DaltaRen.Data.Models;
using DaltaRen.Business;
using System.Drawing;
using DaltaRen.UI.Controller;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureBatchProcessingControl : Base.BureauUserControl
    {
        #region Controller
        /// <summary>
        /// Holds the batch, company group and task lists that the list boxes and the group lookup
        /// are bound to.
        /// </summary>
        ConfigureBatchProcessingController controller = new ConfigureBatchProcessingController();
        #endregion

        #region BoundLists

        private List<Batch> batches = new List<Batch>();
        private List<CompanyGroup> allGroups = new List<CompanyGroup>();
        private List<Data.Models.Task> availableTasks = new List<Data.Models.Task>();
        private List<Data.Models.Task> selectedTasks = new List<Data.Models.Task>();
      
        #endregion

        #region Variables
        /// <summary>
        /// _previousBatch is captured when editing starts so that a NoSave event can restore it.
        /// currentBatch is the batch whose tasks and group are on screen.
        /// </summary>
        private Batch _previousBatch;
        private Batch currentBatch;
        private int selectedGroupID;

        /// <summary>
        /// Source and SourceBox record the list box that a mouse press or move came from. The drop
        /// handlers compare Source with the target box, so a drop back onto the same list does
        /// nothing. _dragStartPoint is Point.Empty when no drag may begin.
        /// </summary>
        object Source;
        DevExpress.XtraEditors.ListBoxControl SourceBox;
        Point _dragStartPoint = Point.Empty;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigureBatchProcessingControl(Business.Utility.SelectionCriteria criteria)
            : base(criteria)
        {
            // InitializeComponent builds the layout and wires the handlers; no data is loaded
            // until LoadControl runs.
            InitializeComponent();
        }

        #region Setup Methods
        /// <summary>
        /// Loads the batches and hands them to the name picker sorted by name. If there is no batch
        /// list, or the picker has no current item after binding, the picker goes into add-only
        /// mode and the other controls are disabled, so a first batch must be created before
        /// anything else can be edited.
        /// </summary>
        private void SetupAddEditGroupsControl()
        {
            controller.PopulateBatches();

            if (controller.Batches == null)
            {
                ctlBatchName.SetAddOnlyMode(true);
                DisableControls(true, this, ctlBatchName);
                return;
            }

            ctlBatchName.Items = controller.Batches.ToList<Data.Interfaces.IAddEditItem>().OrderBy(b => b.Name).ToList();
            ctlBatchName.ItemDescription = "Batch";
            ctlBatchName.ItemType = typeof(Batch);
            currentBatch = (Batch)ctlBatchName.CurrentItem;
            if (currentBatch == null)
            {
                ctlBatchName.SetAddOnlyMode(true);
                DisableControls(true, this, ctlBatchName);
            }
        }

        private void SetupSelectedTasksGrid()
        {
            ArrayList ar = new ArrayList();
            ar.Add(new GridSelectedTasks("DPS Download"));
            ar.Add(new GridSelectedTasks("DPS Processing"));
            ar.Add(new GridSelectedTasks("Payroll Run"));
            ar.Add(new GridSelectedTasks("Variance Check"));

            lstTasks.DisplayMember = "Task";
            lstTasks.DataSource = ar;
            lstTasks.Refresh();
        }

        /// <summary>
        /// Clears any shared style controller first so that the NoBorder style set on the two arrow
        /// buttons takes effect.
        /// </summary>
        private void SetButtonStyle()
        {
            cmdTaskAdd.StyleController = cmdTaskRemove.StyleController = null;
            cmdTaskAdd.ButtonStyle = cmdTaskRemove.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        }

        private void SetupAvailTasksGrid()
        {
            ArrayList ar = new ArrayList();
            ar.Add(new GridAvailTasks("Send Timesheet"));
            ar.Add(new GridAvailTasks("Get Timesheet"));
            ar.Add(new GridAvailTasks("Import Timesheet"));
            ar.Add(new GridAvailTasks("Reconciliation"));
            ar.Add(new GridAvailTasks("Reporting Pack - Bureau Reconciliation"));
            ar.Add(new GridAvailTasks("Reporting Pack - Client Approval"));
            ar.Add(new GridAvailTasks("Client Sign Off"));
            ar.Add(new GridAvailTasks("Month-end Pocessing"));
            ar.Add(new GridAvailTasks("Full Payment Submission"));
            ar.Add(new GridAvailTasks("Employer Payment Summary"));
            ar.Add(new GridAvailTasks("Reporting Pack - Payroll final"));
            ar.Add(new GridAvailTasks("Create BACS File"));
            ar.Add(new GridAvailTasks("BACS Approval"));

            lstAvailableTasks.DisplayMember = "Task";
            lstAvailableTasks.DataSource = ar;
            lstAvailableTasks.Refresh();

        }
        #endregion

        #region Button Events

        /// <summary>
        /// The add button moves a task only when controller.AllTasks holds at least one task;
        /// MoveTask then checks whether anything is selected.
        /// </summary>
        private void cmdTaskAdd_Click(object sender, EventArgs e)
        {
            if (controller.AllTasks.Count != 0)
            {
                MoveTask(true);
            }
        }

        private void cmdTaskRemove_Click(object sender, EventArgs e)
        {
            if (controller.SelectedTasks.Count != 0)
            {
                MoveTask(false);
            }
        }

        private void cmdBatchDelete_Click(object sender, EventArgs e)
        {

        }

        private void cmdBatchEdit_Click(object sender, EventArgs e)
        {

        }

        private void pnlBatchName_Paint(object sender, PaintEventArgs e)
        {

        }
        private void panelControl_Bottom_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Returns SaveBatch's result, which is false when the group check or the duplicate-name
        /// check fails.
        /// </summary>
        public override bool SaveChanges()
        {
            if (SaveBatch(false))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps the base dirty flag in step with the Save and Cancel buttons: both are enabled
        /// exactly when there are unsaved changes.
        /// </summary>
        private void SetFormDirtyState(bool state)
        {
            base._isDirty = state;
            cmdSave.Enabled = state;
            cmdCancel.Enabled = state;
        }
        #endregion

        #region AddEditGroupsControl Events

        /// <summary>
        /// Raised when the user declines to save. The batch that was current before editing began
        /// is restored, then ResetForm reloads its tasks and group from the controller, discarding
        /// any task moves made on screen.
        /// </summary>
        void ctlBatchName_OnNoSave(object sender, EventArguments.AddEditEventArgs e)
        {
            if (_previousBatch != null)
            {
                this.currentBatch = _previousBatch;
            }

            SetFormDirtyState(false);
            ResetForm();
        }

        /// <summary>
        /// Handles a newly added batch. The group lookup is emptied, and the batch is saved with
        /// isAdded true so SaveBatch skips the group and duplicate-name checks. Then the task lists
        /// are rebuilt and the picker's items are re-sorted by name with the new batch selected.
        /// </summary>
        void ctlBatchName_OnAdd(object sender, EventArguments.AddEditEventArgs e)
        {
            controller.SelectedTasks.Clear();

            if (sender is Controls.Utility.AddEditControl)
            {
                if (e.Item != null)
                {
                    controller.CompanyGroups.Clear();
                    cboCompGroup.Refresh();
                    cboCompGroup.EditValue = null;

                    currentBatch = (Batch)e.Item;
                    SaveBatch(true);

                    selectedGroupID = currentBatch.ID;
                    controller.SelectedTasks.Clear();
                    controller.AllTasks.Clear();

                    controller.PopulateAllTasks();
                    List<Data.Interfaces.IAddEditItem> ia = ctlBatchName.Items;

                    ia = ia.OrderBy(b => b.Name).ToList();
                    ctlBatchName.RefreshItems(ia, currentBatch);

                    PopulateFormObjects();
                    // The picker stays disabled until a group is chosen;
                    // cboCompGroup_EditValueChanged turns it back on.
                    ctlBatchName.Enabled = false;
                    SetFormDirtyState(false);
                }

                Controls.Utility.AddEditControl ib = (Controls.Utility.AddEditControl)sender;
                DisableControls(false, this, ib);

                this.SetBatchProcessingNavigationState();
                // Forced off here as well, so the buttons are disabled even when e.Item was null
                // and SetFormDirtyState was skipped.
                cmdCancel.Enabled = false;
                cmdSave.Enabled = false;
            }
        }

        /// <summary>
        /// Clears the dirty flag and re-enables every control that the edit disabled.
        /// </summary>
        void ctlBatchName_OnCancel(object sender, EventArguments.AddEditEventArgs e)
        {
            SetFormDirtyState(false);

            if (sender is Controls.Utility.AddEditControl)
            {
                Controls.Utility.AddEditControl utilControl = (Controls.Utility.AddEditControl)sender;
                DisableControls(false, this, utilControl);

                this.SetBatchProcessingNavigationState();
            }
        }

        /// <summary>
        /// Passes this form's dirty flag back to the picker through the event arguments.
        /// </summary>
        void ctlBatchName_OnCheckParentDirty(object sender, EventArguments.AddEditEventArgs e)
        {
            e.IsDirty = _isDirty;
        }

        /// <summary>
        /// Saves the copied batch with the tasks currently in the selected list, so the copy starts
        /// with the same tasks. The form's current batch does not change.
        /// </summary>
        void ctlBatchName_OnCopy(object sender, EventArguments.AddEditEventArgs e)
        {
            if (sender is Controls.Utility.AddEditControl)
            {
                if (e.Item != null)
                {
                    Batch batch = (Batch)e.Item;
                    controller.SaveBatch(batch, controller.SelectedTasks);
                }
            }
        }

        /// <summary>
        /// Deletes the batch and reloads the batch list. If batches remain, the picker's current
        /// item is shown by reusing OnSelectedItemChanged. If none remain, the form is blanked and
        /// the picker switches to add-only mode.
        /// </summary>
        void ctlBatchName_OnDelete(object sender, EventArguments.AddEditEventArgs e)
        {
            if (sender is Controls.Utility.AddEditControl)
            {
                if (e.Item != null)
                {
                    currentBatch = (Batch)e.Item;
                    controller.DeleteBatch(currentBatch.ID);
                }

                controller.PopulateBatches();

                if (controller.Batches.Count > 0)
                {
                    DisableControls(false, this, ((Controls.Utility.AddEditControl)sender));
                    ctlBatchName.Items = controller.Batches.ToList<Data.Interfaces.IAddEditItem>().OrderBy(b => b.Name).ToList();

                    e.Item = (Batch)ctlBatchName.CurrentItem;

                    ctlBatchName_OnSelectedItemChanged(sender, e);
                }
                else
                {
                    // Setting -1 sends PopulateFormObjects down its branch that clears the group
                    // lookup, since 0 < -1 is false. At this point currentBatch still refers to
                    // the deleted batch.
                    currentBatch.CompanyGroupID = -1;
                    PopulateFormObjects();
                    cboCompGroup.EditValue = null;
                    cboCompGroup.SelectedText = "";
                    cboCompGroup.Text = "";
                    DisableControls(true, this, ((Controls.Utility.AddEditControl)sender));
                    ctlBatchName.SetAddOnlyMode(true);
                }

                SetFormDirtyState(false);
            }
        }

        /// <summary>
        /// Editing the name is allowed when a group is selected or when the item's ID is -1.
        /// Otherwise a warning is shown and the picker goes back to its default mode through the
        /// cancel path.
        /// </summary>
        void ctlBatchName_OnEditing(object sender, EventArguments.AddEditEventArgs e)
        {
            if ((cboCompGroup.EditValue != null && !string.IsNullOrEmpty(cboCompGroup.EditValue.ToString()))
                || e.Item.ID == -1)
            {
                if (currentBatch != null)
                {
                    // Remembered so that ctlBatchName_OnNoSave can put it back if the edit is
                    // abandoned.
                    _previousBatch = currentBatch;
                }
                if (sender is Controls.Utility.AddEditControl)
                {
                    _isDirty = true;
                    Controls.Utility.AddEditControl addEditControl = (Controls.Utility.AddEditControl)sender;
                    // With disable set to true, every control except the picker, and any control
                    // named pnlBatchName, is turned off while the name is being edited.
                    DisableControls(true, this, addEditControl);
                    currentBatch = (Batch)e.Item;
                    ctlBatchName.Focus();
                }
            }
            else
            {
                MessageBox.Show("A group must be assigned to this batch before you can edit the batch name",
                    "No Group Assigned",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                ctlBatchName.EditMode = false;
                ctlBatchName.SetDefaultMode(true);
                ctlBatchName_OnCancel(sender, e);
                this.SetBatchProcessingNavigationState();
            }

        }

        /// <summary>
        /// Runs the form-level save only when the picker reports that its own save succeeded; a
        /// failed SaveBatch is reported back by setting e.SaveSuccessful to false. After a
        /// successful save, the group list is reloaded and the batch's configured group is
        /// reselected by matching its display name.
        /// </summary>
        void ctlBatchName_OnSave(object sender, EventArguments.AddEditEventArgs e)
        {
            if (sender is Controls.Utility.AddEditControl)
            {
                if (e.Item != null && e.SaveSuccessful == true)
                {
                    if (SaveBatch(false))
                    {
                        PopulateCompanyGroup();
                        if (0 < currentBatch.CompanyGroupID)
                        {
                            cboCompGroup.EditValue =
                            cboCompGroup.Properties.GetKeyValueByDisplayText(
                                controller.GetConfiguredCompanyGroup(currentBatch.CompanyGroupID).Name.ToString());
                        }
                    }
                    else
                    {
                        e.SaveSuccessful = false;
                    }
                }

                // Controls are re-enabled whether or not the save succeeded.
                Controls.Utility.AddEditControl addEditControl = (Controls.Utility.AddEditControl)sender;
                DisableControls(false, this, addEditControl);
                SetBatchProcessingNavigationState();
            }
        }

        /// <summary>
        /// Both controller lists are cleared before anything is reloaded, so a null e.Item leaves
        /// them empty without calling PopulateFormObjects. The reload order PopulateAllTasks,
        /// PopulateTasksLists, MatchTaskLists matches the one ResetForm uses.
        /// </summary>
        void ctlBatchName_OnSelectedItemChanged(object sender, EventArguments.AddEditEventArgs e)
        {
            controller.AllTasks.Clear();
            controller.SelectedTasks.Clear();

            if (e.Item != null)
            {
                currentBatch = (Batch)e.Item;
                if (currentBatch != null)
                {
                    controller.PopulateAllTasks();
                    controller.PopulateTasksLists(currentBatch.ID);

                    controller.MatchTaskLists();
                    PopulateFormObjects();
                }
            }
        }
        #endregion

        #region CompGroup ComboBox Control

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveBatch(false);
        }

        /// <summary>
        /// Prompts only when the form is dirty. Yes saves, No reloads the saved state through
        /// ResetForm, and Cancel leaves everything as it is.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (_isDirty)
            {
                DialogResult response = MessageBox.Show("You have made changes that have not been saved." + Environment.NewLine + Environment.NewLine + "Do you want to save?",
                    "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                if (response == DialogResult.Yes)
                {
                    SaveBatch(false);

                }
                else if (response == DialogResult.No)
                {
                    ResetForm();
                }
            }
        }

        #endregion

        #region Drag and drop
        /// <summary>
        /// Records where the press happened so that ListBox_MouseMove can start a drag. A press
        /// that misses every item resets _dragStartPoint to Point.Empty, and then no drag starts.
        /// </summary>
        private void ListBox_MouseDown(object sender, MouseEventArgs e)
        {
            Source = sender as DevExpress.XtraEditors.ListBoxControl;
            SourceBox = sender as DevExpress.XtraEditors.ListBoxControl;
            _dragStartPoint = new Point(e.X, e.Y);
            int index = SourceBox.IndexFromPoint(_dragStartPoint);
            if (index == -1)
            {
                _dragStartPoint = Point.Empty;
            }
        }

        /// <summary>
        /// A drag starts only when the left button is held, the press landed on an item, and the
        /// pointer has moved more than 5 pixels on either axis. For a press at (10, 10), a move to
        /// (16, 10) starts a drag and a move to (15, 10) does not. The list box itself is passed as
        /// the drag data.
        /// </summary>
        private void ListBox_MouseMove(object sender, MouseEventArgs e)
        {
            Source = sender as DevExpress.XtraEditors.ListBoxControl;
            SourceBox = sender as DevExpress.XtraEditors.ListBoxControl;
            if (e.Button == MouseButtons.Left && _dragStartPoint != Point.Empty)
            {
                if (Math.Abs(e.X - _dragStartPoint.X) > 5 || Math.Abs(e.Y - _dragStartPoint.Y) > 5)
                {
                    SourceBox.DoDragDrop(sender, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Every drag over either box is accepted as a move; the drop handlers decide whether
        /// anything actually happens.
        /// </summary>
        private void ListBox_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// A drop on the available list sends lstTasks' currently selected task back to the
        /// available list. The task comes from that selection, not from the item under the drop
        /// point.
        /// </summary>
        private void lstAvailableTasks_DragDrop(object sender, DragEventArgs e)
        {
            DevExpress.XtraEditors.ListBoxControl box =
                  sender as DevExpress.XtraEditors.ListBoxControl;
            Point p = new Point(e.X, e.Y);
            p = box.PointToClient(p);
            int index = box.IndexFromPoint(p);

            Data.Models.Task selectedTask = lstTasks.SelectedItem as Data.Models.Task;

            if (Source !=
             this.lstAvailableTasks)
            {
                this.MoveTaskDragDrop(false, selectedTask);
            }
        }

        /// <summary>
        /// Double-clicking here moves the selected available task into the selected list;
        /// MoveTaskDragDrop does nothing with a null selection.
        /// </summary>
        private void lstAvailableTasks_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraEditors.ListBoxControl box =
                  sender as DevExpress.XtraEditors.ListBoxControl;
            Point p = new Point(e.X, e.Y);
            p = box.PointToClient(p);
            int index = box.IndexFromPoint(p);


            Data.Models.Task selectedTask = lstAvailableTasks.SelectedItem as Data.Models.Task;

            this.MoveTaskDragDrop(true, selectedTask);
        }

        /// <summary>
        /// Works like lstAvailableTasks_DragDrop in reverse: a drop on the selected list moves
        /// lstAvailableTasks' current selection, unless the drag began in lstTasks.
        /// </summary>
        private void lstTasks_DragDrop(object sender, DragEventArgs e)
        {
            DevExpress.XtraEditors.ListBoxControl box =
                  sender as DevExpress.XtraEditors.ListBoxControl;
            Point p = new Point(e.X, e.Y);
            p = box.PointToClient(p);
            int index = box.IndexFromPoint(p);

            Data.Models.Task selectedTask = lstAvailableTasks.SelectedItem as Data.Models.Task;

            if (Source !=
             this.lstTasks)
            {
                this.MoveTaskDragDrop(true, selectedTask);
            }
        }

        /// <summary>
        /// Double-clicking a selected task sends it back to the available list.
        /// </summary>
        private void lstTasks_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraEditors.ListBoxControl box =
                  sender as DevExpress.XtraEditors.ListBoxControl;
            Point p = new Point(e.X, e.Y);
            p = box.PointToClient(p);
            int index = box.IndexFromPoint(p);

            Data.Models.Task selectedTask = lstTasks.SelectedItem as Data.Models.Task;

            this.MoveTaskDragDrop(false, selectedTask);
        }
        #endregion

        #region Company Group Edits
        /// <summary>
        /// Marks the form dirty only when the chosen group differs from the batch's stored group.
        /// With CompanyGroupID 3, picking group 3 leaves Save disabled and picking group 5 enables
        /// it. The count label is cleared when the lookup is emptied, and the name picker is
        /// re-enabled in both cases.
        /// </summary>
        private void cboCompGroup_EditValueChanged(object sender, EventArgs e)
        {
            CompanyGroup group = (CompanyGroup)cboCompGroup.EditValue;
            if (group != null)
            {
                if (group.ID != currentBatch.CompanyGroupID)
                    SetFormDirtyState(true);

                lblCompaniesInGroup.Text = controller.GetNumberOfCompanies(group.ID).ToString() + " Companies in Group";
            }
            else
            {
                lblCompaniesInGroup.Text = "";
            }

            ctlBatchName.Enabled = true;
        }
        #endregion
        #region Data Operations
        /// <summary>
        /// Sets up the picker first because it assigns currentBatch, which the group lookup and
        /// PopulateTasksLists read. The group and the batch's own tasks are loaded only when at
        /// least one batch exists, while the full task list and the matching step always run. The
        /// form ends in a clean, not-loading state.
        /// </summary>
        public override void LoadControl()
        {
            hlpHelp.SetHelpKeyword(this, "Configure_Batch_Processing.htm");

            SetupAddEditGroupsControl();
            if (controller.Batches != null && controller.Batches.Count > 0)
            {
                this.PopulateCompanyGroup();

                if (0 < currentBatch.CompanyGroupID)
                {
                    cboCompGroup.EditValue =
                    cboCompGroup.Properties.GetKeyValueByDisplayText(controller.GetConfiguredCompanyGroup(currentBatch.CompanyGroupID).Name.ToString());
                }

                controller.PopulateTasksLists(currentBatch.ID);
            }

            controller.PopulateAllTasks();
            controller.MatchTaskLists();

            this.PopulateListBoxes();
            SetButtonStyle();
            SetFormDirtyState(false);
            base._isLoading = false;
            base.Focus();
        }

        /// <summary>
        /// Binds directly to the controller's list, so moves made on that list appear after each
        /// rebind.
        /// </summary>
        void PopulateAvailableTasksDisplay()
        {
            lstAvailableTasks.DataSource = controller.AllTasks;
            lstAvailableTasks.DisplayMember = "Name";
            lstAvailableTasks.Refresh();
        }

        /// <summary>
        /// Also updates the header label with the number of selected tasks, for example "4 Tasks
        /// Selected".
        /// </summary>
        void PopulateSelectedTasksDisplay()
        {
            lstTasks.DataSource = controller.SelectedTasks;
            lstTasks.DisplayMember = "Name";
            lstTasks.Refresh();

            label3.Text = controller.SelectedTasks.Count.ToString() + " Tasks Selected";
        }

        /// <summary>
        /// Reloads the groups from the controller and warns when there are none, but still binds
        /// the empty list, so the lookup shows nothing.
        /// </summary>
        void PopulateCompanyGroup()
        {
            controller.PopulateCompanyGroups();

            if (controller.CompanyGroups.Count == 0)
            {
                MessageBox.Show("You do not have any Groups configured. Please configure a Group to apply the Batch to.", "No Groups Configured",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            cboCompGroup.Properties.ShowHeader = false;
            cboCompGroup.Properties.ShowFooter = false;
            cboCompGroup.Properties.DataSource =
                controller.CompanyGroups;

            cboCompGroup.Properties.DisplayMember = "Name";
        }

        /// <summary>
        /// Moves the task selected in one list box between controller.AllTasks and
        /// controller.SelectedTasks. The controller then reorders both lists and the boxes are
        /// rebound.
        /// </summary>
        void MoveTask(bool addTaskToSelected)
        {
            SetFormDirtyState(true);

            if (addTaskToSelected)
            {
                if (lstAvailableTasks.SelectedItem != null)
                {
                    Data.Models.Task taskToMove = (Data.Models.Task)lstAvailableTasks.SelectedItem;

                    if (taskToMove != null)
                    {
                        controller.AllTasks.Remove(taskToMove);
                        controller.SelectedTasks.Add(taskToMove);
                    }
                }
            }
            else
            {
                if (lstTasks.SelectedItem != null)
                {
                    Data.Models.Task taskToMove = (Data.Models.Task)lstTasks.SelectedItem;

                    if (taskToMove != null)
                    {
                        controller.SelectedTasks.Remove(taskToMove);
                        controller.AllTasks.Add(taskToMove);
                    }

                }
            }
            controller.OrderTaskLists();

            PopulateListBoxes();
        }

        /// <summary>
        /// Performs the same move as MoveTask, but the task comes from the caller (a drop or a
        /// double-click) rather than from a list box selection.
        /// </summary>
        void MoveTaskDragDrop(bool addTaskToSelected, Data.Models.Task taskToMove)
        {
            SetFormDirtyState(true);

            if (addTaskToSelected)
            {

                if (taskToMove != null)
                {
                    controller.AllTasks.Remove(taskToMove);
                    controller.SelectedTasks.Add(taskToMove);
                }

            }
            else
            {


                if (taskToMove != null)
                {
                    controller.SelectedTasks.Remove(taskToMove);
                    controller.AllTasks.Add(taskToMove);
                }

            }
            controller.OrderTaskLists();

            PopulateListBoxes();
        }

        /// <summary>
        /// Validation is skipped when isAdded is true, the path OnAdd uses for a newly created
        /// batch. Otherwise a group must be chosen, and the batch name may appear at most once
        /// among the picker's items.
        /// </summary>
        bool SaveBatch(bool isAdded)
        {

            if (!isAdded)
            {

                if (cboCompGroup.EditValue == null || string.IsNullOrEmpty(cboCompGroup.EditValue.ToString()))
                {
                    MessageBox.Show("You must select a Company Group Name.", "Company Group Name Missing", MessageBoxButtons.OK,
                         MessageBoxIcon.Error);
                    return false;
                }

                // The current item is itself in Items, so a count of 1 is its own entry; a count
                // of 2 or more means another batch has the same name.
                if (1 < ctlBatchName.Items.Count(i => i.Name == ctlBatchName.CurrentItem.Name))
                {
                    MessageBox.Show("Cannot have duplicate Batch Name", "Duplicate Batch Name", MessageBoxButtons.OK,
                         MessageBoxIcon.Error);
                    return false;
                }
            }

            controller.CheckForAlreadyExistingBatchTasks(currentBatch.ID);
            CompanyGroup group = (CompanyGroup)cboCompGroup.EditValue;
            // With no group selected, which can happen only when isAdded is true, the batch keeps
            // its existing CompanyGroupID.
            if (group != null)
            {
                currentBatch.CompanyGroupID = group.ID;
            }
            controller.SaveBatch(currentBatch, controller.SelectedTasks);
            // The audit compares controller.SelectedTasks with controller.OrigSelectedTasks, so it
            // runs straight after the save and before anything reloads those lists.
            this.WriteToAudit();
            this.SetFormDirtyState(false);
            return true;
        }

        /// <summary>
        /// Compares the two task lists by ID. With original tasks {1, 2} and selected tasks {2, 3},
        /// task 3 is logged as Added, task 1 as Removed, and task 2 not at all. Each logged task
        /// gets its own audit record holding the task name and the batch name, and all records are
        /// saved over one connection that is disposed in the finally block.
        /// </summary>
        private void WriteToAudit()
        {
            Audit.Audit audit;

            List<DaltaRen.Data.Models.Task> tasksAdded = new List<Data.Models.Task>();
            List<DaltaRen.Data.Models.Task> tasksRemoved = new List<Data.Models.Task>();


            foreach (Data.Models.Task origTask in controller.OrigSelectedTasks)
            {
                if (controller.SelectedTasks.Find(tsk => origTask.ID == tsk.ID) == null)
                {
                    tasksRemoved.Add(origTask);
                }
            }

            foreach (Data.Models.Task orgTask in controller.SelectedTasks)
            {
                if (controller.OrigSelectedTasks.Find(tsk => orgTask.ID == tsk.ID) == null)
                {
                    tasksAdded.Add(orgTask);
                }
            }

            OleDbConnection conn = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.DashboardLog);
            try
            {
                if (tasksAdded != null && tasksAdded.Count > 0)
                {
                    foreach (Data.Models.Task task in tasksAdded)
                    {
                        audit = new Audit.Audit();
                        audit.AuditTypeID = Audit.AuditType.BatchesTasks;
                        audit.AuditActionID = Audit.AuditAction.Added;
                        audit.Metadata = currentBatch.Name;

                        audit.Data.Add(new Audit.AuditData { AuditID = -1, AuditField = "taskname", AuditFrom = task.Name });
                        audit.Data.Add(new Audit.AuditData { AuditID = -1, AuditField = "batchtemplatename", AuditFrom = currentBatch.Name });
                        audit.Save(conn);
                    }
                }

                if (tasksRemoved != null && tasksRemoved.Count > 0)
                {
                    foreach (Data.Models.Task task in tasksRemoved)
                    {
                        audit = new Audit.Audit();
                        audit.AuditTypeID = Audit.AuditType.BatchesTasks;
                        audit.AuditActionID = Audit.AuditAction.Removed;
                        audit.Metadata = currentBatch.Name;

                        audit.Data.Add(new Audit.AuditData { AuditID = -1, AuditField = "taskname", AuditFrom = task.Name });
                        audit.Data.Add(new Audit.AuditData { AuditID = -1, AuditField = "batchtemplatename", AuditFrom = currentBatch.Name });
                        audit.Save(conn);
                    }
                }
            }
            finally
            {
                if (conn != null)
                    conn.Dispose();
            }

        }

        /// <summary>
        /// Walks the control tree recursively, setting Enabled to !disable. Any AddEditControl is
        /// skipped along with all its children, which keeps the name picker usable. A control named
        /// pnlBatchName is always enabled, but its children still follow disable.
        /// </summary>
        void DisableControls(bool disable, Control controlParam, Control controlToIgnore)
        {
            foreach (Control ct in controlParam.Controls)
            {
                if (!(ct is Controls.Utility.AddEditControl))
                {
                    if (ct.Name != "pnlBatchName")
                    {
                        ct.Enabled = !disable;
                    }
                    else
                    {
                        ct.Enabled = true;
                    }
                    DisableControls(disable, ct, controlToIgnore);
                }
            }
        }

        /// <summary>
        /// Discards on-screen task moves by reloading both lists for currentBatch from the
        /// controller and rebinding the form.
        /// </summary>
        void ResetForm()
        {
            controller.SelectedTasks.Clear();
            controller.AllTasks.Clear();
            controller.PopulateAllTasks();
            controller.PopulateTasksLists(this.currentBatch.ID);
            controller.MatchTaskLists();

            PopulateFormObjects();

            SetFormDirtyState(false);
        }

        /// <summary>
        /// Selects the batch's group in the lookup by finding the key for that group's display
        /// name; a CompanyGroupID of 0 or less clears the lookup instead.
        /// </summary>
        void PopulateFormObjects()
        {
            PopulateListBoxes();

            PopulateCompanyGroup();
            if (0 < currentBatch.CompanyGroupID)
            {
                cboCompGroup.EditValue =
                cboCompGroup.Properties.GetKeyValueByDisplayText(controller.GetConfiguredCompanyGroup(currentBatch.CompanyGroupID).Name.ToString());
            }
            else
            {
                cboCompGroup.EditValue = null;
            }
        }

        /// <summary>
        /// Rebinds both boxes first, because the arrow buttons' state depends on the new item
        /// counts.
        /// </summary>
        void PopulateListBoxes()
        {
            this.PopulateAvailableTasksDisplay();
            this.PopulateSelectedTasksDisplay();
            this.SetBatchProcessingNavigationState();
        }
        #endregion

        /// <summary>
        /// Add is enabled only while the available list has items, and Remove only while the
        /// selected list has items.
        /// </summary>
        void SetBatchProcessingNavigationState()
        {
            cmdTaskAdd.Enabled = lstAvailableTasks.ItemCount > 0;
            cmdTaskRemove.Enabled = lstTasks.ItemCount > 0;
        }

        /// <summary>
        /// Cancels the picker's edit, clears the dirty flag and re-enables all controls.
        /// </summary>
        public override void AbandonChanges()
        {
            ctlBatchName.AbandonEdit();
            this.IsDirty = false;
            DisableControls(false, this, ctlBatchName);
        }

        /// <summary>
        /// Reloads the batches and tasks. The batch's own task list is fetched only when at least
        /// one batch exists, and currentBatch is kept as it is rather than re-read from the new
        /// batch list.
        /// </summary>
        public override void RefreshControl()
        {
            controller.PopulateBatches();
            controller.PopulateAllTasks();
            if (controller.Batches.Count > 0)
            {
                controller.PopulateTasksLists(currentBatch.ID);
            }
            controller.MatchTaskLists();

            PopulateListBoxes();
        }
    }
}
