/*
 * Lets the user tick clients and apply one checklist template to them for the selected period's
 * pay frequency. The constructor wires the Save and Cancel events, and RefreshControl calls
 * DataLoad to fill _list with clients that have a checklist assignment and are also accessible
 * under the selection criteria. Saving runs DataSave on a worker task that walks the ticked rows.
 * For each one it updates an existing company checklist, after an optional overwrite prompt, or
 * creates a new one. The continuation back on the UI thread returns to the checklist configuration
 * screen when PostTaskProcessing reports success.
 */
using System;
using System.Collections.Generic;
using System.Data;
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

using DaltaRen.UI.Audit;
using DaltaRen.UI.Controller;
using DaltaRen.Data.Models;
using DaltaRen.Business.Utility;
using Task = System.Threading.Tasks.Task;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureAssignChecklist : ConfigureAssign
    {
        /// <summary>
        /// Template applied by DataSave and named in the instruction text; set from the constructor
        /// argument, whose default is -1.
        /// </summary>
        int ChecklistID { get; set;}

        ClientChecklistController _controller = new ClientChecklistController();
        /// <summary>
        /// Grid rows shared between DataLoad, which replaces the list, and DataSave, which reads
        /// the Selected flags on a worker thread.
        /// </summary>
        List<GridAssignRecord> _list = new List<GridAssignRecord>();
        /// <summary>
        /// Filled by DataLoad and passed to the overwrite prompt in DataSave.
        /// </summary>
        string _currentChecklistName = "";

        public ConfigureAssignChecklist(SelectionCriteria criteria, int checklistID = -1)
            : base()
        {
            ControlInitialise("Apply_Checklist_Template_Name_to_Client.htm");

            ChecklistID = checklistID;
            SetSelectionCriteria(criteria);

            SaveClicked += new ConfigAssignEventHandler(SaveClick);
            CancelClicked += new ConfigAssignEventHandler(CancelClick);

            SetupClientsGrid("ClientName");

            _isLoading = false;
        }

        public void SaveClick(object sender, EventArgs e)
        {
            SaveChanges();
        }

        /// <summary>
        /// While a save is running, Cancel only ends the progress; DataSave's loop breaks once
        /// IsBusy reads false, after finishing the current client.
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
                SetActiveControl(BureauControlId.ConfigureChecklist, -1, false);
            }
        }

        public override void LoadControl()
        {
            Focus();
        }

        /// <summary>
        /// Zero gives an empty name; any other ID is fetched through the controller.
        /// </summary>
        private string GetChecklistName(int checklistID)
        {
            if (checklistID != 0)
            {
                Checklist checklist = _controller.GetChecklist(checklistID);
                return checklist.Name;
            }
            else
            {
                return String.Empty;
            }

        }

        private void DataLoad()
        {
            List<Company> companies = _controller.GetAccessableCompanies(SelectionCriteria); //This may be too heavy weight - might have to go to a faster method
            List<GenericAssignment> assignedcompanies = _controller.GetChecklistAssignments(SelectionCriteria.Period.TaxYear, SelectionCriteria.Period.PayFrequencyChar, OperatorId);

            // A fresh list is bound to the grid rather than the old one being cleared.
            _list = null;
            _list = new List<GridAssignRecord>();

            // Keeps only assignments whose company is in the accessible list; e.g. accessible IDs
            // 1 and 2 with assignments for 2 and 3 give one row, for company 2.
            foreach (GenericAssignment checklistAssignment in assignedcompanies)
            {
                if (companies.Any(c => c.ID == checklistAssignment.CompanyID))
                {
                    _list.Add(new GridAssignRecord(checklistAssignment.CompanyID, checklistAssignment.ClientName, checklistAssignment.AssignedTo, false));
                }
            }

            GridAssign.DataSource = _list;

            _currentChecklistName = GetChecklistName(ChecklistID);

            SetInstructionText("Tick the clients you wish to apply to " + _currentChecklistName);
            SetTitleText("Apply Checklist");
            SetGridColumnTitle("ClientNo", "Client No");
            SetGridColumnTitle("Selected", "Apply");
        }

        /// <summary>
        /// Returns true as soon as the worker task starts, before any client is saved.
        /// </summary>
        private bool SaveChanges()
        {
            StartProgressTimer("Saving ...", 500);
            HideAssignClientsControl();

            // The continuation runs on the synchronization context captured here, so
            // StopProgressTimer and UpdateAfterSave touch controls on the UI thread.
            DataSave().ContinueWith((task) =>
            {
                StopProgressTimer();
                if (PostTaskProcessing(task, pnlProgress, pnlBottom, "saving", "Save Checklist"))
                {
                    UpdateAfterSave();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

            return true;
        }

        private Task DataSave()
        {
            return Task.Factory.StartNew(() =>
            {
                Boolean OK                  = true;
                Boolean ShowAgain           = false;
                Boolean Cancelled           = false;
                CompanyChecklist Existing;

                // Counted once up front so the progress text reads, for three ticked rows, "Saving
                // ... 1 of 3" through "Saving ... 3 of 3".
                Int32 AssignTotal           = _list.Where(c => c.Selected).Count();
                Int32 AssignCnt             = 0;

                foreach (GridAssignRecord gar in _list.Where(c => c.Selected))
                {
                    AssignCnt++;
                    _progressMessage = "Saving ... " + AssignCnt + " of " + AssignTotal;

                    // Reset for each client, so once ShowAgain is true every later client with an
                    // existing checklist is updated without a prompt.
                    OK = true;
                    Existing = _controller.GetCompanyChecklist(gar.ClientNo, SelectionCriteria.Period.PayFrequencyChar);
                    // An existing checklist for this client and pay frequency is updated in place;
                    // otherwise a new one is created with -1 as the last argument.
                    if(Existing != null)
                    {
                        if(!ShowAgain)
                        {
                            ShowOverwriteDialog(ref Cancelled, ref ShowAgain, ref OK, "Checklist", gar.ClientName, _currentChecklistName);
                        }

                        if(OK)
                        {
                            _controller.UpdateCompanyPeriodChecklist(Existing, ChecklistID, gar.ClientNo, SelectionCriteria.Period.PayFrequencyChar);
                        }
                    }
                    else
                    {
                        _controller.CreateCompanyPeriodChecklist(ChecklistID, gar.ClientNo, SelectionCriteria.Period.PayFrequencyChar, -1);
                    }

                    // Stops after the current client when the dialog reported cancel or IsBusy is
                    // false; clients already written stay saved.
                    if (Cancelled || !IsBusy)
                    {
                        break;
                    }

                }
            });
        }

        public void UpdateAfterSave()
        {
            _isDirty = false;
            SetActiveControl(BureauControlId.ConfigureChecklist, -1, false);
        }

        public override void RefreshControl()
        {
            //load the new records from database
            DataLoad();
        }

    }
}
