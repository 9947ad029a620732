/*
 * View contract for amending employees: it exposes the employee list, shows errors and a
 * please-wait state, displays a payroll period's employees, and raises EditEmployee through
 * RaiseEditEmployee with the chosen employee.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RemoteEntryWebModels;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    public interface IAmendEmployeesView
    {
        // Properties        
        List<Employee> Employees { get; }
        // Methods
        void ShowErrorMessage(string message, string caption);
        void ShowPleaseWait();
        void HidePleaseWait();
        event EventHandler<EmployeeEditEventArgs> EditEmployee;
        void RaiseEditEmployee(Employee employee);
        void ShowEmployees(PayrollPeriod payrollPeriod);
        void DisposeControl();
    }
}
