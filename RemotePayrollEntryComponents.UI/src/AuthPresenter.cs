/*
 * Drives the sign-in screen by choosing which view to show from the locally stored accounts and
 * whether the internet is reachable. The options are online sign-in, offline log-in, offline
 * password setup, or an error that ends authentication with a failed result. InitView is the entry
 * point: it optionally signs out, then branches to first-time or returning-user handling, and both
 * branches funnel into LogInToAccountOnline when an online sign-in is needed. Later view actions
 * call back into SetupOrSwitchUser, ForgotPassword, ValidatePassword and SaveAccountSettings, all
 * acting on the DAO's shared AccountSettings.
 */
using System;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;
using System.Windows.Forms;
using RemoteEntryPayrollModule;
using System.Threading.Tasks;

namespace RemotePayrollEntryComponents.UI
{
    public class AuthPresenter
    {
        private IAuthView _authView;
        /// <summary>
        /// Holds the account state that the methods below read from AccountSettings after
        /// LoadAccount or SignIn has filled it.
        /// </summary>
        private IPayrollDao _dao;

        public AuthPresenter(IAuthView authView, IPayrollDao payrollDao)
        {
            this._authView = authView;
            this._dao = payrollDao;
        }

        /// <summary>
        /// Passing signOut true clears the current session first, so the branch below is decided
        /// afresh. The Configure methods are async void and not awaited, so InitView can return
        /// before an online sign-in finishes.
        /// </summary>
        public void InitView(bool signOut = false)
        {
            try
            {
                if (signOut == true)
                {
                    _dao.SignOut(true);
                }

                // A count of zero means no account of any user is stored locally.
                if (_dao.GetUserAccounts() == 0)
                {
                    //No users currently saved locally
                    ConfigureAuthForFirstTimeUse();
                }
                else
                {
                    ConfigureAuthForReturningOrNewUser();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);

                _authView.ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// If the stored account has no saved username and a connection exists, the user signs in
        /// online. Otherwise the offline log-in is shown along with the current connectivity, so a
        /// null username while offline still reaches ShowOfflineLogIn.
        /// </summary>
        private async void ConfigureAuthForReturningOrNewUser()
        {
            try
            {
                _dao.LoadAccount();

                //No credentials are stored locally
                if (_dao.AccountSettings.Username == null && _dao.InternetConnectionAvailable())
                {
                    await LogInToAccountOnline();
                }
                else
                {
                    _authView.ShowOfflineLogIn(_dao.AccountSettings, _dao.InternetConnectionAvailable());
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);

                _authView.ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With no local accounts, an online sign-in is required; without a connection the view is
        /// told authentication failed, with a null user and false.
        /// </summary>
        private async void ConfigureAuthForFirstTimeUse()
        {
            try
            {
                if (_dao.InternetConnectionAvailable())
                {
                    await LogInToAccountOnline();
                }
                else
                {
                    _authView.ShowErrorMessage("You must have an internet connection for your first use to synchronise your data.",
                        "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    _authView.RaiseAuthCompleted(null, false);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Signs in interactively, then reloads the account so AccountSettings holds the signed-in
        /// user. If that user has no locally stored account, the offline password setup is shown;
        /// otherwise the offline log-in is shown. A blank username skips the lookup and leaves the
        /// count at 0. A false result or any exception ends authentication as failed rather than
        /// showing an error message.
        /// </summary>
        private async Task LogInToAccountOnline()
        {
            try
            {
                bool result = await _dao.SignIn(true);
                if (result == true)
                {
                    _dao.LoadAccount();

                    int accounts = 0;
                    if (!string.IsNullOrWhiteSpace(_dao.AccountSettings.Username))
                    {
                        accounts = _dao.GetUserAccounts(_dao.AccountSettings.Username);
                    }

                    if (accounts == 0)
                    {
                        _authView.ShowOfflineLogInSetup(_dao.AccountSettings);
                    }
                    else
                    {
                        _authView.ShowOfflineLogIn(_dao.AccountSettings, _dao.InternetConnectionAvailable());
                    }
                }
                else
                {
                    _authView.RaiseAuthCompleted(null, false);
                }
            }
            catch
            {
                _authView.RaiseAuthCompleted(null, false);
            }
        }

        internal async void SetLoggedInUser(string username)
        {
            try
            {
                //must check that switched account is the original account, sign out if not.
                string email = await _dao.LoadUserEmail();
                // A chosen username that differs from the online session's email causes a
                // sign-out. A blank username also differs, so it signs out but is not stored as
                // the logged-in user.
                if (username != email)
                {
                    _dao.SignOut();
                }

                if (!string.IsNullOrWhiteSpace(username))
                {
                    _dao.SetLoggedInUser(username);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);

                _authView.ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores only the hash of the offline password in the account settings, marks offline
        /// log-in as configured and sets IgnoreOfflineMessage. System settings are saved before the
        /// account, and the password itself is passed to SaveAccount.
        /// </summary>
        public void SaveAccountSettings(string password)
        {
            _dao.AccountSettings.Password = Utils.HashPassword(password);
            _dao.AccountSettings.OfflinePasswordConfigured = true;
            _dao.RPESettings.IgnoreOfflineMessage = true;
            _dao.SaveSystemSettings();
            _dao.SaveAccount(password);
        }

        public void LoadAccount(RPESysSettings user, string sessionPassword)
        {
            _dao.LoadAccount(user, sessionPassword);
        }

        /// <summary>
        /// With a connection, the username is set as logged in before SignIn so the sign-in targets
        /// that user. The signed-in username can differ afterwards, so originalUsername keeps the
        /// request for the forgot-password check. Setup is shown when the signed-in user has no
        /// local account, or when resetting the password of that same user, in which case the
        /// account is reset first. A failed sign-in restarts the whole flow through InitView;
        /// offline, the view gets the offline log-in with no settings.
        /// </summary>
        internal async void SetupOrSwitchUser(string username, bool forgotPassword = false)
        {
            try
            {
                if (_dao.InternetConnectionAvailable())
                {
                    string originalUsername = username;
                    _dao.SetLoggedInUser(username);
                    bool result = await _dao.SignIn(true);

                    if (result == true)
                    {
                        if (_dao.GetUserAccounts(_dao.AccountSettings.Username) == 0 || (forgotPassword && originalUsername == _dao.AccountSettings.Username))
                        {
                            if (forgotPassword)
                            {
                                _dao.ResetAccount();
                            }
                            _authView.ShowOfflineLogInSetup(_dao.AccountSettings);
                        }
                        else
                        {
                            _authView.ShowOfflineLogIn(_dao.AccountSettings, false);
                        }
                    }
                    else
                    {
                        InitView(false);
                    }
                }
                else
                {
                    _authView.ShowOfflineLogIn(null, false);
                }
            }
            catch
            {
                _authView.RaiseAuthCompleted(null, false);
            }
        }

        /// <summary>
        /// Asks the DAO which of the four password rules hold and shows each result on the view.
        /// Returns true only when all four hold; for example, a password meeting the length,
        /// upper-case and lower-case rules but with no digit or symbol returns false.
        /// </summary>
        internal bool ValidatePassword(string password)
        {
            bool minChar = false;
            bool upperChar = false;
            bool lowerChar = false;
            bool numberOrSymbol = false;

            _dao.ValidatePassword(password, out minChar, out upperChar, out lowerChar, out numberOrSymbol);

            _authView.ValidMinimumLength(minChar);
            _authView.ValidUpperChar(upperChar);
            _authView.ValidLowerChar(lowerChar);
            _authView.ValidNumberOrSymbol(numberOrSymbol);

            return minChar && upperChar && lowerChar && numberOrSymbol;
        }

        /// <summary>
        /// Proceeds only when online and after the user accepts the data-loss warning. It then
        /// passes forgotPassword true, so the account is reset only if the signed-in user matches
        /// username.
        /// </summary>
        internal void ForgotPassword(string username)
        {
            if (_dao.InternetConnectionAvailable())
            {
                if (MessageBox.Show("Resetting your password will remove all data that has not been submitted or saved to the cloud. Do you want to continue?",
                        "Forgot Password", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SetupOrSwitchUser(username, true);
                    //SetupOrSwitchUser will do the password and online check from here
                }
            }
            else
            {
                MessageBox.Show("You must be connected to the internet to change your password",
                     "Forgot Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
