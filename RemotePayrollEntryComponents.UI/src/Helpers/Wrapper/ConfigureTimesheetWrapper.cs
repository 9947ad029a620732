/*
 * Exposes a TSC timesheet-configuration control to COM clients, hosted in the harness built by
 * BaseWrapper. The constructor titles and sizes the harness, creates the control and routes its
 * save, OK and cancel events and the harness events to handlers that re-raise them as COM events.
 * A cancel from the control and the harness close button go to the same handler. A client sets the
 * configuration, calls Initialise to hand it to the control and place the control in the harness,
 * and then shows the harness attached to a window or on its own; Dispose takes it all down.
 */
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Log;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IWrapperCTEvents))]
    [Guid("b3aa6695-ad58-4641-b1e7-3051cd7f20b5")]
    public class ConfigureTimesheetWrapper : BaseWrapper, IConfigureTimesheetWrapper
    {
        /// <summary>
        /// SetTSConfig only stores this value, while the TSConfig setter also passes it straight to
        /// the control; Initialise passes it either way.
        /// </summary>
        private TimesheetConfiguration _TsConfig;
        /// <summary>
        /// Typed as UserControl so it can go by ref to the base helpers, and each use casts it to
        /// TSC. Dispose sets it to null, after which the null-checked getters return false.
        /// </summary>
        internal UserControl configControl  = new UserControl();

        // Event delegates
        public delegate void SaveClicked();
        public delegate void OKClicked();
        public delegate void FormClosed();
        public delegate void CancelClicked();
        public delegate void CloseButtonClicked();

        [DispId(1)]
        public event SaveClicked SaveClickedEvent;
        [DispId(2)]
        public event OKClicked OKClickedEvent;
        [DispId(3)]
        public event FormClosed FormClosedEvent;
        [DispId(4)]
        public event CloseButtonClicked CloseButtonClickedEvent;

        private string logPrefix = "Configure Time Sheet Component Wrapper :- ";
        /// <summary>
        /// The harness close button is routed to harness_CloseButtonClicked, so the base class
        /// never closes the form by itself for this wrapper.
        /// </summary>
        public ConfigureTimesheetWrapper()
        {
            Logger.LogInfo(logPrefix + " Creating Wrapper", "", false);
            this.Title = "Configure Timesheet";
            this.Height = 500;
            this.Width = 755;
            configControl.Name = "configureTimeSheet";
            configControl = new TSC();
            (configControl as TSC).CancelClickedEvent += harness_CloseButtonClicked;
            (configControl as TSC).SaveClickedEvent +=  configform_SaveClicked;
            (configControl as TSC).OKClickedEvent +=  configform_OKClicked;            
            this.BaseFormCloseEvent += harness_BaseFormClosed;
            this.BaseHarnessCloseButtonClickedEvent += harness_CloseButtonClicked;
            Logger.LogInfo(logPrefix + " Creating Wrapper...Done", "", false);
        }

        public void ResetAvailableFields()
        {
            (configControl as TSC).ResetAvailableFields();
        }

        public void AddDefaultFields()
        {
            (configControl as TSC).AddDefaultFields();
        }

        public void AddAvailableField(TimesheetField tsField)
        {
            (configControl as TSC).AddAvailableField(tsField);
        }

        public void SetTSConfig(TimesheetConfiguration tsConfig)
        {
            _TsConfig = tsConfig;
        }

        public void ShowConfigureTimesheet(bool model)
        {
            // -1 shows the harness with no owner window.
            ShowConfigureTimesheetAttached(model, -1);
        }

        public void ShowConfigureTimesheetAttached(bool model, int winhan)
        {
            this.ShowHarness(model, winhan);
        }
	 
        public bool IsDirty
        {
            get
            {
                if (configControl == null) { return (false); }
                return ((configControl as TSC).IsDirty);
            }
            set { (configControl as TSC).IsDirty = value; }
        }

        /// <summary>
        /// Write-only. The text is parsed by ParseColorString, for example "#f0f0f0" or
        /// "240,240,240", and applied to both the harness panel and the control. A failure is shown
        /// in a message box and logged instead of being thrown to the caller. An unknown colour
        /// name is not a failure.
        /// </summary>
        public string SetControlBackgroundColour
        {
            set
            {
                try
                {
                    Color newColor = ParseColorString(value);
                    Harness.SetPanelColour(newColor);
                    (configControl as TSC).SetControlBackgroundColour(newColor);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Unable to set the colour");
                    Logger.LogError(logPrefix + "Unable to set the colour", "", false);
                    Logger.LogException(e);
                }
            }
        }

        public TimesheetConfiguration TSConfig
        {
            get { return _TsConfig; }
            set
            {
                _TsConfig = value;
                if (configControl != null) { (configControl as TSC).TSConfig = _TsConfig; }
            }
        }

        public bool ShowAnalysisLevels
        {
            get { 
                if (configControl == null) { return (false); }
                return((configControl as TSC).ShowAnalysisLevels);
            }
            set { 
                if (configControl != null) { (configControl as TSC).ShowAnalysisLevels = value; }
            }
        }

        public bool AllowRemovalOfFieldsFromTimesheet
        {
            get
            {
                if (configControl == null) { return (false); }
                return ((configControl as TSC).AllowRemovalOfFieldsFromTimesheet);
            }
            set
            {
                if (configControl != null) { (configControl as TSC).AllowRemovalOfFieldsFromTimesheet = value; }
            }
        }
        #region Events
        /// <summary>
        /// The control's Initialise gets TSConfig before the control is placed in the harness. The
        /// harness then takes a fixed border with no minimise or maximise box and the stored Width,
        /// Height and Title. With Left and Top both 0 it is centred on screen; any other pair, for
        /// example Left 0 and Top 120, places it at that point. Errors go to a message box with
        /// their stack trace.
        /// </summary>
        public void Initialise()
        {
            try
            {
                Logger.LogInfo(logPrefix + "Initialising Wrapper", "", false);
                // The single slot is then overwritten with TSConfig, which may be null.
                object[] Params = InitializeArray<object>(1);
                Params[0] = this.TSConfig;

                this.InvokeMenthodOnUserControl(ref configControl, "Initialise", ref Params);
                configControl.Visible = true;
                Harness.FormBorderStyle = FormBorderStyle.FixedSingle;
                Harness.ControlBox = true;
                Harness.MinimizeBox = false;
                Harness.MaximizeBox = false;
                Harness.WindowState = FormWindowState.Normal;
                this.SetMainControl(ref configControl, true);
                Harness.Width = this.Width;
                Harness.Height = this.Height;
                Harness.Text = this.Title;
                if (this.Left == 0 && this.Top == 0)
                {
                    Harness.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    Harness.Left = this.Left;
                    Harness.Top = this.Top;
                }
                configControl.Dock = DockStyle.Fill;
                Logger.LogInfo(logPrefix + "Initialising Wrapper...Done", "", false);
                
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\r\n" + e.StackTrace, "Error Initialising Configure Timesheet");
            }
        }

        /// <summary>
        /// When a COM client handles CloseButtonClickedEvent, the client decides what happens and
        /// the wrapper stays open; with no handler the wrapper disposes itself. DoEvents then
        /// processes the window messages already queued before control returns to the sender.
        /// </summary>
        public void harness_CloseButtonClicked()
        {
            if (CloseButtonClickedEvent != null) 
            {
                CloseButtonClickedEvent();
            }
            else { this.Dispose(); }
            System.Windows.Forms.Application.DoEvents();
        }
        
        
        public void configform_SaveClicked()
        {
            if (SaveClickedEvent != null) { SaveClickedEvent(); }
            System.Windows.Forms.Application.DoEvents();
        }
        
        public void configform_OKClicked()
        {
            if (OKClickedEvent != null) { OKClickedEvent(); }
            System.Windows.Forms.Application.DoEvents();
        }
        
        /// <summary>
        /// Reached through BaseFormCloseEvent after the base class has disposed the harness, so
        /// IsHarnessAvailable is already false here.
        /// </summary>
        public void harness_BaseFormClosed()
        {
            if (FormClosedEvent != null) { FormClosedEvent(); }
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion // events

        /// <summary>
        /// A repeat call, or a call after the harness has closed, returns early because
        /// configControl is null or IsHarnessAvailable is false. Otherwise the harness is hidden,
        /// the control gets DisposeApp and Dispose and the field is cleared, and last the harness
        /// is closed. Exceptions are logged, not rethrown.
        /// </summary>
        public override void Dispose()
        {
            Logger.LogDebug(logPrefix + "Dispose Called...","");
            this.IsDisposing = true;
            try
            {
                if (configControl == null ||  ! IsHarnessAvailable)
                {
                    Logger.LogDebug(logPrefix + "Dispose Called...Done - nothing to dispose","");
                    return;
                }
                if (IsHarnessAvailable)
                {
                    Hide();
                }
                this.RemoveMainControl(ref configControl);
                this.CloseHarness();
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
            Logger.LogDebug(logPrefix + "Dispose Called...Done", "");
        }

    }
}
