/*
 * View contract for authentication, plus a COM event interface that reports the outcome. The view
 * shows messages and offline log in or log in setup screens for an RPESysSettings. It reflects
 * four password rule checks through the Valid methods and reports completion through
 * RaiseAuthCompleted and the AuthCompleted event.
 */
using System;
using System.Windows.Forms;
using RemoteEntryPayrollModule;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    public interface IAuthView
    {
        // Methods
        void ShowErrorMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        /// <summary>
        /// Returns the answer as a bool and reports the do-not-show-again choice through the out
        /// parameter.
        /// </summary>
        bool MessageBoxResult(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, out bool doNotShowAgain);
        void ShowOfflineLogIn(RPESysSettings user, bool switchOnly = false);
        void ShowOfflineLogInSetup(RPESysSettings user);
        event EventHandler<AuthCompletedEventArgs> AuthCompleted;
        void InitView(bool signOut = false);
        void RaiseAuthCompleted(RPESysSettings settings, bool authSuccess, string sessionPassword = null);

        void ValidMinimumLength(bool minimumLength);
        void ValidUpperChar(bool upperChar);
        void ValidLowerChar(bool lowerChar);
        void ValidNumberOrSymbol(bool numberOrSymbol);
    }

    [ComVisible(true)]
    [Guid("BC410E02-6AB9-4153-9CF7-D65DE502D38E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAuthViewEvents
    {
        [DispId(1)]
        void AuthCompletedEvent(string password, bool authSuccess);
    }
}
