/*
 * Shows the operator's clients in a grid, one row per client, and drives the client actions in the
 * bottom button panel. LoadControl and RefreshControl fetch flat client-task rows through
 * ClientListController and fold them into one Client per ClientID, with its ordered task list,
 * previous task and next task. Ticking or selecting rows sets each Client's Selected flag and
 * recounts the selection, and the buttons are enabled from that count. Run Client Tasks builds a
 * map from client ID to task IDs and hands it to the parent dashboard's batch processor. A timer
 * limits how often a double-click can open a client.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Timers;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Forms;
using DaltaRen.UI.Grids;

namespace DaltaRen.UI.Controls
{
    public class ClientListControl : BureauUserControl
    {
        /// <summary>
        /// Position of colClientNo in the view's Columns collection, since it is the second column
        /// added to the view; DoRowDoubleClick reads the ClientID through this index.
        /// </summary>
        private const int Company_ID_Column = 1;
        private const int Company_Name_Column = 2;
        /// <summary>
        /// Number of Client rows whose Selected flag is set, recounted by UpdateSelectedItemCount;
        /// the buttons are enabled from this count.
        /// </summary>
        private int SelectedItemCount;
        /// <summary>
        /// ClientID of the single selected client, or 0 when more than one is selected; the View
        /// buttons open this company.
        /// </summary>
        private int SelectedCompanyNo;
        private ClientChecklistController clientChecklistcontroller = new ClientChecklistController();
        private MultiSelectGridContainer _gridContainer;
        private ClientListController ClientController = new ClientListController();
        private ArrayList ClientList = new ArrayList();
        private string activeSortOrder { get; set; }
        /// <summary>
        /// Carries the selected client ID list to the temporary reassignment control.
        /// </summary>
        private ControlParameters parameters = new ControlParameters();

        /// <summary>
        /// The grid's data source, holding one representative Client per distinct ClientID, built
        /// by SetupClientListGrid.
        /// </summary>
        private List<Client> _clientList = new List<Client>();
        /// <summary>
        /// Raw rows from the controller: one Client record per client-task pair, each with that
        /// task's ID, name, sequence, run type and status.
        /// </summary>
        private List<Client> _clients = new List<Client>();
        private List<int> _companyIDs = new List<int>();
        private List<int> _tasksToRun = new List<int>();

        /// <summary>
        /// Pay frequency of the selected period, used when looking up a company's checklist; it is
        /// set before each grid load.
        /// </summary>
        public char PayFreq { get; set; }

        public ClientListControl(SelectionCriteria criteria, string clientSortOrder)
            : base(criteria)
        {
            InitializeComponent();
            SetGridDefaults(gridClientListView, false);

            lblTitle.ForeColor = Colours.BRAROZODarkBlue;
        }

        public override void LoadControl()
        {
            _isLoading = true;
            base.SetHelpKeyword("Client_List.htm");
            // PayFreq must be set before any selection occurs, because CompanyHasChecklist reads
            // it.
            PayFreq = SelectionCriteria.Period.PayFrequencyChar;
            // Attaches the selection handlers; it runs only here, so reloads through
            // RefreshControl do not attach them a second time.
            SetupClientsGrid();
            SetupClientListGrid();
            _isLoading = false;

            //Open a timer to prevent multiple opens of Earnie Client
           if (_launchGuardTimer == null)
           {
               _launchGuardTimer = new System.Timers.Timer(10000);
               _launchGuardTimer.Elapsed += new ElapsedEventHandler(launchGuardTimer_Elapsed);
               _launchGuardTimer.Start();
           }
           Focus();
        }

       private System.Timers.Timer _launchGuardTimer;

       private void launchGuardTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Re-arms the double-click guard used by gridClientListView_DoubleClick.
            LaunchingEarnieFromClient = false;
        }

        /// <summary>
        /// Reloads the grid data for the current criteria without re-creating the grid container or
        /// the timer.
        /// </summary>
        public override void RefreshControl()
        {
            PayFreq = SelectionCriteria.Period.PayFrequencyChar;
            SetupClientListGrid();
        }

        public void SetupClientsGrid()
        {
            // Both the container's SelectionChanged event and the view's CellValueChanging event
            // go to Grid_EditValueChanged, so row selection and checkbox edits update the Selected
            // flags in the same way.
            _gridContainer = new MultiSelectGridContainer(gridClientListView, "Selected");
            _gridContainer.Attach();
            _gridContainer.SelectionChanged += Grid_SelectionChanged;
            gridClientListView.CellValueChanging += Grid_EditValueChanged;
        }

        private void SetupClientListGrid()
        {
            if (GridClientList != null)
            {
                _clientList.Clear();
                List<int> clientIds = new List<int>();
                List<KeyValuePair<int, List<int>>> tasksForClients = new List<KeyValuePair<int, List<int>>>();
                // Each client appears once per task in this list, so the rows are grouped by
                // ClientID below.
                _clients = ClientController.getData(SelectionCriteria, OperatorId);
                clientIds =
                    _clients.Select(c => c.ClientID)
                        .Distinct().ToList();
                foreach (int companyId in clientIds)
                {
                    // The first raw row for the client becomes the grid row, and its summary
                    // fields are overwritten below.
                    Client client = _clients.Where(c => c.ClientID == companyId)
                        .First();
                    client.AllTasks = new List<DaltaRen.Data.Models.Task>();
                    // AllTasks is ordered by Sequence, and cmdRunTasks relies on that order when
                    // it stops at the first non-automated task.
                    foreach (Client record in _clients.Where(c => c.ClientID == companyId).OrderBy(c => c.Sequence))
                    {
                        client.AllTasks.Add(new DaltaRen.Data.Models.Task
                                                {
                                                    ID = record.TaskID,
                                                    RunType = record.RunType,
                                                    Name = record.TaskName,
                                                    Sequence = record.Sequence
                                                });
                    }
                    // "Next" is the first row with Status 0 and "previous" is the last row with
                    // any other status, both taken in the order the controller returned them.
                    // Example: rows A (seq 1, status 1), B (seq 2, status 0), C (seq 3, status 0)
                    // give Previous = A, Next = B, NextTaskID = B's ID and NextTaskSequence = 2.
                    client.NextTask =
                        _clients.Where(c => c.ClientID == companyId && c.Status == 0)
                            .Select(c => c.TaskName)
                            .FirstOrDefault();
                    client.NextTaskID =
                        _clients.Where(c => c.ClientID == companyId && c.Status == 0)
                        .Select(c => c.TaskID)
                        .FirstOrDefault();
					// RunType is stored as its string form, and cmdRunTasks treats only "1" as
					// runnable.
					client.NextTaskType = 
						_clients.Where(c => c.ClientID == companyId && c.Status == 0)
						.Select(c => c.RunType.ToString())
						.FirstOrDefault();
                    client.PreviousTask = _clients.Where(c => c.ClientID == companyId && c.Status != 0).Select(c => c.TaskName).LastOrDefault();
                    // When no task has Status 0, NextTaskID takes its default value, and this
                    // lookup then yields the default sequence too.
                    client.NextTaskSequence =
                        _clients.Where(c => c.ClientID == companyId && c.TaskID == client.NextTaskID)
                        .Select(c => c.Sequence)
                        .FirstOrDefault();
                    // If there is neither a next nor a previous task name, all three fields are
                    // blanked. A NextTaskType of "-1" keeps the client out of automatic runs.
                    if ((client.NextTask == "" || client.NextTask == null)
                        && (client.PreviousTask == "" || client.PreviousTask == null))
                    {
                        client.NextTask = "";
                        client.PreviousTask = "";
                        client.NextTaskType = "-1";
                    } else
                    {
                       // If every task has a non-zero status, the client shows "Completed" and is
                       // likewise marked as not runnable.
                       if (client.NextTask == "" || client.NextTask == null)
                       {
                          client.NextTask = "Completed";
                          client.NextTaskType = "-1";
                       }
                    
                       // If every task has Status 0, no task has been done yet.
                       if (client.PreviousTask == "" || client.PreviousTask == null)
                       {
                          client.PreviousTask = "Not Started"; 
                       }
                    }

                    _clientList.Add(client);
                }
                // Rows are rebuilt on every load, so all Selected flags start cleared after a
                // refresh.
                GridClientList.DataSource = _clientList;
                
                // Reset the sort order if returning from Client Dashboard
                if (activeSortOrder != null && activeSortOrder != "")
                {
                    gridClientListView.ClearSorting();

                    switch (activeSortOrder)
                    {
                        case "Client Name":
                            gridClientListView.Columns["ClientName"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                            break;
                        case "Not Completed":
                            gridClientListView.Columns["TasksComplete"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                            gridClientListView.Columns["ClientName"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                            break;
                    }
                    activeSortOrder = ""; //reset it after this load
                }
                GridClientList.RefreshDataSource();
                GridClientList.Refresh();
            }
        }

        public override void SetSelectionCriteria(SelectionCriteria Criteria)
        {
            base.SetSelectionCriteria(Criteria);
            //Clear Selected count
            SelectedItemCount = 0;
            //Set Button Status
            SetButtonEnabledDisabledStatus();
        }

        /// <summary>
        /// Hit-tests the clicked point so that double-clicks on headers or empty space are ignored.
        /// The ClientID is then read from the focused row, and only a positive ID is passed to
        /// RequestDashboardClose.
        /// </summary>
        private void DoRowDoubleClick(DevExpress.XtraGrid.Views.Grid.GridView view, Point pt)
        {
            var info = view.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell)
            {
                DevExpress.XtraGrid.Columns.GridColumn col = new DevExpress.XtraGrid.Columns.GridColumn();
                col = gridClientListView.Columns[Company_ID_Column];
                object obj = gridClientListView.GetRowCellValue(gridClientListView.FocusedRowHandle, col);
                if (obj != null && (int)obj > 0)
                {
                    RequestDashboardClose((int)obj);
                }
               
            }
        }

        /// <summary>
        /// Counts the selected rows and collects their IDs. With exactly one selected row
        /// SelectedCompanyNo is its ClientID, with more it is 0, and with none it keeps its
        /// previous value. Example: selecting clients 7 and 9 gives a count of 2, SelectedCompanyNo
        /// 0 and the ID list [7, 9].
        /// </summary>
        private void UpdateSelectedItemCount()
        {
            List<int> clientIds = new List<int>();
            //Update Items Selected
            SelectedItemCount = 0;
            foreach (Client r in _clientList)
            {
                if (r.Selected)
                {
                    clientIds.Add(r.ClientID);
                    SelectedItemCount += 1;
                    if (SelectedItemCount == 1)
                    {
                        SelectedCompanyNo = r.ClientID;
                    }
                    else
                    {
                        SelectedCompanyNo = 0;
                    }
                }
            }

            // Stores the selected ID list under the SelectedClientList description key, for use by
            // cmdTempAssignCilents_Click.
            parameters.Parameters.Add(EnumHelper.GetDescription(ParameterKey.SelectedClientList), clientIds);
        }
        private void SetButtonEnabledDisabledStatus()
        {
            // Whether the reassign button is visible depends on the user's permission; whether it
            // is enabled depends on the selection.
            cmdTempAssignCilents.Visible =
                ClientController.UserAllowedToTempReAssign(SelectionCriteria.Who.MyUserID);
            //Run Client tasks button - greyed out if no items are selected
            cmdRunTasks.Enabled = (SelectedItemCount > 0);
            //Temp Reassign Clients
            cmdTempAssignCilents.Enabled = (SelectedItemCount > 0);
            //View Checklist - greyed out if not one item only is selected and a checklist exists for the client
            cmdViewChecklist.Enabled = (SelectedItemCount == 1 && SelectedCompanyNo != 0 && CompanyHasChecklist(SelectedCompanyNo));
            //View Report Pack - greyed out if not one item only is selected
            cmdViewReportPack.Enabled = (SelectedItemCount == 1);
            //View Variance - greyed out if not one item only is selected
            cmdViewVariance.Enabled = (SelectedItemCount == 1);
            //View Checklist - greyed out if not one item only is selected
            cmdViewChecklist.Enabled = (SelectedItemCount == 1);
        }

        /// <summary>
        /// Queries the controller on every call. Through SetButtonEnabledDisabledStatus, that means
        /// each selection change that leaves exactly one client selected makes a query.
        /// </summary>
        private bool CompanyHasChecklist(int companyID)
        {
            CompanyChecklist cc = clientChecklistcontroller.GetCompanyChecklist(companyID, PayFreq);
            return !(cc == null);
        }

        private bool CompanyHasReportPack(int companyID)
        {
            var controller = new ConfigureReportingPackController(-1);
            ReportPackTemplate reportPack = controller.LoadReportPackTemplateForCompany(companyID);
            return !(reportPack == null);
        }

        public void Grid_SelectionChanged(object sender, EventArgs e)
        {
            Grid_EditValueChanged(sender, e);
        }

        /// <summary>
        /// The view's DataSource is cast to List&lt;Client&gt;, so it must still be _clientList.
        /// Every flag is cleared first, then set again from the currently selected rows.
        /// GetDataSourceRowIndex maps each row handle to a list index, because sorting or searching
        /// makes handles differ from list positions.
        /// </summary>
        public void Grid_EditValueChanged(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            List<Client> source = (List<Client>) view.DataSource;
            source.ForEach(r => r.Selected = false);
            if (view.SelectedRowsCount > 0)
            {
                foreach (int selectedHandle in view.GetSelectedRows())
                {
                    source[view.GetDataSourceRowIndex(selectedHandle)].Selected = true;
                }
            }
            UpdateSelectedItemCount();
            SetButtonEnabledDisabledStatus();
        }

        /// <summary>
        /// Only the first column (Select) may open an editor, and never on rows of a CIS company.
        /// CISCompany is read from the row even though its column is not shown; Convert.ToBoolean
        /// treats a null value as false.
        /// </summary>
        private void gridClientListView_ShowingEditor(object sender, CancelEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Columns.GridColumn column = view.Columns["CISCompany"];
            if (view.FocusedColumn.AbsoluteIndex != 0)
            {
                e.Cancel = true;
                return;
            }
            bool isCIS = Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, column));
            if (isCIS)
            {
                e.Cancel = true;
            }
        }
        
       /// <summary>
       /// Set by a double-click that opens a client and cleared by the guard timer's Elapsed
       /// handler.
       /// </summary>
       bool LaunchingEarnieFromClient;
        private void gridClientListView_DoubleClick(object sender, EventArgs e)
        {
            if (!LaunchingEarnieFromClient)
            {
                LaunchingEarnieFromClient = true;
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                Point pt = view.GridControl.PointToClient(Control.MousePosition);
                DoRowDoubleClick(view, pt);
            }
        }

        /// <summary>
        /// Recounts from the Selected flags as they stand, without re-reading the grid's selected
        /// rows.
        /// </summary>
        private void GridClientList_Click(object sender, EventArgs e)
        {
            UpdateSelectedItemCount();
            SetButtonEnabledDisabledStatus();
        }

        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Posts the checkbox value into the bound Client first, so that the count that follows
            // sees the new Selected state.
            gridClientListView.PostEditor();
            UpdateSelectedItemCount();
            SetButtonEnabledDisabledStatus();
        }

        #region Buttons

        private void cmdTempAssignCilents_Click(object sender, EventArgs e)
        {
            SetActiveControl(BureauControlId.TemporarilyReassignClients, parameters);
        }

        /// <summary>
        /// Builds a batch from the selected clients. For any client whose next task is not
        /// automated, the user is asked whether to continue: Yes skips that client, and No abandons
        /// the whole run. Because the question comes inside the loop, it can be asked once for each
        /// such client.
        /// </summary>
        private void cmdRunTasks_Click(object sender, EventArgs e)
        {
            List<Client> selected = _clientList.Where(c => c.Selected).ToList();
            Dictionary<int, List<int>> batch = new Dictionary<int, List<int>>();
            foreach (Client record in selected)
            {
                if (record.NextTaskType != "1")
                {
                    DialogResult result = MessageBox.Show("You have selected one or more tasks which are not automated so will not be run.  Do you wish to continue?", 
                                                          "Run Automated Task",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        continue;
                    }
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                    continue;
                }
                // Collects the tasks from the next task onwards and stops at the first task whose
                // RunType is not 1. Example: with NextTaskSequence 2 and tasks seq 2 (type 1), seq
                // 3 (type 1), seq 4 (type 0), seq 5 (type 1), only the IDs at seq 2 and 3 are
                // queued.
                List<int> tasks = new List<int>();
                foreach (DaltaRen.Data.Models.Task task in record.AllTasks)
                {
                    if (task.Sequence >= record.NextTaskSequence)
                    {
                        if (task.RunType != 1)
                        {
                            break;
                        }
                        tasks.Add(task.ID);
                    }

                }
                // Each ClientID occurs once in _clientList, so Add never meets a duplicate key
                // here.
                batch.Add(record.ClientID, tasks);
            }
            StartBatchProcessor(batch);
        }
        private void StartBatchProcessor(Dictionary<int, List<int>> batch)
        {
            // The cast throws unless the control is hosted in a BureauDashboardForm. The batch
            // runs for the current tax year, pay frequency and pay period.
            BureauDashboardForm dash = (BureauDashboardForm) ParentForm;
            DaltaRen.UI.Controller.DashboardController dashboardController = dash.controller;
            dashboardController.RunBatchProcessor(this, ClientController.CreateRunBatch(batch), 
                TaxYear, SelectionCriteria.Period.PayFrequencyChar.ToString(), 
                PayPeriod);
        }

        private void cmdViewReportPack_Click(object sender, EventArgs e)
        {
            // These buttons are enabled only when exactly one client is selected, so
            // SelectedCompanyNo is that client's ID.
            SetActiveControl(BureauControlId.ClientReportPacks, SelectedCompanyNo, true);
        }

        private void cmdViewVariance_Click(object sender, EventArgs e)
        {
            SetActiveControl(BureauControlId.ConfigureVariance, SelectedCompanyNo, true);
        }

        private void cmdViewChecklist_Click(object sender, EventArgs e)
        {
            // Checks again at click time and names the focused row's client when there is no
            // checklist.
            if (CompanyHasChecklist(SelectedCompanyNo))
            {
                SetActiveControl(BureauControlId.ClientCheckList, SelectedCompanyNo, false);
            }
            else
            {
                string name = (string)gridClientListView.GetRowCellValue(gridClientListView.FocusedRowHandle,
                                                                      "ClientName");
                MessageBox.Show("A checklist has not been configured for " + name, "No Checklist", 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
              
            }
        }
        #endregion

        #region UI Handlers
        /// <summary>
        /// Gives odd and even rows alternating backgrounds with black text; any exception raised
        /// while setting the appearance is ignored.
        /// </summary>
        protected override void GridView_RowStyle(DevExpress.XtraGrid.Views.Grid.GridView gridView, 
                                                  DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e, 
                                                  int row, bool isOdd)
        {
            try
            {
                e.Appearance.ForeColor =  System.Drawing.Color.Black;
                e.Appearance.BackColor = isOdd ? Colours.RPEDarkWhite : Colours.RPELightWhite;
            }
            catch{}
        }

        /// <summary>
        /// Moves focus back to colSelect, the only column where gridClientListView_ShowingEditor
        /// allows an editor, so keyboard toggling of the checkbox keeps working after a row change.
        /// </summary>
        protected override void GridView_FocusedRowChanged(DevExpress.XtraGrid.Views.Grid.GridView gridView, int row)
        {
             //Keep the focus on the select column
            if (gridView.FocusedColumn != colSelect)
            {
                gridView.FocusedColumn = colSelect;
            }
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Releases the launch guard timer together with the designer components.
            if (disposing && (_launchGuardTimer != null))
            {
                _launchGuardTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientListControl));
            this.chkSelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.GridClientList = new DevExpress.XtraGrid.GridControl();
            this.gridClientListRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridClientListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colClientNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colClientName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFPS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEPS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStagingDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReEnrolment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreviousTask = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewTask = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewTaskType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssignedTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTempAssignedTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCISCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckedComboBoxEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.clientSearchControl = new DevExpress.XtraEditors.SearchControl();
            this.lblFind = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_Bottom = new DevExpress.XtraEditors.PanelControl();
            this.cmdViewVariance = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgViewVariance = new System.Windows.Forms.ImageList(this.components);
            this.cmdViewReportPack = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgViewReportPack = new System.Windows.Forms.ImageList(this.components);
            this.cmdTempAssignCilents = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgTempReAssign = new System.Windows.Forms.ImageList(this.components);
            this.cmdRunTasks = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgCmdRunClientTasks = new System.Windows.Forms.ImageList(this.components);
            this.cmdViewChecklist = new DaltaRen.UI.Components.BureauSimpleButton();
            this.imgViewChecklist = new System.Windows.Forms.ImageList(this.components);
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.colEmployeesUId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesEId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesIsNew = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesIsLeaver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesCodeSort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeesName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridClientList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridClientListRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridClientListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientSearchControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).BeginInit();
            this.panelControl_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.hlpHelp.SetHelpNavigator(this.pnlProgress, System.Windows.Forms.HelpNavigator.Topic);
            this.hlpHelp.SetShowHelp(this.pnlProgress, true);
            this.pnlProgress.Size = new System.Drawing.Size(1085, 640);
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
            // chkSelected
            // 
            this.chkSelected.AutoHeight = false;
            this.chkSelected.Name = "chkSelected";
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(23, 87, 135);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(105, 33);
            this.lblTitle.TabIndex = 73;
            this.lblTitle.Text = "Client List";
            // 
            // GridClientList
            // 
            this.GridClientList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GridClientList.DataSource = this.gridClientListRecordBindingSource;
            this.GridClientList.Location = new System.Drawing.Point(20, 103);
            this.GridClientList.MainView = this.gridClientListView;
            this.GridClientList.Margin = new System.Windows.Forms.Padding(0);
            this.GridClientList.Name = "GridClientList";
            this.GridClientList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckedComboBoxEdit1,
            this.repositoryItemMemoEdit1});
            this.GridClientList.Size = new System.Drawing.Size(1045, 437);
            this.GridClientList.TabIndex = 72;
            this.GridClientList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridClientListView});
            this.GridClientList.Click += new System.EventHandler(this.GridClientList_Click);
            // 
            // gridClientListRecordBindingSource
            // 
            this.gridClientListRecordBindingSource.DataSource = typeof(DaltaRen.UI.Controller.ClientListController.GridClientListRecord);
            // 
            // gridClientListView
            // 
            this.gridClientListView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.gridClientListView.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridClientListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridClientListView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridClientListView.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridClientListView.Appearance.SelectedRow.Options.UseFont = true;
            this.gridClientListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelect,
            this.colClientNo,
            this.colClientName,
            this.colFPS,
            this.colEPS,
            this.colStagingDate,
            this.colReEnrolment,
            this.colPreviousTask,
            this.colNewTask,
            this.colNewTaskType,
            this.colAssignedTo,
            this.colTempAssignedTo,
            this.colCISCompany});
            this.gridClientListView.GridControl = this.GridClientList;
            this.gridClientListView.Name = "gridClientListView";
            this.gridClientListView.OptionsCustomization.AllowSort = false;
            this.gridClientListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gridClientListView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridClientListView.OptionsView.EnableAppearanceOddRow = true;
            this.gridClientListView.OptionsView.RowAutoHeight = true;
            this.gridClientListView.OptionsView.ShowDetailButtons = false;
            this.gridClientListView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridClientListView.OptionsView.ShowGroupPanel = false;
            this.gridClientListView.OptionsView.ShowIndicator = false;
            this.gridClientListView.PaintStyleName = "Skin";
            this.gridClientListView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colClientName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridClientListView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridClientListView_ShowingEditor);
            this.gridClientListView.DoubleClick += new System.EventHandler(this.gridClientListView_DoubleClick);
            // 
            // colSelect
            // 
            this.colSelect.AppearanceCell.Options.UseTextOptions = true;
            this.colSelect.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colSelect.Caption = "Select";
            this.colSelect.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSelect.FieldName = "Selected";
            this.colSelect.Name = "colSelect";
            this.colSelect.OptionsColumn.FixedWidth = true;
            this.colSelect.OptionsFilter.AllowFilter = false;
            this.colSelect.ShowUnboundExpressionMenu = true;
            this.colSelect.Visible = true;
            this.colSelect.VisibleIndex = 0;
            this.colSelect.Width = 60;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
            // 
            // colClientNo
            // 
            this.colClientNo.AppearanceCell.Options.UseTextOptions = true;
            this.colClientNo.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colClientNo.AppearanceHeader.Options.UseTextOptions = true;
            this.colClientNo.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colClientNo.Caption = "Client No";
            this.colClientNo.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colClientNo.FieldName = "ClientID";
            this.colClientNo.Name = "colClientNo";
            this.colClientNo.OptionsColumn.AllowEdit = false;
            this.colClientNo.OptionsColumn.FixedWidth = true;
            this.colClientNo.Visible = true;
            this.colClientNo.VisibleIndex = 1;
            this.colClientNo.Width = 80;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Appearance.Options.UseTextOptions = true;
            this.repositoryItemMemoEdit1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // colClientName
            // 
            this.colClientName.AppearanceCell.Options.UseTextOptions = true;
            this.colClientName.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colClientName.AppearanceHeader.Options.UseTextOptions = true;
            this.colClientName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colClientName.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colClientName.FieldName = "ClientName";
            this.colClientName.Name = "colClientName";
            this.colClientName.OptionsColumn.AllowEdit = false;
            this.colClientName.Visible = true;
            this.colClientName.VisibleIndex = 2;
            this.colClientName.Width = 50;
            // 
            // colFPS
            // 
            this.colFPS.AppearanceCell.Options.UseTextOptions = true;
            this.colFPS.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colFPS.AppearanceHeader.Options.UseTextOptions = true;
            this.colFPS.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colFPS.Caption = "FPS Last Sent";
            this.colFPS.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colFPS.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.colFPS.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colFPS.FieldName = "LastFPSSent";
            this.colFPS.Name = "colFPS";
            this.colFPS.OptionsColumn.AllowEdit = false;
            this.colFPS.OptionsColumn.FixedWidth = true;
            this.colFPS.Visible = true;
            this.colFPS.VisibleIndex = 3;
            this.colFPS.Width = 100;
            // 
            // colEPS
            // 
            this.colEPS.AppearanceCell.Options.UseTextOptions = true;
            this.colEPS.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colEPS.AppearanceHeader.Options.UseTextOptions = true;
            this.colEPS.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colEPS.Caption = "EPS Last Sent";
            this.colEPS.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colEPS.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.colEPS.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colEPS.FieldName = "LastEPSSent";
            this.colEPS.Name = "colEPS";
            this.colEPS.OptionsColumn.AllowEdit = false;
            this.colEPS.OptionsColumn.FixedWidth = true;
            this.colEPS.Visible = true;
            this.colEPS.VisibleIndex = 4;
            this.colEPS.Width = 100;
            // 
            // colStagingDate
            // 
            this.colStagingDate.AppearanceCell.Options.UseTextOptions = true;
            this.colStagingDate.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colStagingDate.AppearanceHeader.Options.UseTextOptions = true;
            this.colStagingDate.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colStagingDate.Caption = "Staging Date";
            this.colStagingDate.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colStagingDate.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.colStagingDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colStagingDate.FieldName = "StagingDate";
            this.colStagingDate.Name = "colStagingDate";
            this.colStagingDate.OptionsColumn.AllowEdit = false;
            this.colStagingDate.OptionsColumn.FixedWidth = true;
            this.colStagingDate.Visible = true;
            this.colStagingDate.VisibleIndex = 5;
            this.colStagingDate.Width = 100;
            // 
            // colReEnrolment
            // 
            this.colReEnrolment.AppearanceCell.Options.UseTextOptions = true;
            this.colReEnrolment.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colReEnrolment.AppearanceHeader.Options.UseTextOptions = true;
            this.colReEnrolment.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colReEnrolment.Caption = "Re-enrolment Date";
            this.colReEnrolment.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colReEnrolment.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.colReEnrolment.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colReEnrolment.FieldName = "ReEnrolDate";
            this.colReEnrolment.Name = "colReEnrolment";
            this.colReEnrolment.OptionsColumn.AllowEdit = false;
            this.colReEnrolment.OptionsColumn.FixedWidth = true;
            this.colReEnrolment.OptionsEditForm.Caption = "Reenrolment Date:";
            this.colReEnrolment.Visible = true;
            this.colReEnrolment.VisibleIndex = 6;
            this.colReEnrolment.Width = 135;
            // 
            // colPreviousTask
            // 
            this.colPreviousTask.AppearanceCell.Options.UseTextOptions = true;
            this.colPreviousTask.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colPreviousTask.AppearanceHeader.Options.UseTextOptions = true;
            this.colPreviousTask.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colPreviousTask.Caption = "Previous Task";
            this.colPreviousTask.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colPreviousTask.FieldName = "PreviousTask";
            this.colPreviousTask.Name = "colPreviousTask";
            this.colPreviousTask.OptionsColumn.AllowEdit = false;
            this.colPreviousTask.Visible = true;
            this.colPreviousTask.VisibleIndex = 7;
            this.colPreviousTask.Width = 50;
            // 
            // colNewTask
            // 
            this.colNewTask.AppearanceCell.Options.UseTextOptions = true;
            this.colNewTask.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colNewTask.AppearanceHeader.Options.UseTextOptions = true;
            this.colNewTask.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colNewTask.Caption = "Next Task";
            this.colNewTask.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colNewTask.FieldName = "NextTask";
            this.colNewTask.Name = "colNewTask";
            this.colNewTask.OptionsColumn.AllowEdit = false;
            this.colNewTask.Visible = true;
            this.colNewTask.VisibleIndex = 8;
            this.colNewTask.Width = 50;
            // 
            // colNewTaskType
            // 
            this.colNewTaskType.AppearanceCell.Options.UseTextOptions = true;
            this.colNewTaskType.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colNewTaskType.AppearanceHeader.Options.UseTextOptions = true;
            this.colNewTaskType.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colNewTaskType.Caption = "Next Task Type";
            this.colNewTaskType.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colNewTaskType.FieldName = "RunTypeDescription";
            this.colNewTaskType.Name = "colNewTaskType";
            this.colNewTaskType.OptionsColumn.AllowEdit = false;
            this.colNewTaskType.OptionsColumn.FixedWidth = true;
            this.colNewTaskType.Visible = true;
            this.colNewTaskType.VisibleIndex = 9;
            this.colNewTaskType.Width = 110;
            // 
            // colAssignedTo
            // 
            this.colAssignedTo.AppearanceCell.Options.UseTextOptions = true;
            this.colAssignedTo.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colAssignedTo.AppearanceHeader.Options.UseTextOptions = true;
            this.colAssignedTo.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colAssignedTo.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colAssignedTo.FieldName = "OperatorName";
            this.colAssignedTo.Name = "colAssignedTo";
            this.colAssignedTo.OptionsColumn.AllowEdit = false;
            this.colAssignedTo.Visible = true;
            this.colAssignedTo.VisibleIndex = 10;
            this.colAssignedTo.Width = 50;
            // 
            // colTempAssignedTo
            // 
            this.colTempAssignedTo.AppearanceCell.Options.UseTextOptions = true;
            this.colTempAssignedTo.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colTempAssignedTo.AppearanceHeader.Options.UseTextOptions = true;
            this.colTempAssignedTo.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colTempAssignedTo.Caption = "Temp Reassigned To";
            this.colTempAssignedTo.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colTempAssignedTo.FieldName = "TempOperatorName";
            this.colTempAssignedTo.Name = "colTempAssignedTo";
            this.colTempAssignedTo.OptionsColumn.AllowEdit = false;
            this.colTempAssignedTo.Visible = true;
            this.colTempAssignedTo.VisibleIndex = 11;
            this.colTempAssignedTo.Width = 50;
            // 
            // colCISCompany
            // 
            this.colCISCompany.Caption = "CIS Company";
            this.colCISCompany.FieldName = "CISCompany";
            this.colCISCompany.Name = "colCISCompany";
            // 
            // repositoryItemCheckedComboBoxEdit1
            // 
            this.repositoryItemCheckedComboBoxEdit1.AutoHeight = false;
            this.repositoryItemCheckedComboBoxEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxEdit1.Name = "repositoryItemCheckedComboBoxEdit1";
            // 
            // clientSearchControl
            // 
            this.clientSearchControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.clientSearchControl.Client = this.GridClientList;
            this.clientSearchControl.Location = new System.Drawing.Point(865, 63);
            this.clientSearchControl.Name = "clientSearchControl";
            this.clientSearchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.clientSearchControl.Properties.Client = this.GridClientList;
            this.clientSearchControl.Size = new System.Drawing.Size(200, 20);
            this.clientSearchControl.TabIndex = 70;
            // 
            // lblFind
            // 
            this.lblFind.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblFind.Location = new System.Drawing.Point(838, 66);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(20, 13);
            this.lblFind.TabIndex = 71;
            this.lblFind.Text = "Find";
            // 
            // panelControl_Bottom
            // 
            this.panelControl_Bottom.Appearance.BackColor = System.Drawing.Color.FromArgb(23, 87, 135);
            this.panelControl_Bottom.Appearance.BackColor2 = System.Drawing.Color.FromArgb(23, 87, 135);
            this.panelControl_Bottom.Appearance.Options.UseBackColor = true;
            this.panelControl_Bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_Bottom.Controls.Add(this.cmdViewVariance);
            this.panelControl_Bottom.Controls.Add(this.cmdViewReportPack);
            this.panelControl_Bottom.Controls.Add(this.cmdTempAssignCilents);
            this.panelControl_Bottom.Controls.Add(this.cmdRunTasks);
            this.panelControl_Bottom.Controls.Add(this.cmdViewChecklist);
            this.panelControl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl_Bottom.Location = new System.Drawing.Point(0, 560);
            this.panelControl_Bottom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl_Bottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl_Bottom.Name = "panelControl_Bottom";
            this.panelControl_Bottom.Size = new System.Drawing.Size(1085, 80);
            this.panelControl_Bottom.TabIndex = 62;
            // 
            // cmdViewVariance
            // 
            this.cmdViewVariance.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdViewVariance.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdViewVariance.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdViewVariance.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdViewVariance.Appearance.Options.UseBackColor = true;
            this.cmdViewVariance.Appearance.Options.UseFont = true;
            this.cmdViewVariance.Appearance.Options.UseForeColor = true;
            this.cmdViewVariance.Appearance.Options.UseTextOptions = true;
            this.cmdViewVariance.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdViewVariance.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdViewVariance.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdViewVariance.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdViewVariance.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdViewVariance.Enabled = false;
            this.cmdViewVariance.Image = ((System.Drawing.Image)(resources.GetObject("cmdViewVariance.Image")));
            this.cmdViewVariance.ImageIndex = 0;
            this.cmdViewVariance.ImageList = this.imgViewVariance;
            this.cmdViewVariance.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdViewVariance.Location = new System.Drawing.Point(894, 5);
            this.cmdViewVariance.Name = "cmdViewVariance";
            this.cmdViewVariance.Size = new System.Drawing.Size(89, 71);
            this.cmdViewVariance.TabIndex = 46;
            this.cmdViewVariance.Text = "View   Variance";
            this.cmdViewVariance.Click += new System.EventHandler(this.cmdViewVariance_Click);
            // 
            // imgViewVariance
            // 
            this.imgViewVariance.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgViewVariance.ImageStream")));
            this.imgViewVariance.TransparentColor = System.Drawing.Color.Transparent;
            this.imgViewVariance.Images.SetKeyName(0, "82643-view-variance-v1.png");
            this.imgViewVariance.Images.SetKeyName(1, "82643-view-variance-disabled-v1.png");
            // 
            // cmdViewReportPack
            // 
            this.cmdViewReportPack.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdViewReportPack.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdViewReportPack.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdViewReportPack.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdViewReportPack.Appearance.Options.UseBackColor = true;
            this.cmdViewReportPack.Appearance.Options.UseFont = true;
            this.cmdViewReportPack.Appearance.Options.UseForeColor = true;
            this.cmdViewReportPack.Appearance.Options.UseTextOptions = true;
            this.cmdViewReportPack.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdViewReportPack.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdViewReportPack.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdViewReportPack.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdViewReportPack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdViewReportPack.Enabled = false;
            this.cmdViewReportPack.Image = ((System.Drawing.Image)(resources.GetObject("cmdViewReportPack.Image")));
            this.cmdViewReportPack.ImageIndex = 0;
            this.cmdViewReportPack.ImageList = this.imgViewReportPack;
            this.cmdViewReportPack.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdViewReportPack.Location = new System.Drawing.Point(799, 5);
            this.cmdViewReportPack.Name = "cmdViewReportPack";
            this.cmdViewReportPack.Size = new System.Drawing.Size(89, 71);
            this.cmdViewReportPack.TabIndex = 45;
            this.cmdViewReportPack.Text = "View Report Pack";
            this.cmdViewReportPack.Click += new System.EventHandler(this.cmdViewReportPack_Click);
            // 
            // imgViewReportPack
            // 
            this.imgViewReportPack.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgViewReportPack.ImageStream")));
            this.imgViewReportPack.TransparentColor = System.Drawing.Color.Transparent;
            this.imgViewReportPack.Images.SetKeyName(0, "82643-view-report-pack-v2.png");
            this.imgViewReportPack.Images.SetKeyName(1, "82643-view-report-pack-disabled-v2.png");
            // 
            // cmdTempAssignCilents
            // 
            this.cmdTempAssignCilents.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdTempAssignCilents.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdTempAssignCilents.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdTempAssignCilents.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdTempAssignCilents.Appearance.Options.UseBackColor = true;
            this.cmdTempAssignCilents.Appearance.Options.UseFont = true;
            this.cmdTempAssignCilents.Appearance.Options.UseForeColor = true;
            this.cmdTempAssignCilents.Appearance.Options.UseTextOptions = true;
            this.cmdTempAssignCilents.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdTempAssignCilents.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdTempAssignCilents.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdTempAssignCilents.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdTempAssignCilents.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdTempAssignCilents.Enabled = false;
            this.cmdTempAssignCilents.Image = ((System.Drawing.Image)(resources.GetObject("cmdTempAssignCilents.Image")));
            this.cmdTempAssignCilents.ImageIndex = 0;
            this.cmdTempAssignCilents.ImageList = this.imgTempReAssign;
            this.cmdTempAssignCilents.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdTempAssignCilents.Location = new System.Drawing.Point(600, 5);
            this.cmdTempAssignCilents.Name = "cmdTempAssignCilents";
            this.cmdTempAssignCilents.Size = new System.Drawing.Size(98, 71);
            this.cmdTempAssignCilents.TabIndex = 44;
            this.cmdTempAssignCilents.Text = "Temp Re-assign Clients";
            this.cmdTempAssignCilents.Click += new System.EventHandler(this.cmdTempAssignCilents_Click);
            // 
            // imgTempReAssign
            // 
            this.imgTempReAssign.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTempReAssign.ImageStream")));
            this.imgTempReAssign.TransparentColor = System.Drawing.Color.Transparent;
            this.imgTempReAssign.Images.SetKeyName(0, "82643-temp-re-assign-client-v1.png");
            this.imgTempReAssign.Images.SetKeyName(1, "82643-temp-re-assign-client-disabled-v1.png");
            // 
            // cmdRunTasks
            // 
            this.cmdRunTasks.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdRunTasks.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdRunTasks.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdRunTasks.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdRunTasks.Appearance.Options.UseBackColor = true;
            this.cmdRunTasks.Appearance.Options.UseFont = true;
            this.cmdRunTasks.Appearance.Options.UseForeColor = true;
            this.cmdRunTasks.Appearance.Options.UseTextOptions = true;
            this.cmdRunTasks.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdRunTasks.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdRunTasks.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdRunTasks.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdRunTasks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdRunTasks.Enabled = false;
            this.cmdRunTasks.Image = ((System.Drawing.Image)(resources.GetObject("cmdRunTasks.Image")));
            this.cmdRunTasks.ImageIndex = 0;
            this.cmdRunTasks.ImageList = this.imgCmdRunClientTasks;
            this.cmdRunTasks.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdRunTasks.Location = new System.Drawing.Point(704, 5);
            this.cmdRunTasks.Name = "cmdRunTasks";
            this.cmdRunTasks.Size = new System.Drawing.Size(89, 71);
            this.cmdRunTasks.TabIndex = 43;
            this.cmdRunTasks.Text = "Run Client Tasks";
            this.cmdRunTasks.Click += new System.EventHandler(this.cmdRunTasks_Click);
            // 
            // imgCmdRunClientTasks
            // 
            this.imgCmdRunClientTasks.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgCmdRunClientTasks.ImageStream")));
            this.imgCmdRunClientTasks.TransparentColor = System.Drawing.Color.Transparent;
            this.imgCmdRunClientTasks.Images.SetKeyName(0, "82643-run-client-tasks-v1.png");
            this.imgCmdRunClientTasks.Images.SetKeyName(1, "82643-run-client-tasks-disabled-v1.png");
            // 
            // cmdViewChecklist
            // 
            this.cmdViewChecklist.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdViewChecklist.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdViewChecklist.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdViewChecklist.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdViewChecklist.Appearance.Options.UseBackColor = true;
            this.cmdViewChecklist.Appearance.Options.UseFont = true;
            this.cmdViewChecklist.Appearance.Options.UseForeColor = true;
            this.cmdViewChecklist.Appearance.Options.UseTextOptions = true;
            this.cmdViewChecklist.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdViewChecklist.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdViewChecklist.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cmdViewChecklist.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdViewChecklist.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdViewChecklist.Enabled = false;
            this.cmdViewChecklist.Image = ((System.Drawing.Image)(resources.GetObject("cmdViewChecklist.Image")));
            this.cmdViewChecklist.ImageIndex = 0;
            this.cmdViewChecklist.ImageList = this.imgViewChecklist;
            this.cmdViewChecklist.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.cmdViewChecklist.Location = new System.Drawing.Point(989, 5);
            this.cmdViewChecklist.Name = "cmdViewChecklist";
            this.cmdViewChecklist.Size = new System.Drawing.Size(89, 71);
            this.cmdViewChecklist.TabIndex = 42;
            this.cmdViewChecklist.Text = "View   Checklist";
            this.cmdViewChecklist.Click += new System.EventHandler(this.cmdViewChecklist_Click);
            // 
            // imgViewChecklist
            // 
            this.imgViewChecklist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgViewChecklist.ImageStream")));
            this.imgViewChecklist.TransparentColor = System.Drawing.Color.Transparent;
            this.imgViewChecklist.Images.SetKeyName(0, "82643-client-check-list-v2.png");
            this.imgViewChecklist.Images.SetKeyName(1, "82643-client-check-list-disabled-v2.png");
            // 
            // colEmployeesUId
            // 
            this.colEmployeesUId.Caption = "UId";
            this.colEmployeesUId.FieldName = "UId";
            this.colEmployeesUId.Name = "colEmployeesUId";
            // 
            // colEmployeesEId
            // 
            this.colEmployeesEId.Caption = "EId";
            this.colEmployeesEId.FieldName = "EId";
            this.colEmployeesEId.Name = "colEmployeesEId";
            // 
            // colEmployeesIsNew
            // 
            this.colEmployeesIsNew.Caption = "IsNew";
            this.colEmployeesIsNew.FieldName = "IsNew";
            this.colEmployeesIsNew.Name = "colEmployeesIsNew";
            // 
            // colEmployeesIsLeaver
            // 
            this.colEmployeesIsLeaver.Caption = "IsLeaver";
            this.colEmployeesIsLeaver.FieldName = "IsLeaver";
            this.colEmployeesIsLeaver.Name = "colEmployeesIsLeaver";
            // 
            // colEmployeesCode
            // 
            this.colEmployeesCode.Caption = "Code";
            this.colEmployeesCode.FieldName = "Code";
            this.colEmployeesCode.Name = "colEmployeesCode";
            this.colEmployeesCode.OptionsColumn.AllowEdit = false;
            this.colEmployeesCode.Width = 150;
            // 
            // colEmployeesCodeSort
            // 
            this.colEmployeesCodeSort.Caption = "CodeSort";
            this.colEmployeesCodeSort.FieldName = "CodeSort";
            this.colEmployeesCodeSort.Name = "colEmployeesCodeSort";
            // 
            // colEmployeesName
            // 
            this.colEmployeesName.Caption = "Name";
            this.colEmployeesName.FieldName = "Name";
            this.colEmployeesName.Name = "colEmployeesName";
            this.colEmployeesName.OptionsColumn.AllowEdit = false;
            this.colEmployeesName.Width = 150;
            // 
            // ClientListControl
            // 
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl_Bottom);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.GridClientList);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.clientSearchControl);
            this.hlpHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "ClientListControl";
            this.hlpHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(1085, 640);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.clientSearchControl, 0);
            this.Controls.SetChildIndex(this.lblFind, 0);
            this.Controls.SetChildIndex(this.GridClientList, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.panelControl_Bottom, 0);
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridClientList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridClientListRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridClientListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientSearchControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_Bottom)).EndInit();
            this.panelControl_Bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl_Bottom;
        private System.Windows.Forms.BindingSource gridClientListRecordBindingSource;
        private DevExpress.XtraEditors.SearchControl clientSearchControl;
        private DaltaRen.UI.Components.BureauSimpleButton cmdTempAssignCilents;
        private DaltaRen.UI.Components.BureauSimpleButton cmdRunTasks;
        private DaltaRen.UI.Components.BureauSimpleButton cmdViewChecklist;
        private DaltaRen.UI.Components.BureauSimpleButton cmdViewVariance;
        private DaltaRen.UI.Components.BureauSimpleButton cmdViewReportPack;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraEditors.LabelControl lblFind;
        /// <summary>
        /// Its search control filters the rows shown; selection handlers map the filtered handles
        /// back to _clientList indices.
        /// </summary>
        private DevExpress.XtraGrid.GridControl GridClientList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridClientListView;
        /// <summary>
        /// Bound to Client.Selected and placed first in the view, giving it AbsoluteIndex 0, which
        /// ShowingEditor relies on.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colSelect;
        private DevExpress.XtraGrid.Columns.GridColumn colClientNo;
        private DevExpress.XtraGrid.Columns.GridColumn colClientName;
        private DevExpress.XtraGrid.Columns.GridColumn colFPS;
        private DevExpress.XtraGrid.Columns.GridColumn colEPS;
        private DevExpress.XtraGrid.Columns.GridColumn colStagingDate;
        private DevExpress.XtraGrid.Columns.GridColumn colReEnrolment;
        private DevExpress.XtraGrid.Columns.GridColumn colPreviousTask;
        private DevExpress.XtraGrid.Columns.GridColumn colNewTask;
        private DevExpress.XtraGrid.Columns.GridColumn colNewTaskType;
        private DevExpress.XtraGrid.Columns.GridColumn colAssignedTo;
        private DevExpress.XtraGrid.Columns.GridColumn colTempAssignedTo;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesUId;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesEId;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesIsNew;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesIsLeaver;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesCode;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesCodeSort;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeesName;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        /// <summary>
        /// Never made visible, but it still supplies the CIS flag that ShowingEditor reads.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCISCompany;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelected;
        /// <summary>
        /// The checkbox editor for colSelect; its EditValueChanged handler posts the edit and
        /// recounts the selection.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEdit1;
        private System.Windows.Forms.ImageList imgViewVariance;
        private System.Windows.Forms.ImageList imgViewReportPack;
        private System.Windows.Forms.ImageList imgTempReAssign;
        private System.Windows.Forms.ImageList imgCmdRunClientTasks;
        private System.Windows.Forms.ImageList imgViewChecklist;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;

        #endregion

    }
}
