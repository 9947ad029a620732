/*
 * View contract for employee payroll: it exposes the employee list, shows errors and a please-wait
 * state, and displays a payroll period's employees.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RemoteEntryWebModels;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    public interface IEmployeePayrollView
    {
        // Properties
        List<Employee> Employees { get; }
        // Methods
        void ShowErrorMessage(string message, string caption);
        void ShowPleaseWait();
        void HidePleaseWait();
        void ShowEmployees(PayrollPeriod payrollPeriod);
    }
}
