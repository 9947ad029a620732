/*
 * Hosts the payroll entry screens inside one content panel and switches between them from a tile
 * menu. Start-up takes one of two paths: ShowAuth shows a sign-in view whose success opens the
 * dashboard, or LoadRPEFile opens a file directly and jumps to payroll entry. Period selection and
 * progress events from the dashboard and settings views feed RefreshMenu, which decides which
 * tiles are enabled and visible. Every page switch first goes through ClosePage, so the open view
 * can refuse to close and cancel the switch. All views share the one PayrollDao held in _dao,
 * which must exist before any page is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;
using RemotePayrollEntryComponents.UI.Helpers;
using RemotePayrollEntryComponents.UI.Properties;
using RemoteEntryWebModels;
using RemoteEntryWebModels.Helpers;

namespace RemotePayrollEntryComponents.UI
{
    public partial class RPE : UserControl
    {
        /// <summary>
        /// Set only by CloseApp, just before the application exits.
        /// </summary>
        public bool ForceQuit { get; private set; }
        /// <summary>
        /// Stays false unless a caller sets it or LoadRPEFile runs. It is passed to every
        /// PayrollDao built here, gates SetSkin, and is handed to the instructions view.
        /// </summary>
        public bool PayrollMode { get; set; }

        //instance of text editor
        private RemotePayrollEntryComponents.UI.Common.TextEditor txtEditForm = new Common.TextEditor();

        /// <summary>
        /// Slot for whichever non-list view fills the panel: auth, dashboard, settings, payroll
        /// pages or the add/edit employee view.
        /// </summary>
        private Control _currentControl;
        /// <summary>
        /// Slot for the list screens (new, amend, delete employee, delete history); kept separately
        /// so Control_EmployeeSaved can return to it after an add/edit view closes.
        /// </summary>
        private Control _employeesScreen;
        /// <summary>
        /// Shared by every view; null until LoadDataAccessObject or LoadRPEFile runs, and reset to
        /// null by DisposeApp.
        /// </summary>
        private PayrollDao _dao;
        /// <summary>
        /// Set-only through TabPageNoteForAmendEmployees and passed through unchanged to the amend
        /// and add/edit views; may stay null.
        /// </summary>
        private Dictionary<string, List<string>> _tabPageNoteForAmendEmployees;

        /// <summary>
        /// Six tiles are hidden and disabled from the start, so only Home and Options can show
        /// before a payroll period is known.
        /// </summary>
        public RPE()
        {
            InitializeComponent();
            DisableAllMenuItems();
        }
        /// <summary>
        /// Runs DisposeApp only when a data object still exists; after DisposeApp or CloseApp _dao
        /// is already null, so nothing is repeated.
        /// </summary>
        ~RPE()
        {
            if (_dao != null)
            {
                DisposeApp();
            }
        }

        /// <summary>
        /// Passing visible true as the third argument hides the tile as well as disabling it; Home
        /// and Options are left untouched.
        /// </summary>
        private void DisableAllMenuItems()
        {
            EnableDisableMenuItem(tbiNewEmployees, false, true);
            EnableDisableMenuItem(tbiBulkAmmendments, false, true);
            EnableDisableMenuItem(tbiAmendEmployees, false, true);
            EnableDisableMenuItem(tbiEmployeeLeavers, false, true);
            EnableDisableMenuItem(tbiEmployeePayroll, false, true);
            EnableDisableMenuItem(tbiEmployeeInstructions, false, true);
        }

        /// <summary>
        /// Opens payroll data from files rather than through sign-in, so the auth view is never
        /// shown on this path.
        /// </summary>
        public void LoadRPEFile(string openfilename, string amendfilename, bool editingEnabled, string encryptionKey)
        {
            // Must be set before SetSkin, which does nothing unless PayrollMode is true, and
            // before the dao is built, which receives it.
            PayrollMode = true;

            SetSkin();

            _dao = new PayrollDao(PayrollMode, openfilename, amendfilename, editingEnabled, encryptionKey);
            _dao.ErrorMessage += _dao_ErrorMessage;

            // Wait blocks the calling thread until payrolls and periods are loaded, so
            // SelectedPayrollPeriod is ready for the next call.
            _dao.RefreshAccountPayrollsAndPeriods().Wait();

            //this will trigger everything to set off again
            Control_PayrollPeriodSelectionChanged(this, new PayrollPeriodSelectionChangedEventArgs(_dao.SelectedPayrollPeriod));

            // Hidden after RefreshMenu has run, because RefreshMenu makes Home and Options visible
            // again; reversing the order would leave them showing.
            EnableDisableMenuItem(tbiHome, false, false);
            EnableDisableMenuItem(tbiOptions, false, false);

            //make the original for compare
            if(_dao.OpenFileName != null)
            {
                // Stores a second copy read from the same file in the shared singleton, kept
                // unedited for later comparison with the working data.
                OriginalDataHelper.Singleton.Instance.originalDAO = _dao.CreateDAOFromFile(_dao.OpenFileName, null, true);
            }

            // ShowPage closes the current view first; the payroll entry tile is enabled or
            // disabled by the period status, but ShowPage opens the page either way.
            ShowPage(tbiEmployeePayroll);
        }

        public Dictionary<string, List<string>> TabPageNoteForAmendEmployees
        {
            set
            {
                _tabPageNoteForAmendEmployees = value;
            }
        }

        /// <summary>
        /// Shows the detail text raised by the dao in a message box, with the unexpected-error text
        /// as caption.
        /// </summary>
        private void _dao_ErrorMessage(object sender, ErrorMessageEventArgs e)
        {
            MessageBox.Show(e.Message.Detail, Utils.UnexpectedErrorMessage());
        }

        /// <summary>
        /// On failure the exception is logged and shown, and _dao stays as it was, which may still
        /// be null.
        /// </summary>
        private void LoadDataAccessObject()
        {
            try
            {
                _dao = new PayrollDao(PayrollMode);
                _dao.ErrorMessage += _dao_ErrorMessage;
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// The licence is saved from the selected period only when one is selected; the account is
        /// always saved afterwards.
        /// </summary>
        public void SaveAccount()
        {            
            if (_dao.SelectedPayrollPeriod != null)
            {
                Utils.SaveLicence(_dao.SelectedPayrollPeriod);
            }
            _dao.SaveAccount(null);
        }

        /// <summary>
        /// Clearing the panel first keeps at most one view in it. The view goes into one of two
        /// slots, and the other slot keeps its old reference even though that view is no longer
        /// shown.
        /// </summary>
        public void SetCurrentControl(Control control, bool isEmployeeScreen = false)
        {
            try
            {
                control.Dock = DockStyle.Fill;
                pnlContent.Controls.Clear();
                pnlContent.Controls.Add(control);
                if (isEmployeeScreen)
                {
                    _employeesScreen = control;
                }
                else
                {
                    _currentControl = control;
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Asks the list screen to close through IRemoteEntryView; a refusal returns false and
        /// leaves the panel as it is.
        /// </summary>
        private bool UnloadEmployeesScreen(bool closeApp)
        {
            bool proceed = true;
            try
            {
                if (_employeesScreen != null)
                {
                    if (((IRemoteEntryView)_employeesScreen).Close())
                    {
                        pnlContent.Controls.Clear();
                        _employeesScreen = null;
                    }
                    else
                    {
                        proceed = false;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.ToString());
            }

            return proceed;
        }

        /// <summary>
        /// Returns false only when the current view's Close refuses, and callers then abandon the
        /// page change. An exception is logged and shown, but proceed stays true.
        /// </summary>
        private bool UnloadCurrentControl(bool dispose, bool closeApp)
        {
            bool proceed = true;
            try
            {
                //if no _employees screen we wont bother with this bit
                if (_employeesScreen != null)
                {
                    // The list screen is disposed without first being asked to close; only the
                    // amend and new employee views are disposed here, and the slot is not cleared.
                    if (dispose)
                    {
                        if (_employeesScreen is AmendEmployeesView)
                        {
                            ((AmendEmployeesView)_employeesScreen).DisposeControl();
                        }
                        else if (_employeesScreen is NewEmployeesView)
                        {
                            ((NewEmployeesView)_employeesScreen).DisposeControl();
                        }
                    }
                }
                // The current view must implement IRemoteEntryView, or the cast throws and falls
                // to the catch with proceed still true.
                if (_currentControl != null)
                {
                    if (((IRemoteEntryView)_currentControl).Close())
                    {
                        // Only the add/edit employee view is disposed here; other views are only
                        // taken out of the panel.
                        if (dispose && _currentControl is AddEditEmployeeView)
                        {
                            ((AddEditEmployeeView)_currentControl).DisposeControl();
                        }
                        pnlContent.Controls.Clear();
                    }
                    else
                    {
                        proceed = false;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.ToString());
            }
            return proceed;
        }

        /// <summary>
        /// With signOut true the auth view is initialised for signing out; the header, log-out
        /// button and menu stay hidden until authentication succeeds.
        /// </summary>
        public void ShowAuth(bool signOut = false)
        {
            try
            {
                if (_dao == null)
                {
                    LoadDataAccessObject();
                }

                ShowRPEControls(false);
                tbrMenu.Hide();

                // Whether the current view refuses to close is not checked here; the auth view is
                // shown in any case.
                UnloadCurrentControl(false, false);

                AuthView authView = new AuthView(_dao);
                authView.AuthCompleted += Control_AuthCompleted;
                authView.Dock = DockStyle.Fill;
                authView.InitView(signOut);
                // SetCurrentControl clears the panel and adds the view again, so the auth view
                // ends up as the panel's only child.
                pnlContent.Controls.Add(authView);

                SetCurrentControl(authView);
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Shows or hides the header label and picture, the powered-by image and the log-out button
        /// together.
        /// </summary>
        private void ShowRPEControls(bool v)
        {
            lblHeader.Visible = v;
            picHeader.Visible = v;
            picPoweredBy.Visible = v;
            btnLogOut.Visible = v;
        }

        /// <summary>
        /// A failed authentication ends the application through CloseApp instead of returning to
        /// the sign-in view.
        /// </summary>
        private void Control_AuthCompleted(object sender, AuthCompletedEventArgs e)
        {
            if (!e.AuthSuccess)
            {
                CloseApp();
                return;
            }
            ShowRPEControls(true);
            UnloadCurrentControl(false, false);
            tbrMenu.Show();
            //show the dashboard area
            ShowDashboard(true);
        }

        /// <summary>
        /// After UnloadCurrentControl both slot views are disposed and all three references are
        /// cleared, so a later ShowAuth or ShowDashboard builds a new dao.
        /// </summary>
        public void DisposeApp()
        {
            UnloadCurrentControl(true, true);
            if (_currentControl != null)
            {
                _currentControl.Dispose();
            }
            if (_employeesScreen != null)
            {
                _employeesScreen.Dispose();
            }

            _employeesScreen = null;
            _currentControl = null;
            _dao = null;
        }

        /// <summary>
        /// ForceQuit is set before exiting so a host can read it. With a running message loop
        /// Application.Exit is used; otherwise the process ends at once with exit code 1.
        /// </summary>
        private void CloseApp()
        {
            DisposeApp();
            ForceQuit = true;
            if (System.Windows.Forms.Application.MessageLoop)
            {
                System.Windows.Forms.Application.Exit();
                return;
            }
            System.Environment.Exit(1);
        }

        /// <summary>
        /// The refresh flag is passed to the dashboard's InitView: true after sign-in, false from
        /// the Home tile.
        /// </summary>
        private void ShowDashboard(bool refresh)
        {
            try
            {
                if (_dao == null)
                {
                    LoadDataAccessObject();
                }

                DashboardView dashboard = new DashboardView(_dao);
                // SetCurrentControl later adds the dashboard to pnlContent, which moves it out of
                // this control, since a WinForms control has only one parent.
                dashboard.Parent = this;
                dashboard.PayrollPeriodSelectionChanged += Control_PayrollPeriodSelectionChanged;
                dashboard.ProgressChanged += Control_ProgressChanged;
                dashboard.InitView(refresh);
                SetCurrentControl(dashboard);
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show("ShowDashboard:" + e.ToString());
            }
        }

        /// <summary>
        /// Reapplies the menu rules for the selected period, with tiles enabled only while the
        /// reported progress is complete.
        /// </summary>
        private void Control_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            RefreshMenu(_dao.SelectedPayrollPeriod, e.Completed);
        }

        /// <summary>
        /// Shared by the dashboard, the settings view and LoadRPEFile: it stores the new period on
        /// the dao, then rebuilds the header and the menu with tiles enabled.
        /// </summary>
        private void Control_PayrollPeriodSelectionChanged(object sender, PayrollPeriodSelectionChangedEventArgs e)
        {
            try
            {
                _dao.SelectedPayrollPeriod = e.PayrollPeriod;
                RefreshMenuBar();
                RefreshMenu(e.PayrollPeriod, true);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Three cases, tried in order. A Complete period allows only Home, New Employees and
        /// Options. A null period or one with status None allows only Home and Options. Any other
        /// status allows all tiles, except on the Payroll system type, which hides New Employees,
        /// Leavers and Instructions. Blocked tiles stay visible but disabled unless hidden here.
        /// </summary>
        private void RefreshMenu(PayrollPeriod payrollPeriod, bool enable)
        {
            if (payrollPeriod != null && payrollPeriod.Status == PayrollStatus.Complete)
            {
                EnableDisableMenuItem(tbiHome, enable);
                EnableDisableMenuItem(tbiNewEmployees, enable);
                EnableDisableMenuItem(tbiBulkAmmendments, false);
                EnableDisableMenuItem(tbiAmendEmployees, false);
                EnableDisableMenuItem(tbiEmployeeLeavers, false);
                EnableDisableMenuItem(tbiEmployeePayroll, false);
                EnableDisableMenuItem(tbiEmployeeInstructions, false);
                EnableDisableMenuItem(tbiOptions, enable);
                return;
            }

            if (payrollPeriod == null || (payrollPeriod != null && payrollPeriod.Status == PayrollStatus.None))
            {
                EnableDisableMenuItem(tbiHome, enable);
                EnableDisableMenuItem(tbiNewEmployees, false);
                EnableDisableMenuItem(tbiBulkAmmendments, false);
                EnableDisableMenuItem(tbiAmendEmployees, false);
                EnableDisableMenuItem(tbiEmployeeLeavers, false);
                EnableDisableMenuItem(tbiEmployeePayroll, false);
                EnableDisableMenuItem(tbiEmployeeInstructions, false);
                EnableDisableMenuItem(tbiOptions, enable);
                return;
            }

            // Example: a period with another status, RemoteSystemType.Payroll and enable true
            // leaves five tiles enabled and three hidden; with enable false all eight are
            // disabled.
            bool payrollSystemType = (payrollPeriod != null && (payrollPeriod.RemoteSystemType == RemoteSystemType.Payroll));

            EnableDisableMenuItem(tbiHome, enable);
            EnableDisableMenuItem(tbiNewEmployees, payrollSystemType ? false : enable, !payrollSystemType);
            EnableDisableMenuItem(tbiBulkAmmendments, enable);
            EnableDisableMenuItem(tbiAmendEmployees, enable);
            EnableDisableMenuItem(tbiEmployeeLeavers, payrollSystemType ? false : enable, !payrollSystemType);
            EnableDisableMenuItem(tbiEmployeePayroll, enable);
            EnableDisableMenuItem(tbiEmployeeInstructions, payrollSystemType ? false : enable, !payrollSystemType);
            EnableDisableMenuItem(tbiOptions, enable);
        }

        /// <summary>
        /// Finds the tile by reference in the first group; a tile not in that group is ignored.
        /// Both defaults are true, so a call with only the tile enables and shows it.
        /// </summary>
        private void EnableDisableMenuItem(TileItem tileItem, bool enabled = true, bool visible = true)
        {
            ITileItem iti = tbrMenu.Groups[0].Items.FirstOrDefault(ti => ti == tileItem);
            if (iti != null)
            {
                iti.Enabled = enabled;
                iti.Visible = visible;
            }
        }

        /// <summary>
        /// Builds the header from the selected period's name, with the pay frequency, period number
        /// and tax year added only when PeriodNo is above zero.
        /// </summary>
        private void RefreshMenuBar()
        {
            if (_dao != null && _dao.SelectedPayrollPeriod != null)
            {
                if (_dao.SelectedPayrollPeriod.Name != null)
                {
                    // Ampersands are doubled so the label shows them as text rather than taking
                    // them as a mnemonic marker; "Smith & Co" becomes "Smith && Co".
                    lblHeader.Text = _dao.SelectedPayrollPeriod.Name.Replace("&", "&&");
                }
                else
                {
                    lblHeader.Text = "Unknown";
                }
                if (_dao.SelectedPayrollPeriod.PeriodNo > 0)
                {
                    lblHeader.Text += " " + Utils.PayFrequencyToDesc(_dao.SelectedPayrollPeriod.PayFrequency, true) + " " + _dao.SelectedPayrollPeriod.PeriodNo.ToString() + " " + Utils.TaxYearToDesc(_dao.SelectedPayrollPeriod.TaxYear);
                }
            }
            else
            {
                lblHeader.Text = "";
            }
        }

        /// <summary>
        /// List screens go into the employees slot and are initialised only after they are placed
        /// in the panel.
        /// </summary>
        private void ShowAmendEmployees()
        {
            AmendEmployeesView amendEmployees = new AmendEmployeesView(_dao, _tabPageNoteForAmendEmployees);
            amendEmployees.EditEmployee += Control_EditEmployee;

            SetCurrentControl(amendEmployees, true);
            amendEmployees.InitView();
        }

        /// <summary>
        /// The list screen is not disposed by ClosePage(false, false), so Control_EmployeeSaved can
        /// bring it back after editing.
        /// </summary>
        private void Control_EditEmployee(object sender, EmployeeEditEventArgs employeeArgs)
        {
            try
            {
                if (ClosePage(false, false))
                {
                    // BeginEdit(false) marks an existing employee; Control_AddEmployee passes true
                    // for a new one.
                    employeeArgs.Employee.BeginEdit(false);
                    ShowAddEditEmployees(employeeArgs);
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.Message, Utils.UnexpectedErrorMessage());
            }
        }

        /// <summary>
        /// Settings can change the period, which updates the header and menu, and can open the
        /// delete views in the employees slot.
        /// </summary>
        private void ShowOptions()
        {
            SettingsView settings = new SettingsView(_dao);
            settings.PayrollPeriodSelectionChanged += Control_PayrollPeriodSelectionChanged;
            settings.DeleteEmployee += Control_DeleteEmployee;
            settings.DeleteHistory += Control_DeleteHistory;
            SetCurrentControl(settings);
            settings.InitView();
        }

        private void Control_ShowOptions(object sender, EventArgs e)
        {
            ShowOptions();
        }

        /// <summary>
        /// Each delete view raises ShowOptions to return to the settings page.
        /// </summary>
        private void Control_DeleteHistory(object sender, EventArgs e)
        {
            DeleteHistoryView deleteHistory = new DeleteHistoryView(_dao);
            deleteHistory.ShowOptions += Control_ShowOptions;

            SetCurrentControl(deleteHistory, true);
            deleteHistory.InitView();
        }

        private void Control_DeleteEmployee(object sender, EventArgs e)
        {
            DeleteEmployeeView deleteEmployee = new DeleteEmployeeView(_dao);
            deleteEmployee.ShowOptions += Control_ShowOptions;

            SetCurrentControl(deleteEmployee, true);
            deleteEmployee.InitView();
        }

        private void ShowNewEmployees()
        {
            NewEmployeesView newEmployees = new NewEmployeesView(_dao);
            newEmployees.AddEmployee += Control_AddEmployee;

            SetCurrentControl(newEmployees, true);
            newEmployees.InitView();
        }

        /// <summary>
        /// The selected period is copied onto the event arguments before the add/edit view is
        /// built, so the view gets the current period.
        /// </summary>
        private void ShowAddEditEmployees(EmployeeEditEventArgs employeeArgs)
        {
            employeeArgs.SelectedPayrollPeriod = _dao.SelectedPayrollPeriod;
            AddEditEmployeeView editEmployee = new AddEditEmployeeView(_dao, employeeArgs, _tabPageNoteForAmendEmployees);
            editEmployee.EmployeeSaved += Control_EmployeeSaved;

            SetCurrentControl(editEmployee);
        }

        /// <summary>
        /// After a save the add/edit view is closed and the list screen is shown again. A missing
        /// or disposed list screen is rebuilt. A disposed new employee view comes back as a new
        /// employee view, and any other case becomes an amend view without tab notes.
        /// </summary>
        private void Control_EmployeeSaved(object sender, EmployeeEditEventArgs e)
        {
            if (ClosePage(false, false))
            {
                //shows new employee screen of amend on save
                if (_employeesScreen == null || _employeesScreen.IsDisposed)
                {
                    if (_employeesScreen != null && _employeesScreen.Name == "NewEmployeesView")
                    {
                        _employeesScreen = new NewEmployeesView(_dao);
                        ((NewEmployeesView)_employeesScreen).AddEmployee += Control_AddEmployee;
                    }
                    else
                    {
                        _employeesScreen = new AmendEmployeesView(_dao, null);
                        ((AmendEmployeesView)_employeesScreen).EditEmployee += Control_EditEmployee;
                    }
                }

                SetCurrentControl(_employeesScreen, true);
                ((IRemoteEntryView)_employeesScreen).RefreshData();
            }
        }

        /// <summary>
        /// The new employee joins the selected period's list only once: a second call with the same
        /// object skips setting the frequency, BeginEdit and Add, and just shows the editor again.
        /// </summary>
        private void Control_AddEmployee(object sender, EmployeeEditEventArgs employeeArgs)
        {
            try
            {
                if (ClosePage(false, false))
                {
                    if (_dao.SelectedPayrollPeriod.Employees == null)
                    {
                        _dao.SelectedPayrollPeriod.Employees = new List<Employee>();
                    }

                    if (!_dao.SelectedPayrollPeriod.Employees.Contains(employeeArgs.Employee))
                    {
                        employeeArgs.Employee.PaymentFrequency = _dao.SelectedPayrollPeriod.PayFrequency;
                        employeeArgs.Employee.BeginEdit(true);
                        _dao.SelectedPayrollPeriod.Employees.Add(employeeArgs.Employee);                    
                    }

                    ShowAddEditEmployees(employeeArgs);
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                MessageBox.Show(e.Message, Utils.UnexpectedErrorMessage());
            }
        }
         

        /// <summary>
        /// Leavers, bulk amendments, payroll and instructions views go into the non-list slot.
        /// </summary>
        private void ShowEmployeeLeavers()
        {
            EmployeeLeaversView employeeLeavers = new EmployeeLeaversView(_dao);
            SetCurrentControl(employeeLeavers);
            employeeLeavers.InitView();
        }

        private void ShowBulkAmendments()
        {
            BulkAmendmentsView bulkAmendments = new BulkAmendmentsView(_dao);
            SetCurrentControl(bulkAmendments);
            bulkAmendments.InitView();
        }

        private void ShowEmployeePayroll()
        {
            EmployeePayrollView employeePayroll = new EmployeePayrollView(_dao);
            SetCurrentControl(employeePayroll);
            employeePayroll.InitView();
        }

        private void ShowEmployeeInstructions()
        {
            EmployeeInstructionsView employeeInstructions = new EmployeeInstructionsView(_dao, PayrollMode);
            SetCurrentControl(employeeInstructions);
            employeeInstructions.InitView();
        }

        /// <summary>
        /// Public wrapper so a host can run the same unload check; true means the page may be left.
        /// </summary>
        public bool ClosePage(bool dispose, bool closeApp)
        {
            return UnloadCurrentControl(dispose, closeApp);
        }

        /// <summary>
        /// Views are disposed when leaving through this path. If the open view refuses to close,
        /// the page does not change, but the override check below still runs.
        /// </summary>
        private void ShowPage(TileItem tileItem)
        {
            if (ClosePage(true, false))
            {
                if (tileItem == tbiHome)
                {
                    ShowDashboard(false);
                }
                else if (tileItem == tbiNewEmployees)
                {
                    ShowNewEmployees();
                }
                else if (tileItem == tbiBulkAmmendments)
                {
                    ShowBulkAmendments();
                }
                else if (tileItem == tbiAmendEmployees)
                {
                    ShowAmendEmployees();
                }
                else if (tileItem == tbiEmployeeLeavers)
                {
                    ShowEmployeeLeavers();
                }
                else if (tileItem == tbiEmployeePayroll)
                {
                    ShowEmployeePayroll();
                }
                else if (tileItem == tbiEmployeeInstructions)
                {
                    ShowEmployeeInstructions();
                }
                else if (tileItem == tbiOptions)
                {
                    ShowOptions();
                }
            }

            // The warning panel appears when any payroll has non-empty override results. Nothing
            // here hides it again, and a null payroll list leaves the comparison false.
            if (_dao.AccountSettings.Payrolls?.Where(x => x.InjectDeveloperOverridesResults != null && !x.InjectDeveloperOverridesResults.IsEmpty).Count() > 0)
            {
                pnlOverrideWarning.Visible = true;
            }
            
        }

        /// <summary>
        /// Tiles without a Tag are ignored; every tile set up in the designer has one.
        /// </summary>
        private void tbrMenu_ItemClick(object sender, TileItemEventArgs e)
        {
            try
            {
                if (e.Item.Tag != null)
                {
                    ShowPage(e.Item);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                MessageBox.Show("tbrMenu_ItemClick:" + ex.ToString());
            }
        }

        /// <summary>
        /// Splits the menu width evenly across visible tiles: width 1272 leaves 1247, which over 8
        /// visible tiles gives 155.875, rounded to 156. Math.Round on a decimal rounds halves to
        /// the even number.
        /// </summary>
        private void RPE_Resize(object sender, EventArgs e)
        {
            decimal space = tbrMenu.Width - 25;
            decimal items = tbrMenu.Groups[0].Items.Where(x => x.Visible).Count();
            int ok = Convert.ToInt32(Math.Round(space / items));
            tbrMenu.WideTileWidth = ok;
        }

        /// <summary>
        /// The help shown depends on whether the dao is in file-only mode; _dao must already exist.
        /// </summary>
        private void RPE_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Utils.LaunchHelp(_dao.FileOnlyMode);
        }

        /// <summary>
        /// Registers the custom skin assembly and the bonus skins, turns on form skinning and
        /// applies the named skin, only in payroll mode.
        /// </summary>
        private void SetSkin()
        {
            if (PayrollMode)
            {
                Assembly assembly = typeof(TORRAZOSkin).Assembly;
                SkinManager.Default.RegisterAssembly(assembly);
                BonusSkins.Register();
                SkinManager.EnableFormSkins();
                UserLookAndFeel.Default.SetSkinStyle("RPE Office 2013");
            }
        }

        /// <summary>
        /// Logging out requires the open view to agree to close; then the sign-in view is shown in
        /// sign-out mode.
        /// </summary>
        private void btnLogOut_Click(object sender, EventArgs e)
        {
            if (ClosePage(true, false))
            {
                ShowAuth(true);
            }
        }

        /// <summary>
        /// Builds a read-only text window listing, for each employee in inbound override data, the
        /// name and code followed by each property's name, original value and new value.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            StringBuilder overrideInformation = new StringBuilder();

            //clear then text editor if already using it
            if (txtEditForm != null)
            {
                // A window left from an earlier click is closed and disposed first, so only one
                // summary window exists at a time.
                txtEditForm.Hide();
                txtEditForm.Close();
                txtEditForm.Dispose();
                txtEditForm = null;
            }            

            txtEditForm = new Common.TextEditor();

            txtEditForm.AddText("Summary of the developer payroll property overrides", true);

            // Unlike the warning check in ShowPage, empty results are not skipped here; they add
            // nothing unless HasInboundData is true.
            var overrides = _dao.AccountSettings.Payrolls.Where(x => x.InjectDeveloperOverridesResults != null);
            if(overrides != null && overrides.Count() > 0)
            {
                foreach (DeveloperOverrideResult or in overrides.Select(x => x.InjectDeveloperOverridesResults))
                {
                    if (or.HasInboundData)
                    {
                        foreach (var ib in or.InBound)
                        {
                            foreach (var oremp in ib.Employees)
                            {
                                overrideInformation.Append(oremp.Forname + " " + oremp.Surname + "  [code=" + oremp.code + "]" + Environment.NewLine);
                                overrideInformation.Append("----------------------------------------" + Environment.NewLine);
                                foreach (var orempdata in oremp.Properties)
                                {
                                    overrideInformation.Append(orempdata.PropertyName + "   " + orempdata.OriginalValue + "   " + orempdata.NewValue + Environment.NewLine);
                                }
                                overrideInformation.Append(Environment.NewLine);
                            }
                        }
                    }
                }
            }

            

            // The window is shown without blocking; Visible is set last, after the title,
            // read-only flag and text.
            txtEditForm.TextEditor_Title = "Developer Override Information";
            txtEditForm.TextEditor_ReadOnly = true;
            txtEditForm.TextEditor_Text = overrideInformation.ToString();            
            txtEditForm.Visible = true;
        }
    }
}
