/*
 * Adds a Delete tick to the employee card and grows both the content panel and the card by 30
 * pixels to make room for it. Ticking writes straight into the view model's Deleted flag and
 * reports a data change. RefreshData sets the tick from that same flag. Entering the tick selects
 * the card, just as a click would.
 */
using System;
using DevExpress.XtraEditors;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Employee card with a tick that marks the employee for deletion.
    /// </summary>
    public class DeleteEmployeeCardControl : EmployeeCardControl
    {
        protected CheckEdit chkDelete;

        public DeleteEmployeeCardControl(EmployeeLeaverViewModel employee) : base(employee)
        {
            this.chkDelete = new CheckEdit();
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.Text = "Delete";
            this.chkDelete.Location = new System.Drawing.Point(17, 131);
            this.chkDelete.Size = new System.Drawing.Size(100, 20);
            this.pnlContent.Controls.Add(this.chkDelete);
            this.pnlContent.Height += 30;
            this.Height += 30;
            this.chkDelete.CheckedChanged += new EventHandler(this.chkDelete_CheckedChanged);
            this.chkDelete.Enter += new EventHandler(this.ControlSelected);
        }

        public EmployeeLeaverViewModel employee { get { return _employee; } }

        /// <summary>
        /// Whatever value is set, the card cannot be closed; only the tick's enabled state follows
        /// the value.
        /// </summary>
        public override bool AllowEdit
        {
            set
            {
                AllowClose = false;
                chkDelete.Enabled = value;
            }
        }

        protected override void RefreshData()
        {
            base.RefreshData();
            chkDelete.Checked = _employee.Deleted;
        }

        private void chkDelete_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the write while _isLoading is set, so when RefreshData loads the flag, the
            // model is not written back and no UCDataChanged is raised.
            if (_isLoading) return;
            _employee.Deleted = chkDelete.Checked;
            DataChanged(sender, e);
        }
    }
}
