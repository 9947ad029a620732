/*
 * View contract for deleting history: error messages, and a message box whose bool result and
 * do-not-show-again choice go back to the caller.
 */
using System.Windows.Forms;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    public interface IDeleteHistoryView
    {
        // Methods
        void ShowErrorMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        bool MessageBoxResult(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, out bool doNotShowAgain);
    }
}
