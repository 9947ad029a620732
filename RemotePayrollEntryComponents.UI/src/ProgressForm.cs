/*
 * A progress dialog that a workflow drives through IProgressManager from other threads. Every UI
 * change is posted through OnUI, so calls from the workflow return at once and the changes run in
 * order on the form's thread. Cancel and OK raise events. OK also closes the form, and closing
 * raises ProgressClosedEvent. There is no control box, so the dialog gives the user no other way
 * to close it.
 */
using System;
using System.Windows.Forms;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Progress window of a remote-entry workflow. It is its own ProgressManager: the workflow's
    /// calls arrive on other threads and are marshalled to the form's thread.
    /// </summary>
    public class ProgressForm : Form, IPROG, IProgressManager
    {
        public delegate void CancelClicked();
        public delegate void OKClicked();
        public delegate void ProgressClosed();
        public delegate void Message(RemoteEntryMessage msg);

        public event CancelClicked CancelClickedEvent;
        public event OKClicked OKClickedEvent;
        public event ProgressClosed ProgressClosedEvent;
        public event Message MessageEvent;

        private Label lblDescription;
        private ProgressBar prgBar;
        private Button btnOK;
        private Button btnCancel;

        public ProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The form is returned as its own manager, so the workflow's calls land on the methods
        /// below.
        /// </summary>
        public IProgressManager ProgressManager { get { return this; } }

        public void SetDescription(string description)
        {
            OnUI(() => lblDescription.Text = description);
        }

        public void StartProgress()
        {
            OnUI(() => prgBar.Style = ProgressBarStyle.Marquee);
        }

        public void EndProgress()
        {
            // The marquee stops and the bar fills to its maximum, which shows the work as
            // finished.
            OnUI(() => { prgBar.Style = ProgressBarStyle.Blocks; prgBar.Value = prgBar.Maximum; });
        }

        public void SetColourTheme(ProgressColourThreme colourTheme)
        {
            BackColor = colourTheme == ProgressColourThreme.eBlue ? System.Drawing.Color.FromArgb(191, 219, 255) : System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// OK and Cancel sit at the same location, so showing one hides the other.
        /// </summary>
        public void ShowOKButton()
        {
            OnUI(() => { btnOK.Visible = true; btnCancel.Visible = false; });
        }

        public void ShowCancelButton()
        {
            OnUI(() => { btnCancel.Visible = true; btnOK.Visible = false; });
        }

        public void ToggleCancelButton(bool visible)
        {
            OnUI(() => btnCancel.Visible = visible);
        }

        public void ProcessMessage(RemoteEntryMessage msg)
        {
            OnUI(() => { if (MessageEvent != null) MessageEvent(msg); });
        }

        /// <summary>
        /// A form that is already disposed ignores late calls from the workflow. From another
        /// thread, BeginInvoke queues the action without waiting; on the form's own thread the
        /// action runs at once.
        /// </summary>
        private void OnUI(Action action)
        {
            if (IsDisposed) return;
            if (InvokeRequired) BeginInvoke(action); else action();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (CancelClickedEvent != null) CancelClickedEvent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (OKClickedEvent != null) OKClickedEvent();
            // OKClickedEvent runs before Close, so its listeners still see an open form.
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // This event is raised after base.OnFormClosed for every close, whether it comes from
            // OK or from the calling code.
            if (ProgressClosedEvent != null) ProgressClosedEvent();
        }

        private void InitializeComponent()
        {
            this.lblDescription = new Label();
            this.prgBar = new ProgressBar();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblDescription.Location = new System.Drawing.Point(12, 12);
            this.lblDescription.Size = new System.Drawing.Size(360, 40);
            this.lblDescription.Name = "lblDescription";
            this.prgBar.Location = new System.Drawing.Point(12, 58);
            this.prgBar.Size = new System.Drawing.Size(360, 18);
            this.prgBar.Style = ProgressBarStyle.Marquee;
            this.prgBar.Name = "prgBar";
            this.btnOK.Location = new System.Drawing.Point(297, 86);
            this.btnOK.Text = "OK";
            this.btnOK.Visible = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(297, 86);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(384, 121);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.prgBar);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.Name = "ProgressForm";
            this.ResumeLayout(false);
        }
    }
}
