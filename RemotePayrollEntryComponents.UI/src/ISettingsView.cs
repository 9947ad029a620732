/*
 * View contract for settings. It shows errors, and prompts that return a bool and a
 * do-not-show-again flag. It opens export authentication, or import authentication for a file
 * name, toggles the export button, and raises payroll period selection changes.
 */
using System;
using System.Windows.Forms;
using RemoteEntryWebModels;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    public interface ISettingsView
    {
        // Methods
        void ShowErrorMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        bool MessageBoxResult(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, out bool doNotShowAgain);
        void InitView();
        void ShowExportAuth();
        void ShowImportAuth(String fileName);
        event EventHandler<PayrollPeriodSelectionChangedEventArgs> PayrollPeriodSelectionChanged;
        void RaisePayrollSelectionChanged(PayrollPeriod p_payrollPeriod);
        void EnableExportButton(bool enabled);
    }
}
