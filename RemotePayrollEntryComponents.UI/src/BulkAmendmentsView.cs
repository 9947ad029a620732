/*
 * Turns the employee amendment list into a bulk screen: single-employee editing is switched off,
 * Save takes Edit's place, and a department list with an Apply button joins the command panel.
 * Showing a period refills the list from that period's payroll. Apply passes each employee the
 * list currently returns to the DAO, by department name, then marks the view dirty and refreshes.
 * Save writes the whole period and clears the dirty flag only when the write succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Amends many employees at once: the department picked is given to every employee the search
    /// currently shows; Save writes the period.
    /// </summary>
    public class BulkAmendmentsView : AmendEmployeesView, IBulkAmendmentsView
    {
        private ComboBox cboDepartment;
        private Button btnApply;

        public BulkAmendmentsView(IPayrollDao dao) : base(dao, null)
        {
            _title = "Bulk Employee Amendments ({0})";
            Name = "BulkAmendmentsView";
            btnEdit.Visible = false;
            // Save moves into Edit's slot, since Edit is hidden.
            btnSave.Location = btnEdit.Location;
            btnSave.Visible = true;
            cboDepartment = new ComboBox { Name = "cboDepartment", DropDownStyle = ComboBoxStyle.DropDownList, Width = 180, Location = new System.Drawing.Point(370, 8) };
            btnApply = new Button { Name = "btnApply", Text = "Apply Department", Size = new System.Drawing.Size(180, 30), Location = new System.Drawing.Point(370, 40), ForeColor = System.Drawing.Color.Black };
            btnApply.Click += btnApply_Click;
            pnlCommands.Controls.Add(cboDepartment);
            pnlCommands.Controls.Add(btnApply);
        }

        public override void ShowEmployees(PayrollPeriod payrollPeriod)
        {
            base.ShowEmployees(payrollPeriod);
            // The payroll is matched by PID. If it is missing or has no departments, only <Blank>
            // is offered.
            Payroll payroll = _dao.AccountSettings.Payrolls.FirstOrDefault(p => p.PID == payrollPeriod.PID);
            cboDepartment.Items.Clear();
            // <Blank> always comes first and is applied by name like any department.
            cboDepartment.Items.Add("<Blank>");
            if (payroll != null && payroll.Departments != null)
            {
                cboDepartment.Items.AddRange(payroll.Departments.Select(d => (object)d.Name).ToArray());
            }
        }

        /// <summary>
        /// Overridden as empty so the base view's single-employee edit does nothing on this screen.
        /// </summary>
        protected override void EmployeeEdit(EmployeeLeaverViewModel employee)
        {
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Refilling the list leaves nothing selected, so Apply warns until the user picks an
            // item.
            if (cboDepartment.SelectedItem == null)
            {
                MessageBox.Show("Please select a department.", "Bulk Employee Amendments", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            foreach (Employee shown in GetEmployeeList())
            {
                // Copied into a local because a foreach variable cannot be passed by ref; whatever
                // the DAO assigns back is not used further.
                Employee employee = shown;
                _dao.UpdateDepartmentOnEmployeeByName(ref employee, _payrollPeriod.PID, cboDepartment.SelectedItem.ToString());
            }
            // Set before the refresh so the view reports unsaved changes until Save succeeds.
            IsDirty = true;
            RefreshData();
        }

        public override bool Save()
        {
            bool saved = _dao.SavePayrollPeriod(_payrollPeriod);
            if (saved)
            {
                IsDirty = false;
            }
            return saved;
        }
    }
}
