/*
 * Lets the user tick clients and assign them to one operator, given by _operatorId. DataLoad
 * left-joins the company list with the operator assignment list, drops rows already assigned to
 * that operator and binds the rest to the grid. SaveChanges runs DataSave on a worker task. For
 * each ticked row it updates the assignment through the controller and writes an audit record over
 * one shared OleDb connection. The continuation on the UI thread returns to the bureau structure
 * screen when PostTaskProcessing reports success, and Cancel during a save ends the loop after the
 * current client.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using DaltaRen.UI.Controller;
using DaltaRen.UI.Audit;
using DaltaRen.UI.Invocation;
using DaltaRen.Business.Utility;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureAssignClients : ConfigureAssign
    {
        /// <summary>
        /// Supplies company, assignment and operator-name data for both loading and saving.
        /// </summary>
        AssignClients _controller = new AssignClients();
        /// <summary>
        /// Rebuilt by DataLoad and read on the worker thread by DataSave.
        /// </summary>
        List<GridAssignRecord> _list = new List<GridAssignRecord>();
        /// <summary>
        /// Operator receiving the clients; defaults to -1 and also decides which rows DataLoad
        /// hides.
        /// </summary>
        private int _operatorId;

        public ConfigureAssignClients(SelectionCriteria criteria, int operatorId = -1)
            : base()
        {
            SaveClicked += new ConfigAssignEventHandler(SaveClick);
            CancelClicked += new ConfigAssignEventHandler(CancelClick);

            ControlInitialise("Assign_Clients_to__User_.htm");

            _operatorId = operatorId;
            SetupClientsGrid("ClientName");

            _isLoading = false;
        }

        public void SaveClick(object sender, EventArgs e)
        {
            SaveChanges();
        }

        /// <summary>
        /// During a save Cancel only ends the progress, and DataSave breaks once IsBusy reads
        /// false; otherwise it returns to the bureau structure screen.
        /// </summary>
        public void CancelClick(object sender, EventArgs e)
        {
            //if cancelling a background process, do it here
            if (IsBusy)
            {
                CancelProgress();
            }
            else
            {
                SetActiveControl(BureauControlId.ConfigureBureauStructure, -1, false);
            }
        }

        public override void LoadControl()
        {
            Focus();
        }

        /// <summary>
        /// Returns true as soon as the save task has been started, not when it finishes.
        /// </summary>
        public override bool SaveChanges()
        {
            StartProgressTimer("Saving ...", 500);
            HideAssignClientsControl();

            // The continuation runs on the context captured here, so the timer and navigation
            // calls happen on the UI thread.
            DataSave().ContinueWith((task) =>
            {
                StopProgressTimer();
                if (PostTaskProcessing(task, pnlProgress, pnlBottom, "saving", "Save Report Pack"))
                {
                    UpdateAfterSave();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

            return true;
        }

        public void UpdateAfterSave()
        {
            _isDirty = false;
            SetActiveControl(BureauControlId.ConfigureBureauStructure, -1, false);
        }

        private Task DataSave()
        {
            return Task.Factory.StartNew(() =>
            {
                // Establish a connection
                using (OleDbConnection Connection = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.DashboardLog))
                {
                    // The connection opened above serves every audit write in the loop and is
                    // disposed when the loop ends, including after an early break.
                    Int32 AssignTotal = _list.Where(c => c.Selected).Count();
                    Int32 AssignCnt = 0;

                    foreach (GridAssignRecord gar in _list.Where(c => c.Selected))
                    {
                        AssignCnt++;
                        _progressMessage = "Saving ... " + AssignCnt + " of " + AssignTotal;

                        // A new assignment object per client pairs it with the target operator;
                        // UpdateAssignment does the write.
                        operatorAssignments oa = new operatorAssignments
                        {
                            companyID = gar.ClientNo,
                            operatorID = _operatorId
                        };

                        _controller.UpdateAssignment(oa);
                        // The audit write follows the assignment, so if it throws, that client's
                        // assignment is already stored and the task ends with the exception.
                        WriteToAudit(Connection, gar);

                        oa = null;
                        // Checked after each client, so a cancel leaves earlier clients assigned
                        // and audited.
                        if (!IsBusy)
                        {
                            //this is a manual break out as cancelling
                            break;
                        }
                    }
                }

            });
        }

        /// <summary>
        /// Builds one audit record for a client, with the operator's name as metadata and two field
        /// entries holding client and operator names, and saves it through the caller's connection.
        /// </summary>
        private void WriteToAudit(OleDbConnection Connection, GridAssignRecord Company)
        {
            string operatorName;
            Audit.Audit LogActivity;

            // Looked up again for every client written.
            operatorName = _controller.GetOperatorName(_operatorId);

            LogActivity = new Audit.Audit
            {
                AuditTypeID     = 6, /*User Assignment Update*/
                AuditActionID   = 8, /*Deletion*/
                Metadata        = operatorName,
                Data = 
                {
                    new AuditData { AuditID = -1, AuditField = "clientname", AuditFrom = Company.ClientName},
                    new AuditData { AuditID = -1, AuditField = "operatorname", AuditFrom = operatorName}
                }
            };

            LogActivity.Save(Connection);

        }


        public override void RefreshControl()
        {
            DataLoad();
        }

        /// <summary>
        /// For each company, DefaultIfEmpty yields null when no assignment matches, giving an empty
        /// operator name and operatorId 0; a company with several assignments yields one row per
        /// assignment.
        /// </summary>
        public override void DataLoad()
        {
            List<companyDetails> companies = _controller.CompanyList();
            List<operatorAssignments> assignedcompanies = _controller.OperatorAssignList();

            ///Create a left outer join between company and assignment
            ///where the assignment operator is null, show empty defaulted get
            ///others are too have to be null

            var assignment = from dbCust in companies
                             from dbAssign in assignedcompanies.Where(dbAssign => (dbAssign.companyID == dbCust.ID)).DefaultIfEmpty()
                             select new
                             {
                                 clientID       = dbCust.ID,
                                 clientName     = dbCust.FullName,
                                 operatorName   = dbAssign == null ? "" : dbAssign.operatorName,
                                 operatorId     = dbAssign == null ? 0 : dbAssign.operatorID,
                                 assigned       = ((dbAssign != null) && dbAssign.assigned ? true : false)
                             };

            _list = null;
            _list = new List<GridAssignRecord>();

            // With _operatorId 3, a client assigned to operator 3 is hidden, while an unassigned
            // client (operatorId 0) is shown with a blank operator name.
            foreach (var assign in assignment.Where(c => c.operatorId != _operatorId))
            {
                _list.Add(new GridAssignRecord(assign.clientID, assign.clientName, assign.operatorName, false));
            }

            GridAssign.DataSource = _list;

            // The operator's name is fetched through the controller for the instruction text.
            SetInstructionText("Tick the clients you wish to assign to " + _controller.GetOperatorName(_operatorId));
            SetTitleText("Assign Clients");
            SetGridColumnTitle("ClientNo", "Client No");
        }
    }
}
