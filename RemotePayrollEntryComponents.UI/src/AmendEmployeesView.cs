/*
 * Narrows the new employees view to amending: add and delete are hidden and turned into no-ops,
 * the base Add card is removed after the cards are built, and an edit becomes an EditEmployee
 * event carrying the chosen employee and the current employee list. A separate presenter is
 * created over the same DAO once the base constructor has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Lists every employee of the period, as grid or cards, with search; editing one raises
    /// EditEmployee for the host screen to open the employee editor. It keeps the new employees
    /// view's grid and cards, without adding or deleting.
    /// </summary>
    public class AmendEmployeesView : NewEmployeesView, IAmendEmployeesView
    {
        private AmendEmployeesPresenter _amendPresenter;
        private Dictionary<string, List<string>> _tabPageNoteForAmendEmployees;

        public event EventHandler<EmployeeEditEventArgs> EditEmployee;

        public AmendEmployeesView(IPayrollDao dao, Dictionary<string, List<string>> tabPageNoteForAmendEmployees) : base(dao)
        {
            _title = "Amend Employees ({0})";
            Name = "AmendEmployeesView";
            _tabPageNoteForAmendEmployees = tabPageNoteForAmendEmployees;
            btnAdd.Visible = false;
            btnDelete.Visible = false;
            DisplayTitle(0, 0, Colours.BRAROZODarkBlue);
            _amendPresenter = new AmendEmployeesPresenter(this, dao);
        }

        public void RaiseEditEmployee(Employee employee)
        {
            // Passes false as the last argument and snapshots the list from GetEmployeeList for
            // the host screen.
            EditEmployee?.Invoke(this, new EmployeeEditEventArgs(employee, GetEmployeeList(), false));
        }

        protected override List<Employee> GetEmployees()
        {
            // Returns the period's own list, not a copy, so changes made through it reach the
            // period.
            return _payrollPeriod.Employees;
        }

        protected override void DisplayTitle(int showing, int total, Color color)
        {
            // Whatever colour the caller passes, the title is drawn in the dark blue.
            base.DisplayTitle(showing, total, Colours.BRAROZODarkBlue);
        }

        /// <summary>
        /// The new employees view's cards, without its "Add" card.
        /// </summary>
        protected override void CreateCards()
        {
            base.CreateCards();
            // The Add card is removed from the lookup, the panel and memory; the check skips all
            // this when the base view created no Add card.
            if (_actionControls.ContainsKey("Add"))
            {
                Control addCard = (Control)_actionControls["Add"];
                _actionControls.Remove("Add");
                pnlCards.Controls.Remove(addCard);
                addCard.Dispose();
            }
        }

        /// <summary>
        /// Empty, so the Add action inherited from the base does nothing here.
        /// </summary>
        protected override void EmployeeAdd()
        {
        }

        protected override void EmployeeEdit(EmployeeLeaverViewModel employee)
        {
            // With no card given (for example from a button), the grid or card selection is used
            // instead.
            if (employee == null)
            {
                employee = GetSelectedEmployee();
            }

            if (employee == null)
            {
                MessageBox.Show("Please select an employee to edit", "Edit Employee", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                RaiseEditEmployee(employee.Employee);
            }
        }

        /// <summary>
        /// Empty, so deleting is disabled in this view.
        /// </summary>
        protected override void EmployeeDelete(EmployeeLeaverViewModel employee)
        {
        }
    }
}
