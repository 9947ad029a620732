/*
 * Carries one employee edit: the employee, the list in grid order, and whether the employee is
 * new. These three are fixed at construction, while SelectedPayrollPeriod can be set afterwards.
 */
using System.Collections.Generic;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    public class EmployeeEditEventArgs
    {
        private readonly Employee _employee;
        private readonly List<Employee> _employeesInGridOrder;
        private readonly bool _isNewEmp;

        public EmployeeEditEventArgs(Employee employee, List<Employee> employeesInGridOrder, bool isNewEmp)
        {
            _employee = employee;
            // The list reference is kept as passed, so later changes made by the caller show
            // through EmployeesInGridOrder.
            _employeesInGridOrder = employeesInGridOrder;
            _isNewEmp = isNewEmp;
        }
        
        public bool IsNewEmp
        {
            get { return _isNewEmp; }
        }

        public Employee Employee
        {
            get { return _employee; }
        }

        public List<Employee> EmployeesInGridOrder
        {
            get { return _employeesInGridOrder; }
        }

        public PayrollPeriod SelectedPayrollPeriod { get; set; }
    }
}
