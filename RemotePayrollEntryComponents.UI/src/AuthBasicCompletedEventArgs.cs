using RemoteEntryPayrollModule;
using System;
using RemoteEntryWebModels;
using System.Runtime.InteropServices;
namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Exposed to COM with a fixed GUID, so the class identity stays the same across builds.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("8BA869B4-F28A-43CA-AFE7-F41832887357")]
    public class AuthBasicCompletedEventArgs : EventArgs
    {
        private readonly bool _authSuccess;
        private readonly string _password;
        public AuthBasicCompletedEventArgs(string password, bool authSuccess)
        {
            _password = password;
            _authSuccess = authSuccess;
        }
        public bool AuthSuccess
        {
            get { return _authSuccess; }
        }
        /// <summary>
        /// Returns the password exactly as passed to the constructor.
        /// </summary>
        public string Password
        {
            get { return _password; }

        }
    }
}
