/*
 * Asks for a password twice, optionally showing an employee name above the fields, and exposes the
 * accepted text through Password. OK runs IsPasswordValid: on failure it shows the reason and
 * keeps the dialog open; on success it stores the text and closes with DialogResult.OK. Password
 * stays null unless OK succeeded or a caller sets it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ReportEngine.Common.Utilities;

namespace ReportEngine.Common.Forms
{
    public class PasswordProtectForm : Form
    {
        private IContainer components;
        private Button cmdCancel;
        private Button cmdOk;
        private Label lblFormat;
        private Label lblDestination;
        private TextBox txtPassword;
        private TextBox txtConfirmation;
        private Label lblEmployeeName;

        public string Password { get; set; }

        public PasswordProtectForm(string employeeName="")
        {
            InitializeComponent();
            // Null means no password has been accepted yet.
            Password = null;
            lblEmployeeName.Text = employeeName;
        }


        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = "";
                if (IsPasswordValid(txtPassword.Text, txtConfirmation.Text, out msg))
                {
                    Password = txtPassword.Text;
                }
                else
                {
                    MessageBox.Show(msg, "Password Protection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here keeps the dialog open so the user can correct the entry.
                    return;
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("An Error occured whilst setting the password" + Environment.NewLine +
                    Environment.NewLine + "Error: " + ex.Message, "Password Protection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Checks run in order, and the first failure sets the message; "abc" and "abd" report a
        /// mismatch rather than the length. Whitespace-only counts as empty, but the length check
        /// counts raw characters, so " abcdefg" entered twice passes.
        /// </summary>
        private bool IsPasswordValid(string p1, string p2, out string message)
        {
            if (string.IsNullOrWhiteSpace(p1))
            {
                message = "No Password Entered";
                return false;
            }
            if (string.IsNullOrWhiteSpace(p2))
            {
                message = "No confirmation password Entered";
                return false;                
            }
            if (p1 != p2)
            {
                message = "Passwords do not match";
                return false;
            }
            if (p1.Length < 8)
            {
                message = "Passwords needs to be 8 or more characters";
                return false;
            }

            message = "";
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton sends Enter through the OK validation, and CancelButton with
        /// cmdCancel.DialogResult lets Esc close the dialog as Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new Button();
            this.cmdOk = new Button();
            this.lblFormat = new Label();
            this.lblDestination = new Label();
            this.txtPassword = new TextBox();
            this.txtConfirmation = new TextBox();
            this.lblEmployeeName = new Label();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Bottom;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.FlatStyle = FlatStyle.System;
            this.cmdCancel.Location = new Point(222, 43);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(83, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = AnchorStyles.Bottom;
            this.cmdOk.FlatStyle = FlatStyle.System;
            this.cmdOk.Location = new Point(222, 14);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(83, 23);
            this.cmdOk.TabIndex = 4;
            this.cmdOk.Text = "&OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // lblFormat
            // 
            this.lblFormat.Anchor = AnchorStyles.Bottom;
            this.lblFormat.AutoSize = true;
            this.lblFormat.FlatStyle = FlatStyle.System;
            this.lblFormat.Location = new Point(12, 14);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new Size(106, 13);
            this.lblFormat.TabIndex = 0;
            this.lblFormat.Text = "Enter your password:";
            // 
            // lblDestination
            // 
            this.lblDestination.Anchor = AnchorStyles.Bottom;
            this.lblDestination.AutoSize = true;
            this.lblDestination.FlatStyle = FlatStyle.System;
            this.lblDestination.Location = new Point(12, 53);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new Size(116, 13);
            this.lblDestination.TabIndex = 2;
            this.lblDestination.Text = "Confirm your password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(12, 30);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(186, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtConfirmation
            // 
            this.txtConfirmation.Location = new Point(12, 69);
            this.txtConfirmation.Name = "txtConfirmation";
            this.txtConfirmation.PasswordChar = '*';
            this.txtConfirmation.Size = new Size(186, 20);
            this.txtConfirmation.TabIndex = 3;
            this.txtConfirmation.UseSystemPasswordChar = true;
            // 
            // lblEmployeeName
            // 
            this.lblEmployeeName.Anchor = AnchorStyles.Bottom;
            this.lblEmployeeName.AutoSize = true;
            this.lblEmployeeName.FlatStyle = FlatStyle.System;
            this.lblEmployeeName.Location = new Point(12, 5);
            this.lblEmployeeName.Name = "lblEmployeeName";
            this.lblEmployeeName.Size = new Size(0, 13);
            this.lblEmployeeName.TabIndex = 6;
            // 
            // PasswordProtectForm
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(317, 103);
            this.Controls.Add(this.lblEmployeeName);
            this.Controls.Add(this.txtConfirmation);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblDestination);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordProtectForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Password Protection";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
