/*
 * A card for an employee's free-text payroll instruction, with a memo box added under the base
 * card's content. Typing writes straight to the view model and reports the change. RefreshData
 * fills the box back from the model. The _isLoading check keeps that refill from counting as an
 * edit.
 */
using System;
using DevExpress.XtraEditors;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Employee card with the free-text payroll instruction, edited in place.
    /// </summary>
    public class EmployeeInstructionCardControl : EmployeeCardControl
    {
        protected MemoEdit txtInstruction;

        /// <summary>
        /// The memo goes at y 131 below the base content, and both the panel and the card grow by
        /// 55 pixels: the memo's 50 plus a 5-pixel gap.
        /// </summary>
        public EmployeeInstructionCardControl(EmployeeInstructionViewModel employee) : base(employee)
        {
            this.txtInstruction = new MemoEdit();
            this.txtInstruction.Name = "txtInstruction";
            this.txtInstruction.Location = new System.Drawing.Point(17, 131);
            this.txtInstruction.Size = new System.Drawing.Size(235, 50);
            this.pnlContent.Controls.Add(this.txtInstruction);
            this.pnlContent.Height += 55;
            this.Height += 55;
            this.txtInstruction.EditValueChanged += new EventHandler(this.txtInstruction_EditValueChanged);
            this.txtInstruction.Enter += new EventHandler(this.ControlSelected);
        }

        /// <summary>
        /// The cast holds because the constructor only takes an EmployeeInstructionViewModel and
        /// passes it to the base card.
        /// </summary>
        public EmployeeInstructionViewModel employee { get { return (EmployeeInstructionViewModel)_employee; } }

        public override bool AllowEdit
        {
            set
            {
                AllowClose = false;
                txtInstruction.Properties.ReadOnly = !value;
            }
        }

        protected override void RefreshData()
        {
            base.RefreshData();
            txtInstruction.Text = employee.Instruction;
        }

        private void txtInstruction_EditValueChanged(object sender, EventArgs e)
        {
            // RefreshData sets txtInstruction.Text, which raises EditValueChanged; without this
            // check a refresh would write the same text back and flag the card as changed.
            if (_isLoading) return;
            employee.Instruction = txtInstruction.Text;
            DataChanged(sender, e);
        }
    }
}
