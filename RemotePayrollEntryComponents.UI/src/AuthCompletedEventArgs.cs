/*
 * Immutable event data reporting whether authentication succeeded, together with the
 * RPESysSettings instance handed in by the raiser; both values are fixed at construction and
 * exposed read-only.
 */
using RemoteEntryPayrollModule;
using System;

namespace RemotePayrollEntryComponents.UI
{
    public class AuthCompletedEventArgs:EventArgs
    {
        private readonly RPESysSettings _settings;
        private readonly bool _authSuccess;
        public AuthCompletedEventArgs(RPESysSettings settings, bool authSuccess)
        {
            _settings = settings;
            _authSuccess = authSuccess;
        }
        public bool AuthSuccess
        {
            get { return _authSuccess; }
        }
        public RPESysSettings Settings
        {
            get { return _settings; }

        }
    }
}
