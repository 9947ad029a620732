/*
 * Filters payroll entries by standard type: the adjustment, hour and salary overloads each keep an
 * entry only when its IsStandard flag equals the view's current IsStandard() result.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using RemotePayrollEntryComponents.Log;
using RemotePayrollEntryComponents.Dao;
using DevExpress.Data;
using RemoteEntryPayrollModule;
using RemoteEntryWebModels;
using DevExpress.XtraBars;


namespace RemotePayrollEntryComponents.UI
{
    public partial class EmployeePayrollView : SearchView, IEmployeePayrollView, IRemoteEntryView
    {
        /// <summary>
        /// Example: with IsStandard() returning true, an adjustment whose IsStandard is false gives
        /// false and is filtered out.
        /// </summary>
        bool MatchStandardType(EmployeeAdjustment ta)
        {
            return ta.IsStandard == IsStandard();
        }

        bool MatchStandardType(EmployeeHour th)
        {
            return th.IsStandard == IsStandard();
        }

        bool MatchStandardType(EmployeeSalary ts)
        {
            return ts.IsStandard == IsStandard();
        }
    }
}
