/*
 * Hosts a card that offers tax years and a Delete button that stays disabled until the card raises
 * EnableSave. Deleting first asks for confirmation, then looks up the payroll of the DAO's
 * selected period. It keeps that payroll's periods with the same pay frequency and a tax year at
 * or before the chosen one, deletes them through the DAO, saves the account and reloads the card.
 * Back raises ShowOptions with null arguments.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Deletes the selected payroll's periods of this pay frequency up to and including the tax
    /// year picked on the card, locally and in the cloud, after a confirmation.
    /// </summary>
    public class DeleteHistoryView : UserControl, IDeleteHistoryView, IRemoteEntryView
    {
        public event EventHandler ShowOptions;

        private readonly IPayrollDao _dao;
        private readonly DeleteHistoryPresenter _presenter;
        private Label lblTitle;
        private DeleteHistoryCardControl ctlDeleteHistory;
        private Button btnDelete;
        private Button btnBack;

        public DeleteHistoryView(IPayrollDao dao)
        {
            _dao = dao;
            InitializeComponent();
            _presenter = new DeleteHistoryPresenter(this, dao);
        }

        /// <summary>
        /// Delete is disabled again on each init, so an earlier choice on the card does not carry
        /// over.
        /// </summary>
        public void InitView()
        {
            _presenter.InitView();
            ctlDeleteHistory.SetDAO(_dao);
            btnDelete.Enabled = false;
        }

        public void ShowErrorMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBox.Show(message, caption, buttons, icon);
        }

        public bool MessageBoxResult(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, out bool doNotShowAgain)
        {
            return CustomMessageBox.Show(message, caption, CustomMessageBox.eDialogButtons.YesNo, SystemIcons.Question.ToBitmap(), out doNotShowAgain) == DialogResult.Yes;
        }

        public bool Close()
        {
            return true;
        }

        /// <summary>
        /// Reloads the card from the DAO and leaves Delete's enabled state as it is.
        /// </summary>
        public void RefreshData()
        {
            ctlDeleteHistory.SetDAO(_dao);
        }

        private async void btnDelete_Click(object sender, EventArgs e)
        {
            // With no year selected, nothing happens and no message is shown.
            int? taxYear = ctlDeleteHistory.SelectedTaxYear;
            if (taxYear == null)
            {
                return;
            }
            bool doNotShowAgain;
            // The message shows the tax year and the year after it, joined with a slash.
            if (!MessageBoxResult("All periods up to the end of tax year " + taxYear + "/" + (taxYear + 1) + " will be deleted. Do you want to continue?",
                "Delete History", MessageBoxButtons.YesNo, MessageBoxIcon.Question, out doNotShowAgain))
            {
                return;
            }
            try
            {
                PayrollPeriod selected = _dao.SelectedPayrollPeriod;
                // Every earlier tax year is included, not only the chosen one. Single throws if
                // the payroll is missing or duplicated, and the catch turns that into an error
                // message.
                PayrollPeriod[] periods = _dao.AccountSettings.Payrolls.Single(p => p.PID == selected.PID).Periods
                    .Where(p => p.PayFrequency == selected.PayFrequency && p.TaxYear <= taxYear).ToArray();
                await _dao.DeletePayrollPeriods(selected.PID, periods);
                // Runs after the await, so a failed delete skips both the save and the refresh.
                _dao.SaveAccount(null);
                RefreshData();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// EnableSave only ever enables Delete; nothing on this screen disables it again except
        /// InitView.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitle = new Label { Name = "lblTitle", Text = "Delete History", Location = new Point(20, 15), Size = new Size(400, 28), Font = new Font("Tahoma", 14F), ForeColor = Colours.BRAROZODarkBlue };
            ctlDeleteHistory = new DeleteHistoryCardControl { Name = "ctlDeleteHistory", Location = new Point(20, 60) };
            btnDelete = new Button { Name = "btnDelete", Text = "Delete", Location = new Point(20, 60 + ctlDeleteHistory.Height + 10), Size = new Size(90, 28) };
            btnBack = new Button { Name = "btnBack", Text = "Back", Location = new Point(116, 60 + ctlDeleteHistory.Height + 10), Size = new Size(90, 28) };
            ctlDeleteHistory.EnableSave += (s, e) => btnDelete.Enabled = true;
            btnDelete.Click += btnDelete_Click;
            btnBack.Click += (s, e) => ShowOptions?.Invoke(this, null);
            Controls.AddRange(new Control[] { lblTitle, ctlDeleteHistory, btnDelete, btnBack });
            BackColor = Color.White;
            Name = "DeleteHistoryView";
        }
    }
}
