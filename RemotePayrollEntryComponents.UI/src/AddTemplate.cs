/*
 * Modal dialog asking for a template name, prefilled with the given one; OK closes it only when
 * the trimmed name is not empty, and Cancel or Escape close it with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Asks for the name of a new timesheet template; OK needs a name.
    /// </summary>
    public class AddTemplate : Form
    {
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        public AddTemplate(string templateName)
        {
            InitializeComponent();
            txtName.Text = templateName;
        }

        public string TemplateName
        {
            get { return txtName.Text.Trim(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // TemplateName trims, so a name of only spaces counts as empty and the dialog stays
            // open.
            if (TemplateName.Length == 0)
            {
                MessageBox.Show("Please enter a template name.", "Save Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.txtName = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.txtName.Location = new System.Drawing.Point(12, 12);
            this.txtName.Size = new System.Drawing.Size(260, 20);
            this.txtName.Name = "txtName";
            this.btnOK.Location = new System.Drawing.Point(116, 44);
            this.btnOK.Text = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(197, 44);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new System.Drawing.Size(284, 79);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Save Template";
            this.Name = "AddTemplate";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
