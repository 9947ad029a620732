/*
 * A WinForms user control that shows one row per pay frequency in a group box and runs three
 * workflows from those rows: link a remote user, remove a user from a frequency, and resend a
 * user's password. Initialise must run first, because it stores the payroll details and creates
 * the RemoteEntryPayrollController that every workflow calls. AddPayFrequency builds each row
 * through a factory and hands it the three workflow methods as callbacks. Each workflow records
 * the current workflow, checks connectivity, shows a ProgressForm whose ProgressManager is passed
 * to the controller, awaits the call and closes the form in finally. Warning and error messages
 * from the controller, and the progress form's cancel button, lead to CancelOrFailPostProcessing,
 * which captures any new remote payroll id and refreshes every row.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RemoteEntryPayrollModule;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Each added row is kept in two places: grpRemoteUsers.Controls for display and tab handling,
    /// and _remoteFrequencies for the dirty check, colouring and refresh.
    /// </summary>
    public class PRVU : UserControl
    {
        #region Constructors

        public PRVU()
        {
            // Builds only the fixed header labels and the close button; the controller does not
            // exist until Initialise is called.
            InitializeComponent();
        }
        #endregion

        #region Events

        /// <summary>
        /// ProvisionedFrequencySavedEvent
        /// raised when a user has successfully been linked to a payroll
        /// </summary>
        public event ProvisionedFrequencySaved ProvisionedFrequencySavedEvent;
        /// <summary>
        /// Raised by ProvisionRemoteUser only when the controller returned true and no cancel was
        /// requested; the third argument is the controller's Configuration.LastPayrollAccountUsed.
        /// </summary>
        [ComVisible(false)]
        public delegate void ProvisionedFrequencySaved(string emailAddress, PayFrequency payFrequency, string payrollEmailAddress);

        /// <summary>
        /// UnProvisionedFrequencySavedEvent
        /// raised when a user has successfully been un-linked from some pay frequencies on a payroll
        /// </summary>
        public event UnProvisionedFrequencySaved UnProvisionedFrequencySavedEvent;
        /// <summary>
        /// Raised by UnProvisionRemoteUser under the same success and no-cancel rule; payFrequency
        /// is the frequency being removed, not the ones the user keeps.
        /// </summary>
        [ComVisible(false)]
        public delegate void UnProvisionedFrequencySaved(string emailAddress, PayFrequency payFrequency, string payrollEmailAddress);

        /// <summary>
        /// CloseButtonClicked
        /// raised when the close button is clicked on the control
        /// </summary>
        public event CloseButtonClicked CloseButtonClickedEvent;
        /// <summary>
        /// Raised by btnClose_Click; the control does not close or hide itself, so the host must
        /// act on this event.
        /// </summary>
        [ComVisible(false)]
        public delegate void CloseButtonClicked();

        #endregion

        #region Variables

        /// <summary>
        /// The vertical gap between rows, also added once above the first row by
        /// AddRemoteFrequency.
        /// </summary>
        private const int _remoteControlPadding = 3;
        /// <summary>
        /// The distance from the top of the Pay Frequency header label to the first row.
        /// </summary>
        private const int _remoteControlTopOffset = 15;

        /// <summary>
        /// A new form is created for each workflow in ShowProgressScreen; CloseProgressForm sets it
        /// back to null, so it is null between workflows.
        /// </summary>
        private ProgressForm _progressForm;
        /// <summary>
        /// Created and subscribed to MessageEvent in Initialise; the workflow methods and
        /// CheckInternetConnection use it without a null check.
        /// </summary>
        private RemoteEntryPayrollController _remoteEntryController;
        /// <summary>
        /// _remoteFrequencies are the pay frequencies being displayed in the grpRemoteUsers
        /// </summary>
        private List<IProvisionUserFrequency> _remoteFrequencies;

        /// <summary>
        /// The designer container; it is null unless designer components are added, and Dispose
        /// checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox grpRemoteUsers;
        private LabelControl lblStatus;
        private LabelControl lblEmailAddress;
        private LabelControl lblPayFrequency;
        private Button btnClose;

        #endregion

        #region Properties
        /// <summary>
        /// Reads the state of each row on every call rather than caching it; it is false before any
        /// row has been added.
        /// </summary>
        public bool Dirty
        {
            get { return AnyFrequencyIsDirty(); }
        }

        /// <summary>
        /// Grows by one for each row added and is never decreased; it sets the vertical slot of the
        /// next row.
        /// </summary>
        private int _remoteControlCount { get; set; }


        /// <summary>
        /// RemotePayrollId contains the current remote payroll id being used, either
        /// from a successful provisioning process see the method TryCaptureRemotePayrollId
        /// or when calling initialise (where one already exists)
        /// </summary>
        public string RemotePayrollId { get; private set; }

        private string ProductCode { get; set; }
        private string LicenceKey { get; set; }
        private int CompanyRefNo { get; set; }
        private string PayeRef { get; set; }
        private string CompanyName { get; set; }

        /// <summary>
        /// Chooses the progress form title and the failure message text; each workflow method sets
        /// it when it starts.
        /// </summary>
        private enum Workflow
        {
            enmNone,
            enmProvisionUser,
            enmUnProvisionUser,
            enmResetPassword
        }
        private Workflow CurrentWorkFlow { get; set; }

        /// <summary>
        /// Cleared when each workflow starts and set by the progress form's cancel button; while it
        /// is true, workflows show no message boxes, raise no events and return false.
        /// </summary>
        private bool CancellationRequested { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Stores the payroll details and loads the remote entry settings
        /// </summary>
        public void Initialise(string configurationFilesLocation, string pid, string productCode, string licenceKey, int companyRefNo, string payeRef, string companyName, bool testMode = false, bool ignoreCertificateErrors = false)
        {
            // This may be empty here; TryCaptureRemotePayrollId fills it in later only while it is
            // null or whitespace.
            this.RemotePayrollId = pid;
            this.ProductCode = productCode;
            this.LicenceKey = licenceKey;

            this.CompanyRefNo = companyRefNo;
            this.PayeRef = payeRef;
            this.CompanyName = companyName;

            this.CurrentWorkFlow = PRVU.Workflow.enmNone;

            // MessageEvent is subscribed before the settings load, so messages raised during
            // loading already reach the handler.
            _remoteEntryController = new RemoteEntryPayrollController();
            _remoteEntryController.MessageEvent += _remoteEntryController_MessageEvent;

            // If loading fails, the user gets a message box and the method returns early;
            // _remoteEntryController stays assigned to the new controller.
            if (!_remoteEntryController.LoadRPESettingsFromDirectory(configurationFilesLocation, testMode, ignoreCertificateErrors))
            {
                System.Windows.Forms.MessageBox.Show("failed to load config.");
                return;
            }
        }
        /// <summary>
        /// SetDisabledButtonBackgroundColour
        /// </summary>
        /// <param name="backgroundCol"></param>
        public void SetDisabledButtonBackgroundColour(Color backgroundCol)
        {
            // Before any row is added there is nothing to recolour, so the call returns quietly.
            if (_remoteFrequencies == null)
            {
                return;
            }

            // Only rows whose PayFrequencyEnabled is false are recoloured; the cast expects the
            // factory to return ProvisionUserFrequency and throws InvalidCastException for any
            // other implementation.
            foreach (IProvisionUserFrequency provisionUserFrequency in _remoteFrequencies.Where(x => x.PayFrequencyEnabled == false).ToList())
            {
                ((ProvisionUserFrequency)provisionUserFrequency).SetLinkOrRemoveButtonColour(backgroundCol);
            }
        }
        /// <summary>
        /// SetControlBackgroundColour
        /// </summary>
        /// <param name="backgroundCol"></param>
        public void SetControlBackgroundColour(Color backgroundCol)
        {
            // The control's own background is always set, even when no rows exist yet.
            this.BackColor = backgroundCol;

            if (_remoteFrequencies == null)
            {
                return;
            }

            // As with button colours, only rows whose PayFrequencyEnabled is false get the new
            // background.
            foreach (IProvisionUserFrequency provisionUserFrequency in _remoteFrequencies.Where(x => x.PayFrequencyEnabled == false).ToList())
            {
                ((ProvisionUserFrequency)provisionUserFrequency).SetControlBackgroundColour(backgroundCol);
            }
        }

        /// <summary>
        /// Info messages are ignored. Warning resets the rows and closes the progress form without
        /// showing anything. Any other severity also shows the failure message for the current
        /// workflow, with the message text as detail.
        /// </summary>
        private void _remoteEntryController_MessageEvent(RemoteEntryMessage message)
        {
            switch (message.Severity)
            {
                case LogType.Info:
                    break;
                case LogType.Warning:
                    CancelOrFailPostProcessing();
                    CloseProgressForm();
                    break;
                default:
                    ShowFailedMessage(false, message.Message);
                    CancelOrFailPostProcessing();
                    CloseProgressForm();
                    break;
            }
        }

        /// <summary>
        /// The form is hidden and the field cleared, so the next workflow creates a fresh form;
        /// when the field is already null, nothing happens.
        /// </summary>
        private void CloseProgressForm()
        {
            if (_progressForm != null)
            {
                _progressForm.Hide();
                _progressForm = null;
            }
        }

        /// <summary>
        /// True as soon as at least one row reports Dirty; false when the list is null or empty.
        /// </summary>
        private bool AnyFrequencyIsDirty()
        {
            if (_remoteFrequencies != null)
            {
                if (_remoteFrequencies.Where(x => x.Dirty == true).Count() > 0)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// The factory receives ResetUserPassword, ProvisionRemoteUser and UnProvisionRemoteUser as
        /// delegates, so the row itself starts these workflows.
        /// </summary>
        public void AddPayFrequency(RemoteEntryWebModels.PayFrequency payFrequency, bool available, string emailAddress)
        {
            ProvisionUserFrequencyFactory factory = new ProvisionUserFrequencyFactory();

            IProvisionUserFrequency remoteFrequency =
                factory.MakeProvisionUserFrequency(payFrequency, available, emailAddress, ResetUserPassword, ProvisionRemoteUser, UnProvisionRemoteUser);


            AddRemoteFrequency(remoteFrequency);
        }

        private void AddRemoteFrequency(IProvisionUserFrequency remoteFrequency)
        {
            // Rows stack down from the header label. For example, with lblPayFrequency.Top at 25
            // and a row 20 pixels high, the first row sits at 25 + 15 + 0 + 3 = 43 and the second
            // at 25 + 15 + 23 + 3 = 66.
            remoteFrequency.Control.Top = this.lblPayFrequency.Top + _remoteControlTopOffset + (_remoteControlCount * (remoteFrequency.Control.Height + _remoteControlPadding)) + _remoteControlPadding;
            // With the designer's header Left of 20, rows start at 16.
            remoteFrequency.Control.Left = this.lblPayFrequency.Left - 4;
            this.grpRemoteUsers.Controls.Add(remoteFrequency.Control);

            _remoteControlCount++;

            // The list is created lazily, so it stays null until the first row is added; every
            // reader checks for null.
            if (_remoteFrequencies == null)
            {
                _remoteFrequencies = new List<IProvisionUserFrequency>();
            }

            _remoteFrequencies.Add(remoteFrequency);
        }

        private async Task<bool> ResetUserPassword(string emailAddress)
        {
            try
            {
                // Reset at the start so that a cancel from an earlier workflow does not suppress
                // this one.
                CancellationRequested = false;
                CurrentWorkFlow = Workflow.enmResetPassword;
                // When offline, no progress form is shown, the failure message adds the internet
                // hint, and the method falls through to return false.
                if (this.CheckInternetConnection())
                {
                    this.ShowProgressScreen();

                    // The form created just above supplies the ProgressManager that the controller
                    // reports progress to.
                    bool rc = await _remoteEntryController.ResetUserPassword(_progressForm.ProgressManager, emailAddress);

                    // If a cancel arrived during the await, the result is dropped and the method
                    // falls through to return false.
                    if (!CancellationRequested) { return rc; }
                }
                else
                {
                    if (!CancellationRequested)
                    {
                        this.ShowFailedMessage(true);
                    }
                }

            }
            catch (RemoteEntryPayrollModule.RPEException Rex)
            {
                // RPEException is caught before Exception so that its RPEMessage text is shown
                // instead of the plain exception message.
                if (!CancellationRequested)
                {
                    MessageBox.Show(Rex.RPEMessage.Message, Utils.UnexpectedErrorMessage());
                }
            }
            catch (Exception ex)
            {
                if (!CancellationRequested)
                {
                    MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                }
            }
            finally
            {
                // Runs on every path, including the early return, so the progress form never stays
                // open after the workflow ends.
                this.CloseProgressForm();
            }
            return false;
        }

        private async Task<bool> ProvisionRemoteUser(string emailAddress, RemoteEntryWebModels.PayFrequency payFrequency)
        {
            try
            {
                CancellationRequested = false;
                CurrentWorkFlow = PRVU.Workflow.enmProvisionUser;

                if (this.CheckInternetConnection())
                {
                    this.ShowProgressScreen();
                    // Collects every frequency whose row reports this email as configured, and
                    // sends that list to the controller.
                    List<RemoteEntryWebModels.PayFrequency> frequenciesThatUserIsLinked = this.GetFrequenciesThatUserIsLinked(emailAddress);

                    bool rc = await _remoteEntryController.ProvisionUser(_progressForm.ProgressManager, this.RemotePayrollId,
                                                                this.ProductCode, this.LicenceKey, this.CompanyRefNo, this.CompanyName, this.PayeRef, emailAddress,
                                                                frequenciesThatUserIsLinked, false, false);

                    // Captured straight after the call so that later workflows send the new id;
                    // the second call in finally covers exception paths and does nothing once the
                    // id is set.
                    TryCaptureRemotePayrollId();

                    if (!CancellationRequested && rc)
                    {
                        ProvisionedFrequencySavedEvent?.Invoke(emailAddress, payFrequency, _remoteEntryController.Configuration.LastPayrollAccountUsed);
                    }

                    // Cancellation overrides a successful controller result, so the row sees
                    // false.
                    return !CancellationRequested && rc;
                }
                else
                {
                    if (!CancellationRequested)
                    {
                        this.ShowFailedMessage(true);
                    }
                }
            }
            catch (RemoteEntryPayrollModule.RPEException fc)
            {
                if (!CancellationRequested)
                {
                    MessageBox.Show(fc.RPEMessage.Message, Utils.UnexpectedErrorMessage());
                }
            }
            catch (Exception ex)
            {
                if (!CancellationRequested)
                {
                    MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                }
            }
            finally
            {
                this.CloseProgressForm();

                TryCaptureRemotePayrollId();
            }
            return false;
        }

        /// <summary>
        /// TryCaptureRemotePayrollId
        /// if there is a single process which creates a remote payroll id, it is a successful
        /// provisioning, this will be picked up by the controller, and the remote payroll id 
        /// captured for the rest of the time the user control is around, in this way its extracted 
        /// from only this one place.
        /// </summary>
        private void TryCaptureRemotePayrollId()
        {
            // The id is only filled in, never overwritten: once RemotePayrollId holds a value,
            // later workflow results are ignored.
            if (
                string.IsNullOrWhiteSpace(this.RemotePayrollId) &&
                _remoteEntryController.WorkflowResult != null &&
                _remoteEntryController.WorkflowResult.Payroll != null
                ) {
                this.RemotePayrollId = _remoteEntryController.WorkflowResult.Payroll.PID;
            }
        }

        /// <summary>
        /// Tab pressed while btnClose has focus wraps focus to the first TextEdit in the first
        /// ProvisionUserFrequency row, in grpRemoteUsers.Controls order; returning true consumes
        /// the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                Control control = FindFocusedControl(this);
                // The match is by the Name string set in InitializeComponent, so renaming the
                // button there breaks the wrap.
                if (control != null && control.Name == "btnClose")
                {
                    foreach (Control groupBoxControl in grpRemoteUsers.Controls)
                    {
                        if (groupBoxControl is ProvisionUserFrequency)
                        {
                            foreach (Control subControl in groupBoxControl.Controls)
                            {
                                if (subControl is TextEdit)
                                {
                                    subControl.Focus();
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            // When no row holds a TextEdit, or focus is elsewhere, Tab gets the normal handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }


        /// <summary>
        /// Follows ActiveControl down through nested containers to the innermost focused control;
        /// it returns null if a container has no active control, and returns the argument itself if
        /// it is not a container.
        /// </summary>
        private Control FindFocusedControl(Control control)
        {
            IContainerControl container = control as IContainerControl;

            while (container != null)
            {
                control = container.ActiveControl;
                container = control as IContainerControl;
            }

            return control;
        }

        private void ShowProgressScreen()
        {
            // The suffix below depends on CurrentWorkFlow, so the caller must set the workflow
            // before calling.
            string title = "Remote Payroll Entry";

            switch (CurrentWorkFlow)
            {
                case Workflow.enmProvisionUser:
                    title = title + " - Link User";
                    break;
                case Workflow.enmResetPassword:
                    title = title + " - Reset Password";
                    break;
                case Workflow.enmUnProvisionUser:
                    title = title + " - Remove User";
                    break;
                case Workflow.enmNone:
                default:
                    break;
            }

            // Show is modeless, so the awaited controller call runs while the form, with its
            // cancel button, stays open.
            _progressForm = new ProgressForm();
            _progressForm.CancelClickedEvent += _progressForm_CancelClickedEvent;
            _progressForm.StartPosition = FormStartPosition.CenterScreen;
            _progressForm.Text = title;
            _progressForm.Show();
        }

        private void _progressForm_CancelClickedEvent()
        {
            // Before Initialise there is no workflow to cancel, so the click is ignored.
            if(_remoteEntryController != null)
            {
                // The flag is set before cancelling, so that when the awaited controller call
                // returns, the workflow method suppresses its messages and event.
                CancellationRequested = true;
                this._remoteEntryController.CancelCurrentWorkflow();
                CancelOrFailPostProcessing();
            }
        }

        private void CancelOrFailPostProcessing()
        {
            // A cancelled or failed provisioning may still have created a payroll, so the id is
            // captured here too.
            TryCaptureRemotePayrollId();

            if (_remoteFrequencies != null)
            {
                // Every row refreshes, so rows changed by the abandoned workflow show their
                // current state again.
                _remoteFrequencies.ForEach(freq =>
                {
                    freq.RefreshState();
                });
            }
        }

        private void ShowFailedMessage(bool addInternetConnectionMessage, string detail = "")
        {
            string	body	= "";
            string	caption = "";

            // enmNone leaves both body and caption empty; the reset-password case reuses the link
            // caption.
            switch (this.CurrentWorkFlow)
            {
                case Workflow.enmProvisionUser:
                    body		= "A remote user cannot be linked at this time.";
                    caption	= "Link a Remote Payroll Entry User";
                    break;

                case Workflow.enmUnProvisionUser:
                    body		= "A remote user cannot be removed at this time.";
                    caption	= "Remove a Remote Payroll Entry User";
                    break;

                case Workflow.enmResetPassword:
                    body		= "Unable to resend the username and password to the Remote User at this time.";
                    caption	= "Link a Remote Payroll Entry User";
                    break;
                case Workflow.enmNone:
                    break;
            }
            if (addInternetConnectionMessage)
            {
                // For example, a link attempt while offline shows "A remote user cannot be linked
                // at this time. Ensure you are connected to the internet and try again."
                body = body + " Ensure you are connected to the internet and try again.";
            }
            if (!string.IsNullOrWhiteSpace(detail))
            {
                // Detail from a controller message follows after a blank line.
                body = body + Environment.NewLine + Environment.NewLine + detail;
            }

            MessageBox.Show(body, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private async Task<bool> UnProvisionRemoteUser(string emailAddress, RemoteEntryWebModels.PayFrequency payFrequency)
        {
            try
            {
                CancellationRequested = false;
                CurrentWorkFlow = PRVU.Workflow.enmUnProvisionUser;
                if (this.CheckInternetConnection())
                {
                    this.ShowProgressScreen();
                    // For removal, the list is cut down to the frequencies the user keeps; a user
                    // on frequencies A and B who removes B sends [A].
                    List<RemoteEntryWebModels.PayFrequency> frequenciesThatUserIsLinked = this.GetFrequenciesThatUserIsLinked(emailAddress);

                    if(frequenciesThatUserIsLinked != null)
                    {
                        // RemoveAll drops every entry equal to the frequency being removed, not
                        // just the first.
                        frequenciesThatUserIsLinked.RemoveAll(x => x == payFrequency);
                    }

                    // The controller receives the remaining frequencies, not the one being
                    // removed.
                    bool rc = await _remoteEntryController.UnProvisionUser(_progressForm.ProgressManager, this.RemotePayrollId, emailAddress, frequenciesThatUserIsLinked);

                    if (!CancellationRequested && rc)
                    {
                        UnProvisionedFrequencySavedEvent?.Invoke(emailAddress, payFrequency, _remoteEntryController.Configuration.LastPayrollAccountUsed);
                    }

                    return !CancellationRequested && rc;
                }
                else
                {
                    if (!CancellationRequested)
                    {
                        this.ShowFailedMessage(true);
                    }
                }
            }
            catch (RemoteEntryPayrollModule.RPEException fc)
            {
                if (!CancellationRequested)
                {
                    MessageBox.Show(fc.RPEMessage.Message, Utils.UnexpectedErrorMessage());
                }
            }
            catch (Exception ex)
            {
                if (!CancellationRequested)
                {
                    MessageBox.Show(ex.Message, Utils.UnexpectedErrorMessage());
                }
            }
            finally
            {
                // Unlike provisioning, removal does not try to capture a payroll id.
                this.CloseProgressForm();
            }
            return false;
        }

        private bool CheckInternetConnection()
        {
            return _remoteEntryController.InternetConnectionAvailable();
        }

        /// <summary>
        /// Reads the rows from grpRemoteUsers.Controls rather than _remoteFrequencies, so the order
        /// follows the control collection; the result is empty, not null, when no row matches.
        /// </summary>
        private List<RemoteEntryWebModels.PayFrequency> GetFrequenciesThatUserIsLinked(string emailAddress)
        {
            List<RemoteEntryWebModels.PayFrequency> frequenciesUserLinkedTo = new List<RemoteEntryWebModels.PayFrequency>();

            List<IProvisionUserFrequency> userFreqControls = this.GetProvisionUserFrequencyControls();

            foreach (IProvisionUserFrequency userControl in userFreqControls)
            {
                if (userControl.EmailConfigured(emailAddress))
                {
                    frequenciesUserLinkedTo.Add(userControl.PayFrequency);
                }
            }
            return frequenciesUserLinkedTo;
        }

        private List<IProvisionUserFrequency> GetProvisionUserFrequencyControls()
        {
            List<IProvisionUserFrequency> userFrequencyControls = new List<IProvisionUserFrequency>();

            foreach (Control control in grpRemoteUsers.Controls)
            {
                // The interface test skips the header labels that share the group box.
                if (control is IProvisionUserFrequency)
                {
                    userFrequencyControls.Add(control as IProvisionUserFrequency);
                }
            }

            return userFrequencyControls;
        }

        #endregion

        #region Event Handlers
        private void btnClose_Click(object sender, EventArgs e)
        {
            // With no subscriber, the click does nothing.
            CloseButtonClickedEvent?.Invoke();
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Only managed resources are released when disposing is true; the base class is always
            // called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The location of lblPayFrequency, (20, 25), is the anchor that AddRemoteFrequency uses to
        /// place rows, and the Name of btnClose is matched in ProcessCmdKey.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpRemoteUsers = new System.Windows.Forms.GroupBox();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.lblEmailAddress = new DevExpress.XtraEditors.LabelControl();
            this.lblPayFrequency = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpRemoteUsers.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpRemoteUsers
            // 
            this.grpRemoteUsers.Controls.Add(this.lblStatus);
            this.grpRemoteUsers.Controls.Add(this.lblEmailAddress);
            this.grpRemoteUsers.Controls.Add(this.lblPayFrequency);
            this.grpRemoteUsers.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpRemoteUsers.Location = new System.Drawing.Point(10, 5);
            this.grpRemoteUsers.Name = "grpRemoteUsers";
            this.grpRemoteUsers.Size = new System.Drawing.Size(813, 216);
            this.grpRemoteUsers.TabIndex = 1;
            this.grpRemoteUsers.TabStop = false;
            this.grpRemoteUsers.Text = "Remote Users";
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Appearance.Options.UseFont = true;
            this.lblStatus.Location = new System.Drawing.Point(574, 25);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(35, 15);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "Status";
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmailAddress.Appearance.Options.UseFont = true;
            this.lblEmailAddress.Location = new System.Drawing.Point(169, 25);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(81, 15);
            this.lblEmailAddress.TabIndex = 6;
            this.lblEmailAddress.Text = "Email Address";
            // 
            // lblPayFrequency
            // 
            this.lblPayFrequency.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPayFrequency.Appearance.Options.UseFont = true;
            this.lblPayFrequency.Location = new System.Drawing.Point(20, 25);
            this.lblPayFrequency.Name = "lblPayFrequency";
            this.lblPayFrequency.Size = new System.Drawing.Size(80, 15);
            this.lblPayFrequency.TabIndex = 6;
            this.lblPayFrequency.Text = "Pay Frequency";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(748, 227);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // PRVU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpRemoteUsers);
            this.Name = "PRVU";
            this.Size = new System.Drawing.Size(833, 265);
            this.grpRemoteUsers.ResumeLayout(false);
            this.grpRemoteUsers.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
