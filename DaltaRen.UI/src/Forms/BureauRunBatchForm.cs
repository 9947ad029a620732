/*
 * Hosts a single run of a run batch in its own window. The constructor gives
 * BureauRunBatchController the run's parameters, along with callbacks that write status, counts,
 * warnings, errors and the caption into labels and add lines to the details list. When the form is
 * first shown, it checks the controller's set-up and runs the batch asynchronously. It closes
 * itself when the run ends, whether the run completed or threw. Cancel asks the controller to
 * stop.
 */
using System;
using System.Windows.Forms;
using DaltaRen.UI.Controller;

namespace DaltaRen.UI.Forms
{
    /// <summary>
    /// The batch processor's window: runs one run batch through BureauRunBatchController and shows
    /// its progress, then closes. The dashboard that started the processor reports the outcome.
    /// </summary>
    public class BureauRunBatchForm : Form
    {
        private readonly Label lblStatus = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly Label lblCompanies = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly Label lblTasks = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly Label lblWarnings = new Label { Dock = DockStyle.Top, Height = 24, Text = "Warnings (0)" };
        private readonly Label lblErrors = new Label { Dock = DockStyle.Top, Height = 24, Text = "Errors (0)" };
        private readonly ListBox lstRunDetails = new ListBox { Dock = DockStyle.Fill };
        private readonly Button cmdCancel = new Button { Dock = DockStyle.Bottom, Text = "Cancel" };
        private readonly BureauRunBatchController _controller;

        public BureauRunBatchForm(int runBatchID, int year, string frequency, int period, string path, string operatorID, string operatorName)
        {
            Text = "Batch Processing";
            Width = 420;
            Height = 360;
            StartPosition = FormStartPosition.CenterScreen;
            // Docked controls are laid out from the end of the collection, so lblStatus ends up at
            // the top, cmdCancel at the bottom, and lstRunDetails fills the space left.
            Controls.AddRange(new Control[] { lstRunDetails, lblErrors, lblWarnings, lblTasks, lblCompanies, lblStatus, cmdCancel });
            _controller = new BureauRunBatchController(runBatchID, year, frequency, period, path, operatorID,
                v => SetText(lblTasks, v), v => SetText(lblCompanies, v), v => SetText(lblStatus, v), v => SetText(lblWarnings, v),
                v => SetText(lblErrors, v), v => SetText(this, "Batch Processing - " + v.Replace("\n", ", ")), AddRunDetail, operatorName);
            cmdCancel.Click += (s, e) => _controller.CancelRunningBatch();
            Shown += BureauRunBatchForm_Shown;
        }

        /// <summary>
        /// async void because it is an event handler. If RunBatch throws, finally still closes the
        /// form before the exception reaches the UI thread.
        /// </summary>
        private async void BureauRunBatchForm_Shown(object sender, EventArgs e)
        {
            if (!_controller.IsInitialisedCorrectly())
            {
                MessageBox.Show("Batch Processing was unable to run. \n\n Please check your Payroll Application DLL.", "Batch Processing Error");
                Close();
                return;
            }
            try
            {
                await _controller.RunBatch();
            }
            finally
            {
                Close();
            }
        }

        private void AddRunDetail(string value)
        {
            // Callbacks can come from other threads, so they are re-posted to the UI thread;
            // BeginInvoke lets the caller carry on without waiting.
            if (InvokeRequired)
                BeginInvoke((Action)(() => AddRunDetail(value)));
            else
                lstRunDetails.Items.Add(value);
        }

        private void SetText(Control control, string value)
        {
            if (InvokeRequired)
                BeginInvoke((Action)(() => SetText(control, value)));
            else
                control.Text = value;
        }
    }
}
