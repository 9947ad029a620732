/*
 * Lets the user run a saved batch for the dashboard's tax year, frequency and pay period. Picking
 * a batch in the combo asks BatchProcessController for that batch's companies and tasks and lists
 * them, with every company ticked. RefreshControl reloads the batch list before repopulating.
 * Running sends the IDs of the ticked companies to the controller, which prepares the run items
 * and then starts the batch asynchronously. When the run ends, the handler returns to the UI
 * thread, shows the controller's errors-and-warnings summary and enables the button again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller;

namespace DaltaRen.UI.Controls
{
    /// <summary>
    /// Runs a configured batch: pick the batch, untick any of its clients to leave out, then run
    /// its tasks for the selected period through the batch processor.
    /// </summary>
    public class ClientBatchProcessingControl : Base.BureauUserControl
    {
        /// <summary>
        /// Shared by every handler: it holds the loaded batches and the companies and tasks of the
        /// batch populated last. After a run, its BatchToRun is read back for the summary.
        /// </summary>
        private readonly BatchProcessController _controller = new BatchProcessController();
        private readonly ComboBox cboBatches = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly CheckedListBox lstCompanies = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "FullName" };
        private readonly ListBox lstTasks = new ListBox { Dock = DockStyle.Right, Width = 300, DisplayMember = "Name" };
        private readonly Button cmdRun = new Button { Dock = DockStyle.Bottom, Text = "Run Batch" };

        public ClientBatchProcessingControl(SelectionCriteria criteria) : base(criteria)
        {
            Controls.AddRange(new Control[] { lstCompanies, lstTasks, cboBatches, cmdRun });
            cboBatches.SelectedIndexChanged += (s, e) => PopulateBatch();
            cmdRun.Click += cmdRun_Click;
        }

        public override void LoadControl()
        {
            SetHelpKeyword("Batch_Processing.htm");
            RefreshControl();
            _isLoading = false;
        }

        public override void RefreshControl()
        {
            _controller.PopulateBatch();
            cboBatches.DataSource = _controller.Batches.ToList();
            PopulateBatch();
        }

        private void PopulateBatch()
        {
            // Null when nothing is selected or there are no batches. Both lists are cleared first
            // so that a previous batch's clients and tasks never remain on screen.
            Batch batch = cboBatches.SelectedItem as Batch;
            lstCompanies.Items.Clear();
            lstTasks.Items.Clear();
            if (batch == null)
                return;
            _controller.PopulateCompaniesInSelectedBatch(batch, TaxYear, Frequency, PayPeriod, SelectionCriteria);
            _controller.PopulateTasksInSelectedBatch(batch);
            foreach (Company company in _controller.CompaniesInSelectedBatch)
                lstCompanies.Items.Add(company, true);
            lstTasks.Items.AddRange(_controller.TaskInSelectedBatch.ToArray());
        }

        private void cmdRun_Click(object sender, EventArgs e)
        {
            Batch batch = cboBatches.SelectedItem as Batch;
            // Only ticked companies are sent, in the order the list box shows them.
            List<int> companyIDs = lstCompanies.CheckedItems.Cast<Company>().Select(c => c.ID).ToList();
            if (batch == null || companyIDs.Count == 0)
            {
                MessageBox.Show("Select a batch and at least one client to run.", "Run Batch", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The button stays disabled until the continuation below runs, so a second run can't
            // be started over the first.
            cmdRun.Enabled = false;
            _controller.SetupRunBatchItems(batch, companyIDs);
            // ContinueWith without options runs whether the task succeeded or faulted, and it runs
            // on a thread-pool thread. That is why the message box and the button are reached
            // through BeginInvoke.
            _controller.ExecuteRunBatch(batch, companyIDs, PayPeriod, TaxYear, SelectionCriteria.Period.PayFrequencyChar).ContinueWith(task =>
                BeginInvoke((Action)(() =>
                {
                    MessageBox.Show(_controller.UpdateErrorsWarnings(_controller.BatchToRun), "Batch Processing Completed");
                    cmdRun.Enabled = true;
                })));
        }
    }
}
