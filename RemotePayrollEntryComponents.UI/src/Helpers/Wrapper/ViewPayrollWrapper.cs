/*
 * Exposes the payroll view and edit screen to COM clients by hosting an RPE user control in the
 * harness window that BaseWrapper supplies. The constructor sets the default title and size and
 * hooks the base class close events. Initialise passes the file names, edit flag and key to the
 * control's LoadRPEFile through InvokeMenthodOnUserControl, then lays out the harness;
 * ShowViewPayroll or ShowViewPayrollAttached then displays it. Closing is reported through
 * CloseButtonClickedEvent and FormClosedEvent, and with no close listener the wrapper disposes
 * itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using RemotePayrollEntryComponents.UI.Common;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI.Helpers.Wrapper
{
    /// <summary>
    /// COM clients bind to this class by the fixed Guid. The events are surfaced through
    /// IViewPayrollEvents, matched by the DispId values on each event.
    /// </summary>
    [ComVisible(true),
    ClassInterface(ClassInterfaceType.None),
    ComSourceInterfaces(typeof(IViewPayrollEvents)),
    Guid("50708b08-feb4-4b70-8a30-682ada7a776d")]
    public class ViewPayrollWrapper : BaseWrapper, IViewPayrollWrapper
    {
        /// <summary>
        /// Created lazily and keyed by lowercased tab page name. Notes given with a blank page name
        /// go under "allpages".
        /// </summary>
        private Dictionary<string, List<string>> tabPageNoteForAmendEmployees;
        /// <summary>
        /// Hidden from COM; COM clients reach the events through the source interface instead.
        /// </summary>
        [ComVisible(false)]
        public delegate void CloseButtonClicked();
        [ComVisible(false)]
        public delegate void FormClosed();

        #region Events

        [DispId(1)]
        public event CloseButtonClicked CloseButtonClickedEvent;

        [DispId(2)]
        public event FormClosed FormClosedEvent;

        #endregion

        /// <summary>
        /// Replaced by an RPE in the constructor. CONTROL() casts to RPE, so this field must keep
        /// holding one.
        /// </summary>
        internal UserControl vpform = new UserControl();
        string logPrefix = "View Payroll Component Wrapper :- ";


        #region Constructors
  

        public ViewPayrollWrapper()
        {
            RemotePayrollEntryComponents.Log.Logger.LogInfo(logPrefix + " Creating Wrapper", "", false);

            Title = "View / Edit Remote Data";
            // Initialise copies Title, Width and Height onto the harness.
            Height = 680;  // Default height if none specified
            Width = 1024;   // Default width f none specified

            vpform = new RPE();



            // Routes the base class close notifications to the handlers below, which forward them
            // to COM listeners.
            BaseHarnessCloseButtonClickedEvent += new BaseHarnessCloseButtonClicked(configform_BaseHarnessCloseButtonClicked);
            BaseFormCloseEvent += new BaseFormClosed(configform_BaseFormClosed);
            RemotePayrollEntryComponents.Log.Logger.LogInfo(logPrefix + " Creatingg= Wrapper...Done", "", false);
        }

        #endregion

        #region Public Methods

        /*
        * Initialise()
        * load the payroll file into the control and prepare the harness
        */
        public void Initialise(string openfilename, string amendfilename, bool editingEnabled, string encryptionKey)
        {
            try
            {
                if(IsDisposing)
                {
                    Dispose();
                }
                RemotePayrollEntryComponents.Log.Logger.LogInfo(logPrefix + "2 Initialising The RPE Component Wrapper", "", false);
                // The order must match LoadRPEFile's parameters: open file, amend file, editing
                // flag, key.
                object[] args = { openfilename, amendfilename, editingEnabled, encryptionKey };
                InvokeMenthodOnUserControl(ref vpform, "LoadRPEFile", ref args);

                vpform.Visible = true;

                // The harness can be resized and maximised but has no minimise button.
                Harness.FormBorderStyle = FormBorderStyle.Sizable;
                Harness.MaximizeBox = true;
                Harness.ControlBox = true;
                Harness.MinimizeBox = false;
                Harness.Text = Title;
                Harness.Width = Width;
                Harness.Height = Height;

                // Add the main user control 
                SetMainControl(ref vpform, false);

                // Position Harness
                if (Left == 0 && Top == 0)
                {
                    // Left and Top both zero are treated as "no position set". An explicit
                    // position of (0, 0) therefore also centres the window.
                    Harness.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    Harness.Left = this.Left;
                    Harness.Top = this.Top;
                }
                vpform.Dock = DockStyle.Fill;
                RemotePayrollEntryComponents.Log.Logger.LogDebug(logPrefix + "Initialising Harness....Done", "");
            }
            catch (System.Exception e)
            {
                // The failure is logged and shown but not rethrown, so the caller cannot tell that
                // the load failed.
                RemotePayrollEntryComponents.Log.Logger.LogFatalException(e);
                MessageBox.Show("There was an eror Initialising View Payroll Wrapper", "Initialising Wrapper");
            }

        }

         public void AddTabPageNoteForAmendEmployees(String tabPageName, String note)
         {
             // Null or empty notes are ignored. Page names are lowercased, so for example
             // "Details"/"a" and then ""/"b" give {"details": ["a"], "allpages": ["b"]}, and
             // repeated notes are simply appended.
             if (note == null || note == "")
             {
                 return;
             }

             if (tabPageNoteForAmendEmployees == null)
             {
                 tabPageNoteForAmendEmployees = new Dictionary<string, List<string>>();
             }

             if (tabPageName == null || tabPageName == "")
             {
                 tabPageName = "allpages";
             }

             tabPageName = tabPageName.ToLower();

             List<string> notes;
             if (tabPageNoteForAmendEmployees.ContainsKey(tabPageName))
             {
                 notes = tabPageNoteForAmendEmployees[tabPageName];
             }
             else
             {
                 notes = new List<string>();
                 tabPageNoteForAmendEmployees[tabPageName] = notes;
             }

             notes.Add(note);
            // The same dictionary instance is handed to the RPE control after every add.
            CONTROL().TabPageNoteForAmendEmployees = this.tabPageNoteForAmendEmployees;
         }

        /*
        * Class Dispose
        */
        public override void Dispose()
        {
            RemotePayrollEntryComponents.Log.Logger.LogDebug(logPrefix + "Dispose Called...", "");
            // The flag is set before the early return, so Initialise sees it even when there was
            // nothing to dispose.
            IsDisposing = true;
            try
            {
                if (vpform == null || !IsHarnessAvailable)
                {
                    RemotePayrollEntryComponents.Log.Logger.LogDebug(logPrefix + "Dispose Called...Done - nothing to dispose", "");
                    return;
                }
                if (IsHarnessAvailable)
                {
                    Hide();             // So doesn't disappear during close

                }
                RemoveMainControl(ref vpform);
                CloseHarness();
            }
            catch (System.Exception e)
            {
                // Errors while tearing down are logged and swallowed.
                RemotePayrollEntryComponents.Log.Logger.LogException(e);
            }
            RemotePayrollEntryComponents.Log.Logger.LogDebug(logPrefix + "Dispose Called...Done", "");

        }

        #endregion

        /*
        * Show View Payroll Form 
        */
        public void ShowViewPayroll(bool model)
        {
            ShowViewPayrollAttached(model, -1);

        }

        /*
        * Show View Payroll Form attached to parent Window 
        */
        public void ShowViewPayrollAttached(bool model, int winhan)
        {
            RemotePayrollEntryComponents.Log.Logger.LogDebug(logPrefix + "VPR Wrapper : Show Harness", "Model=" + model.ToString() + "  WindowHandle=" + winhan);
            ShowHarness(model, winhan);
        }

        /*
        * Returns pointer to user control as a specific user control type
        */
        private RPE CONTROL()
        {
            // Throws InvalidCastException if vpform is not an RPE.
            return (RemotePayrollEntryComponents.UI.RPE)vpform;            // cast to the correct control type
        }

        #region Properties

        /*
        * Unique guid for this view / edit process
        */
        public Guid ID
        {
            get
            {
                // Returns Guid.Empty until a harness exists. The setter ignores any value it is
                // given.
                if (!this.IsHarnessAvailable)
                    return Guid.Empty;
                return Harness.ID;
            }
            set
            {
            }
        }

        #endregion

        #region Private Methods

        /*
        * Close button clicked on harness
        */
        void configform_BaseHarnessCloseButtonClicked()
        {
            if (IsHarnessModal)
            {
                RemotePayrollEntryComponents.Log.Logger.LogDebug(logPrefix + "configform_BaseFormClosed call ... Window Modal - closing !", "");                        
                Harness.Hide();
                // DoEvents processes pending messages so the hide takes effect before listeners
                // run.
                System.Windows.Forms.Application.DoEvents();
            }

            RemotePayrollEntryComponents.Log.Logger.LogDebug(logPrefix + "Tell external Listener Close button was clicked...", "");
            if (CloseButtonClickedEvent != null)
            {
                RemotePayrollEntryComponents.Log.Logger.LogDebug(logPrefix + "Tell external Listener Close button was clicked...Done", "");                
                CloseButtonClickedEvent();
                System.Windows.Forms.Application.DoEvents();
            }
            else
            {
                RemotePayrollEntryComponents.Log.Logger.LogDebug(logPrefix + "Tell external Listener Close button was clicked... :( no listeners", "");                
                // With no listener to handle the close, the wrapper tears itself down.
                Dispose();
            }
        }

        /*
        * The host Form has been closed - nead to respond and close the wrapper
        */
        void configform_BaseFormClosed()
        {
            RemotePayrollEntryComponents.Log.Logger.LogDebug(logPrefix + "configform_BaseFormClosed call ...", "");
            if (FormClosedEvent != null)
            {
                RemotePayrollEntryComponents.Log.Logger.LogDebug(logPrefix + "configform_BaseFormClosed call ...Done", "");
                FormClosedEvent();     
            }
            // Messages are pumped whether or not a listener was called.
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion

    }


}
