/*
 * Exposes a PRVU control to COM clients inside a BaseWrapper harness and forwards the control's
 * save and close events. The constructor sets an 850 by 300 size and a title, creates the control
 * and routes its two save events, its close button and the harness close button to handlers that
 * re-raise them as COM events. A client calls Initialise with its nine values, may add pay
 * frequencies, and then shows the harness. Dispose hides the harness, disposes the control and
 * closes the harness.
 */
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Log;
using System;

using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IWrapperPMEvents))]
    [Guid("1b2b81f4-f161-450c-a260-7a09b5f1a6c7")]
    public class ProgressManagerWrapper : BaseWrapper, IProgressManagerWrapper
    {
        /// <summary>
        /// Typed as UserControl for the base helpers' ref parameters, and each use casts it to
        /// PRVU. Dispose sets it to null, after which Dirty returns false and RemotePayrollId
        /// returns null.
        /// </summary>
        internal UserControl prvuform = new UserControl();

        // Event delegates
        [ComVisible(false)]
        public delegate void FormClosed();
        [ComVisible(false)]
        public delegate void ProvisionedFrequencySaved(string emailAddress, PayFrequency payFrequency, string payrollEmailAddress);
        [ComVisible(false)]
        public delegate void UnProvisionedFrequencySaved(string emailAddress, PayFrequency payFrequency, string payrollEmailAddress);
        [ComVisible(false)]
        public delegate void CloseButtonClicked();

        [DispId(1)]
        public event FormClosed FormClosedEvent;
        [DispId(2)]
        public event ProvisionedFrequencySaved ProvisionedFrequencySavedEvent;
        [DispId(3)]
        public event UnProvisionedFrequencySaved UnProvisionedFrequencySavedEvent;
        [DispId(4)]
        public event CloseButtonClicked CloseButtonClickedEvent;

        private string logPrefix = "Progress Manage Component Wrapper :- ";
        /// <summary>
        /// The harness close button and the control's own close button both go to
        /// control_CloseButtonClicked.
        /// </summary>
        public ProgressManagerWrapper()
        {
            Logger.LogInfo(logPrefix + " Creating Wrapper", "", false);
            this.Height = 300;
            this.Width = 850;
            this.Title = "Provision User";
            this.prvuform = new PRVU();

            (this.prvuform as PRVU).ProvisionedFrequencySavedEvent += control_ProvisionedFrequency_Saved;
            (this.prvuform as PRVU).UnProvisionedFrequencySavedEvent += control_UnProvisionedFrequency_Saved;
            (this.prvuform as PRVU).CloseButtonClickedEvent += control_CloseButtonClicked;

            this.BaseFormCloseEvent += harness_BaseFormClosed;
            this.BaseHarnessCloseButtonClickedEvent += control_CloseButtonClicked;
            Logger.LogInfo(logPrefix + " Creatingg= Wrapper...Done", "", false);
        }

        public bool Dirty
        {
            get
            {
                if (prvuform == null) { return (false); }
                return ((prvuform as PRVU).Dirty);
            }
        }

        public string RemotePayrollId
        {
            get
            {
                if (prvuform == null) { return (null); }
                return ((prvuform as PRVU).RemotePayrollId);
            }
        }

        /// <summary>
        /// The nine values are passed by reflection in this order, so the control's public
        /// Initialise must take matching parameters or Invoke throws; the catch logs that as fatal
        /// and shows a message box. Setting both MaximumSize and MinimumSize to the stored Width
        /// and Height fixes the harness at 850 by 300, unless a client changed those first.
        /// </summary>
        public void Initialise(string configurationFilesLocation, string pid, string productCode, string licenceKey, int companyRefNo, string payeRef, string companyName, bool testMode = false, bool ignoreCertificateErrors = false )
        {
            Logger.LogInfo(logPrefix + "Initialising Wrapper", "", false);
            try
            {
                object[] Params = new object[] { configurationFilesLocation, 
                                                 pid,
                                                 productCode,
                                                 licenceKey,
                                                 companyRefNo,
                                                 payeRef,
                                                 companyName,
                                                 testMode,
                                                 ignoreCertificateErrors};

                this.InvokeMenthodOnUserControl(ref prvuform, "Initialise", ref Params);
                prvuform.Visible = true;
                Harness.ControlBox = true;
                Harness.MinimizeBox = false;
                Harness.MaximizeBox = false;
                Harness.FormBorderStyle = FormBorderStyle.FixedSingle;
                this.SetMainControl(ref prvuform, true);
                Harness.Text = this.Title;
                Harness.Width = this.Width;
                Harness.Height = this.Height;
                Harness.MaximumSize = new System.Drawing.Size(this.Width, this.Height);
                Harness.MinimumSize = new System.Drawing.Size(this.Width, this.Height);
                // Left and Top both 0 centre the harness; any other pair places it at that point.
                if (this.Left == 0 && this.Top == 0)
                {
                    Harness.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    Harness.Left = this.Left;
                    Harness.Top = this.Top;
                }
                prvuform.Dock = DockStyle.Fill;
                Logger.LogDebug(logPrefix + "Initialising Harness....Done", "");

            }
            catch (Exception e)
            {
                Logger.LogFatalException(e);
                System.Windows.Forms.MessageBox.Show("There was an eror Initialising Provision User Wrapper", "Initialising Wrapper");
            }
        }

        /// <summary>
        /// Re-raised with the same three arguments; with no COM listener the save is only followed
        /// by DoEvents.
        /// </summary>
        private void control_ProvisionedFrequency_Saved(string emailAddress, 
                                                        PayFrequency payFrequency, 
                                                        string payrollEmailAddress)
        {
            if (ProvisionedFrequencySavedEvent != null) { ProvisionedFrequencySavedEvent(emailAddress, payFrequency, payrollEmailAddress); }
            System.Windows.Forms.Application.DoEvents();
        }

        private void control_UnProvisionedFrequency_Saved(string emailAddress, PayFrequency payFrequency, string payrollEmailAddress)
        {
            if (UnProvisionedFrequencySavedEvent != null) { UnProvisionedFrequencySavedEvent(emailAddress, payFrequency, payrollEmailAddress); }
            System.Windows.Forms.Application.DoEvents();
        }

        public void AddPayFrequency(PayFrequency payFrequency, bool available, 
                                    string emailAddress)
        {
            // Ignored once Dispose has cleared the control.
            if (prvuform != null) { (prvuform as PRVU).AddPayFrequency(payFrequency, available, emailAddress); }
        }

        /// <summary>
        /// Returns early once the control or the harness is gone, so a repeat call only sets
        /// IsDisposing. Otherwise the harness is hidden, the control gets DisposeApp and Dispose,
        /// and the harness is closed, with any exception logged.
        /// </summary>
        public override void Dispose()
        {
            Logger.LogDebug(logPrefix + "Dispose Called...", "");
            this.IsDisposing = true;
            try
            {
                if (prvuform == null || !IsHarnessAvailable)
                {
                    Logger.LogDebug(logPrefix + "Dispose Called...Done - nothing to dispose", "");
                    return;
                }
                if (IsHarnessAvailable)
                {
                    Hide();
                }
                this.RemoveMainControl(ref prvuform);
                this.CloseHarness();
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
            Logger.LogDebug(logPrefix + "Dispose Called...Done", "");
        }

        #region handler wrapers
        public void ShowProvisionUsersAttached(bool model, int winhan)
        {
            this.ShowHarness(model, winhan);
        }

        public void ShowProvisionUsers(bool model)
        {
            // -1 means no owner window, so the harness is shown on its own.
            ShowProvisionUsersAttached(model, -1);
        }

        /// <summary>
        /// A COM listener on CloseButtonClickedEvent takes over closing; without one the wrapper
        /// disposes itself. DoEvents then processes the queued window messages.
        /// </summary>
        public void control_CloseButtonClicked()
        {
            if (CloseButtonClickedEvent != null)
            {
                CloseButtonClickedEvent();
            }
            else { this.Dispose(); }
            System.Windows.Forms.Application.DoEvents();
        }
        
        /// <summary>
        /// Runs after the base class has disposed and dropped the harness.
        /// </summary>
        private void harness_BaseFormClosed()
        {
            if (FormClosedEvent != null) { FormClosedEvent();}
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion
    }
}
