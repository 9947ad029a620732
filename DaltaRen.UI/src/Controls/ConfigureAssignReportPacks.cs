/*
 * Lets the user tick clients and apply one report pack template, ReportPackTemplateId, to each of
 * them. DataLoad lists the accessible clients under the selection criteria, joined to any operator
 * assignment so the grid shows who each client is assigned to. SaveChanges runs DataSave on a
 * worker task that loads the template once and assigns it to every ticked client. Before it
 * replaces a client's current pack that holds reports, it asks the user first. The continuation on
 * the UI thread returns to the report pack screen on success, and Cancel stops a running save or,
 * when _isDirty is set, offers to save before leaving.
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
using DaltaRen.Business.Models;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using Task = System.Threading.Tasks.Task;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureAssignReportPacks : ConfigureAssign
    {
        /// <summary>
        /// Constructed with -1; provides template loading, accessible companies and assignment to
        /// clients.
        /// </summary>
        ConfigureReportingPackController _controller = new ConfigureReportingPackController(-1);
        /// <summary>
        /// Rebuilt by DataLoad and read on the worker thread by DataSave.
        /// </summary>
        List<GridAssignRecord> _list = new List<GridAssignRecord>(); 

        /// <summary>
        /// Template to apply; the default -1 gives an empty name in the instruction text.
        /// </summary>
        public int ReportPackTemplateId { get; set; }

        public ConfigureAssignReportPacks(SelectionCriteria criteria,int reportPackTemplateId = -1)
            : base()
        {
            SetSelectionCriteria(criteria);

            SaveClicked   += new ConfigAssignEventHandler(SaveClick);
            CancelClicked += new ConfigAssignEventHandler(CancelClick);

            ControlInitialise("Assign_Report_Packs.htm");

            ReportPackTemplateId = reportPackTemplateId;
            SetupClientsGrid("ClientName");

            _isLoading = false;
        }

        public override void RefreshControl()
        {
            DataLoad();
        }

        public void SaveClick(object sender, EventArgs e)
        {
            SaveChanges();
        }

        /// <summary>
        /// While a save runs, Cancel only ends the progress and DataSave breaks once IsBusy reads
        /// false.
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
                // With unsaved ticks, Yes saves and leaves, while No discards the ticks and
                // leaves.
                if (_isDirty)
                {
                    if( MessageBox.Show("You have selected clients to apply a Report Pack to. Do you want to apply the Report Pack to the clients?", "Cancel",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // SaveChanges returns true once the save task is started, so this branch
                        // navigates without waiting for the save to finish.
                        if(SaveChanges())
                        {
                            _isDirty = false;
                            SetActiveControl(BureauControlId.ConfigureReportPacks, -1, false);
                        }
                    }
                    else
                    {
                        _isDirty = false;
                        SetActiveControl(BureauControlId.ConfigureReportPacks, -1, false);
                    }
                }
                else
                {
                    SetActiveControl(BureauControlId.ConfigureReportPacks, -1, false);
                }
            }
        }

        public override void LoadControl()
        {
            Focus();
        }

        /// <summary>
        /// Returns true as soon as the worker task starts; the outcome is handled in the
        /// continuation on the UI thread.
        /// </summary>
        public override bool SaveChanges()
        {
            StartProgressTimer("Saving...", 500);
            HideAssignClientsControl();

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
            SetActiveControl(BureauControlId.ConfigureReportPacks, -1, false);
        }

        private Task DataSave()
        {
            return Task.Factory.StartNew(() =>
            {
                Boolean OK                              = true;
                Boolean ShowAgain                       = false;
                Boolean Cancelled                       = false;
                ReportPackTemplate Existing;
                ReportPackTemplateExtended ToApply;

                // Loaded once before the loop, so the same template object is assigned to every
                // ticked client.
                ReportPackTemplateExtended Current      = _controller.LoadReportPackTemplate(ReportPackTemplateId, -1, "");

                // Counted once so the progress text reads, for two ticked rows, "Saving ... 1 of
                // 2" then "Saving ... 2 of 2".
                Int32 AssignTotal                       = _list.Where(c => c.Selected).Count();
                Int32 AssignCnt                         = 0;

                foreach (GridAssignRecord gar in _list.Where(c => c.Selected))
                {
                    AssignCnt++;
                    _progressMessage = "Saving ... " + AssignCnt + " of " + AssignTotal;
                    OK = true;
                    // Assigning is set only around the load and assign calls for one client and
                    // cleared before the cancel check.
                    _controller.Assigning = true;

                    Existing = _controller.LoadReportPackTemplateForCompany(gar.ClientNo);

                    // Skipped once ShowAgain is set; otherwise the prompt appears only when the
                    // client's current pack loads and has at least one report, so a client with no
                    // pack or an empty pack is assigned without asking.
                    if (!ShowAgain)
                    {
                        if (Existing != null) //There currently is one assigned
                        {
                            ToApply = _controller.LoadReportPackTemplate(Existing.ID, -1, "");
                            if (ToApply != null)
                            {
                                if (ToApply.TotalNumberOfReports > 0) //With reports?
                                {
                                    ShowOverwriteDialog(ref Cancelled, ref ShowAgain, ref OK, "Report Pack", gar.ClientName, "");
                                }
                            }
                        }
                    }

                    // OK starts true on each pass, so once ShowAgain is set every later client is
                    // assigned whatever its current pack holds.
                    if (OK)
                    {
                        _controller.AssignToClient(Current, gar.ClientNo);
                    }

                    _controller.Assigning = false;

                    // Stops after the current client on a dialog cancel or when IsBusy is false;
                    // clients already assigned keep the new pack.
                    if (Cancelled || !IsBusy)
                    {
                        break;
                    }
                }
            });
        }

        public override void DataLoad()
        {
            //Only have access rights to non-locked clients
            AssignClients _controllerAssign = new AssignClients();
            List<Company> companies = _controller.GetAccessableCompanies(SelectionCriteria);
            List<operatorAssignments> assignedcompanies = _controllerAssign.OperatorAssignList();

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
            // A fresh list is bound to the grid rather than the old one being cleared.
            _list = null;
            _list = new List<GridAssignRecord>();

            foreach (var assign in assignment)
            {
                _list.Add(new GridAssignRecord(assign.clientID, assign.clientName, assign.operatorName, false));
            }

            GridAssign.DataSource = _list;

            // The template name is loaded through the controller for the instruction text.
            SetInstructionText("Tick the clients to apply " + GetReportPackName(ReportPackTemplateId) + " to");
            SetTitleText("Apply Report Packs");
            SetGridColumnTitle("ClientNo", "Client No");
            SetGridColumnTitle("Selected", "Apply");
        }

        /// <summary>
        /// Only positive IDs are looked up; zero and the default -1 give an empty string.
        /// </summary>
        private string GetReportPackName(int reportPackTemplateID)
        {
            if (reportPackTemplateID > 0)
            {
                ReportPackTemplate template = _controller.LoadReportPackTemplate(reportPackTemplateID, -1, "");
                return template.Name;
            }
            else
            {
                return String.Empty;
            }
        }
    }
}
