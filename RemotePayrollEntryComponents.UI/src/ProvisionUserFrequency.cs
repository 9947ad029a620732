/*
 * One row of a pay-frequency provisioning list. It links or unlinks a remote user's email through
 * callbacks that the owner passes to Setup. _linkedEmail is the state the row trusts: an empty
 * value means unlinked. RefreshState redraws the text box and buttons from _linkedEmail and
 * _enabled. The async click handlers change _linkedEmail only when a callback returns true.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// One pay frequency row of PRVU: the remote user's email, a Link/Remove button and a Resend
    /// button. The email last linked is kept; the row is dirty while the text differs from it.
    /// </summary>
    public class ProvisionUserFrequency : UserControl, IProvisionUserFrequency
    {
        private LabelControl lblFrequency;
        private TextEdit txtEmail;
        private Button btnLinkOrRemove;
        private Button btnResend;
        private string _linkedEmail = "";
        private bool _enabled;
        private Func<string, Task<bool>> _resetUserPassword;
        private Func<string, PayFrequency, Task<bool>> _provisionUser;
        private Func<string, PayFrequency, Task<bool>> _unProvisionUser;

        public ProvisionUserFrequency()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setup must run before any click, because the handlers call the stored callbacks. A null
        /// email is stored as empty, so the row starts unlinked.
        /// </summary>
        public void Setup(PayFrequency frequency, bool enabled, string emailAddress, Func<string, Task<bool>> resetUserPasswordCallback, Func<string, PayFrequency, Task<bool>> provisionUserCallback, Func<string, PayFrequency, Task<bool>> unProvisionUserCallback)
        {
            PayFrequency = frequency;
            _enabled = enabled;
            _linkedEmail = emailAddress ?? "";
            _resetUserPassword = resetUserPasswordCallback;
            _provisionUser = provisionUserCallback;
            _unProvisionUser = unProvisionUserCallback;
            lblFrequency.Text = Utils.PayFrequencyToDesc(frequency, false);
            txtEmail.Text = _linkedEmail;
            RefreshState();
        }

        public UserControl Control { get { return this; } }

        public PayFrequency PayFrequency { get; private set; }

        public bool EmailConfigured(string emailAddress)
        {
            return string.Equals(txtEmail.Text.Trim(), emailAddress, StringComparison.OrdinalIgnoreCase);
        }

        public bool Dirty { get { return !string.Equals(txtEmail.Text.Trim(), _linkedEmail, StringComparison.OrdinalIgnoreCase); } }

        public bool PayFrequencyEnabled { get { return _enabled; } }

        /// <summary>
        /// A linked row shows its email read-only with Remove and Resend; an unlinked row takes an
        /// email and offers Link. A frequency that is not enabled offers nothing.
        /// </summary>
        public void RefreshState()
        {
            // The text box is rewritten from _linkedEmail on each refresh, so typed text that was
            // never linked is replaced. A linked row stays read-only, and a disabled frequency has
            // its box read-only and its button disabled.
            bool linked = _linkedEmail.Length > 0;
            txtEmail.Text = _linkedEmail;
            txtEmail.Properties.ReadOnly = linked || !_enabled;
            btnLinkOrRemove.Text = linked ? "Remove" : "Link";
            btnLinkOrRemove.Enabled = _enabled;
            btnResend.Visible = linked;
        }

        public void SetLinkOrRemoveButtonColour(Color colour)
        {
            btnLinkOrRemove.BackColor = colour;
        }

        public void SetControlBackgroundColour(Color colour)
        {
            BackColor = colour;
        }

        private async void btnLinkOrRemove_Click(object sender, EventArgs e)
        {
            string email = txtEmail.Text.Trim();
            // Removal uses the linked address, not the text box. A callback that returns false
            // leaves the row linked.
            if (_linkedEmail.Length > 0)
            {
                if (await _unProvisionUser(_linkedEmail, PayFrequency))
                {
                    _linkedEmail = "";
                }
            }
            else if (email.Length == 0)
            {
                // This returns before RefreshState, so the blank box stays as the user left it.
                MessageBox.Show("Please enter the email address of the remote user.", "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (await _provisionUser(email, PayFrequency))
            {
                _linkedEmail = email;
            }
            // This runs after every callback, whether it succeeded or not. After a failed link the
            // box is reset to the still-empty _linkedEmail.
            RefreshState();
        }

        private async void btnResend_Click(object sender, EventArgs e)
        {
            // Resend is only visible on a linked row, so it always sends the linked address.
            await _resetUserPassword(_linkedEmail);
        }

        private void InitializeComponent()
        {
            this.lblFrequency = new LabelControl();
            this.txtEmail = new TextEdit();
            this.btnLinkOrRemove = new Button();
            this.btnResend = new Button();
            this.SuspendLayout();
            this.lblFrequency.Location = new Point(4, 4);
            this.lblFrequency.Size = new Size(100, 20);
            this.lblFrequency.Name = "lblFrequency";
            this.txtEmail.Location = new Point(110, 2);
            this.txtEmail.Size = new Size(220, 20);
            this.txtEmail.Name = "txtEmail";
            this.btnLinkOrRemove.Location = new Point(336, 0);
            this.btnLinkOrRemove.Size = new Size(75, 24);
            this.btnLinkOrRemove.Name = "btnLinkOrRemove";
            this.btnLinkOrRemove.Click += new EventHandler(this.btnLinkOrRemove_Click);
            this.btnResend.Location = new Point(415, 0);
            this.btnResend.Size = new Size(75, 24);
            this.btnResend.Text = "Resend";
            this.btnResend.Name = "btnResend";
            this.btnResend.Click += new EventHandler(this.btnResend_Click);
            this.Controls.Add(this.lblFrequency);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.btnLinkOrRemove);
            this.Controls.Add(this.btnResend);
            this.Size = new Size(494, 25);
            this.Name = "ProvisionUserFrequency";
            this.ResumeLayout(false);
        }
    }
}
