/*
 * Hosts a PRVU control in the BaseWrapper harness and relays its results to COM clients. The
 * constructor creates the control and wires its two save events and its close button, plus the
 * harness close button and form-closed notification. Initialise passes its nine arguments to the
 * control's own "Initialise" method by name, then fixes the harness to a set size. AddPayFrequency
 * fills the control, and Dirty and RemotePayrollId read from it. Both close buttons lead to
 * control_CloseButtonClicked, which disposes the wrapper when no client handles
 * CloseButtonClickedEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using RemotePayrollEntryComponents.Log;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    /// <summary>
    /// COM clients see only IProvisionUserWrapper; the events are published through
    /// IWrapperPUEvents, matched by name.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IWrapperPUEvents))]
    [Guid("837f3334-482e-4397-ace0-6866606076fc")]
    public class ProvisionUserWrapper : BaseWrapper, IProvisionUserWrapper
    {
        [ComVisible(false)]
        public delegate void FormClosed();
        /// <summary>
        /// Both save delegates carry the same three values: the user's email address, the pay
        /// frequency and the payroll email address.
        /// </summary>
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
        /// <summary>
        /// Replaced by a PRVU in the constructor. Every member below casts it to PRVU.
        /// </summary>
        internal UserControl prvuform = new UserControl();
        private string logPrefix = "Provision User Component Wrapper :- ";

        /// <summary>
        /// Returns false when the control is null.
        /// </summary>
        public bool Dirty
        {
            get { return prvuform != null && ((PRVU)prvuform as PRVU).Dirty; }
        }

        /// <summary>
        /// Returns null when the control is null.
        /// </summary>
        public string RemotePayrollId
        {
            get
            {
                if (prvuform != null)
                    return ((PRVU)prvuform as PRVU).RemotePayrollId;
                else
                    return null;
            }
        }

        /// <summary>
        /// Write-only. The string goes through ParseColorString. A failure shows a message box and
        /// is logged, and the property does not throw to the caller.
        /// </summary>
        public string SetButtonDisabledColour
        {
            set
            {
                try
                {
                    Color colour = ParseColorString(value);
                    ((PRVU)prvuform as PRVU).SetDisabledButtonBackgroundColour(colour);
                }
                catch (Exception ex) { MessageBox.Show("Unable to set the diabled button colour"); Log.Logger.LogError(logPrefix + "Unable to set the diabled button colour", ""); Log.Logger.LogException(ex); }
            }
        }
        /// <summary>
        /// Applies the colour to the harness panel and then to the control. A failure is reported
        /// the same way as for the disabled button colour.
        /// </summary>
        public string SetControlBackgroundColour
        {
            set
            {
                try
                {
                    Color colour = ParseColorString(value);
                    Harness.SetPanelColour(colour);
                    ((PRVU)prvuform as PRVU).SetControlBackgroundColour(colour);
                }
                catch (Exception ex) { MessageBox.Show("Unable to set the colour"); Log.Logger.LogError(logPrefix + "Unable to set the colour", ""); Log.Logger.LogException(ex); }
            }
        }
        public ProvisionUserWrapper()
        {
            Log.Logger.LogInfo(logPrefix + " Creating Wrapper", "", false);
            // These dimensions become both the minimum and the maximum harness size in Initialise.
            Height = 300;
            Width = 850;
            Title = "Provision User";
            prvuform = new PRVU();
            ((PRVU)prvuform as PRVU).ProvisionedFrequencySavedEvent += new PRVU.ProvisionedFrequencySaved(control_ProvisionedFrequency_Saved);
            ((PRVU)prvuform as PRVU).UnProvisionedFrequencySavedEvent += new PRVU.UnProvisionedFrequencySaved(control_UnProvisionedFrequency_Saved);
            ((PRVU)prvuform as PRVU).CloseButtonClickedEvent += new PRVU.CloseButtonClicked(control_CloseButtonClicked);
            BaseFormCloseEvent += new BaseFormClosed(harness_BaseFormClosed);
            // The harness close button uses the same handler as the control's own close button.
            BaseHarnessCloseButtonClickedEvent += new BaseHarnessCloseButtonClicked(control_CloseButtonClicked);
            Log.Logger.LogInfo(logPrefix + " Creatingg= Wrapper...Done", "", false);
        }

        public void Initialise(string configurationFilesLocation, string pid, string productCode, string licenceKey, int companyRefNo, string payeRef, string companyName, bool testMode = false, bool ignoreCertificateErrors = false)
        {
            Log.Logger.LogInfo(logPrefix + "Initialising Wrapper", "", false);
            try
            {
                // The array order must match the parameter order of the control's Initialise,
                // because the method is invoked by name. Reordering these values would pass them
                // to the wrong parameters.
                object[] pars = new object[] { configurationFilesLocation, pid, productCode, licenceKey, companyRefNo, payeRef, companyName, testMode, ignoreCertificateErrors };
                InvokeMenthodOnUserControl(ref prvuform, "Initialise", ref pars);
                prvuform.Visible = true;
                Harness.ControlBox = true;
                Harness.MinimizeBox = false;
                Harness.MaximizeBox = false;
                Harness.FormBorderStyle = FormBorderStyle.FixedSingle;
                SetMainControl(ref prvuform, true);
                Harness.Text = Title;
                Harness.Width = Width;
                Harness.Height = Height;
                // With the minimum and maximum both at Width×Height, 850×300 by default, the
                // harness cannot be resized.
                Harness.MaximumSize = new Size(Width, Height);
                Harness.MinimumSize = new Size(Width, Height);
                // Left and Top both 0 mean no position was given, so the harness is centred;
                // otherwise the given position is used.
                if (Left == 0 && Top == 0)
                    Harness.StartPosition = FormStartPosition.CenterScreen;
                else
                {
                    Harness.Left = Left;
                    Harness.Top = Top;
                }
                prvuform.Dock = DockStyle.Fill;
                Logger.LogDebug(logPrefix + "Initialising Harness....Done", "");

            }
            catch (Exception ex)
            {
                Log.Logger.LogFatalException(ex);
                MessageBox.Show("There was an eror Initialising Provision User Wrapper", "Initialising Wrapper");
            }
        }       
        /// <summary>
        /// Passes the control's save straight to COM listeners, then runs DoEvents.
        /// </summary>
        private void control_ProvisionedFrequency_Saved(string emailAddress, PayFrequency payFrequency, string payrollEmailAddress)
        {
            if (ProvisionedFrequencySavedEvent != null)
                ProvisionedFrequencySavedEvent(emailAddress, payFrequency, payrollEmailAddress);
            Application.DoEvents();
        }
        private void control_UnProvisionedFrequency_Saved(string emailAddress, PayFrequency payFrequency, string payrollEmailAddress)
        {
            if (UnProvisionedFrequencySavedEvent != null)
                UnProvisionedFrequencySavedEvent(emailAddress, payFrequency, payrollEmailAddress);
            Application.DoEvents();
        }
        /// <summary>
        /// Does nothing when the control is null.
        /// </summary>
        public void AddPayFrequency(PayFrequency payFrequency, bool available, string emailAddress)
        {
            if (prvuform != null)
                ((PRVU)prvuform as PRVU).AddPayFrequency(payFrequency, available, emailAddress);
        }
        /// <summary>
        /// Sets IsDisposing first, returns early when there is no control or no harness, and
        /// otherwise hides, detaches and closes. Exceptions are only logged.
        /// </summary>
        public override void Dispose()
        {
            Logger.LogDebug(logPrefix + "Dispose Called...", "");
            IsDisposing = true;
            try
            {
                if (this.prvuform == null || !IsHarnessAvailable)
                {
                    Logger.LogDebug(logPrefix + "Dispose Called...Done - nothing to dispose", "");
                    return;
                }
                if (IsHarnessAvailable) Hide();
                RemoveMainControl(ref prvuform);
                CloseHarness();
            }
            catch (Exception ex) { Log.Logger.LogException(ex); }
            Logger.LogDebug(logPrefix + "Dispose Called...Done", "");
        }
        public void ShowProvisionUsersAttached(bool model, int winhan)
        {
            ShowHarness(model, winhan);
        }
        /// <summary>
        /// Passes -1 in place of a window handle to the attached variant.
        /// </summary>
        public void ShowProvisionUsers(bool model)
        {
            ShowProvisionUsersAttached(model, -1);
        }
        /// <summary>
        /// Public because it also serves as the harness close handler. Without a
        /// CloseButtonClickedEvent subscriber the wrapper disposes itself.
        /// </summary>
        public void control_CloseButtonClicked()
        {
            if (CloseButtonClickedEvent != null)
                CloseButtonClickedEvent();
            else
            {
                Dispose();
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Passes the harness form-closed notification on to COM listeners.
        /// </summary>
        private void harness_BaseFormClosed()
        {
            if (FormClosedEvent != null)
            {
                FormClosedEvent();
            }
            Application.DoEvents();
        }
    }

}
