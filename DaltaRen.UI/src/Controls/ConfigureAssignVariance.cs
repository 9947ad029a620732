/*
 * A settings control that applies one variance template to clients chosen by ticking rows in a
 * grid. RefreshControl loads the grid from the controller's variance assignments, showing only
 * companies in the accessible list for the current selection criteria. Saving starts DataSave on a
 * background task, which walks the ticked rows and creates or overwrites each client's company
 * variance. When the save finishes, a continuation on the UI thread clears the dirty flag and
 * moves back to the ConfigureVariance control. Cancelling either stops a running save or asks
 * whether to save unsaved ticks first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Base;
using DaltaRen.UI.Controller;
using Task = System.Threading.Tasks.Task;

namespace DaltaRen.UI.Controls
{
    public class ConfigureAssignVariance : ConfigureAssign
    {
        readonly ClientVarianceController _controller = new ClientVarianceController();
        /// <summary>
        /// Grid rows. They are replaced on each DataLoad and read by DataSave on the worker thread,
        /// which acts on rows whose Selected is true.
        /// </summary>
        List<GridAssignRecord> _list = new List<GridAssignRecord>();
        /// <summary>
        /// The template being applied. It defaults to -1 when the caller gives no ID.
        /// </summary>
        private int _varianceID;
        private string _varianceName = "";

        /// <summary>
        /// _isLoading is cleared only after the grid and variance name are set up.
        /// </summary>
        public ConfigureAssignVariance(SelectionCriteria criteria, int varianceTemplateID = -1)
        {
            ControlInitialise("Apply_Variance_to_Clients.htm");
            SetSelectionCriteria(criteria);
            SaveClicked += SaveClick;
            CancelClicked += CancelClick;
            SetupClientsGrid("ClientName");
            _varianceID = varianceTemplateID;
            _varianceName = GetVarianceName(_varianceID);
            _isLoading = false;
        }

        public void SaveClick(object sender, EventArgs e)
        {
            SaveChanges();
        }

        /// <summary>
        /// Runs on the UI thread from the save continuation.
        /// </summary>
        public void UpdateAfterSave()
        {
            _isDirty = false;
            SetActiveControl(BureauControlId.ConfigureVariance, -1);
        }

        /// <summary>
        /// While a save is running, Cancel stops the progress instead of leaving the control.
        /// </summary>
        public void CancelClick(object sender, EventArgs e)
        {
            if (IsBusy)
            {
                CancelProgress();
            }
            else
            {
                if (_isDirty)
                {
                    var result = MessageBox.Show(
                        "You have selected clients to apply a variance to.\n\nDo you want to apply the variance to the clients?"
                        , @"Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // SaveChanges always returns true, so this returns once the save has
                        // started. Moving away happens later in UpdateAfterSave.
                        if (SaveChanges())
                            return;
                    }
                    else
                    {
                        // Answering No discards the ticks and leaves without saving.
                        _isDirty = false;
                        SetActiveControl(BureauControlId.ConfigureVariance, -1);
                        return;

                    }
                }
                else
                {
                    SetActiveControl(BureauControlId.ConfigureVariance, -1);
                }
            }
        }

        public override void LoadControl()
        {
            Focus();
        }

        /// <summary>
        /// Rebuilds _list from scratch and rebinds it, so earlier ticks are lost on refresh.
        /// </summary>
        void DataLoad()
        {
            List<Company> accessCompanies = _controller.GetAccessableCompanies(SelectionCriteria);
            List<GenericAssignment> assignedList = _controller.GetVarianceAssignments(SelectionCriteria.Period.TaxYear, SelectionCriteria.Period.PayFrequencyChar, OperatorId);
            _list = null;
            _list = new List<GridAssignRecord>();
            foreach (var varianceAssignment in assignedList)
            {
                // An assignment is kept only if its CompanyID matches an accessible company. For
                // example, with companies 5 and 7 accessible, an assignment for company 9 is
                // dropped.
                if (accessCompanies.Any(c => c.ID == varianceAssignment.CompanyID))
                {
                    _list.Add(new GridAssignRecord(varianceAssignment.CompanyID, varianceAssignment.ClientName, varianceAssignment.AssignedTo));
                }
            }
            GridAssign.DataSource = _list;
            SetInstructionText("Tick the clients to apply variance " + _varianceName + " to");
            SetTitleText("Apply Variance");
            SetGridColumnTitle("ClientNo", "Client No");
            SetGridColumnTitle("Selected", "Apply");
        }

        /// <summary>
        /// An ID of 0 skips the lookup. Any other ID, including the default -1, is looked up, and
        /// an unknown template gives an empty name.
        /// </summary>
        string GetVarianceName(int varianceID)
        {
            // ReSharper disable once PossibleNullReferenceException
            if (varianceID != 0)
            {
                VarianceTemplate varianceTemplate = _controller.GetVarianceTemplate(varianceID);
                return varianceTemplate != null ? varianceTemplate.Name : string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns before the save completes. The result only means the save was started.
        /// </summary>
        public override bool SaveChanges()
        {
            StartProgressTimer("Saving ...");
            HideAssignClientsControl();
            // FromCurrentSynchronizationContext makes the continuation run on the UI thread that
            // called SaveChanges. UpdateAfterSave runs only when PostTaskProcessing reports
            // success.
            DataSave().ContinueWith(task =>
            {
                StopProgressTimer();
                if (PostTaskProcessing(task, pnlProgress, pnlBottom, "saving", "Save Variance"))
                {
                    // continuation task — i am now in the UI thread
                    UpdateAfterSave();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

            return true;
        }

        Task DataSave()
        {
            return Task.Factory.StartNew(() =>
            {
                bool overwrite = true;
                bool allSelected = false;
                bool cancel = false;
                // Counted once for the progress text. With 3 rows ticked, the second row shows
                // "Saving ... 2 of 3".
                var selectedCount = _list.Where(c => c.Selected).Count();

                int y = 0;
                foreach (var varianceChoice in _list.Where(c => c.Selected))
                {
                    y++;
                    _progressMessage = "Saving ... " + y + " of " + selectedCount;
                    // Each client starts with overwrite set to true, unless the dialog changes it.
                    overwrite = true;
                    CompanyVariances CompanyPeriod = _controller.GetCompanyVariance(varianceChoice.ClientNo, SelectionCriteria.Period.PayFrequencyChar);
                    // A client that already has a company variance for this pay frequency needs
                    // confirmation before it is replaced.
                    if (CompanyPeriod != null)
                    {
                        // Once allSelected is set, the dialog is skipped for the remaining
                        // clients.
                        if (!allSelected)
                            ShowOverwriteDialog(ref cancel, ref allSelected, ref overwrite, @"Variance", varianceChoice.ClientName, _varianceName);
                        if (overwrite)
                            _controller.UpdateCompanyPeriodVariance(CompanyPeriod, _varianceID, varianceChoice.ClientNo,
                                SelectionCriteria.Period.PayFrequencyChar);
                    }
                    else
                    {
                        // A client with no existing record gets a new one without any prompt.
                        _controller.CreateCompanyPeriodVariance(_varianceID, varianceChoice.ClientNo, SelectionCriteria.Period.PayFrequencyChar, -1);
                    }
                    // check for the break after save since controller loop will have completed
                    if (cancel || !IsBusy)
                    {
                        // Work already saved for the current client is kept. Later clients are not
                        // touched.
                        break;
                    }
                }
            });
        }

        /// <summary>
        /// Called to reload the data. LoadControl only sets focus.
        /// </summary>
        public override void RefreshControl()
        {
            DataLoad();
        }

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the components container before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // pnlProgress
            // 
            pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            pnlProgress.Appearance.Options.UseBackColor = true;
            // 
            // ConfigureAssignVariance
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "ConfigureAssignVariance";
            ResumeLayout(false);

        }

        #endregion
    }
}
