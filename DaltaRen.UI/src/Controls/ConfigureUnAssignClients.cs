/*
 * Lists the clients currently assigned to one operator, lets the user tick some, and saves a new
 * assignment for each ticked client on a background task. DataLoad left-joins the company list to
 * the operator assignment list, keeps rows for the constructor's operator and binds them to the
 * grid. SaveChanges runs DataSave off the UI thread, then resumes on the UI context to stop
 * progress and return to the bureau structure view. Cancel stops a running save, or asks what to
 * do with unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DaltaRen.Business;
using DaltaRen.Business.Utility;
using DevExpress.XtraEditors.DXErrorProvider;
using Control = System.Windows.Forms.Control;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using DialogResult = System.Windows.Forms.DialogResult;
using System.Threading.Tasks;
using DevExpress.Skins;

namespace DaltaRen.UI.Controls
{
    public class ConfigureUnAssignClients : ConfigureUnAssign
    {
        private Controller.AssignClients _Controller = new Controller.AssignClients();
        /// <summary>
        /// DataLoad keeps only rows whose operatorId equals this value. Unassigned clients carry 0,
        /// so the default -1 does not pick them up.
        /// </summary>
        private int _operatorId;
        public ConfigureUnAssignClients(SelectionCriteria criteria, int operatorId = -1)
        {
            SaveClicked += SaveClick;
            CancelClicked += CancelClick;

            this.ControlInitialise("Assign_Clients_to__User_.htm");

            _operatorId = operatorId;
            this.SetupClientsGrid("ClientName");
            _isLoading = false;
        }

        public void SaveClick(object sender, EventArgs e)
        {
            SaveChanges();
        }
        public void CancelClick(object sender, EventArgs e)
        {
            // While a save is running, Cancel stops it instead of leaving the control.
            if (IsBusy)
            {
                this.CancelProgress();
                return;
            }
            try
            {
                if (_isDirty)
                {
                    DialogResult result = MessageBox.Show("You have made changes that have not been saved. Do you want to save?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                    switch (result)
                    {
                        // Cancel keeps the user here with the unsaved changes intact.
                        case DialogResult.Cancel:
                            break;
                        case DialogResult.Yes:
                            // Navigation happens later, in UpdateAfterSave, and only if the
                            // background save succeeds.
                            SaveChanges();
                            break;
                        case DialogResult.No:
                            // The dirty flag is cleared so the discarded changes are not flagged
                            // again.
                            _isDirty = false;
                            SetActiveControl(BureauControlId.ConfigureBureauStructure, -1, false);
                            break;
                    }
                }
                else
                {
                    SetActiveControl(BureauControlId.ConfigureBureauStructure, -1, false);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        public override void LoadControl()
        {
            this.Focus();
        }


        public override bool SaveChanges()
        {
            StartProgressTimer("Saving ...", 500);
            HideUnAssignClientsControl();
            // The continuation is scheduled on the captured synchronization context, so
            // SaveChanges must be called from the UI thread. It returns true at once, whatever the
            // save's outcome.
            DataSave().ContinueWith(task =>
            {
                this.StopProgressTimer();
                // UpdateAfterSave runs only when PostTaskProcessing returns true for the finished
                // task.
                if (PostTaskProcessing(task, this.pnlProgress, this.pnlBottom, "saving", "Save Report Pack"))
                {
                    this.UpdateAfterSave();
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
                // The total is taken first so the message reads "n of total". For example, with 3
                // ticked clients the first pass shows "Saving ... 1 of 3".
                int assignedCount = UnassignClientrecordslist.Where(c => c.Selected == true).Count();
                int recordNumber = 0;
                foreach (GridUnAssignRecord dbRec in UnassignClientrecordslist.Where(c => c.Selected == true))
                {
                    recordNumber++;
                    _progressMessage = "Saving ... " + recordNumber + " of " + assignedCount;

                    Controller.operatorAssignments dbAssign = new Controller.operatorAssignments();
                    dbAssign.companyID = dbRec.ClientNo;
                    // Each ticked client is written with its ReAssignedTo value as the operator.
                    dbAssign.operatorID = dbRec.ReAssignedTo; 
                    _Controller.UpdateCompanyAssignment(dbAssign);
                    dbAssign = null;
                    // Cancellation is checked only after each update, so the current record is
                    // already written when the loop stops.
                    if (!IsBusy)
                        break;
                }
            });
        }

        #region PopulateGrid
        public override void RefreshControl()
        {
            this.DataLoad();
        }

        public override void DataLoad()
        {
            List<Controller.companyDetails> fullcompanyList = _Controller.CompanyList();
            List<Controller.operatorAssignments> assignedcompanies = _Controller.OperatorAssignList();
            // This is a left join. DefaultIfEmpty yields null for a client with no assignment,
            // giving an empty operator name, operatorId 0 and assigned false. A client with
            // several assignments appears once per assignment.
            var dataSource = from dbCust in fullcompanyList
                             from dbAssign in assignedcompanies.Where(dbAssign => dbAssign.companyID == dbCust.ID).DefaultIfEmpty()
                             select new    
                             {   
                                 clientID = dbCust.ID,
                                 clientName = dbCust.FullName,
                                 operatorName = dbAssign == null ? "" : dbAssign.operatorName,
                                 operatorId = dbAssign == null ? 0 : dbAssign.operatorID,
                                 assigned = dbAssign != null ? dbAssign.assigned : false,

                             };
                             
            
            UnassignClientrecordslist = null;
            UnassignClientrecordslist = new List<GridUnAssignRecord>();
            foreach (var dbRec in dataSource.Where(c => c.operatorId == _operatorId))  
            {
                // Every row starts with 0 and false for the last two arguments, so nothing is
                // ticked after loading.
                UnassignClientrecordslist.Add(new GridUnAssignRecord(dbRec.clientID, dbRec.clientName, dbRec.operatorName,0, false));
            }
            GridUnAssign.DataSource = UnassignClientrecordslist;
      
            // The instruction text names the operator whose clients are shown.
            SetInstructionText("Tick the clients you wish to unassign from " + _Controller.GetOperatorName(_operatorId));
            SetTitleText("Unassign Clients");
            SetGridColumnTitle("ClientNo", "Client No");
            
            
        }

        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            // 
            // ConfigureAssignClients
            // 
            this.Name = "ConfigureAssignClients";
            this.ResumeLayout(false);

        }
        
    }
}
