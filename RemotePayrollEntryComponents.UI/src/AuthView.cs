/*
 * Shows one password form in two modes, chosen by which Show method is called: signing in to an
 * account, or setting up the offline password for it. Sign In either checks the rules and saves a
 * new password, or loads the account and compares the typed password with the stored hash. Only
 * after that, or on Cancel with failure, does the form raise completion through both events. In
 * setup mode each keystroke re-runs the presenter's password check, and the Valid* methods redraw
 * the rule checklist one line at a time.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RemoteEntryPayrollModule;
using RemotePayrollEntryComponents.Dao;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Sign-in screen. The presenter decides between online sign-in, the offline password of a
    /// saved account and setting that password up; this view collects the password and, once it
    /// opens the account, raises AuthCompleted.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(IAuthViewEvents))]
    public class AuthView : UserControl, IAuthView, IRemoteEntryView
    {
        /// <summary>
        /// Callback shape for AuthCompletedEvent, which carries the session password rather than
        /// the account settings.
        /// </summary>
        [ComVisible(false)]
        public delegate void AuthComplete(string password, bool authSuccess);
        public event AuthComplete AuthCompletedEvent;
        /// <summary>
        /// Carries the account settings and is raised just before AuthCompletedEvent.
        /// </summary>
        public event EventHandler<AuthCompletedEventArgs> AuthCompleted;

        private readonly AuthPresenter _presenter;
        private readonly IPayrollDao _dao;
        /// <summary>
        /// Account the form was opened for. When it is null or its name differs from the typed
        /// name, Sign In builds a new one holding only the typed name.
        /// </summary>
        private RPESysSettings _user;
        /// <summary>
        /// True in setup mode, where Sign In saves the typed password instead of checking it and
        /// typing re-checks the rules.
        /// </summary>
        private bool _setup;
        private Label lblTitle;
        private TextBox txtUsername;
        private TextBox txtPassword;
        private TextBox txtConfirm;
        private Label lblRules;
        private Button btnSignIn;
        private Button btnSwitchUser;
        private Button btnForgotPassword;
        private Button btnCancel;

        public AuthView(IPayrollDao dao)
        {
            _dao = dao;
            InitializeComponent();
            _presenter = new AuthPresenter(this, dao);
        }

        public void InitView(bool signOut = false)
        {
            _presenter.InitView(signOut);
        }

        public void ShowErrorMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBox.Show(message, caption, buttons, icon);
        }

        public bool MessageBoxResult(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, out bool doNotShowAgain)
        {
            return CustomMessageBox.Show(message, caption, CustomMessageBox.eDialogButtons.YesNo, SystemIcons.Question.ToBitmap(), out doNotShowAgain) == DialogResult.Yes;
        }

        public void ShowOfflineLogIn(RPESysSettings user, bool switchOnly = false)
        {
            ShowLogIn(user, false, "Enter your Remote Payroll Entry password");
        }

        public void ShowOfflineLogInSetup(RPESysSettings user)
        {
            ShowLogIn(user, true, "Set up a password for working offline");
        }

        /// <summary>
        /// Clears both password boxes on every call, so a reopened form keeps no earlier entry. The
        /// confirm box and rule list appear only in setup mode, and Forgot Password only outside
        /// it.
        /// </summary>
        private void ShowLogIn(RPESysSettings user, bool setup, string title)
        {
            _user = user;
            _setup = setup;
            lblTitle.Text = title;
            txtUsername.Text = user != null ? user.Username : "";
            txtPassword.Text = "";
            txtConfirm.Text = "";
            txtConfirm.Visible = setup;
            lblRules.Visible = setup;
            btnForgotPassword.Visible = !setup;
            Visible = true;
            txtPassword.Focus();
        }

        /// <summary>
        /// Raises both events in turn. Cancel leaves sessionPassword at its null default and passes
        /// success false.
        /// </summary>
        public void RaiseAuthCompleted(RPESysSettings settings, bool authSuccess, string sessionPassword = null)
        {
            AuthCompleted?.Invoke(this, new AuthCompletedEventArgs(settings, authSuccess));
            AuthCompletedEvent?.Invoke(sessionPassword, authSuccess);
        }

        /// <summary>
        /// Never blocks the host from closing this view.
        /// </summary>
        public bool Close()
        {
            return true;
        }

        public void RefreshData()
        {
        }

        /// <summary>
        /// Each rule writes to a fixed slot, so the lines keep their order whatever order results
        /// arrive in; for example, a true for slot 1 makes the second line "[x] An upper case
        /// letter".
        /// </summary>
        public void ValidMinimumLength(bool minimumLength) { SetRule(0, "At least 8 characters", minimumLength); }
        public void ValidUpperChar(bool upperChar) { SetRule(1, "An upper case letter", upperChar); }
        public void ValidLowerChar(bool lowerChar) { SetRule(2, "A lower case letter", lowerChar); }
        public void ValidNumberOrSymbol(bool numberOrSymbol) { SetRule(3, "A number or symbol", numberOrSymbol); }

        /// <summary>
        /// Slots that have not been reported yet are null, and string.Join writes them as empty
        /// lines.
        /// </summary>
        private readonly string[] _rules = new string[4];

        private void SetRule(int index, string rule, bool valid)
        {
            _rules[index] = (valid ? "[x] " : "[ ] ") + rule;
            lblRules.Text = string.Join(Environment.NewLine, _rules);
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            // Only the username is trimmed; the password is used exactly as typed.
            string username = txtUsername.Text.Trim();
            string password = txtPassword.Text;
            try
            {
                if (_setup)
                {
                    // The rules are checked before the match, so a weak password is reported even
                    // when both boxes agree.
                    if (!_presenter.ValidatePassword(password))
                    {
                        ShowErrorMessage("The password does not meet the rules shown.", "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (password != txtConfirm.Text)
                    {
                        ShowErrorMessage("The passwords do not match.", "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    _presenter.SaveAccountSettings(password);
                }
                else
                {
                    // A typed name that differs from the saved account first switches the
                    // logged-in user.
                    if (_user == null || username != _user.Username)
                    {
                        _presenter.SetLoggedInUser(username);
                        _user = new RPESysSettings { Username = username };
                    }
                    // LoadAccount is expected to fill _dao.AccountSettings, which the next check
                    // reads. A missing stored hash counts as a wrong password.
                    _presenter.LoadAccount(_user, password);
                    if (_dao.AccountSettings.Password == null || !RemoteEntryPayrollModule.Utils.PasswordEqualsHash(password, _dao.AccountSettings.Password))
                    {
                        ShowErrorMessage("The password is incorrect.", "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in either path is logged and shown as an incorrect password, and
                // completion is not raised.
                Log.Logger.LogException(ex);
                ShowErrorMessage("The password is incorrect.", "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Reached only after a password was saved or verified; the plain typed password goes
            // out as the session password.
            RaiseAuthCompleted(_dao.AccountSettings, true, password);
        }

        private void btnSwitchUser_Click(object sender, EventArgs e)
        {
            _presenter.SetupOrSwitchUser(txtUsername.Text.Trim());
        }

        private void btnForgotPassword_Click(object sender, EventArgs e)
        {
            _presenter.ForgotPassword(txtUsername.Text.Trim());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            RaiseAuthCompleted(null, false);
        }

        /// <summary>
        /// The TextChanged handler checks the rules only in setup mode, so typing while signing in
        /// has no effect on the presenter.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitle = new Label { Name = "lblTitle", Location = new Point(40, 40), Size = new Size(400, 24), Font = new Font("Tahoma", 12F) };
            txtUsername = new TextBox { Name = "txtUsername", Location = new Point(40, 76), Size = new Size(300, 20) };
            txtPassword = new TextBox { Name = "txtPassword", UseSystemPasswordChar = true, Location = new Point(40, 104), Size = new Size(300, 20) };
            txtConfirm = new TextBox { Name = "txtConfirm", UseSystemPasswordChar = true, Location = new Point(40, 132), Size = new Size(300, 20), Visible = false };
            lblRules = new Label { Name = "lblRules", Location = new Point(350, 76), Size = new Size(200, 80), Visible = false };
            btnSignIn = new Button { Name = "btnSignIn", Text = "Sign In", Location = new Point(40, 170), Size = new Size(90, 26) };
            btnSwitchUser = new Button { Name = "btnSwitchUser", Text = "Switch User", Location = new Point(136, 170), Size = new Size(90, 26) };
            btnForgotPassword = new Button { Name = "btnForgotPassword", Text = "Forgot Password", Location = new Point(232, 170), Size = new Size(108, 26) };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(346, 170), Size = new Size(90, 26) };
            txtPassword.TextChanged += (s, e) => { if (_setup) _presenter.ValidatePassword(txtPassword.Text); };
            btnSignIn.Click += btnSignIn_Click;
            btnSwitchUser.Click += btnSwitchUser_Click;
            btnForgotPassword.Click += btnForgotPassword_Click;
            btnCancel.Click += btnCancel_Click;
            Controls.AddRange(new Control[] { lblTitle, txtUsername, txtPassword, txtConfirm, lblRules, btnSignIn, btnSwitchUser, btnForgotPassword, btnCancel });
            BackColor = Color.White;
            Name = "AuthView";
        }
    }
}
