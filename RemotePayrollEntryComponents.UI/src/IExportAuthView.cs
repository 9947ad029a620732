/*
 * View contract for export authentication: it is initialised and shown, exposes the entered
 * Password, shows errors, and reflects four password rule checks through the Valid methods.
 */
using System;
using System.Windows.Forms;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    public interface IExportAuthView
    {
        // Methods
        void ShowErrorMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        void InitView();
        void Show();
        String Password { get; }

        void ValidMinimumLength(bool minimumLength);
        void ValidUpperChar(bool upperChar);
        void ValidLowerChar(bool lowerChar);
        void ValidNumberOrSymbol(bool numberOrSymbol);
    }
}
