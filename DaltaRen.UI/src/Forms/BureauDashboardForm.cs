/*
 * The main bureau window, shared through a single instance. It hosts one page at a time (an
 * IBureauUserControl) in the main panel. A page is chosen from the left nav bar, the top-bar
 * buttons or the page's own events, and ControlFactory builds it from the current selection
 * criteria: the pay period plus whose clients to show. Changing the period or the client filter
 * pushes new criteria into the page and recounts errors, warnings and overdue tasks through
 * DashboardController. Going to payroll hides the form and disposes the page, keeping its id so
 * the next SetActiveControl call with company -1 rebuilds it with the previous parameters. Close,
 * logout and exit are each passed to the controller at most once per showing, and most actions are
 * refused with a busy message while the page reports IsBusy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Invocation;
using DaltaRen.UI.Controls;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Properties;
using DaltaRen.UI.Controller.Base;
using DaltaRen.UI.Factories;
using DaltaRen.UI.Controls.Interfaces;
using DaltaRen.UI.Controls.EventArguments;
using DaltaRen.Business.Utility;

namespace DaltaRen.UI.Forms
{
    public partial class BureauDashboardForm : DevExpress.XtraEditors.XtraForm
    {
        #region Fields

        /// <summary>
        /// Index selected in the client filter on first load when the user has assigned companies;
        /// otherwise the last entry is chosen.
        /// </summary>
        private const Int32 default_task_index = 0;

        /// <summary>
        /// Created when the type initializes, so the Instance getter's null check only matters
        /// after the setter has assigned null.
        /// </summary>
        private static BureauDashboardForm _instance = new BureauDashboardForm();

        /// <summary>
        /// Only CloseDashboard sets this; while it is false, FormClosing cancels every close and
        /// signals exit to the controller instead.
        /// </summary>
        private Boolean canFormClose = false;

        /// <summary>
        /// Index of the last accepted client filter entry. SelectedIndexChanged restores it when a
        /// heading or an outdated option is picked, and compares against it to skip reselecting the
        /// same entry.
        /// </summary>
        private Int32 selectedTaskIndex;

        /// <summary>
        /// Nav link to put back when a page switch fails or an external application is launched, so
        /// the highlight keeps matching the page actually shown.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarItemLink currentSelectedLink;

        /// <summary>
        /// Parameters that built the last page. Once DisposeOfMainPanelControls marks them with
        /// DontUpdatePrevParameters, the next SetActiveControl call without a company reuses them,
        /// so a restored page opens as it was.
        /// </summary>
        private ControlParameters previousParameters;

        #endregion

        #region DLL Import

        /// <summary>
        /// Win32 call that restores the window of an already running instance; the 9 passed to it
        /// is SW_RESTORE.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Brings that window to the foreground; it takes the handle as an int, so the caller
        /// converts it with ToInt32.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern int SetForegroundWindow(int hWnd);

        #endregion

        #region Public members

        /// <summary>
        /// Supplies user identity, settings, counts and the close signals; its BatchProcessorEvent
        /// is subscribed in the constructor.
        /// </summary>
        public DashboardController controller = new DashboardController();

        /// <summary>
        /// Single dashboard form shared by callers; the getter builds a new form only if the field
        /// has been set to null.
        /// </summary>
        public static BureauDashboardForm Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BureauDashboardForm();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        /// <summary>
        /// True until SetupDashboard finishes. The period and filter handlers ignore changes while
        /// it is set, so filling those controls during setup does not trigger refreshes.
        /// </summary>
        private Boolean isLoading = true;

        /// <summary>
        /// Page currently in the main panel. Many handlers use it without a null check, so
        /// SetActiveControl must have set it before the user can interact.
        /// </summary>
        public IBureauUserControl ActiveControl { get; set; }

        /// <summary>
        /// Id of the page in ActiveControl. It is copied to disposedActiveControlID when the panel
        /// is emptied, and ResetActiveControl reuses it.
        /// </summary>
        private BureauControlId ActiveControlID { get; set; }

        /// <summary>
        /// Non-null only between DisposeOfMainPanelControls and the next
        /// SetActiveControl(controlId, companyNumber) call. That call rebuilds the ProgressControl
        /// and, for company -1, reopens this page.
        /// </summary>
        private BureauControlId? disposedActiveControlID { get; set; }

        /// <summary>
        /// Built fresh on every read from the period control and the selected filter entry. The
        /// first letter of the frequency string becomes PayFrequencyChar, so "Monthly" gives 'M'.
        /// Reading it needs a selected TaskOptions entry and an invoked identity, because the
        /// getter casts and dereferences both.
        /// </summary>
        private SelectionCriteria selectionCriteria
        {
            get
            {
                return new SelectionCriteria()
                {
                    Period =
                    {
                        TaxYear = ctlPayPeriod.TaxYearStart,
                        PayFrequencyChar = ctlPayPeriod.PayFrequencyString.ToCharArray()[0],
                        PayFrequency = (int)ctlPayPeriod.PaymentFrequency,
                        PayPeriod = ctlPayPeriod.PayPeriod
                    },
                    Who =
                    {
                        MyUserID = controller.InvokedAs.Identifier.Value,
                        Individual = ((TaskOptions)cboClientsToDisplay.SelectedItem).TaskType == TaskOptions.TaskSelectionTypes.IndivdualsTasks,
                        UserID = ((TaskOptions)cboClientsToDisplay.SelectedItem).UserID
                    }
                };
            }
        }

        /// <summary>
        /// Set once a close, logout or exit has been passed to the controller, so later paths do
        /// not signal again; it is cleared when the form becomes visible.
        /// </summary>
        private Boolean DashboadCloseSignalled
        {
            get;
            set;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the designer controls, clears any nav selection, installs the bar localizer for
        /// the whole process and listens for batch processor updates. Setup that needs the user's
        /// identity is left to SetupDashboard.
        /// </summary>
        public BureauDashboardForm()
        {
            InitializeComponent();
            // An empty menu replaces the picture editor's built-in context menu, so right-clicking
            // the logo offers nothing.
            picProductLogo.Properties.ContextMenuStrip = new ContextMenuStrip();
            DashboadCloseSignalled = false;
            navBarMainMenu.SelectedLink = null;
            DevExpress.XtraBars.Localization.BarLocalizer.Active = new MyBarLocalizer();
            SubscribeToEvent(controller);
        }

        // This is for customizing DevExpress GUI elements
        public class MyBarLocalizer : DevExpress.XtraBars.Localization.BarLocalizer
        {
            /// <summary>
            /// Only the skin gallery text is changed, showing "DevExpress Style" as "My Favorite
            /// Skin"; every other string comes from the base localizer.
            /// </summary>
            public override string GetLocalizedString(DevExpress.XtraBars.Localization.BarString id)
            {
                if (id == DevExpress.XtraBars.Localization.BarString.SkinGalleryText)
                {
                    string result = base.GetLocalizedString(id);
                    result = result.Replace("|DevExpress Style|", "|My Favorite Skin|");
                    return result;
                }
                return base.GetLocalizedString(id);
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Each nav item's Tag holds the description of a BureauControlId, for example "TaskList".
        /// A click opens that page with CompanyID -1 and ShowClientSpecific false. Only when the
        /// page actually changed does a light refresh follow, reloading the counts and filter list.
        /// </summary>
        private void navBarMainMenu_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (!ActiveControl.IsBusy)
            {
                BureauControlId controlId = ((String)e.Link.Item.Tag).GetEnumValueFromDescription<BureauControlId>();
                ControlParameters parameters = new ControlParameters();
                parameters.Parameters.Add(ParameterKey.CompanyID.GetDescription(), -1);
                parameters.Parameters.Add(ParameterKey.ShowClientSpecific.GetDescription(), false);

                var controlChanged = SetActiveControl(controlId, parameters, false);
                if (controlChanged)
                {
                    RefreshContent(false);
                }
            }
            else
            {
                ShowBusyMessage();
            }
        }

        /// <summary>
        /// Cancelling here keeps the dropdown shut while the page is busy.
        /// </summary>
        private void cboClientsToDisplay_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ActiveControl.IsBusy)
            {
                e.Cancel = true;
                ShowBusyMessage();
            }
        }

        /// <summary>
        /// Heading entries cannot be chosen: the previous index is put back and the list reopens so
        /// the user can pick again. A new entry is validated by the controller. A valid entry
        /// becomes the user's option and triggers a deep refresh. An invalid one is reverted, and
        /// the user is offered a refresh, which reloads the option list.
        /// </summary>
        private void cboClientsToDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
            if (!ActiveControl.IsBusy)
            {
                if (cboClientsToDisplay.SelectedIndex != -1)
                {
                    TaskOptions selectedTask = (TaskOptions)cboClientsToDisplay.SelectedItem;
                    if (selectedTask.TaskType == TaskOptions.TaskSelectionTypes.Heading)
                    {
                        cboClientsToDisplay.SelectedIndex = selectedTaskIndex;
                        cboClientsToDisplay.ShowPopup();
                        return;
                    }

                    // Does nothing when the index equals the accepted one, including when the
                    // reverts above re-enter this handler.
                    if (cboClientsToDisplay.SelectedIndex != selectedTaskIndex)
                    {
                        if (controller.ValidateUserTaskListSelectedOption((TaskOptions)cboClientsToDisplay.SelectedItem))
                        {
                            selectedTaskIndex = cboClientsToDisplay.SelectedIndex;
                            controller.UserTaskListSelectedOption = (TaskOptions)cboClientsToDisplay.SelectedItem;
                            RefreshContent(true);
                        }
                        else
                        {
                            String seletectionText = ((TaskOptions)cboClientsToDisplay.SelectedItem).Caption;

                            cboClientsToDisplay.SelectedIndex = selectedTaskIndex;
                            if (MessageBox.Show(seletectionText + " option no longer exists.  Do you want to Refresh the Dashboard?", "Option no longer exists",
                                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                            {
                                RefreshContent(true);
                            }
                        }
                    }
                }
            }
            else
            {
                ShowBusyMessage();
            }
        }

        private void BureauDashboardForm_Load(object sender, EventArgs e)
        {
            // Both InvocationService entries set the dashboard up before Show(); a second setup here
            // would drop the period and company handed in, so only a form not yet set up is set up.
            if (isLoading) SetupDashboard();
        }

        /// <summary>
        /// Unless CloseDashboard allowed it, the form is never really closed here. A user close
        /// asks for confirmation, and a dirty page can be saved or abandoned. After that the close
        /// is cancelled anyway and the controller is told the dashboard is exiting.
        /// </summary>
        private void BureauDashboardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!canFormClose)
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    String applicationName = controller.Appearence.OriginatingApplication;
                    e.Cancel = (MessageBox.Show("Are you sure you want to exit " + applicationName + " ?",
                                                "Exit " + applicationName + " ?",
                                                MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes); 
                }
                if (!e.Cancel)
                {
                    // A dirty page is offered for saving only if no close has been signalled yet.
                    // ControlDirtyStopAction returns true when the user cancels or saving fails,
                    // which keeps the form as it is.
                    if (ActiveControl.IsDirty && !DashboadCloseSignalled)
                    {
                        e.Cancel = ControlDirtyStopAction();
                    }
                    if (!e.Cancel)
                    {
                        // The remaining case still cancels the close; SignalDashboardExiting
                        // reaches the controller only once per showing.
                        e.Cancel = true;
                        SignalDashboardExiting();
                    }
                }
            }
        }

        /// <summary>
        /// Stores the new period as the user's choice in the controller, then deep refreshes so the
        /// page gets the new criteria.
        /// </summary>
        private void ctlPayPeriod_SelectedPeriodChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
            if (!ActiveControl.IsBusy)
            {
                controller.SetUserSelectedPeriod(ctlPayPeriod.TaxYearStart, ctlPayPeriod.PayFrequencyString.ToCharArray()[0], ctlPayPeriod.PayPeriod);
                RefreshContent(true);
            }
            else
            {
                ShowBusyMessage();
            }
        }

        /// <summary>
        /// A page can ask to switch to another page; the nav highlight follows, and a light refresh
        /// updates the counts.
        /// </summary>
        private void ActiveControl_SetActiveControlEvent(object sender, SetActiveControlArgs e)
        {
            SetActiveControl(e.ControlId, e.Parameters, true);
            RefreshContent(false);
        }

        /// <summary>
        /// The close is signalled with the page's company first. When the go-to-payroll handler
        /// then calls SignalDashboardClose(null), the flag is already set and nothing is sent
        /// again. That handler can still be stopped by the unsaved-changes prompt.
        /// </summary>
        private void ActiveControl_RequestDashboardCloseEvent(object sender, RequestDashboardCloseArgs e)
        {
            SignalDashboardClose(e.CompanyID);
            flyBurgerMenu.ShowPopup();
            flyBurgerMenu.Focus();
            mnuBurgerGoToPayroll_Click(sender, e);
        }

        /// <summary>
        /// Light or deep refresh, as the page requests.
        /// </summary>
        private void ActiveControl_DashboardRefreshEvent(object sender, DashboardRefreshArgs e)
        {
            RefreshContent(e.DeepRefresh);
        }

        /// <summary>
        /// Selects the last filter entry. Setting the index fires SelectedIndexChanged, which
        /// validates the entry and refreshes.
        /// </summary>
        private void ClientChecklistControl_DisplayAllClientsEvent(object sender, EventArgs e)
        {
            cboClientsToDisplay.SelectedIndex = cboClientsToDisplay.Properties.Items.Count - 1;
            cboClientsToDisplay.Refresh();
        }

        /// <summary>
        /// Opens the task list filtered to overdue tasks.
        /// </summary>
        private void cmdTasks_Click(object sender, EventArgs e)
        {
            if (!ActiveControl.IsBusy)
            {
                ShowOutstandingTasks();                
            }
            else
            {
                ShowBusyMessage();
            }
        }

        /// <summary>
        /// Cleared so that a dashboard shown again after going to payroll can signal its next
        /// close, logout or exit.
        /// </summary>
        private void BureauDashboardForm_VisibleChanged(object sender, EventArgs e)
        {
            if (((BureauDashboardForm)sender).Visible)
            {
                DashboadCloseSignalled = false;
            }
        }

        /// <summary>
        /// Opens the errors and warnings page showing errors only; the warnings button below does
        /// the reverse.
        /// </summary>
        private void cmdErrors_Click(object sender, EventArgs e)
        {
            if (!ActiveControl.IsBusy)
            {
                ErrorWarningButtonClicked(true, false);
            }
            else
            {
                ShowBusyMessage();
            }
        }

        private void cmdWarnings_Click(object sender, EventArgs e)
        {
            if (!ActiveControl.IsBusy)
            {
                ErrorWarningButtonClicked(false, true);
            }
            else
            {
                ShowBusyMessage();
            }
        }

        /// <summary>
        /// Keeps the flyout menu as tall as the main panel it belongs to.
        /// </summary>
        private void BureauDashboardForm_Resize(object sender, EventArgs e)
        {
            if (flyBurgerMenu.Height != pnlMainPanel.Height)
            {
                flyBurgerMenu.Height = pnlMainPanel.Height;
            }
        }

        /// <summary>
        /// The refresh is skipped if the user cancels the save prompt or saving fails.
        /// </summary>
        private void mnuBurgerRefresh_Click(object sender, EventArgs e)
        {
            if (!ControlDirtyStopAction())
            {
                RefreshContent(true);
            }
        }

        /// <summary>
        /// Toggles the flyout menu and gives it focus when it opens.
        /// </summary>
        private void cmdBurger_Click(object sender, EventArgs e)
        {
            if (!ActiveControl.IsBusy)
            {
                if (!flyBurgerMenu.IsPopupOpen)
                {
                    flyBurgerMenu.ShowPopup(true);
                    flyBurgerMenu.Focus();
                }
                else
                {
                    flyBurgerMenu.HidePopup(true);
                }
            }
            else
            {
                ShowBusyMessage();
            }
        }

        /// <summary>
        /// The form is hidden before the close is signalled. The page is disposed last, and its id
        /// is kept so the next SetActiveControl call can rebuild it.
        /// </summary>
        private void mnuBurgerGoToPayroll_Click(object sender, EventArgs e)
        {
            if (!ControlDirtyStopAction())
            {
                Hide();
                SignalDashboardClose(null);
                DisposeOfMainPanelControls();
            }
        }

        /// <summary>
        /// Logout is signalled before Close, so FormClosing skips the dirty check and sends no exit
        /// signal. The close is still cancelled there unless CloseDashboard set canFormClose.
        /// </summary>
        private void mnuBurgerLogout_Click(object sender, EventArgs e)
        {
            if (!ControlDirtyStopAction())
            {
                SignalDashboardLogout();
                Close();
            }
        }

        /// <summary>
        /// Radio index 0 is the Status (Dashboard) page and 1 is the Task List; the choice is saved
        /// as the user's landing page.
        /// </summary>
        private void rdoLanding_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (rdoLanding.SelectedIndex)
            {
                case 0:
                    SetLandingPage(BureauControlId.Dashboard);
                    break;
                case 1:
                    SetLandingPage(BureauControlId.TaskList);
                    break;
            }
        }

        /// <summary>
        /// Only hides the flyout; no other action is taken.
        /// </summary>
        private void mnuBurgerClose_Click(object sender, EventArgs e)
        {
            flyBurgerMenu.HidePopup();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The only path that lets the form really close: canFormClose is set before Close runs.
        /// </summary>
        public void CloseDashboard()
        {
            canFormClose = true;
            Close();
        }

        /// <summary>
        /// Empties the main panel when going to payroll. Every child except the flyout menu is
        /// disposed, all children are removed, and the flyout is added back. The previous
        /// parameters are marked for reuse, and the page id is kept in disposedActiveControlID. The
        /// loop stops after 500 passes, and exceptions from dispose or remove are swallowed so it
        /// keeps going.
        /// </summary>
        public void DisposeOfMainPanelControls()
        {
            Control c;
            int max_iterations = 500;
            int i = 0;
            // SetActiveControl reads this mark and, when no company is given, swaps these
            // parameters in. The Add call requires that a page has already been opened, so that
            // previousParameters is set.
            previousParameters.Parameters.Add(ParameterKey.DontUpdatePrevParameters.GetDescription(), true);
            while (pnlMainPanel.Controls.Count > 0 && i < max_iterations)
            {
                i++;
                // Always takes the first child, because each pass removes it.
                c = pnlMainPanel.Controls[0];
                try
                {
                    // This panel also holds the ProgressControl and the flyout menu from the
                    // designer. The ProgressControl is disposed and rebuilt on restore; nothing
                    // rebuilds the flyout menu, so it is only removed, and put back below.
                    if (c != flyBurgerMenu) c.Dispose();
                }
                catch { }
                finally
                {
                    try
                    {
                        pnlMainPanel.Controls.Remove(c);
                        c = null;
                    }
                    catch { }
                }
            }
            pnlMainPanel.Controls.Add(flyBurgerMenu);
            // Forces a collection after the disposed pages are released.
            GC.Collect();
            disposedActiveControlID = ActiveControlID;
        }

        /// <summary>
        /// No period (0) and company -1, so the saved settings decide the period and the landing
        /// page.
        /// </summary>
        public void SetupDashboard()
        {
            SetupDashboard(0, "", 0, -1);
        }

        /// <summary>
        /// A periodNo above 0 opens the client checklist for companyNo in that period; otherwise
        /// the saved settings are used. Appearance is applied only on the first setup, while user
        /// options, counts and the permission-based menu are set on every call. Clearing isLoading
        /// at the end lets period and filter changes start refreshing.
        /// </summary>
        public void SetupDashboard(Int32 periodNo, String payFrequency, Int32 selTaxYear, Int32 companyNo)
        {
            // Setup Help File
            hlpHelp.HelpNamespace = FileUtilities.HelpFilePath();
            // With the help namespace set above, F1 on this form opens the Bureau_Dashboard.htm
            // topic.
            hlpHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            hlpHelp.SetHelpKeyword(this, "Bureau_Dashboard.htm");
            if (isLoading)
            {
                SetupAppearence();
            }
            SetUserOptions(periodNo, payFrequency, selTaxYear, companyNo);
            SetupInitialFormValues();
            SetupUserMenu();
            ctlPayPeriod.WarnFuturePeriodSelected = true;
            ctlPayPeriod.EnableRefresh = false;
            // From here on, the period and filter handlers act on changes.
            isLoading = false;
            this.Focus();
        }

        /// <summary>
        /// Applies the calling application's start window state and title; an empty title keeps the
        /// designer's caption. The None branding hides both logos, and any other branding leaves
        /// them visible.
        /// </summary>
        private void SetupAppearence()
        {
            WindowState = controller.Appearence.InitialState;
            if (controller.Appearence.Title != "")
            {
                this.Text = controller.Appearence.Title;
            }
            InvocationPresentation.DashboardBrandings branding = controller.Appearence.Branding;
            switch (branding)
            {
                case InvocationPresentation.DashboardBrandings.None:
                    picCompanyLogo.Visible = false;
                    picProductLogo.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Each configuration item is shown only if the invoked identity holds the matching
        /// permission. The Configure group is hidden when none of its seven permissions is held.
        /// The two audit items use their own permissions, outside that group test.
        /// </summary>
        private void SetupUserMenu()
        {
            // Reads selectionCriteria, which casts the selected filter entry, so this must run
            // after SetUserOptions has chosen one.
            controller.GetGroupID(selectionCriteria.Who.MyUserID);

            navBar_BureauStructure.Visible = controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureStructure];
            navBar_Groups.Visible = controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureGroups];
            navBar_BatchProcessing.Visible = controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureBatch];
            navBar_Checklist.Visible = controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureChecklist];
            navBar_Variance.Visible = controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureVariance];
            navBar_ReportPacks.Visible = controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureReportPacks];
            navBar_ClientConfig.Visible = controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureClientSetup];
            navBar_ConfigAudit.Visible = controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigAudit];
            navBar_ClientAudit.Visible = controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ClientAudit];
            // OR of the seven configure permissions: one held permission is enough to show the
            // group.
            bool configEnabled = false;
            configEnabled |= controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureStructure];
            configEnabled |= controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureGroups];
            configEnabled |= controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureBatch];
            configEnabled |= controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureChecklist];
            configEnabled |= controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureVariance];
            configEnabled |= controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureReportPacks];
            configEnabled |= controller.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.ConfigureClientSetup];
            navBarConfigure.Visible = configEnabled;
        }

        /// <summary>
        /// Fills the tax year list from the range the calling application supplied. The three
        /// counts are then forced, whether or not their buttons are visible.
        /// </summary>
        private void SetupInitialFormValues()
        {
            ctlPayPeriod.PopulateTaxYearCombo(controller.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.Start],
                                              controller.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.End]);

            UpdateErrorCount(true);
            UpdateWarningCount(true);
            UpdateTaskCount(true);
        }

        /// <summary>
        /// Uses the same defaults as SetupDashboard(): no period and company -1.
        /// </summary>
        private void SetUserOptions()
        {
            SetUserOptions(0, "", 0, -1);
        }

        /// <summary>
        /// Loads the user's name, the filter options and the saved dashboard settings, then picks
        /// the period, the filter entry and the first page. The period comes first from a periodNo
        /// above 0, then from a saved period, then from today's date as monthly. Nothing after the
        /// filter list is set when the controller returns no settings.
        /// </summary>
        private void SetUserOptions(Int32 periodNo, String payFrequency, Int32 taxYear, Int32 companyNo)
        {
            lblUserName.Text = controller.InvokedAs.Name;

            cboClientsToDisplay.Properties.Items.Clear();
            cboClientsToDisplay.Properties.Items.AddRange(controller.GetUserTaskListOptions());

            controller.GetUsersDashboardSettings();
            if (controller.UsersDashboardSettings != null)
            {
                #region Set Pay Period / Frequency / Tax Year
                Boolean periodSet = false;
                if (periodNo > 0)
                {
                    // A period passed in by the caller is shown but not stored in the controller
                    // here.
                    ctlPayPeriod.PayFrequencyString = payFrequency;
                    ctlPayPeriod.PayPeriod = periodNo;
                    ctlPayPeriod.TaxYearStart = taxYear;
                    periodSet = true;
                }
                else
                {
                    if (controller.UsersDashboardSettings.PayPeriod != 0)
                    {
                        ctlPayPeriod.PayFrequencyString = controller.UsersDashboardSettings.PayFrequency;
                        ctlPayPeriod.PayPeriod = controller.UsersDashboardSettings.PayPeriod;
                        ctlPayPeriod.TaxYearStart = controller.UsersDashboardSettings.TaxYear;
                        periodSet = true;
                    }
                }
                // Fallback: the pay period control derives the monthly period for today, and that
                // period is also stored as the user's choice.
                if (!periodSet)
                {
                    ctlPayPeriod.DerivePeriodFromDate(DateTime.Today, PayFrequency.Monthly);
                    controller.SetUserSelectedPeriod(ctlPayPeriod.TaxYearStart, ctlPayPeriod.PayFrequencyString.ToCharArray()[0], ctlPayPeriod.PayPeriod);
                }
                #endregion
                #region Set User's Task Selection Option
                Boolean taskIndexSet = false;
                // A match is searched for only when a landing task user is saved;
                // TaskOptions.Equals compares each entry with the controller's current option.
                if (controller.UsersDashboardSettings.LandingTaskUserID != 0)
                {
                    foreach (TaskOptions selection in cboClientsToDisplay.Properties.Items)
                    {
                        if (selection.Equals(controller.UserTaskListSelectedOption))
                        {
                            cboClientsToDisplay.SelectedItem = selection;
                            taskIndexSet = true;
                            break;
                        }
                    }
                }
                if (!taskIndexSet)
                {
                    // On a repeat setup with no match, no default entry is chosen here.
                    if (isLoading)
                    {
                        // Users with assigned companies start on the first entry; users without
                        // any start on the last.
                        if (controller.UserAssignedCompanyCount > 0)
                        {
                            cboClientsToDisplay.SelectedIndex = default_task_index;
                        }
                        else
                        {
                            cboClientsToDisplay.SelectedIndex = cboClientsToDisplay.Properties.Items.Count - 1;
                        }
                    }                    
                }
                #endregion
                #region Decide Active Control
                // A period passed in by the caller opens the client checklist for that company.
                // Otherwise the saved landing page opens, where 0 means the Dashboard page.
                if (periodNo > 0)
                {
                    SetActiveControl(BureauControlId.ClientCheckList, companyNo);
                }
                else
                {
                    if (controller.UsersDashboardSettings.LandingPageIndex == 0)
                    {
                        SetActiveControl(BureauControlId.Dashboard, true);
                    }
                    else
                    {
                        SetActiveControl((BureauControlId)controller.UsersDashboardSettings.LandingPageIndex, true);
                    }
                }
                // The radio shows the saved landing page, not the page opened: a page restored
                // after going to payroll would otherwise be saved as the landing page.
                SetLandingPageMenuSelection((BureauControlId)controller.UsersDashboardSettings.LandingPageIndex);
                #endregion
            }
        }

        /// <summary>
        /// The TaskList page selects the second radio button; every other page, Dashboard included,
        /// selects the first.
        /// </summary>
        private void SetLandingPageMenuSelection(BureauControlId LandingPage)
        {
            switch (LandingPage)
            {
                case BureauControlId.TaskList:
                    rdoLanding.SelectedIndex = 1;
                    break;
                default:
                    rdoLanding.SelectedIndex = 0;
                    break;
            }

        }

        /// <summary>
        /// Opens the saved landing page, falling back to the Dashboard page when no page is active
        /// afterwards.
        /// </summary>
        private void SelectDefaultLandingPage()
        {
            controller.GetUsersDashboardSettings();
            if (controller.UsersDashboardSettings != null)
            {
                if (controller.UsersDashboardSettings.LandingPageIndex == 0)
                {
                    SetActiveControl(BureauControlId.Dashboard, true);
                }
                else
                {
                    SetActiveControl((BureauControlId)controller.UsersDashboardSettings.LandingPageIndex, true);
                }
            }
            if (ActiveControl == null)
            {
                SetActiveControl(BureauControlId.Dashboard, false);
            }
        }

        private void UpdateErrorCount()
        {
            UpdateErrorCount(false);
        }

        /// <summary>
        /// The count is fetched only when forced or when the button is visible. It is shown in
        /// brackets, so 3 gives "(3)", and the button is enabled only for counts above 0. The force
        /// flag is also passed on to the controller.
        /// </summary>
        private void UpdateErrorCount(Boolean forceUpdate)
        {
            if (forceUpdate || cmdErrors.Visible)
            {
                Int32 recordCount = controller.GetErrorCount(selectionCriteria, forceUpdate);
                cmdErrors.Text = "(" + recordCount.ToString() + ")";
                cmdErrors.Enabled = (recordCount > 0);
            }
        }

        private void UpdateWarningCount()
        {
            UpdateWarningCount(false);
        }

        /// <summary>
        /// Same pattern as UpdateErrorCount, using the warning count.
        /// </summary>
        private void UpdateWarningCount(Boolean forceUpdate)
        {
            if (forceUpdate || cmdWarnings.Visible)
            {
                Int32 recordCount = controller.GetWarningCount(selectionCriteria, forceUpdate);
                cmdWarnings.Text = "(" + recordCount.ToString() + ")";
                cmdWarnings.Enabled = (recordCount > 0);
            }
        }

        private void UpdateTaskCount()
        {
            UpdateTaskCount(false);
        }

        /// <summary>
        /// Here forceUpdate only decides whether to count at all; the controller call takes no
        /// force flag.
        /// </summary>
        private void UpdateTaskCount(Boolean forceUpdate)
        {
            if (forceUpdate || cmdTasks.Visible)
            {
                Int32 recordCount = controller.GetOutstandingTaskCount(selectionCriteria);
                cmdTasks.Text = "(" + recordCount.ToString() + ")";
                cmdTasks.Enabled = (recordCount > 0);
            }
        }

        /// <summary>
        /// Given a link, it selects that link. Given none, it reselects the remembered link,
        /// undoing the highlight from a click whose page did not open. Nothing changes if neither
        /// exists.
        /// </summary>
        private void SetHighlightedLink(DevExpress.XtraNavBar.NavBarItemLink link = null)
        {
            if (link != null)
            {
                navBarMainMenu.SelectedLink = link;
            }
            else
            {
                if (currentSelectedLink != null)
                {
                    navBarMainMenu.SelectedLink = currentSelectedLink;
                }
            }
        }

        /// <summary>
        /// Only the Task List, Dashboard and Client List pages map to a nav link. Any other id, or
        /// an item with no link, returns null, which leaves the highlight as it is.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarItemLink GetBureauControlLink(BureauControlId controlId)
        {
            DevExpress.XtraNavBar.NavBarItemLink link = null;
            switch (controlId)
            {
                case BureauControlId.TaskList:
                    if(navBar_TaskList.Links.Count > 0)
                    {
                        link = navBar_TaskList.Links[0];
                    }
                    break;
                case BureauControlId.Dashboard:
                    if (navBar_Dashboard.Links.Count > 0)
                    {
                        link = navBar_Dashboard.Links[0];
                    }
                    break;
                case BureauControlId.ClientList:
                    if (navBar_ClientList.Links.Count > 0)
                    {
                        link = navBar_ClientList.Links[0];
                    }
                    break;
            }
            return link;
        }

        /// <summary>
        /// Looks for a running process named after the executable without ".exe" ("App.exe" gives
        /// "App"). If one exists, its main window is restored and brought forward and true is
        /// returned; only the first match is used.
        /// </summary>
        private bool OtherApplicationInstanceExists(String controlName)
        {
            Boolean returnValue;
            Process _alreadyRunningInstance;

            try
            {
                _alreadyRunningInstance = Process.GetProcessesByName(controlName.Replace(".exe", "")).FirstOrDefault();
                if (_alreadyRunningInstance != null)
                {
                    ShowWindow(_alreadyRunningInstance.MainWindowHandle, 9);
                    SetForegroundWindow(_alreadyRunningInstance.MainWindowHandle.ToInt32());
                    returnValue = true;
                }
                else
                {
                    returnValue = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _alreadyRunningInstance = null;
            }
            return returnValue;
        }

        /// <summary>
        /// Starts an executable from the folder holding this assembly, unless an instance is
        /// already running, in which case that one is brought forward. The nav highlight is first
        /// reset to the current page, because no page opens in the dashboard. After starting, it
        /// waits in 100 ms steps until the new process shows a main window title. A missing file
        /// (native error 2) gets a could-not-find message; other failures show their own message.
        /// </summary>
        private void LaunchOtherApplication(BureauControlId controlId, String controlName)
        {
            Process _otherApp; 
            try
            {
                SetHighlightedLink(null);

                if (OtherApplicationInstanceExists(controlName))
                {
                    return;
                }

                _otherApp = new Process()
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location).FullName + "\\" + controlName
                    }
                };
                _otherApp.Start();

                // Refresh reloads the process information, so MainWindowTitle changes once the
                // window appears.
                while (_otherApp != null && String.IsNullOrEmpty(_otherApp.MainWindowTitle))
                {
                    System.Threading.Thread.Sleep(100);
                    _otherApp.Refresh();
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                if (ex.NativeErrorCode == 2)
                {
                    MessageBox.Show("Could not find '" + controlName + "'", controlName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, controlName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                _otherApp = null;
            }
        }

        /// <summary>
        /// Delegates with company -1, so a page disposed when going to payroll is restored instead
        /// of controlId.
        /// </summary>
        public Boolean SetActiveControl(BureauControlId controlId, Boolean forceMenuSelect = false)
        {
            return SetActiveControl(controlId, -1, false);
        }

        /// <summary>
        /// Adds CompanyID to the parameters only when companyNumber is above 0. If the panel was
        /// emptied for payroll, the ProgressControl is first rebuilt with the designer's settings,
        /// and a companyNumber of exactly -1 swaps in the disposed page's id. For example, if Task
        /// List was open before going to payroll, setup from saved settings reopens Task List,
        /// while company 42 with a period opens the checklist for company 42.
        /// </summary>
        public Boolean SetActiveControl(BureauControlId controlId, int companyNumber, Boolean forceMenuSelect = false)
        {
            ControlParameters parameters = new ControlParameters();
            if (companyNumber > 0)
            {
                parameters.Parameters[ParameterKey.CompanyID.GetDescription()] = companyNumber;            
            }

            #region Check if we need to restore previously disposed control
            if (disposedActiveControlID != null)
            {
                try
                {
                    // The old ProgressControl was disposed along with the panel's other children,
                    // so ShowProgress and HideProgress need this new one.
                    ProgressControl = new ProgressControl();
                    ProgressControl.Dock = System.Windows.Forms.DockStyle.Fill;
                    ProgressControl.IsDirty = false;
                    ProgressControl.Location = new System.Drawing.Point(0, 0);
                    ProgressControl.Name = "ProgressControl";
                    ProgressControl.Size = new System.Drawing.Size(1006, 585);
                    ProgressControl.TabIndex = 0;
                    pnlMainPanel.Controls.Add(ProgressControl);
                }
                catch { }

                if (companyNumber == -1) //  Used for internal call - if not full CompanyID will be passed in
                {
                    controlId = (BureauControlId)disposedActiveControlID;
                }
                // Cleared so that only the first call after the panel was emptied restores the old
                // page.
                disposedActiveControlID = null;
            }
            #endregion
            return SetActiveControl(controlId, parameters, forceMenuSelect);
        }

        /// <summary>
        /// Only SupportGuide maps to an address. It is opened through the shell's default handler,
        /// and a failure is shown as a message; any other id does nothing.
        /// </summary>
        private void LaunchURL(BureauControlId controlId)
        {
            String url = "";
            switch (controlId)
            {
                case BureauControlId.SupportGuide:
                    url = @"https://www.payroll-support.example/DaltaRen";
                    break;
            }
            if (!String.IsNullOrEmpty(url))
            {
                ProcessStartInfo sInfo = new ProcessStartInfo(url);
                try
                {
                    Process.Start(sInfo);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Unable to open URL link", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

        }

        /// <summary>
        /// The core page switch. It returns true only when the factory built a page. External
        /// targets return false, so the nav click handler skips its refresh. The parameters used
        /// are stored at the end for later reuse.
        /// </summary>
        public Boolean SetActiveControl(BureauControlId controlId, ControlParameters parameters, Boolean forceMenuSelect = false)
        {
            // After DisposeOfMainPanelControls has marked the previous parameters, a call with no
            // CompanyID (-1 by default) takes those parameters instead, and the mark is set back
            // to false.
            if (previousParameters != null)
            {
                if ((Boolean)previousParameters.GetValueWithDefault(ParameterKey.DontUpdatePrevParameters.GetDescription(), false) &&
                    (Int32)parameters.GetValueWithDefault(ParameterKey.CompanyID.GetDescription(), -1) == -1)
                {
                    previousParameters.Parameters.Add(ParameterKey.DontUpdatePrevParameters.GetDescription(), false);
                    parameters = previousParameters;
                }
            }

            Boolean returnValue = false;
            // Support Hub and Support Guide open outside the dashboard and leave the current page
            // in place.
            if (controlId == BureauControlId.SupportHub)
            {
                LaunchOtherApplication(controlId, "Support Hub.exe");
                return (returnValue);
            }
            if (controlId == BureauControlId.SupportGuide)
            {
                LaunchURL(controlId);
                return (returnValue);
            }

            // Handlers are removed from the outgoing page before the new one is built, and the
            // factory receives that outgoing page. If the factory returns null, the old page
            // stays, its handlers are added back below, and the highlight returns to the
            // remembered link.
            if (ActiveControl != null)
            {
                ActiveControl.SetActiveControlEvent -= new EventHandler<SetActiveControlArgs>(ActiveControl_SetActiveControlEvent);
                ActiveControl.RequestDashboardCloseEvent -= new EventHandler<RequestDashboardCloseArgs>(ActiveControl_RequestDashboardCloseEvent);
                ActiveControl.DashboardRefreshEvent -= new EventHandler<DashboardRefreshArgs>(ActiveControl_DashboardRefreshEvent);

                IBureauUserControl controlNew = ControlFactory.Make(controlId, ActiveControl, selectionCriteria, parameters);
                BureauUserControlOptions controlOptions = ControlFactory.Options(controlId);
                returnValue = (controlNew != null);
                if (controlNew != null)
                {
                    // The overlay is shown before the swap; HideProgress at the end sends it back.
                    ShowProgress();
                    // The new page's options decide which top-bar items are visible.
                    SetDashboardControlOptions(controlOptions);
                    // Removed from the panel before it is disposed.
                    pnlMainPanel.Controls.Remove((Control)ActiveControl);
                    ActiveControl.Dispose();
                    ActiveControl = null;
                    ActiveControl = controlNew;
                    ActiveControlID = controlId;
                    if (ActiveControl != null)
                    {
                        ((Control)ActiveControl).Dock = DockStyle.Fill;
                        pnlMainPanel.Controls.Add((Control)ActiveControl);
                    }
                }
                else
                {
                    SetHighlightedLink();
                }
            }
            else
            {
                // This branch runs on the first load, when no page exists yet. The factory gets no
                // previous control; the parameters keep the company a period entry opens at. If it
                // returns null here, ActiveControl stays null and the handler wiring below throws.
                IBureauUserControl controlNew = ControlFactory.Make(controlId, null, selectionCriteria, parameters);
                BureauUserControlOptions controlOptions = ControlFactory.Options(controlId);
                returnValue = (controlNew != null);
                ProgressControl.BringToFront();
                Application.DoEvents();
                if (controlNew != null)
                {
                    ActiveControl = controlNew;
                    ActiveControlID = controlId;
                    SetDashboardControlOptions(controlOptions);
                    ((Control)ActiveControl).Dock = DockStyle.Fill;
                    pnlMainPanel.Controls.Add((Control)ActiveControl);
                }
            }
            // This wiring runs both for a new page and for an unchanged one, so every path above
            // must leave ActiveControl set.
            ActiveControl.SetActiveControlEvent += new EventHandler<SetActiveControlArgs>(ActiveControl_SetActiveControlEvent);
            ActiveControl.RequestDashboardCloseEvent += new EventHandler<RequestDashboardCloseArgs>(ActiveControl_RequestDashboardCloseEvent);
            ActiveControl.DashboardRefreshEvent += new EventHandler<DashboardRefreshArgs>(ActiveControl_DashboardRefreshEvent);
            // The checklist page's extra event is found by its type name.
            if (ActiveControl.GetType().Name == "ClientChecklistControl")
            {
                ((ClientChecklistControl)ActiveControl).DisplayAllClientsEvent += new EventHandler<EventArgs>(ClientChecklistControl_DisplayAllClientsEvent);
            }
            // With forceMenuSelect, the page's link, if it has one, is highlighted and remembered.
            // Otherwise whatever link is selected now is remembered as the current one.
            if (forceMenuSelect)
            {
                DevExpress.XtraNavBar.NavBarItemLink link = null;
                link = GetBureauControlLink(controlId);

                if (link != null)
                {
                    SetHighlightedLink(link);
                    currentSelectedLink = link;
                }
            }
            else
            {
                currentSelectedLink = navBarMainMenu.SelectedLink;
            }
            HideProgress();
            previousParameters = parameters;
            return (returnValue);
        }

        /// <summary>
        /// Brings the overlay above the page and processes pending messages, so it paints before
        /// slow work starts.
        /// </summary>
        private void ShowProgress()
        {
            ProgressControl.BringToFront();
            Application.DoEvents();
        }

        /// <summary>
        /// Sends the overlay behind the page, leaving it in the panel for the next use.
        /// </summary>
        private void HideProgress()
        {
            ProgressControl.SendToBack();
        }

        /// <summary>
        /// Rebuilds the current page without a company; if the panel was emptied, this restores the
        /// disposed page.
        /// </summary>
        public void ResetActiveControl()
        {
            SetActiveControl(ActiveControlID, false);
        }

        /// <summary>
        /// Gives the page fresh selection criteria without rebuilding it.
        /// </summary>
        public void RefreshActiveControl()
        {
            if (ActiveControl != null)
            {
                ActiveControl.SetSelectionCriteria(selectionCriteria);
            }
        }

        /// <summary>
        /// Returns true when the pending action must stop; a clean page never stops it. For a dirty
        /// page, either the page's own dialog or a Yes/No/Cancel box decides. Yes saves, and stops
        /// only if saving fails. No abandons the changes and continues. Cancel stops, and any other
        /// result continues.
        /// </summary>
        private Boolean ControlDirtyStopAction()
        {
            Boolean stop = false;
            if (ActiveControl.IsDirty)
            {
                DialogResult choice = DialogResult.None;
                if (ActiveControl.CustomDirtyDialog)
                {
                    choice = ActiveControl.ShowCustomDirtyDialog();
                }
                else
                {
                    choice = MessageBox.Show("You have made changes that have not been saved." + Environment.NewLine + Environment.NewLine +
                                             "Do you want to save?", "Save Changes?",
                                             MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                }

                if (choice == DialogResult.Yes)
                {
                    if (!ActiveControl.SaveChanges())
                    {
                        stop = true;
                    }
                }
                else if (choice == DialogResult.No)
                {
                    ActiveControl.AbandonChanges();
                }
                else if (choice == DialogResult.Cancel)
                {
                    stop = true;
                }
            }
            return (stop);
        }

        /// <summary>
        /// Reloads the filter list from the controller, optionally pushes new criteria into the
        /// page, then updates the counters for visible buttons only, all behind the progress
        /// overlay.
        /// </summary>
        public void RefreshContent(Boolean deepRefresh)
        {
            ShowProgress();
            cboClientsToDisplay.Properties.Items.Clear();
            cboClientsToDisplay.Properties.Items.AddRange(controller.GetUserTaskListOptions());
            if (deepRefresh)
            {
                RefreshActiveControl();
            }
            UpdateErrorCount();
            UpdateWarningCount();
            UpdateTaskCount();
            HideProgress();
        }

        
        /// <summary>
        /// Batch processor updates from the controller end up in RefreshContentFromBatchProcessor.
        /// </summary>
        private void SubscribeToEvent(DashboardController dbController)
        {
            dbController.BatchProcessorEvent += new EventHandler(RefreshContentFromBatchProcessor);                                
        }

        /* Called whenever the BatchProcessorEvent is raised. Refreshes the dashboard
         * when the batch processor reports on the currently selected pay period.
         */
        private void RefreshContentFromBatchProcessor(object sender, EventArgs e)
        {
            MethodInvoker invoker = null;

            // Acts only when the batch processor's frequency letter, period and tax year match the
            // selected period, for example "M", 7 and 2016 against Monthly period 7 of 2016. The
            // refresh is queued onto the form's thread with BeginInvoke.
            if (controller.BPPayFreqChar == ctlPayPeriod.PayFrequencyString.ToCharArray()[0].ToString() &&
                controller.BPPayPeriod == ctlPayPeriod.PayPeriod &&
                controller.BPTaxYear == ctlPayPeriod.TaxYearStart)
            {
                if (invoker == null)
                {
                    invoker = new MethodInvoker(() =>
                    {
                        // A deep refresh happens only when the active page is the batch
                        // processor's page or the errors and warnings page; otherwise only the
                        // counts and the filter list update.
                        bool deepRefresh = (ActiveControl == controller.BPControl || ActiveControlID == BureauControlId.ErrorsWarnings); 
                        RefreshContent(deepRefresh);
                    });
                }
                BeginInvoke(invoker);
            }
        }

        /// <summary>
        /// Shows or hides the period picker and the three top-bar buttons; the counter updates that
        /// are not forced skip hidden buttons.
        /// </summary>
        private void SetDashboardControlOptions(BureauUserControlOptions options)
        {
            ctlPayPeriod.Visible = options.PeriodSelectionVisible;
            cmdErrors.Visible = options.ErrorIconVisible;
            cmdWarnings.Visible = options.WarningsIconVisible;
            cmdTasks.Visible = options.OustandTasksIconVisible;
        }

        private void ClearPanelControls()
        {
            foreach (Control c in pnlMainPanel.Controls)
            {
                pnlMainPanel.Controls.Remove(c);
            }
        }

        /// <summary>
        /// Each of these three signals reaches the controller only if none of them has been sent
        /// since the form was last shown; a null CompanyID means no particular company.
        /// </summary>
        private void SignalDashboardClose(int? CompanyID)
        {
            if (!DashboadCloseSignalled)
            {
                controller.DashboardClosing(CompanyID);            
                DashboadCloseSignalled = true;
            }
        }

        private void SignalDashboardLogout()
        {
            if (!DashboadCloseSignalled)
            {
                controller.DashboardLogout();
                DashboadCloseSignalled = true;
            }
        }

        private void SignalDashboardExiting()
        {
            if (!DashboadCloseSignalled)
            {
                controller.DashboardExiting();
                DashboadCloseSignalled = true;
            }
        }

        /// <summary>
        /// Opens the task list filtered to overdue tasks and highlights its nav link.
        /// </summary>
        private void ShowOutstandingTasks()
        {
            ControlParameters parameters = new ControlParameters();
            parameters.Parameters.Add(ParameterKey.TaskState.GetDescription(), "Overdue");
            SetActiveControl(BureauControlId.TaskList, parameters, true);
        }

        /// <summary>
        /// Both flags and RefreshErrWarn go to the errors and warnings page; no highlight is
        /// forced, because GetBureauControlLink has no link for that page.
        /// </summary>
        private void ErrorWarningButtonClicked(Boolean errors, Boolean warnings)
        {
            ControlParameters parameters = new ControlParameters();
            parameters.Parameters.Add(ParameterKey.ShowErrors.GetDescription(), errors);
            parameters.Parameters.Add(ParameterKey.ShowWarnings.GetDescription(), warnings);
            parameters.Parameters.Add(ParameterKey.RefreshErrWarn.GetDescription(), true);
            SetActiveControl(BureauControlId.ErrorsWarnings, parameters, false);
        }

        /// <summary>
        /// Saves the landing page through the controller, then moves the radio selection to match.
        /// </summary>
        private void SetLandingPage(BureauControlId controlId)
        {
            controller.SetUserLandingPageIndex((int)controlId);
            SetLandingPageMenuSelection(controlId);
        }

        #endregion

        private void navBarMainMenu_MouseDown(object sender, MouseEventArgs e)
        {
            // Allows expanding / collapsing of top level menii
            DevExpress.XtraNavBar.NavBarHitInfo hi = navBarMainMenu.CalcHitInfo(e.Location);
            // A click on a group caption, outside the group's own button, toggles that group; the
            // view is cast to the explorer bar view the designer set.
            if (hi.InGroupCaption && !hi.InGroupButton)
            {
                DevExpress.XtraNavBar.ViewInfo.ExplorerBarNavBarViewInfo info = (DevExpress.XtraNavBar.ViewInfo.ExplorerBarNavBarViewInfo)navBarMainMenu.GetViewInfo();
                DevExpress.XtraNavBar.ViewInfo.NavGroupInfoArgs args = info.GetGroupInfo(hi.Group);
                args.Group.Expanded = !args.Group.Expanded;
                return;
            }
        }

        /// <summary>
        /// Shared response whenever the active page reports IsBusy.
        /// </summary>
        private void ShowBusyMessage()
        {
            MessageBox.Show("Please wait...", "Busy", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #region Dispose
        /// <summary>
        /// Disposes the designer's component container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
