/*
 * Contract for an analysis level control: Setup loads an employee split for a payroll and employee
 * code. Save takes the employee by ref, so it may replace the caller's reference.
 */
using System.Windows.Forms;
using RemoteEntryWebModels;
using DevExpress.XtraGrid.Views.Grid;

namespace RemotePayrollEntryComponents.UI.Windows_Application
{
    interface IAnalysisLevelControl
    {
        void Setup(EmployeeSplit employeeSplit, Payroll payroll, string employeeCode);
        void Save(ref Employee employee);
        UserControl Control { get; }  
        GridView gridy { get; }  
        void ClearSplit(EmployeeSplit employeeSplit);
        void SetControlReadOnlyState(bool enabled);
    }
}
