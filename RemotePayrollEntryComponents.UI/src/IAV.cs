/*
 * A prompt that asks for the pass phrase of one import file and checks it by trying to load that
 * file. A blank entry or a failed load shows a message box and leaves the prompt open for another
 * try. Only a successful load or Cancel raises AuthCompletedEvent. InitView can point the same
 * instance at another file and clears the box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RemoteEntryPayrollModule;
using RemotePayrollEntryComponents.Dao;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Import pass phrase entry for one file. The pass phrase must open the file (through the DAO
    /// given, else a controller of its own); AuthCompletedEvent then carries it, or success false
    /// on Cancel.
    /// </summary>
    public class IAV : UserControl, IImportAuthView
    {
        public delegate void AuthComplete(string password, bool authSuccess);
        public event AuthComplete AuthCompletedEvent;

        private readonly IPayrollDao _dao;
        private string _fileName;
        private Label lblTitle;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// With no file name and no DAO, OK loads through a new RemoteEntryPayrollController until
        /// InitView supplies a file.
        /// </summary>
        public IAV() : this(null, null)
        {
        }

        public IAV(string fileName, IPayrollDao dao)
        {
            _fileName = fileName;
            _dao = dao;
            InitializeComponent();
        }

        public string Password { get { return txtPassword.Text; } }

        public void InitView(string fileName)
        {
            _fileName = fileName;
            lblTitle.Text = "Enter the pass phrase for " + Path.GetFileName(fileName ?? "");
            txtPassword.Text = "";
        }

        public void ShowErrorMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBox.Show(message, caption, buttons, icon);
        }

        /// <summary>
        /// This centres the control in its parent rather than resizing it, so it needs a parent to
        /// be set first.
        /// </summary>
        internal void FillParent()
        {
            this.Left = (this.Parent.Width - this.Width) / 2;
            this.Top = (this.Parent.Height - this.Height) / 2;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input is rejected before any load is attempted.
            if (String.IsNullOrWhiteSpace(Password))
            {
                ShowErrorMessage("Please enter the pass phrase.", "Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The load is the pass-phrase check: a null payroll covers both a wrong pass phrase
            // and a badly formed file, and both get the same format message.
            var payroll = _dao != null ? _dao.LoadPayrollFromFile(_fileName, Password) : new RemoteEntryPayrollController().LoadPayrollFromFile(_fileName, Password);
            if (payroll == null)
            {
                ShowErrorMessage("The file is not in the correct format for importing into Remote Payroll Entry", "Import Timesheet", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The payroll that was loaded is not passed on; listeners only receive the pass phrase
            // that opened it.
            AuthCompletedEvent?.Invoke(Password, true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            AuthCompletedEvent?.Invoke(null, false);
        }

        private void InitializeComponent()
        {
            lblTitle = new Label { Location = new Point(12, 12), Size = new Size(436, 20) };
            txtPassword = new TextBox { Name = "txtPassword", UseSystemPasswordChar = true, Location = new Point(12, 40), Size = new Size(436, 20) };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(292, 72) };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(373, 72) };
            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;
            Controls.AddRange(new Control[] { lblTitle, txtPassword, btnOK, btnCancel });
            BackColor = Color.White;
            Size = new Size(460, 108);
            Name = "IAV";
        }
    }
}
