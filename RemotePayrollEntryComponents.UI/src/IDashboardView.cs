/*
 * View contract for the dashboard listing payrolls. It shows payrolls for a pid, fills the company
 * combo from them and returns a string, and selects the first row. It also updates period tiles,
 * status text, lock and security messages, and raises events when the selected payroll period or
 * progress changes.
 */
using System;
using System.Collections.Generic;
using RemoteEntryWebModels;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    public interface IDashboardView
    {
        // Properties
        List<Payroll> Payrolls { get; }
        // Methods
        void ShowErrorMessage(string message, string caption);
        void ShowPleaseWait(string message);
        void HidePleaseWait();
        void SelectFirstRow();
        void ShowHideLock(bool show);
        event EventHandler<PayrollPeriodSelectionChangedEventArgs> PayrollPeriodSelectionChanged;
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        void ShowPayrolls(IEnumerable<Payroll> payrolls, string pid);
        string PopulateSelectCompanyCombo(IEnumerable<Payroll> payrolls);
        void RaisePayrollSelectionChanged(PayrollPeriod payrollPeriod);
        void RaiseProgressChanged(bool completed);
        void ChangePeriodTile(int? rowHandle, PayrollPeriod nextPeriod);
        void UpdateStatusMessage(string text);
        void ShowCompanyLockedMessageIfApplicable();
        void ShowSecurityMessage(LogType logType);
    }
}
