/*
 * Collects an export pass phrase twice and ticks four read-only boxes whenever the first box
 * changes. The rules are checked through the DAO when one was given, otherwise through a new
 * RemoteEntryPayrollController, and all four must hold. OK raises AuthCompletedEvent with the pass
 * phrase only when the rules pass and both boxes match; otherwise it shows a warning and raises
 * nothing. Cancel raises the event with null and false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RemoteEntryPayrollModule;
using RemotePayrollEntryComponents.Dao;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Export pass phrase entry: the pass phrase twice, with the four rules ticked off as the user
    /// types. AuthCompletedEvent carries the pass phrase, or success false on Cancel.
    /// </summary>
    public class EAV : UserControl, IExportAuthView
    {
        public delegate void AuthComplete(string password, bool authSuccess);
        public event AuthComplete AuthCompletedEvent;

        private readonly IPayrollDao _dao;
        private Label lblTitle;
        private TextBox txtPassword;
        private TextBox txtConfirm;
        private CheckBox chkMinimumLength;
        private CheckBox chkUpperChar;
        private CheckBox chkLowerChar;
        private CheckBox chkNumberOrSymbol;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Without a DAO, the rule check falls back to a controller created on each check.
        /// </summary>
        public EAV() : this(null)
        {
        }

        public EAV(IPayrollDao dao)
        {
            _dao = dao;
            InitializeComponent();
        }

        /// <summary>
        /// Read live from the first box; the confirmation box is only used for the match on OK.
        /// </summary>
        public string Password { get { return txtPassword.Text; } }

        /// <summary>
        /// Clearing both boxes and re-checking resets the ticks to the result for empty text.
        /// </summary>
        public void InitView()
        {
            txtPassword.Text = "";
            txtConfirm.Text = "";
            ValidatePassword();
        }

        public void ShowErrorMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBox.Show(message, caption, buttons, icon);
        }

        public void ValidMinimumLength(bool minimumLength) { chkMinimumLength.Checked = minimumLength; }
        public void ValidUpperChar(bool upperChar) { chkUpperChar.Checked = upperChar; }
        public void ValidLowerChar(bool lowerChar) { chkLowerChar.Checked = lowerChar; }
        public void ValidNumberOrSymbol(bool numberOrSymbol) { chkNumberOrSymbol.Checked = numberOrSymbol; }

        /// <summary>
        /// Centres the control in its parent rather than filling it, and needs Parent to be set
        /// first; for example, an 800 by 600 parent places this 360 by 184 control at left 220, top
        /// 208.
        /// </summary>
        internal void FillParent()
        {
            this.Left = (this.Parent.Width - this.Width) / 2;
            this.Top = (this.Parent.Height - this.Height) / 2;
        }

        private bool ValidatePassword()
        {
            bool minChar, upperChar, lowerChar, numberOrSymbol;
            if (_dao != null)
                _dao.ValidatePassword(Password, out minChar, out upperChar, out lowerChar, out numberOrSymbol);
            else
                new RemoteEntryPayrollController().ValidatePassword(Password, out minChar, out upperChar, out lowerChar, out numberOrSymbol);
            ValidMinimumLength(minChar);
            ValidUpperChar(upperChar);
            ValidLowerChar(lowerChar);
            ValidNumberOrSymbol(numberOrSymbol);
            // All four rules must pass; for example, a long lower-case phrase with digits fails
            // only the upper-case rule and returns false.
            return minChar && upperChar && lowerChar && numberOrSymbol;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The rules are checked before the match, so a weak phrase is reported even when both
            // boxes agree.
            if (!ValidatePassword())
            {
                ShowErrorMessage("The pass phrase does not meet the rules shown.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (txtPassword.Text != txtConfirm.Text)
            {
                ShowErrorMessage("The pass phrases do not match.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                AuthCompletedEvent?.Invoke(Password, true);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A null pass phrase with false lets listeners tell Cancel apart from success.
            AuthCompletedEvent?.Invoke(null, false);
        }

        private void InitializeComponent()
        {
            lblTitle = new Label { Text = "Enter a pass phrase to protect the export file", Location = new Point(12, 12), Size = new Size(336, 20) };
            txtPassword = new TextBox { Name = "txtPassword", UseSystemPasswordChar = true, Location = new Point(12, 40), Size = new Size(336, 20) };
            txtConfirm = new TextBox { Name = "txtConfirm", UseSystemPasswordChar = true, Location = new Point(12, 68), Size = new Size(336, 20) };
            chkMinimumLength = new CheckBox { Name = "chkMinimumLength", Text = "At least 8 characters", Enabled = false, Location = new Point(12, 96), Size = new Size(160, 20) };
            chkUpperChar = new CheckBox { Name = "chkUpperChar", Text = "An upper case letter", Enabled = false, Location = new Point(180, 96), Size = new Size(160, 20) };
            chkLowerChar = new CheckBox { Name = "chkLowerChar", Text = "A lower case letter", Enabled = false, Location = new Point(12, 118), Size = new Size(160, 20) };
            chkNumberOrSymbol = new CheckBox { Name = "chkNumberOrSymbol", Text = "A number or symbol", Enabled = false, Location = new Point(180, 118), Size = new Size(160, 20) };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(192, 148) };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(273, 148) };
            txtPassword.TextChanged += (s, e) => ValidatePassword();
            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;
            Controls.AddRange(new Control[] { lblTitle, txtPassword, txtConfirm, chkMinimumLength, chkUpperChar, chkLowerChar, chkNumberOrSymbol, btnOK, btnCancel });
            BackColor = Color.White;
            Size = new Size(360, 184);
            Name = "EAV";
        }
    }
}
