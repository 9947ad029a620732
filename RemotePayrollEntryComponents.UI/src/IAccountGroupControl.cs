/*
 * Contract for an internal control that edits an employee's account group splits. Setup loads an
 * employee and payroll, SaveEmployeeSplits writes changes back through the ref parameter, and
 * events report split selections and deletions.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    internal interface IAccountGroupControl
    {
        GridView gridy { get; }
        void Setup(Employee employee, Payroll payroll);
        System.Windows.Forms.UserControl Control { get; }

        void SaveEmployeeSplits(ref Employee employee);

        event EventHandler<EmployeeSplitSelectionEventArgs> EmployeeSplitSelectionChanged;
        event EventHandler<EmployeeSplitSelectionEventArgs> EmployeeSplitSelectionDeleted;

        void SetControlReadOnlyState(bool enabled);
    }

    // The delegate for the void task that shows the content
    internal delegate void FormShowVoidDelegate();

}
