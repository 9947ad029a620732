/*
 * View contract for new employees: it exposes the employee list, shows errors and a please-wait
 * state, displays a payroll period's employees, and raises AddEmployee through RaiseAddNewEmployee
 * with the new employee.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RemoteEntryWebModels;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    public interface INewEmployeesView
    {
        // Properties        
        List<Employee> Employees { get; }
        // Methods
        void ShowErrorMessage(string message, string caption);
        void ShowPleaseWait();
        void HidePleaseWait();
        event EventHandler<EmployeeEditEventArgs> AddEmployee;
        void RaiseAddNewEmployee(Employee employee);
        void ShowEmployees(PayrollPeriod payrollPeriod);
        void DisposeControl();
    }
}
