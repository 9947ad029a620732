/*
 * Shows an always-on-top progress dialog with two captions and a bar running to 110, and passes
 * cancel requests to subscribers. Callers set Source, IsViewAccountsSet and the captions,
 * subscribe to CancelProcess or CancelViewAccountsProcess, and drive ReportProgress directly. Both
 * the Cancel button, shown only when publishing, and any other close of the form run CloseForm,
 * which fills the bar and raises the events; only the button path calls Close itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;

namespace ReportEngine.Common.Forms
{
    public class ProgressForm : System.Windows.Forms.Form
    {
        #region Fields (6) 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Signature for both cancel events; subscribers receive the form's Source.
        /// </summary>
        public delegate void cancelHandler(Output_Destination destination);

        private Label lblMainCaption;
        private Label lblSubCaption;
        private Button cmdCancel;
        public ProgressBar ReportProgress;
        /// <summary>
        /// Backing delegates for the two events; CloseForm invokes them directly.
        /// </summary>
        private cancelHandler ShoutCancel;
        private cancelHandler ShoutViewAccounts;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// publishing shows the Cancel button on load; reportPackPrint starts the form minimized.
        /// </summary>
        public ProgressForm(bool publishing = false, bool reportPackPrint = false)
        {
            this.InitializeComponent();
            this.IsPublish = publishing;
            this.IsReportPackPrint = reportPackPrint;
        }

        #endregion Constructors 

        #region Properties (8) 

        public string MainCaption
        {
            get { return this.lblMainCaption.Text; }
            set { this.lblMainCaption.Text = value; }
        }

        public string SubCaption
        {
            get { return this.lblSubCaption.Text; }
            set { this.lblSubCaption.Text = value; }
        }

        /// <summary>
        /// Passed to subscribers and checked by CloseForm to decide whether CancelProcess is
        /// raised.
        /// </summary>
        public Output_Destination Source { get; set; }

        public bool CancelVisible { get; set; }

        public bool OKToUnload { get; set; }

        /// <summary>
        /// Set by the Cancel button so FormClosing does not run CloseForm again and so CloseForm
        /// calls Close.
        /// </summary>
        public bool QuitByButton { get; set; }

        /// <summary>
        /// When true, CloseForm raises CancelViewAccountsProcess before the cancel check.
        /// </summary>
        public bool IsViewAccountsSet { get; set; }

        private bool IsPublish { get; set; }

        private bool IsReportPackPrint { get; set; }

        #endregion Properties 

        #region Events (2) 

        /// <summary>
        /// Adds or removes a handler with a compare-and-swap loop: the new combined delegate is
        /// stored only if ShoutCancel still holds the list that was read, otherwise the loop
        /// retries with the newer list, so concurrent subscriptions are not lost.
        /// </summary>
        public event cancelHandler CancelProcess
        {
            add
            {
                cancelHandler currentHandlers = ShoutCancel;
                cancelHandler expectedHandlers;
                do
                {
                    expectedHandlers = currentHandlers;
                    cancelHandler updatedHandlers = (cancelHandler)Delegate.Combine(expectedHandlers, value);
                    currentHandlers = System.Threading.Interlocked.CompareExchange<cancelHandler>(ref ShoutCancel, updatedHandlers, expectedHandlers);
                }
                while (currentHandlers != expectedHandlers);
            }
            remove
            {
                cancelHandler currentHandlers = ShoutCancel;
                cancelHandler expectedHandlers;
                do
                {
                    expectedHandlers = currentHandlers;
                    cancelHandler updatedHandlers = (cancelHandler)Delegate.Remove(expectedHandlers, value);
                    currentHandlers = System.Threading.Interlocked.CompareExchange<cancelHandler>(ref ShoutCancel, updatedHandlers, expectedHandlers);
                }
                while (currentHandlers != expectedHandlers);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as CancelProcess, applied to ShoutViewAccounts.
        /// </summary>
        public event cancelHandler CancelViewAccountsProcess
        {
            add
            {
                cancelHandler currentHandlers = ShoutViewAccounts;
                cancelHandler expectedHandlers;
                do
                {
                    expectedHandlers = currentHandlers;
                    cancelHandler updatedHandlers = (cancelHandler)Delegate.Combine(expectedHandlers, value);
                    currentHandlers = System.Threading.Interlocked.CompareExchange<cancelHandler>(ref ShoutViewAccounts, updatedHandlers, expectedHandlers);
                }
                while (currentHandlers != expectedHandlers);
            }
            remove
            {
                cancelHandler currentHandlers = ShoutViewAccounts;
                cancelHandler expectedHandlers;
                do
                {
                    expectedHandlers = currentHandlers;
                    cancelHandler updatedHandlers = (cancelHandler)Delegate.Remove(expectedHandlers, value);
                    currentHandlers = System.Threading.Interlocked.CompareExchange<cancelHandler>(ref ShoutViewAccounts, updatedHandlers, expectedHandlers);
                }
                while (currentHandlers != expectedHandlers);
            }
        }

        #endregion Events 

        #region Methods (6) 

        // Private Methods (3) 

        #region Events

        private void ProgressForm_Load(object sender, EventArgs e)
        {
            try
            {
                Application.DoEvents();
                //Max the progress bar based on how long the estimate should take
                ReportProgress.Maximum = 110;
                //Setup for report type
                if (IsPublish)
                {
                    cmdCancel.Visible = true;
                }
                // Reset on each load so an earlier button press does not change how closing
                // behaves.
                QuitByButton = false;
                if (IsReportPackPrint)
                {
                    WindowState = FormWindowState.Minimized;
                }
            }
            catch (Exception exc)
            {
                // Logs with the class and method names, then rethrows so the caller still sees the
                // failure.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Must be set before CloseForm so it raises CancelProcess for source 0 and closes
                // the form.
                QuitByButton = true;
                CloseForm();
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
        }

        private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close started elsewhere, such as from code, still runs CloseForm; the button path
            // already ran it.
            if (!QuitByButton) { CloseForm(); }
        }

        private void CloseForm()
        {
            Cursor = Cursors.WaitCursor;
            if (IsViewAccountsSet)
            {
                if (ShoutViewAccounts != null) { ShoutViewAccounts(Source); }
            }
            //Just before the end set it to 100 and close the progress screen
            ReportProgress.Value = ReportProgress.Maximum;
            // Lets the full bar repaint before the handlers run.
            Application.DoEvents();
            // Subscribers hear of cancellation for DiskEmail, or for destination value 0 only when
            // the button was used; a close from code with Source 0 raises nothing.
            if (Source == Output_Destination.DiskEmail || ((int)Source == 0 && QuitByButton))
            {
                if (ShoutCancel != null) { ShoutCancel(Source); }
            }
            Cursor = Cursors.Default;
            // From FormClosing the form is already closing, so Close is called only on the button
            // path.
            if (QuitByButton) { Close(); }
        }
        #endregion Events

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Methods 

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblMainCaption = new System.Windows.Forms.Label();
            this.lblSubCaption = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.ReportProgress = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblMainCaption
            // 
            this.lblMainCaption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMainCaption.Location = new System.Drawing.Point(13, 13);
            this.lblMainCaption.Name = "lblMainCaption";
            this.lblMainCaption.Size = new System.Drawing.Size(308, 71);
            this.lblMainCaption.TabIndex = 0;
            // 
            // lblSubCaption
            // 
            this.lblSubCaption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSubCaption.Location = new System.Drawing.Point(12, 13);
            this.lblSubCaption.Name = "lblSubCaption";
            this.lblSubCaption.Size = new System.Drawing.Size(309, 70);
            this.lblSubCaption.TabIndex = 1;
            this.lblSubCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdCancel.Location = new System.Drawing.Point(130, 115);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Visible = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // ReportProgress
            // 
            this.ReportProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ReportProgress.Location = new System.Drawing.Point(12, 86);
            this.ReportProgress.Name = "ReportProgress";
            this.ReportProgress.Size = new System.Drawing.Size(309, 23);
            this.ReportProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ReportProgress.TabIndex = 3;
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 141);
            this.ControlBox = false;
            this.Controls.Add(this.ReportProgress);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lblSubCaption);
            this.Controls.Add(this.lblMainCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please wait...";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressForm_FormClosing);
            this.Load += new System.EventHandler(this.ProgressForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
