/*
 * View contract for import authentication: it is initialised with a file name and shown, exposes
 * the entered Password, and shows errors.
 */
using System;
using System.Windows.Forms;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    public interface IImportAuthView
    {
        // Methods
        void ShowErrorMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        void InitView(string fileName);
        void Show();
        String Password { get; }
    }
}
