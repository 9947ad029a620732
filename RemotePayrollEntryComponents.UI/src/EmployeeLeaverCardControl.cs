/*
 * A card for an employee's leave date and pay-again flag, with both editors on one row under the
 * base card's content. Each edit writes to the view model at once and reports the change through
 * DataChanged. A date edit also calls RefreshEmployee. RefreshData fills both editors from the
 * model, and the _isLoading checks stop that refill from being taken as user edits.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Employee card with the leave date and pay-again flag, edited in place; clearing the date
    /// makes the employee a non-leaver again.
    /// </summary>
    public class EmployeeLeaverCardControl : EmployeeCardControl
    {
        protected DateEdit dteLeaveDate;
        protected CheckEdit chkPayAgain;

        /// <summary>
        /// The date editor and the check box share the row at y 131, with the date at x 17 and the
        /// check box at x 139, so the panel and the card each grow by 30 pixels for that single
        /// row.
        /// </summary>
        public EmployeeLeaverCardControl(EmployeeLeaverViewModel employee) : base(employee)
        {
            this.dteLeaveDate = new DateEdit();
            this.chkPayAgain = new CheckEdit();
            this.dteLeaveDate.Name = "dteLeaveDate";
            this.dteLeaveDate.Location = new System.Drawing.Point(17, 131);
            this.dteLeaveDate.Size = new System.Drawing.Size(110, 20);
            this.chkPayAgain.Name = "chkPayAgain";
            this.chkPayAgain.Text = "Pay Again";
            this.chkPayAgain.Location = new System.Drawing.Point(139, 131);
            this.chkPayAgain.Size = new System.Drawing.Size(100, 20);
            this.pnlContent.Controls.Add(this.dteLeaveDate);
            this.pnlContent.Controls.Add(this.chkPayAgain);
            this.pnlContent.Height += 30;
            this.Height += 30;
            this.dteLeaveDate.EditValueChanged += new EventHandler(this.dteLeaveDate_EditValueChanged);
            this.chkPayAgain.CheckedChanged += new EventHandler(this.chkPayAgain_CheckedChanged);
            this.dteLeaveDate.Enter += new EventHandler(this.ControlSelected);
            this.chkPayAgain.Enter += new EventHandler(this.ControlSelected);
        }

        public EmployeeLeaverViewModel employee { get { return _employee; } }

        public override bool AllowEdit
        {
            set
            {
                AllowClose = false;
                dteLeaveDate.Enabled = value;
                chkPayAgain.Enabled = value;
            }
        }

        protected override void RefreshData()
        {
            base.RefreshData();
            // A non-leaver gets a null EditValue, which leaves the date editor empty rather than
            // showing a stored date.
            dteLeaveDate.EditValue = _employee.IsLeaver ? (object)_employee.LeaveDate : null;
            chkPayAgain.Checked = _employee.PayAgain;
        }

        private void dteLeaveDate_EditValueChanged(object sender, EventArgs e)
        {
            // This stops the EditValue set in RefreshData from being written back as an edit.
            if (_isLoading) return;
            // An empty editor gives a non-DateTime EditValue, which is stored as
            // DateTime.MinValue. RefreshEmployee then runs before DataChanged, so the card is
            // redrawn from the new value before the change is reported.
            _employee.LeaveDate = dteLeaveDate.EditValue is DateTime ? (DateTime)dteLeaveDate.EditValue : DateTime.MinValue;
            RefreshEmployee(false);
            DataChanged(sender, e);
        }

        private void chkPayAgain_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as for the date: setting Checked in RefreshData raises CheckedChanged.
            if (_isLoading) return;
            _employee.PayAgain = chkPayAgain.Checked;
            DataChanged(sender, e);
        }
    }
}
