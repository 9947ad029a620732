/*
 * Hosts a password-entry control inside the BaseWrapper harness form and reports its result to COM
 * clients. The constructor sets the title and size and subscribes to the base close notifications.
 * One of the two Initialise methods must run before ShowEnterPassPhraseDialogBox, because it picks
 * the hosted control: EAV when no file name is given, IAV when one is. When that control reports
 * that authentication is complete, the password and success flag are stored,
 * PasswordValidatedEvent is raised, and callers read the values back through GetPassword and
 * GetAuthSuccess. Close-button and form-closed notifications are passed on as COM events, and the
 * wrapper disposes itself when nobody handles the close button.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using RemotePayrollEntryComponents.Log;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    /// <summary>
    /// ClassInterfaceType.None gives COM clients only the IEnterPassPhraseDialogWrapper interface,
    /// and ComSourceInterfaces publishes the events below through
    /// IEnterPassPhraseDialogWrapperEvents, matched by name.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IEnterPassPhraseDialogWrapperEvents))]
    [Guid("6F842E69-FDEF-47CE-B5AA-E2490285F8A1")]
    public class EnterPassPhraseDialogWrapper : BaseWrapper, IEnterPassPhraseDialogWrapper
    {
        /// <summary>
        /// The delegates are hidden from COM, so only the events built on them surface to clients.
        /// </summary>
        [ComVisible(false)]
        public delegate void CloseButtonClicked();
        [ComVisible(false)]
        public delegate void FormClosed();
        [ComVisible(false)]
        public delegate void PasswordValidated();
        [ComVisible(false)]
        public delegate void AuthComplete();

        /// <summary>
        /// These DispIds are the dispatch numbers COM event sinks receive, so they must stay in
        /// step with the source interface.
        /// </summary>
        [DispId(1)]
        public event CloseButtonClicked CloseButtonClickedEvent;
        [DispId(2)]
        public event FormClosed FormClosedEvent;
        [DispId(3)]
        public event PasswordValidated PasswordValidatedEvent;

        /// <summary>
        /// Starts as an empty placeholder and is replaced in InitialiseControl; it is passed by ref
        /// to SetMainControl and RemoveMainControl.
        /// </summary>
        internal UserControl vpform = new UserControl();
        private string logPrefix = "View Payroll Component Wrapper :- ";
        /// <summary>
        /// Both results keep their defaults, null and false, until the hosted control completes
        /// authentication.
        /// </summary>
        private string result_password = null;
        private bool result_authSucces = false;
        private string param_fileName = null;
        /// <summary>
        /// Calls EnterPassPhraseDialog to set Title, size and the close handlers.
        /// </summary>
        public EnterPassPhraseDialogWrapper()
        {            
             
            // Only sets harness properties and subscriptions; no control is chosen until an
            // Initialise method runs.
            EnterPassPhraseDialog(null);
        }
        private void EnterPassPhraseDialog(string fileName)
        {
            Log.Logger.LogInfo(logPrefix + " Creating Wrapper", "", false);
            Title = "Enter Password";
            Height = 680;
            Width = 1024;
            // Subscribing in the constructor means the close handlers work whichever control is
            // hosted later.
            BaseHarnessCloseButtonClickedEvent += new BaseHarnessCloseButtonClicked(configform_BaseHarnessCloseButtonClicked);
            BaseFormCloseEvent += new BaseFormClosed(configform_BaseFormClosed);
            Log.Logger.LogInfo(logPrefix + " Creatingg= Wrapper...Done", "", false);
        }

        public void Initialise_ForPasswordSet()
        {
            InitialiseControl(null);
        }
        public void Initialise_ForFile(string fileName)
        {
            InitialiseControl(fileName);
        }
        /// <summary>
        /// Builds the hosted control, sizes and styles the harness, initialises the view, then
        /// docks the control. Every failure is logged and shown in a message box, and none is
        /// rethrown to the COM caller.
        /// </summary>
        private void InitialiseControl(string fileName)
        {
            try
            {
                // When the wrapper is flagged as disposing, Dispose runs again before a new
                // control is built.
                if (IsDisposing)
                    Dispose();

                Log.Logger.LogInfo(logPrefix + "2 Initialising The RPE Component Wrapper", "", false);

                // The same null test is repeated through param_fileName at the InitView step. Both
                // must agree, or the later cast to EAV or IAV throws InvalidCastException, which
                // ends up in the catch below.
                if (fileName == null)
                {
                    this.param_fileName = null;
                    vpform = new EAV();
                    ((EAV)this.vpform as EAV).AuthCompletedEvent += new EAV.AuthComplete(configform_AuthCompletedEvent);
                }
                else
                {
                    this.param_fileName = fileName;
                    vpform = new IAV();
                    ((IAV)this.vpform as IAV).AuthCompletedEvent += new IAV.AuthComplete(configform_AuthCompletedEvent);
                }


                vpform.Visible = true;
                AllowResize = false;
                // The harness gets its border, title and size before the control is attached by
                // SetMainControl.
                Harness.FormBorderStyle = FormBorderStyle.FixedDialog;
                Harness.MaximizeBox = true;
                Harness.ControlBox = false;
                Harness.MinimizeBox = false;
                Harness.Text = Title;
                Harness.Width = Width;
                Harness.Height = Height;
                if (this.param_fileName == null)
                {
                    ((EAV)this.vpform).InitView();
                }
                else
                {
                    ((IAV)this.vpform).InitView(this.param_fileName);
                }
                SetMainControl(ref vpform, true);
                // Left and Top both 0 count as no position set, so the harness is centred. For
                // example, Left=0 and Top=200 keeps the given position.
                if (Left == 0 && Top == 0)
                    Harness.StartPosition = FormStartPosition.CenterScreen;
                else
                {
                    Harness.Left = Left;
                    Harness.Top = Top;
                }
                // The control is docked after it has been attached, so it fills the harness.
                vpform.Dock = DockStyle.Fill;
                Logger.LogDebug(logPrefix + "Initialising Harness....Done", "");
            }
            catch (Exception ex)
            {
                Log.Logger.LogFatalException(ex);
                MessageBox.Show("There was an eror Initialising View Payroll Wrapper", "Initialising Wrapper");
            }

        }

        /// <summary>
        /// Sets IsDisposing first, then returns early when there is no control or no harness.
        /// Otherwise it hides the harness, removes the control and closes the harness; any
        /// exception is only logged.
        /// </summary>
        public override void Dispose()
        {
            Logger.LogDebug(logPrefix + "Dispose Called...", "");
            this.IsDisposing = true;
            try
            {
                if (this.vpform == null || !IsHarnessAvailable)
                {
                    Logger.LogDebug(logPrefix + "Dispose Called...Done - nothing to dispose", "");
                    return;
                }
                if (IsHarnessAvailable)
                    Hide();
                RemoveMainControl(ref vpform);
                CloseHarness();
            }
            catch (Exception ex) { Log.Logger.LogException(ex); }
            Logger.LogDebug(logPrefix + "Dispose Called...Done", "");
        }

        /// <summary>
        /// Passes -1 in place of a window handle to the attached variant.
        /// </summary>
        public void ShowEnterPassPhraseDialogBox(bool model)
        {
            ShowEnterPassPhraseDialogBoxAttached(model, -1);
        }

        public void ShowEnterPassPhraseDialogBoxAttached(bool model, int winhan)
        {
            Logger.LogDebug(logPrefix+"VPR Wrapper : Show Harness", "Model="+model.ToString() + "  WindowHandle=" + winhan);
            ShowHarness(model, winhan);
        }

        /// <summary>
        /// Returns null until an auth-complete notification has arrived.
        /// </summary>
        public string GetPassword()
        {
            return result_password;
        }
        public bool GetAuthSuccess()
        {
            return result_authSucces;
        }

        /// <summary>
        /// A modal harness is hidden first, and DoEvents lets the hide be processed. With no
        /// CloseButtonClickedEvent subscriber the wrapper disposes itself, so the dialog still
        /// closes for a client that ignores the event.
        /// </summary>
        private void configform_BaseHarnessCloseButtonClicked()
        {
            if (IsHarnessModal)
            {
                Logger.LogDebug(logPrefix + "configform_BaseFormClosed call ... Window Modal - closing !", "");
                Harness.Hide();
                Application.DoEvents();
            }
            Logger.LogDebug(logPrefix + "Tell external Listener Close button was clicked...", "");
            if (CloseButtonClickedEvent != null)
            {
                Logger.LogDebug(logPrefix + "Tell external Listener Close button was clicked...Done", "");
                CloseButtonClickedEvent();
                Application.DoEvents();
            }
            else
            {
                Logger.LogDebug(logPrefix + "Tell external Listener Close button was clicked... :( no listeners", "");
                Dispose();
            }
        }
        /// <summary>
        /// Passes the harness form-closed notification on to COM listeners, if any are attached.
        /// </summary>
        private void configform_BaseFormClosed()
        {
            Logger.LogDebug(logPrefix + "configform_BaseFormClosed call ...", "");

            if (FormClosedEvent != null)
            {
                Logger.LogDebug(logPrefix + "configform_BaseFormClosed call ...Done", "");
                FormClosedEvent();
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Stores both results before raising PasswordValidatedEvent, so a handler that calls
        /// GetPassword or GetAuthSuccess sees the new values.
        /// </summary>
        private void configform_AuthCompletedEvent(string password, bool authSuccess)
        {
            result_password=password;
            result_authSucces = authSuccess;
            Logger.LogDebug(logPrefix + "PasswordValidatedEvent call ...", "");

            if (PasswordValidatedEvent != null)
            {
                Logger.LogDebug(logPrefix + "PasswordValidatedEvent call ...Done", "");
                PasswordValidatedEvent();
            }
            Application.DoEvents();
        }
    }

}
