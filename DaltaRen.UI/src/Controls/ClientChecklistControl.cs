/*
 * Shows one client's checklist tasks for the selected tax year, pay frequency and pay period in a
 * grid, and lets the user tick rows to mark them complete or not required, run the next automated
 * tasks, print the list or go back. On load, the client's task rows are fetched through
 * clientController and folded into theClient's task list and next/previous task fields. The grid
 * is then filled from controller checklist data and mapped into GridTasklistClientRecord rows held
 * in gridViewTasks, which also drives the selection checks and the printed report. standardTasks
 * must be loaded before the grid rows are built, because task types and user-defined checks are
 * looked up in it. Ticking a checkbox updates the button states, and each mark action saves audit
 * records and then reloads the grid, which clears all ticks.
 */
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Xsl;

namespace DaltaRen.UI.Controls
{
    public partial class ClientChecklistControl : BureauUserControl
    {
        #region Custom Events

        /// <summary>
        /// Raised by the Load handler when CompanyNo is not found in the first client fetch, before
        /// fetching a second time; subscribers receive null event args.
        /// </summary>
        public event EventHandler<EventArgs> DisplayAllClientsEvent;

        #endregion

        #region Enumerators

        /// <summary>
        /// Values are compared with Task.RunType. GetTaskType shows Auto as "Automated" and Payroll
        /// as "Payroll", and shows every other value, including UserDefined and Manual, as
        /// "Manual"; IsUserDefinedTask treats 0 as user-defined.
        /// </summary>
        private enum RunType
        {
            UserDefined = 0,
            Auto = 1,
            Payroll = 2,
            Manual = 3
        }

        /// <summary>
        /// Stored as the integer Status of audit records and turned into grid text by GetStatus;
        /// None shows as an empty string, which RunTaskButtonState reads as an outstanding task.
        /// </summary>
        private enum StatusType
        {
            None = 0,
            Complete = 1,
            NotRequired = 2
        }

        #endregion

        #region Control Constants

        /// <summary>
        /// Sentinel for currentTask and CompanyNo meaning nothing chosen; RefreshControl skips
        /// reloading while CompanyNo holds it.
        /// </summary>
        private const int notSelected = -1;
        /// <summary>
        /// Sentinel audit id that makes MarkTaskAsState save nothing.
        /// </summary>
        private const int noTask = -9999;

        private const int grid_Standard_Width = 92;
        private const int grid_TaskName_Width = 400;

        #endregion

        #region Data Members
        /// <summary>
        /// Supplies client task rows, the company list, the pay date and run batches; the checklist
        /// controller below supplies checklists, checklist tasks and audit records.
        /// </summary>
        ClientListController clientController = new ClientListController();

        private ClientChecklistController controller = new ClientChecklistController();

        // standard tasks
        List<DaltaRen.Data.Models.Task> standardTasks = new List<DaltaRen.Data.Models.Task>();

        // non standard tasks (although could be in this list too)
        List<GridTasklistClientRecord> gridViewTasks = new List<GridTasklistClientRecord>();

        /// <summary>
        /// Raw rows from the latest LoadGridDetails call, from which gridViewTasks is rebuilt.
        /// </summary>
        List<CompanyChecklistTask> companyChecklistTasks = new List<CompanyChecklistTask>();
        List<ChecklistTaskAudit> checklistAuditRecords = new List<ChecklistTaskAudit>();

        List<Client> _clientList = new List<Client>();
        /// <summary>
        /// Each element carries one task's id, name, run type, sequence and status alongside a
        /// ClientID, so a single client spans several elements.
        /// </summary>
        List<Client> _clients = new List<Client>();

        List<int> _companyIDs = new List<int>();

        private List<int> _tasksToRun = new List<int>();

        /// <summary>
        /// The element for CompanyNo picked in Load, with AllTasks and the next/previous task
        /// fields rebuilt there; it is null if the client was not found in either fetch, and the
        /// run-tasks handler then does nothing.
        /// </summary>
        Client theClient = new Client();

        /// <summary>
        /// Row handle to refocus after a grid reload; MarkTasksAsState records the focused row here
        /// before reloading.
        /// </summary>
        private int currentTask = notSelected;

        /// <summary>
        /// Set once Back has passed its selection prompt, so ShowCustomDirtyDialog does not ask a
        /// second time.
        /// </summary>
        private bool selectionCheckMade = false;

        /// <summary>
        /// Company id matched against Client.ClientID and Company.ID, and passed to every checklist
        /// and pay date lookup.
        /// </summary>
        private int CompanyNo = notSelected;

        #endregion

        #region Constructor

        /// <summary>
        /// The dirty-dialog flag is set before InitializeComponent, and SetGridDefaults runs after
        /// it, because it needs the view that the designer code creates.
        /// </summary>
        public ClientChecklistControl(Business.Utility.SelectionCriteria criteria, int companyId)
            : base(criteria)
        {
            CompanyNo = companyId;
            _customDirtyDialog = true;
            InitializeComponent();
            SetGridDefaults(gridView_ChecklistClient, false);
        }

        #endregion

        #region GridView Event Handlers

        /// <summary>
        /// Black text with alternating backgrounds chosen by isOdd; any exception while styling a
        /// row is swallowed, so painting carries on for the other rows.
        /// </summary>
        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            try
            {
                e.Appearance.ForeColor = System.Drawing.Color.Black;
                e.Appearance.BackColor = (isOdd == true ? Colours.TORRAZODarkWhite : Colours.TORRAZOLightWhite);
            }
            catch { }
        }

        /// <summary>
        /// item_CheckedChanged updates the buttons only when the focused column is Selected, so
        /// moving focus back to that column after each row change keeps that condition true.
        /// </summary>
        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
            // allows the selection of the row when it is not on the currently selected column
            if (gridView.FocusedColumn != gridView_ChecklistClient.Columns["Selected"])
            {
                gridView.FocusedColumn = gridView_ChecklistClient.Columns["Selected"];
            }
        }

        #endregion

        #region Command Button Event Handlers

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            PrintChecklist();
        }

        private void cmdMarkComplete_Click(object sender, EventArgs e)
        {
            MarkTasksAsState(StatusType.Complete);
        }

        private void cmdMarkNotRequired_Click(object sender, EventArgs e)
        {
            MarkTasksAsState(StatusType.NotRequired);
        }

        /// <summary>
        /// Builds a one-client batch of task ids from NextTaskSequence onward, and stops at the
        /// first one that is not Auto. Example: sequences 1 to 5 with run types Manual, Auto, Auto,
        /// Manual, Auto and NextTaskSequence 2 collect tasks 2 and 3, break at 4, and leave out 5.
        /// This relies on AllTasks being in Sequence order, which Load ensures.
        /// </summary>
        private void cmdRunTasks_Click(object sender, EventArgs e)
        {
            if (theClient == null)
            {
                return;
            }

            var _batch = new Dictionary<int, List<int>>();
            foreach (var client in new List<Client> { theClient })
            {
                List<int> _tasks = new List<int>();
                foreach (var task in client.AllTasks)
                {
                    if (task.Sequence >= client.NextTaskSequence)
                    {
                        if (task.RunType != (int)RunType.Auto)
                        {
                            break;
                        }
                        _tasks.Add(task.ID);
                    }
                }

                // The client is added even when no task qualified, giving it an empty list.
                _batch.Add(client.ClientID, _tasks);
            }

            StartBatchProcessor(_batch);
        }

        /// <summary>
        /// Requires the control to be hosted on a BureauDashboardForm, because the cast throws
        /// otherwise. The batch from clientController is run with this control, the tax year, the
        /// pay frequency character as a string and the pay period.
        /// </summary>
        void StartBatchProcessor(Dictionary<int, List<int>> batch)
        {
            BureauDashboardForm frm = (BureauDashboardForm)ParentForm;
            DashboardController _controller = frm.controller;

            _controller.RunBatchProcessor(this, clientController.CreateRunBatch(batch), TaxYear, SelectionCriteria.Period.PayFrequencyChar.ToString(), PayPeriod);
        }

        /// <summary>
        /// Navigates to the client list only if the user confirms any unactioned ticks;
        /// selectionCheckMade is set first, so a dirty-dialog call during navigation returns No
        /// without prompting again.
        /// </summary>
        private void cmdBack_Click(object sender, EventArgs e)
        {
            if (SelectionCheck())
            {
                selectionCheckMade = true;
                SetActiveControl(BureauControlId.ClientList, notSelected, false);
            }
        }

        /// <summary>
        /// Defaults to Yes and prompts only when at least one row in gridViewTasks is ticked; the
        /// ticks are there because the grid is bound directly to that list.
        /// </summary>
        private bool SelectionCheck()
        {
            DialogResult result = DialogResult.Yes;

            List<string> selectedTaskTypes = new List<string>(gridViewTasks.Where(l => l.Selected).Select(l => l.TaskType));
            if (selectedTaskTypes != null && selectedTaskTypes.Count != 0)
            {
                result = MessageBox.Show("You have made selections and not performed any action.\n\nDo you want to continue?", @"Leave Checklist", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }

            return result == DialogResult.Yes;
        }

        #endregion

        #region Control Event Handlers

        /// <summary>
        /// Ensures the grid detail is amended to reflect any change in the Task selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void item_CheckedChanged(object sender, EventArgs e)
        {
            // Pushes the checkbox value into the bound record first; without this, the cell reads
            // below would still see the value from before the click.
            gridView_ChecklistClient.PostEditor();

            if (gridView_ChecklistClient.FocusedColumn.FieldName == "Selected")
            {
                // Complete is enabled only when every ticked row is Manual, and Not Required when
                // any row is ticked; the latter also sets the dirty flag.
                SetMarkAsCompleteButtonState(IsGridRowSelected(true));
                SetMarkAsNotRequiredButtonState(IsGridRowSelected(false));
            }
        }

        #endregion

        #region Control Load

        private void ClientChecklistControl_Load(object sender, EventArgs e)
        {
            SetHelpKeyword("Client_Checklist.htm");

            _clients = clientController.getData(SelectionCriteria, OperatorId);
            // If the client is absent from the first fetch, the event is raised and the same fetch
            // repeated with the same arguments; if it is still absent, theClient stays null and
            // only the grid is set up.
            theClient = _clients.Where(c => c.ClientID == CompanyNo).FirstOrDefault();
            if (theClient == null)
            {
                if (DisplayAllClientsEvent != null)
                {
                    DisplayAllClientsEvent(this, null);
                }

                _clients = clientController.getData(SelectionCriteria, OperatorId);
                theClient = _clients.Where(c => c.ClientID == CompanyNo).FirstOrDefault();
            }

            if (theClient != null)
            {
                // AllTasks is rebuilt from every element for this client in Sequence order, the
                // order the run-tasks handler depends on.
                theClient.AllTasks = new List<Data.Models.Task> { };
                foreach (var dbtask in _clients.Where(c => c.ClientID == CompanyNo).OrderBy(c => c.Sequence))
                {
                    theClient.AllTasks.Add(new Data.Models.Task { ID = dbtask.TaskID, RunType = dbtask.RunType, Name = dbtask.TaskName, Sequence = dbtask.Sequence });
                }
                // Next is the first element with Status 0 and previous the last with a non-zero
                // Status, both in fetch order. With no Status 0 element, NextTaskID defaults to 0,
                // and NextTaskSequence becomes the Sequence of an element with TaskID 0, or 0 if
                // there is none.
                theClient.NextTask = _clients.Where(c => c.ClientID == CompanyNo && c.Status == 0).Select(c => c.TaskName).FirstOrDefault();
                theClient.NextTaskID = _clients.Where(c => c.ClientID == CompanyNo && c.Status == 0).Select(c => c.TaskID).FirstOrDefault();
                theClient.NextTaskType = _clients.Where(c => c.ClientID == CompanyNo && c.Status == 0).Select(c => c.RunType.ToString()).FirstOrDefault();
                theClient.PreviousTask = _clients.Where(c => c.ClientID == CompanyNo && c.Status != 0).Select(c => c.TaskName).LastOrDefault();
                theClient.NextTaskSequence = _clients.Where(c => c.ClientID == CompanyNo && c.TaskID == theClient.NextTaskID).Select(c => c.Sequence).FirstOrDefault();

                // Both empty gives blank names and type "-1"; only next empty gives "Completed"
                // with type "-1"; only previous empty gives "Not Started". Example: three tasks
                // all at Status 0 give the first task's name as next and "Not Started" as
                // previous.
                if ((theClient.NextTask == "" || theClient.NextTask == null) && (theClient.PreviousTask == "" || theClient.PreviousTask == null))
                {
                    theClient.NextTask = "";
                    theClient.PreviousTask = "";
                    theClient.NextTaskType = "-1";
                }
                else
                {
                    if (theClient.NextTask == "" || theClient.NextTask == null)
                    {
                        theClient.NextTask = "Completed";
                        theClient.NextTaskType = "-1";
                    }
                    if (theClient.PreviousTask == "" || theClient.PreviousTask == null)
                    {
                        theClient.PreviousTask = "Not Started";
                    }
                }
            }

            // Runs whether or not theClient was found, since the grid reads checklist tasks by
            // CompanyNo alone.
            SetupChecklistClientGrid();

            _isLoading = false;
            this.Focus();
        }

        /// <summary>
        /// Overrides designer settings by hiding the indicator, removing the new-item row and
        /// blocking sorting. The label shows the company name only when a checklist exists for this
        /// company and pay frequency, and "unknown company" otherwise. standardTasks is loaded
        /// before LoadGridDetails because the row task types are looked up in it.
        /// </summary>
        private void SetupChecklistClientGrid()
        {
            string companyName = "unknown company";
            gridView_ChecklistClient.OptionsView.ShowIndicator = false;
            gridView_ChecklistClient.OptionsView.ShowGroupPanel = false;
            gridView_ChecklistClient.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            gridView_ChecklistClient.OptionsCustomization.AllowSort = false;

            gridView_ChecklistClient.FocusRectStyle = DrawFocusRectStyle.None;
            gridView_ChecklistClient.OptionsSelection.EnableAppearanceFocusedCell = false;
            CompanyChecklist cl = controller.CompanyChecklist(CompanyNo, SelectionCriteria.Period.PayFrequencyChar);
            if (cl != null)
            {
                int checkListId = cl.ChecklistID;
                companyName = GetCompanyName(CompanyNo);
            }

            lblChecklistCompany.Visible = true;
            lblChecklistCompany.Text = companyName;

            standardTasks = controller.PopulateStandardTasks();

            LoadGridDetails();
        }

        /// <summary>
        /// Refetches checklist tasks for the company, tax year, frequency and period, and builds a
        /// fresh row list with Selected false, so each reload clears every tick. DateTime.MinValue
        /// dates show as empty strings; otherwise the due date shows as weekday and day/month/year,
        /// and the status update as date plus 24-hour time.
        /// </summary>
        private void LoadGridDetails()
        {
            // now need to reload the gridviewtasks list with the new records
            companyChecklistTasks = controller.GetClientChecklistTasks(CompanyNo, TaxYear.ToString(), SelectionCriteria.Period.PayFrequencyChar.ToString(), PayPeriod);
            gridViewTasks = new List<GridTasklistClientRecord>();
            string dueDate;
            string statusUpdated;
            foreach (CompanyChecklistTask checklistTask in companyChecklistTasks)
            {
                dueDate = checklistTask.DueDate == DateTime.MinValue ? "" : checklistTask.DueDate.ToString("ddd dd/MM/yyyy");
                statusUpdated = checklistTask.LastUpdate == DateTime.MinValue ? "" : checklistTask.LastUpdate.ToString("dd/MM/yyyy HH:mm");

                gridViewTasks.Add(new GridTasklistClientRecord(false, checklistTask.ChecklistTaskID, checklistTask.TaskID, checklistTask.TaskName, GetTaskType(checklistTask.TaskID), dueDate, GetStatus(checklistTask.Status), statusUpdated, checklistTask.FullName, checklistTask.PeriodID));
            }

            // Rebinding inside BeginDataUpdate/EndDataUpdate makes the view refresh once. A new
            // checkbox editor is attached to the Selected column on each load, so
            // item_CheckedChanged is wired to the editor the column actually uses.
            gridView_ChecklistClient.BeginDataUpdate();

            GridChecklistClient.DataSource = gridViewTasks;
            GridChecklistClient.ForceInitialize();

            // now add in the check box for the task selection
            RepositoryItemCheckEdit item = new RepositoryItemCheckEdit();
            GridChecklistClient.RepositoryItems.Add(item);
            gridView_ChecklistClient.Columns["Selected"].ColumnEdit = item;
            item.CheckedChanged += new EventHandler(item_CheckedChanged);
            gridView_ChecklistClient.EndDataUpdate();

            // now need to set the current row if there are tasks
            if (currentTask != notSelected)
            {
                gridView_ChecklistClient.FocusedRowHandle = currentTask;
            }

            GridChecklistClient.Refresh();
            // Both mark buttons start disabled because the reload cleared all ticks; the control
            // is then marked clean.
            cmdMarkComplete.Enabled = false;
            cmdMarkNotRequired.Enabled = false;
            cmdRunTasks.Enabled = RunTaskButtonState();
            SetFormDirtyState(false);
        }

        /// <summary>
        /// Scans rows in order, and the first row with an empty Status decides: true if it is
        /// Automated, false otherwise; no such row gives false. Example: rows Complete, then an
        /// empty Manual row, then an empty Automated row give false.
        /// </summary>
        private bool RunTaskButtonState()
        {
            // rowcount will be zero if there are no tasks
            for (int i = 0; i < gridView_ChecklistClient.DataRowCount; i++)
            {
                if (gridView_ChecklistClient.GetRowCellValue(i, "Status").ToString() == "")
                {
                    if (gridView_ChecklistClient.GetRowCellValue(i, "TaskType").ToString() == "Automated")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return false;
        }

        private int SelectedChecklistID()
        {
            // now find out the id of the selected task to run
            int checklistId = notSelected;
            for (int i = 0; i < gridView_ChecklistClient.DataRowCount; i++)
            {
                if (gridView_ChecklistClient.GetRowCellValue(i, "Selected").ToString() == "True")
                {
                    checklistId = (int)gridView_ChecklistClient.GetRowCellValue(gridView_ChecklistClient.FocusedRowHandle, "ChecklistTaskID");
                    currentTask = gridView_ChecklistClient.FocusedRowHandle;
                }
            }

            return checklistId;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called for the grid label and for the printed report; each call repopulates CompanyList
        /// before searching it by ID, and returns an empty string when the list is null.
        /// </summary>
        private string GetCompanyName(int companyID)
        {
            clientController.PopulateCompanyList();
            List<Company> companies = clientController.CompanyList;
            if (companies != null)
            {
                Company companyFound = companies.FirstOrDefault(x => x.ID == companyID);
                return companyFound.FullName;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Values outside 0 to 2 fall through the switch and show as "", the same text as None.
        /// </summary>
        private string GetStatus(int statusID)
        {
            string statusName = "";
            StatusType status = (StatusType)statusID;
            switch (status)
            {
                case StatusType.None:
                    statusName = "";
                    break;
                case StatusType.Complete:
                    statusName = "Complete";
                    break;
                case StatusType.NotRequired:
                    statusName = "Not Required";
                    break;
            }

            return statusName;
        }

        /// <summary>
        /// Tasks missing from standardTasks get "", not "Manual", so ManualOnly selection rejects
        /// them and RunTaskButtonState returns false when one is the first outstanding row.
        /// </summary>
        private string GetTaskType(int taskID)
        {
            DaltaRen.Data.Models.Task aTask = standardTasks.FirstOrDefault(x => x.ID == taskID);
            string taskName = "";
            if (aTask != null)
            {
                RunType rt = (RunType)aTask.RunType;
                switch (rt)
                {
                    case RunType.Auto:
                        taskName = "Automated";
                        break;
                    case RunType.Payroll:
                        taskName = "Payroll";
                        break;
                    default:
                        taskName = "Manual";
                        break;
                }
            }

            return taskName;
        }

        /// <summary>
        /// Without ManualOnly, returns whether any row is ticked. With it, returns false as soon as
        /// a ticked row is not Manual, and otherwise true if at least one row is ticked. Example:
        /// ticked Manual plus ticked Automated gives false, and no ticks gives false.
        /// </summary>
        private bool IsGridRowSelected(bool ManualOnly = false)
        {
            bool selected = false;

            // rowcount will be zero if there are no tasks
            for (int i = 0; i < gridView_ChecklistClient.DataRowCount; i++)
            {
                if (gridView_ChecklistClient.GetRowCellValue(i, "Selected").ToString() == "True")
                {
                    selected = true;

                    if (ManualOnly && gridView_ChecklistClient.GetRowCellValue(i, "TaskType").ToString() != "Manual")
                    {
                        return false;
                    }
                }
            }

            return selected;
        }

        /// <summary>
        /// Returns true if the task is a user defined task in the standard task list
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        private bool IsUserDefinedTask(int taskID)
        {
            DaltaRen.Data.Models.Task aTask = standardTasks.FirstOrDefault(x => x.ID == taskID);
            if (aTask != null)
            {
                // RunType 0 is RunType.UserDefined; tasks missing from the standard list also
                // return false.
                if (aTask.RunType == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Nothing is saved if the Not Required confirmation is declined, and the ticks remain.
        /// Otherwise each ticked row gets an audit record and the grid reloads once at the end.
        /// </summary>
        private void MarkTasksAsState(StatusType statusType)
        {
            // now find out the id of the selected task to run
            int periodID;
            int taskID;
            int checklistId;
            int auditTaskID = noTask;

            if (AutomatedNotRequiredCheck(statusType))
            {
                currentTask = gridView_ChecklistClient.FocusedRowHandle;
                for (int i = 0; i < gridView_ChecklistClient.DataRowCount; i++)
                {
                    if (gridView_ChecklistClient.GetRowCellValue(i, "Selected").ToString() == "True")
                    {
                        periodID = (int)gridView_ChecklistClient.GetRowCellValue(i, "PeriodID");
                        taskID = (int)gridView_ChecklistClient.GetRowCellValue(i, "TaskID");
                        checklistId = (int)gridView_ChecklistClient.GetRowCellValue(i, "ChecklistTaskID");
                        // User-defined tasks are audited under their ChecklistTaskID and standard
                        // tasks under the negated TaskID, e.g. TaskID 12 becomes -12, so the two
                        // kinds of id stay apart.
                        auditTaskID = IsUserDefinedTask(taskID) ? checklistId : (taskID * -1);
                        MarkTaskAsState(auditTaskID, periodID, statusType);
                    }
                }

                LoadGridDetails();
            }
        }

        /// <summary>
        /// Only Not Required with at least one ticked Automated row prompts; Complete and all other
        /// cases return true without asking.
        /// </summary>
        private bool AutomatedNotRequiredCheck(StatusType statusType)
        {
            DialogResult result = DialogResult.Yes;

            if (statusType == StatusType.NotRequired)
            {
                List<string> taskTypesFound = new List<string>(gridViewTasks.Where(l => l.Selected == true && l.TaskType == "Automated").Select(l => l.TaskType));
                if (taskTypesFound != null)
                {
                    if (taskTypesFound.Count != 0)
                    {
                        result = MessageBox.Show("Selected tasks will be marked as not required.\n\nDo you wish to continue?", @"Mark as Not Required", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }
                }
            }

            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Updates the existing audit record for this id and period, or creates one; the status,
        /// time and operator are overwritten either way before saving through the controller.
        /// </summary>
        private void MarkTaskAsState(int auditTaskID, int periodID, StatusType state)
        {
            if (auditTaskID != noTask)
            {
                CultureInfo provider = new CultureInfo("en-US");

                // see if there previous audit record for user defined task
                ChecklistTaskAudit taskAudit = controller.GetChecklistTaskAuditRecord(auditTaskID, periodID);
                if (taskAudit == null)
                {
                    taskAudit = new ChecklistTaskAudit();
                    taskAudit.PeriodID = periodID;
                    taskAudit.ChecklistTaskID = auditTaskID;
                    taskAudit.OperatorID = MyOperatorId;
                }

                taskAudit.Status = (int)state;
                // Formatting and reparsing the current time drops seconds and milliseconds, e.g.
                // 14:37:52.481 is stored as 14:37:00.
                taskAudit.LastUpdate = DateTime.ParseExact(DateTime.Now.ToString("MM/dd/yyyy HH:mm"), "MM/dd/yyyy HH:mm", provider);
                taskAudit.OperatorID = MyOperatorId;

                controller.SaveAuditRecord(taskAudit);
            }
        }

        private void SetMarkAsCompleteButtonState(bool state)
        {
            cmdMarkComplete.Enabled = state;
        }

        /// <summary>
        /// Also sets the dirty flag, so the control counts as dirty whenever any row is ticked.
        /// </summary>
        private void SetMarkAsNotRequiredButtonState(bool state)
        {
            cmdMarkNotRequired.Enabled = state;
            SetFormDirtyState(state);
        }

        /// <summary>
        /// LoadGridDetails clears this flag after each reload.
        /// </summary>
        private void SetFormDirtyState(bool state)
        {
            _isDirty = state;
        }

        /// <summary>
        /// Writes the grid rows and header details as XML to Reports\XSL under the assembly
        /// directory, transforms it with ChecklistTasks.XSL into HTML, and opens the result with
        /// the shell. File names are prefixed with the user id (UserID 7 gives
        /// 7ChecklistTasks.XML), so each user's reprint overwrites that user's earlier files. Only
        /// saving, transforming and opening are inside the try; failures there show a single
        /// message.
        /// </summary>
        private void PrintChecklist()
        {
            string path = Utils.AssemblyDirectory + @"\Reports\XSL\";
            string currentuser = SelectionCriteria.Who.UserID.ToString();
            string strXslFileIn = path + @"ChecklistTasks.XSL";
            string strXmlFileInOut = path + currentuser + "ChecklistTasks.XML";
            string strHtmlFileOut = path + currentuser + "ChecklistTasks.HTM";
            string strPayDate = clientController.GetClientPayDate(CompanyNo, SelectionCriteria);

            // get the details from the grid
            XDocument xDoc = new XDocument
            (
                new XDeclaration("1.0", "utf-8", "yes"),

                new XElement("Tasks",
                    from task in gridViewTasks
                    select new XElement("TaskID",
                    new XAttribute("ID", task.ChecklistTaskID),
                    new XElement("Task", task.Task),
                    new XElement("TaskType", task.TaskType),
                    new XElement("DueDate", task.DueDate),
                    new XElement("Status", task.Status),
                    new XElement("StatusUpdate", task.StatusUpdated),
                    new XElement("User", task.User)),
                    new XAttribute("ClientName", GetCompanyName(CompanyNo)),
                    new XAttribute("TaxYear", TaxYear),
                    new XAttribute("Frequency", GetFrequencyFromChar(SelectionCriteria.Period.PayFrequencyChar)),
                    new XAttribute("PeriodNo", PayPeriod),
                    new XAttribute("PayDate", strPayDate)));

            try
            {
                xDoc.Save(strXmlFileInOut);

                XslCompiledTransform objxslTrans = new XslCompiledTransform();
                objxslTrans.Load(strXslFileIn);
                objxslTrans.Transform(strXmlFileInOut, strHtmlFileOut);
                System.Diagnostics.Process.Start(strHtmlFileOut);
            }
            catch
            {
                MessageBox.Show("Unable to show report", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Characters not listed give an empty Frequency attribute in the report.
        /// </summary>
        private string GetFrequencyFromChar(char payFrequency)
        {
            switch (payFrequency.ToString())
            {
                case "W":
                    return "Weekly";
                case "2":
                    return "2 Weekly";
                case "4":
                    return "4 Weekly";
                case "M":
                    return "Monthly";
                case "Q":
                    return "Quarterly";
                case "A":
                    return "Annual";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reloads only the grid rows; standardTasks and theClient keep the values from Load.
        /// </summary>
        public override void RefreshControl()
        {
            if (CompanyNo != notSelected)
            {
                LoadGridDetails();
            }
        }

        /// <summary>
        /// Asks the same question as the Back check: Yes is returned as No and No as Cancel. Once
        /// Back has passed its check, No is returned without asking.
        /// </summary>
        public override DialogResult ShowCustomDirtyDialog()
        {
            DialogResult dialogResult = DialogResult.Cancel;
            if (!selectionCheckMade)
            {
                dialogResult = MessageBox.Show("You have made selections and not performed any action.\n\nDo you want to continue?", @"Leave Checklist", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dialogResult == DialogResult.Yes)
                {
                    dialogResult = DialogResult.No;
                }
                else
                {
                    dialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                dialogResult = DialogResult.No;
            }

            return dialogResult;
        }

        /// <summary>
        /// One grid row. Property names must match the designer FieldNames and the GetRowCellValue
        /// keys, since renaming one breaks binding, the cell reads or the XML export. Selected is
        /// the only column the grid lets the user edit, and the other display values arrive as
        /// preformatted strings.
        /// </summary>
        public class GridTasklistClientRecord
        {
            public GridTasklistClientRecord(bool selected, int checklistTaskID, int taskID, string task, string taskType, string dueDate, string status, string statusUpdated, string user, int periodID)
            {
                Selected = selected;
                ChecklistTaskID = checklistTaskID;
                TaskID = taskID;
                Task = task;
                TaskType = taskType;
                DueDate = dueDate;
                Status = status;
                StatusUpdated = statusUpdated;
                User = user;
                PeriodID = periodID;
            }

            public bool Selected { get; set; }
            public int ChecklistTaskID { get; set; }
            public int TaskID { get; set; }
            public string Task { get; set; }
            public string TaskType { get; set; }
            public string DueDate { get; set; }
            public string Status { get; set; }
            public string StatusUpdated { get; set; }
            public string User { get; set; }
            public int PeriodID { get; set; }
        }

        #endregion
    }
}
