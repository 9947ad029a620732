/*
 * Modal sign-in dialog that edits the credentials held on a ModulrLoginUI. It starts from that
 * object's Username and Password, and an optional message. Login writes the typed values back and
 * then runs that object's checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    /// <summary>
    /// Modulr sign-in dialog. Yes when the credentials were validated, Cancel when the user gave
    /// up; a failed attempt keeps the dialog open and shows the reason.
    /// </summary>
    public class ModulrLoginForm : Form
    {
        private readonly ModulrLoginUI loginUI;

        private TextBox usernameTextBox;
        private TextBox passwordTextBox;
        private Label messageLabel;
        private Button loginButton;
        private Button cancelButton;
        private PictureBox logoPictureBox;

        public ModulrLoginForm(ModulrLoginUI loginUI, string message, bool isPublish)
        {
            InitializeComponent();

            this.loginUI = loginUI;
            usernameTextBox.Text = loginUI.Username;
            passwordTextBox.Text = loginUI.Password;
            messageLabel.Text = message ?? string.Empty;
            loginButton.Text = isPublish ? "&Log in and publish" : "&Log in";
        }

        private void LoginButton_Click(object sender, EventArgs e)
        {
            // The typed values are copied back before checking, so the checks see them, and they
            // stay on loginUI even when the attempt fails.
            loginUI.Username = usernameTextBox.Text;
            loginUI.Password = passwordTextBox.Text;

            string message;
            // Because of &&, ValidateUser runs only when HasLoginDetails passes, so message comes
            // from whichever check failed first.
            if (loginUI.HasLoginDetails(out message) && loginUI.ValidateUser(out message))
            {
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.Yes;
                return;
            }

            // The dialog stays open so the user can correct the details and press Log in again.
            messageLabel.Text = message;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            logoPictureBox = new PictureBox { Image = Properties.Resources.ModulrTitle, Location = new Point(12, 12), Size = new Size(300, 40), SizeMode = PictureBoxSizeMode.Zoom };
            usernameTextBox = new TextBox { Name = "usernameTextBox", Location = new Point(100, 64), Size = new Size(212, 20), TabIndex = 0 };
            passwordTextBox = new TextBox { Name = "passwordTextBox", Location = new Point(100, 92), Size = new Size(212, 20), TabIndex = 1, UseSystemPasswordChar = true };
            messageLabel = new Label { Name = "messageLabel", Location = new Point(12, 120), Size = new Size(300, 36), ForeColor = Color.Firebrick };
            loginButton = new Button { Name = "loginButton", Location = new Point(112, 162), Size = new Size(120, 28), TabIndex = 2 };
            cancelButton = new Button { Name = "cancelButton", Location = new Point(238, 162), Size = new Size(74, 28), TabIndex = 3, Text = "&Cancel" };
            loginButton.Click += LoginButton_Click;
            cancelButton.Click += CancelButton_Click;

            AcceptButton = loginButton;
            BackColor = Color.White;
            ClientSize = new Size(324, 202);
            Controls.AddRange(new Control[]
            {
                logoPictureBox,
                new Label { Text = "Username", Location = new Point(12, 67), AutoSize = true },
                usernameTextBox,
                new Label { Text = "Password", Location = new Point(12, 95), AutoSize = true },
                passwordTextBox, messageLabel, loginButton, cancelButton
            });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ModulrLoginForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Modulr Login";
        }
    }
}
