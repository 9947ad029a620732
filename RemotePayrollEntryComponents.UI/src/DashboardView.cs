/*
 * Implements the dashboard user control that shows one tile per pay frequency for the selected
 * company and passes user actions to a DashboardPresenter it creates and shares the IPayrollDao
 * with. The presenter drives the view through the public methods: PopulateSelectCompanyCombo fills
 * the company list and returns the PID to show, ShowPayrolls builds the tile list for that PID,
 * and SelectFirstRow or ChangePeriodTile choose the active period and report it back through
 * PeriodSelectionChanged. Tile counts come from UpdateTileDetailsWithPeriodDetails, which walks
 * each employee's period data and uses GetNumberOfPayrollEntriesForEmployee to count entries.
 * ShowPleaseWait and HidePleaseWait are meant to be called as a pair, since they disable and
 * re-enable the command panel and raise ProgressChanged with false and then true.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;
using RemotePayrollEntryComponents.UI.Common;
using RemotePayrollEntryComponents.UI.Properties;
using RemoteEntryWebModels;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RemotePayrollEntryComponents.UI
{
    public partial class DashboardView : UserControl, IDashboardView, IRemoteEntryView
    {
        private DashboardPresenter _presenter;

        /// <summary>
        /// Protected so derived views can reach the same data access object the presenter was
        /// given; Payrolls, the support button and the certificate handling all read settings
        /// through it.
        /// </summary>
        protected IPayrollDao _dao;

        public event EventHandler<PayrollPeriodSelectionChangedEventArgs> PayrollPeriodSelectionChanged;
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Starts true so that selection changes made while the company combo is first filled are
        /// not treated as user choices; PopulateSelectCompanyCombo clears it once it has finished.
        /// </summary>
        private bool _isLoading = true;

        /// <summary>
        /// Read through to the account settings on every access, so it reflects whatever list the
        /// data access object currently holds rather than a copy taken at construction.
        /// </summary>
        public List<Payroll> Payrolls { get { return _dao.AccountSettings.Payrolls; } }


        public DashboardView(IPayrollDao dao)
        {
            // Controls must exist before the presenter is built, because the presenter receives
            // this view and may call back into it.
            InitializeComponent();
            _presenter = new DashboardPresenter(this, dao);
            _dao = dao;
        }

        public void InitView(bool refresh)
        {
            _presenter.InitView(refresh);


            // Runs after the presenter has set up the view, so fonts are refreshed on whatever the
            // presenter has just shown.
            Utils.RefreshFont(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Attempts to find the picLock control and hide or show it.
        /// </summary>
        /// <param name="show"></param>
        public void ShowHideLock(bool show)
        {
            try
            {
                // If this control has no parent, Parent.Parent throws and the empty catch below
                // makes the call a silent no-op; only direct children of the grandparent named
                // picLock are searched, and only the first match is changed.
                if (this.Parent.Parent != null)
                {
                    if (this.Parent.Parent.Controls != null && this.Parent.Parent.Controls.Find("picLock", false).Count() > 0)
                    {
                        this.Parent.Parent.Controls.Find("picLock", false)[0].Visible = show;
                    }
                }
            }
            catch
            { }
        }


        public void ShowErrorMessage(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }

        /// <summary>
        /// Set by ShowPayrolls whenever any shown period belongs to a locked company, and read by
        /// ShowCompanyLockedMessageIfApplicable to decide whether to warn the user.
        /// </summary>
        public bool _showLockedMessage { get; private set; }

        public void HidePleaseWait()
        {
            Cursor = Cursors.Default;
            // RemoveByKey matches on the child control's Name, so the overlay added by
            // ShowPleaseWait is removed only if its Name is ProgressControl.
            this.Controls.RemoveByKey("ProgressControl");
            pnlCommands.Enabled = true;
            btnRefresh.Enabled = true;
            RaiseProgressChanged(true);
        }

        public string PopulateSelectCompanyCombo(IEnumerable<Payroll> payrolls)
        {
            //populate companies combo and select correct payroll

            try
            {

                // Stays null when no payrolls are given, so callers receive null rather than a PID
                // in that case.
                string originalPayroll = null;
                cboSelectCompany.Items.Clear();

                if (payrolls != null && payrolls.Count() > 0)
                {
                    cboSelectCompany.Items.Clear();

                    if (Utils.DistinctBy(payrolls, pr => pr.PID).Count() > 0)
                    {
                        var i = 0;
                        var payrollIndex = 0;
                        // The last used PID is normalised to an empty string when it is blank or
                        // matches no payroll, and an empty value makes the first company in the
                        // loop the selection.
                        var lastUsedPayroll = _presenter.LastPayrollUsed;

                        //if lastused is null or white space lastused = ""
                        if (string.IsNullOrWhiteSpace(_presenter.LastPayrollUsed))
                        {
                            lastUsedPayroll = "";
                        }

                        //if lastUsedPayroll not found in payrolls then lastused = ""
                        if (payrolls.Where(pr => pr.PID == lastUsedPayroll).Count() == 0)
                        {
                            lastUsedPayroll = "";
                        }



                        // Duplicate PIDs are collapsed and the remaining companies are sorted by
                        // name, so the index recorded here matches the combo order; for example
                        // with Beta (PID 2) and Alpha (PID 1) and last used 2, Alpha is item 0,
                        // Beta matches at item 1, payrollIndex becomes 1 and 2 is returned.
                        foreach (Payroll payroll in Utils.DistinctBy(payrolls, pr => pr.PID).OrderBy(pr => pr.Name))
                        {

                            cboSelectCompany.Items.Add(new ComboboxItem(payroll.Name, payroll));

                            // Only the first match is taken, so with no last used payroll the
                            // alphabetically first company wins and later companies cannot replace
                            // it.
                            if (originalPayroll == null)
                            {
                                //  last used ="" or pid = last used
                                if (lastUsedPayroll == "" || payroll.PID == lastUsedPayroll)
                                {
                                    originalPayroll = payroll.PID;
                                    payrollIndex = i;
                                }
                            }

                            i = i + 1;


                        }                       

                        // Setting the index raises SelectedIndexChanged; the handler ignores it
                        // only while _isLoading is still true.
                        cboSelectCompany.SelectedIndex = payrollIndex;


                    }

                }

                // The company picker is shown only when there is more than one company to choose
                // from; with one or none both the label and its panel are hidden.
                lblSelectCompany.Visible = cboSelectCompany.Items.Count > 1;
                pnlSelectCompany.Visible = cboSelectCompany.Items.Count > 1;

                _isLoading = false;


                return originalPayroll;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Updates the tile with the details of the specified period
        /// </summary>
        /// <param name="tile">Tile to update</param>
        /// <param name="period">Period to display on the tile</param>
        private void UpdateTileDetailsWithPeriodDetails(ref DashboardViewModel tile, PayrollPeriod period)
        {
            // Fills the display fields of the view model from the period; the status decides how
            // far it goes, with not specified periods disabled, new and next periods given a
            // banner message, and all others given employee counts.
            tile.PayPeriod = period;
            tile.Name = period.Name;
            tile.PeriodDescription = Utils.PayFrequencyToDesc(period.PayFrequency, false);
            tile.TaxYear = Utils.TaxYearToDesc(period.TaxYear);
            tile.TaxYearDescription = "Tax Year: ";
            // A period number of zero or less gives an empty string; otherwise the frequency tag
            // from Utils.PayFrequencyTag is followed directly by the number.
            tile.Period = period.PeriodNo > 0 ? string.Concat(Utils.PayFrequencyTag(period.PayFrequency), period.PeriodNo) : "";
            // DateTime.MinValue is treated as no date and shown as blank; other dates use day,
            // month and four digit year.
            tile.PayDate = period.PayrollDate != DateTime.MinValue ? period.PayrollDate.ToString("dd/MM/yyyy") : "";
            tile.Status = Utils.StatusToDesc(period.Status);
            tile.Enabled = true;

            // Not specified periods return before any counts or message are written, so the tile
            // keeps whatever count values it already had.
            if (period.Status == PayrollStatus.NOTSPECIFIED)
            {
                tile.Enabled = false;
                return;
            }

            //new and next periods have no employee details to show
            if (period.Status == PayrollStatus.NEWPERIOD || period.Status == PayrollStatus.NEXTPERIOD)
            {
                // Count fields are set to null rather than zero so the count elements in the tile
                // template show nothing for these statuses.
                tile.TileMessage = period.Status == PayrollStatus.NEWPERIOD ? "NEW PERIOD AVAILABLE" : "NEXT PERIOD ENTRY";
                tile.NewEmpsCount = null;
                tile.LeaverEmpsCount = null;
                tile.ChangedEmpsCount = null;
                tile.NewEmpsCountDesc = null;
                tile.LeaverEmpsCountDesc = null;
                tile.ChangedEmpsCountDesc = null;
                tile.EntryEmpsCount = null;
                tile.EntryEmpsCountDesc = null;
                return;
            }

            tile.TileMessage = "";
            int leavers = 0;
            int changed = 0;
            int entries = 0;

            // When the employee list is null the count fields are not touched, leaving them at
            // their existing values.
            if (period.Employees != null)
            {
                foreach (Employee employee in period.Employees)
                {
                    //count leavers
                    if (employee.EmploymentDetails != null && employee.EmploymentDetails.EndDate.HasValue && employee.EmploymentDetails.EndDate.Value > DateTime.MinValue)
                    {
                        leavers++;
                    }

                    //count existing employees with changes
                    bool hasChanges = employee.IsChanged
                        || (employee.BasicDetails != null && employee.BasicDetails.IsChanged)
                        || (employee.EmploymentDetails != null && employee.EmploymentDetails.IsChanged
                            && (employee.EmploymentDetails.PropertiesThatHaveChanged == null
                                || employee.EmploymentDetails.PropertiesThatHaveChanged.Count(x => x != "EndDate" && x != "LeaverPayAgain" && x != "Notes") > 0))
                        || (employee.BankDetails != null && employee.BankDetails.IsChanged)
                        || (employee.PeriodData != null && employee.PeriodData.Adjustments != null && employee.PeriodData.Adjustments.Count(x => x.IsStandard == true) > 0)
                        || (employee.PeriodData != null && employee.PeriodData.Hours != null && employee.PeriodData.Hours.Count(x => x.IsStandard == true) > 0);

                    // New employees are reported separately, so their changes are not added to the
                    // changed count.
                    if (hasChanges && !employee.IsNewEmployee)
                    {
                        changed++;
                    }

                    //count payroll entries
                    if (employee.PeriodData != null)
                    {
                        var data = employee.PeriodData;
                        bool hasEntries = (data.Adjustments != null && data.Adjustments.Count(x => x.IsStandard == false) > 0)
                            || (data.Holidays != null && data.Holidays.Count > 0)
                            || (data.Hours != null && data.Hours.Count(x => x.IsStandard == false) > 0)
                            || (data.Salaries != null && data.Salaries.Count > 0)
                            || (data.Sickness != null && data.Sickness.Count > 0)
                            || (data.StatPayments != null && data.StatPayments.Count > 0);

                        if (hasEntries)
                        {
                            // Each employee contributes the size of their largest group of
                            // entries, not the total number of entries; see
                            // GetNumberOfPayrollEntriesForEmployee.
                            entries += GetNumberOfPayrollEntriesForEmployee(data);
                        }
                    }
                }

                tile.NewEmpsCount = period.Employees.Count(x => x.IsNewEmployee);
                tile.LeaverEmpsCount = leavers;
                tile.ChangedEmpsCount = changed;
                tile.NewEmpsCountDesc = "New Employees:";
                tile.LeaverEmpsCountDesc = "Leavers:";
                tile.ChangedEmpsCountDesc = "Employee Changes:";
                tile.EntryEmpsCount = entries;
                tile.EntryEmpsCountDesc = "Payroll Entry:";
            }
        }

        /// <summary>
        /// Populates tiles with the latest period of each pay frequency in the specified payroll, ordered by pay frequency
        /// </summary>
        /// <param name="payrolls">List of payrolls known to this user account</param>
        /// <param name="filter">The PID of the payroll to display</param>
        public void ShowPayrolls(IEnumerable<Payroll> payrolls, string filter)
        {
            try
            {

                btnSubmit.Enabled = true;
                // Reset on every call so the locked state reflects only the company being shown
                // now.
                _showLockedMessage = false;

                if (payrolls != null && payrolls.Count() > 0)
                {

                    List<DashboardViewModel> tiles = new List<DashboardViewModel>();

                    // Only payrolls whose PID equals the filter produce tiles; a filter matching
                    // none leaves an empty tile list bound to the grid.
                    foreach (var payroll in payrolls.Where(pr => pr.PID == filter))
                    {
                        //this sets the tile details for every period that the company has
                        if (payroll.Periods != null)
                        {
                            //get one tile for each frequency in payroll - displaying the latest period
                            foreach (var period in payroll.Periods.GroupBy(pp => pp.PayFrequency, pp => pp).Select(g => g.Aggregate((a, x) => x.TaxYear * 100 + x.PeriodNo > a.TaxYear * 100 + a.PeriodNo ? x : a)).OrderBy(pp => pp.PayFrequency.DescriptionAttr()))
                            {
                                var tile = new DashboardViewModel();
                                // The payroll name is written first but
                                // UpdateTileDetailsWithPeriodDetails then replaces it with the
                                // period's own name.
                                tile.Name = payroll.Name;

                                //update the tile with period information
                                UpdateTileDetailsWithPeriodDetails(ref tile, period);

                                //check if the company has a locked period
                                if (_presenter.CompanyLocked(period))
                                {
                                    // A locked period disables its tile and the submit button, and
                                    // sets the flag used later to show the update message.
                                    tile.Enabled = false;

                                    //disable submit button
                                    btnSubmit.Enabled = false;
                                    _showLockedMessage = true;
                                }

                                tiles.Add(tile);

                            }
                        }
                    }
                    // The tile list is assigned straight to the grid, replacing the designer
                    // binding source, and then SetupView applies the tile layout before the grid
                    // redraws.
                    grdDashboard.DataSource = tiles;
                    SetupView();
                    grdDashboard.RefreshDataSource();
                    grdDashboard.Refresh();

                }

            }
            catch (Exception ex)
            {


                // Errors while building tiles are logged and shown in full rather than passed back
                // to the presenter.
                RemotePayrollEntryComponents.Log.Logger.LogException(ex);
                MessageBox.Show(ex.ToString());

            }
        }

        public void SelectFirstRow()
        {
            // The first tile is focused unconditionally; the selection reported to the presenter
            // depends on the tile below, and a null or locked selection is reported as null.
            tileView1.FocusedRowHandle = 0;
            var tile = (DashboardViewModel)tileView1.GetRow(0);
            if (tile != null)
            {
                if (tile.Enabled || (!tile.Enabled && tileView1.RowCount >= 1))
                {
                    if (tile.PayPeriod != null)
                    {
                        if (_presenter.CompanyLocked(tile.PayPeriod) == false)
                        {
                            _presenter.PeriodSelectionChanged(tile.PayPeriod);

                            tileView1.SelectRow(0);
                        }
                        else
                        {
                            _presenter.PeriodSelectionChanged(null);
                        }

                    }
                }
                else
                {
                    _presenter.PeriodSelectionChanged(null);
                }
            }
            else
            {
                _presenter.PeriodSelectionChanged(null);
            }



            // Timesheet and cloud buttons are enabled only for an enabled tile whose status is not
            // CASUALADDED, NEXTPERIOD, PAYROLLIMPORT or NOTSPECIFIED; the submit button is handled
            // separately in ShowPayrolls.
            EnableButtons(tile != null && tile.Enabled && tile.PayPeriod.Status != PayrollStatus.CASUALADDED && tile.PayPeriod.Status != PayrollStatus.NEXTPERIOD && tile.PayPeriod.Status != PayrollStatus.PAYROLLIMPORT && tile.PayPeriod.Status != PayrollStatus.NOTSPECIFIED);
            btnRefresh.Enabled = true;
        }

        /// <summary>
        /// Enables or disables the timesheet and cloud buttons.
        /// </summary>
        /// <param name="enable"></param>
        private void EnableButtons(bool enable)
        {
            btnGetFromCloud.Enabled = enable;
            btnGetNewTimesheet.Enabled = enable;
            btnSaveToCloud.Enabled = enable;
        }

        #region module display tile setup


        /// <summary>
        /// Sets the tiles up
        /// </summary>
        private void SetupView()
        {
            try
            {

                // BeginUpdate and EndUpdate bracket the option changes so the view redraws once,
                // and EndUpdate sits in finally so drawing resumes even if a setting throws.
                tileView1.BeginUpdate();

                // The layout shows two columns and three rows of 340 by 190 tiles; the element
                // positions in the designer tile template assume this size.
                tileView1.OptionsTiles.ColumnCount = 2;
                tileView1.OptionsTiles.HighlightFocusedTileOnGridLoad = true;
                tileView1.OptionsTiles.RowCount = 3;
                tileView1.OptionsTiles.Orientation = Orientation.Vertical;
                tileView1.OptionsTiles.VerticalContentAlignment =
                    DevExpress.Utils.VertAlignment.Top;


                tileView1.OptionsTiles.Padding = new Padding(20);
                tileView1.OptionsTiles.ItemPadding = new Padding(10);
                tileView1.OptionsTiles.IndentBetweenItems = 20;
                tileView1.OptionsTiles.ItemSize = new Size(340, 190);


                tileView1.Appearance.ItemNormal.ForeColor = Colours.RPEBlack;
                tileView1.Appearance.ItemNormal.BorderColor = Colours.RPELightGray;


                tileView1.MouseMove += TileView1_MouseMove;
            }
            finally
            {
                tileView1.EndUpdate();
            }
        }

        private void TileView1_MouseMove(object sender, MouseEventArgs e)
        {
            // The cursor is a hand over any tile and an arrow elsewhere in the grid.
            var info = tileView1.CalcHitInfo(e.Location);
            Cursor cursor;
            if (!info.InItem)
                cursor = Cursors.Arrow;
            else
                cursor = grdDashboard.Cursor = Cursors.Hand;

            SetCursor(cursor);
        }

        private void SetCursor(Cursor cursor)
        {
            // The cursor is applied at once and again through BeginInvoke, which queues a call
            // that runs after the current message is handled, so the chosen cursor is reapplied
            // after anything else processed in the same mouse message.
            BeginInvoke(new MethodInvoker(delegate
            {
                SetCursorCore(cursor);
            }));
            SetCursorCore(cursor);
        }

        // This method holds the actual logic to change the cursor.
        private void SetCursorCore(Cursor cursor)
        {
            grdDashboard.Cursor = cursor;
        }

        #endregion


        public void ShowPleaseWait(string message)
        {
            Cursor = Cursors.WaitCursor;
            pnlCommands.Enabled = false;
            // The progress overlay fills this control and is brought to the front so it covers the
            // tiles; the command panel and refresh button are disabled until HidePleaseWait runs.
            ProgressControl p = new ProgressControl(message);

            p.Dock = DockStyle.Fill;
            this.Controls.Add(p);
            p.Visible = true;
            p.BringToFront();
            btnRefresh.Enabled = false;
            RaiseProgressChanged(false);

        }

        public bool Close()
        {
            // Always allows the view to close.
            return true;
        }

        public void RefreshData()
        {
        }

        public void RaisePayrollSelectionChanged(PayrollPeriod payrollPeriod)
        {
            try
            {
                // Raised for the presenter's benefit; exceptions from subscribers are logged and
                // shown here instead of reaching the caller.
                if (this.PayrollPeriodSelectionChanged != null)
                    this.PayrollPeriodSelectionChanged(this, new PayrollPeriodSelectionChangedEventArgs(payrollPeriod));
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                this.ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            }
        }

        /// <summary>
        /// Listeners receive false when a wait starts and true when it ends.
        /// </summary>
        public void RaiseProgressChanged(bool completed)
        {
            try
            {
                if (this.ProgressChanged != null)
                    this.ProgressChanged(this, new ProgressChangedEventArgs(completed));
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                this.ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            }
        }


        #region events

        private void tileView1_ItemClick(object sender, DevExpress.XtraGrid.Views.Tile.TileViewItemClickEventArgs e)
        {

            ChangeSelectedTile(sender as DevExpress.XtraGrid.Views.Tile.TileView);

        }

        private void ChangeSelectedTile(DevExpress.XtraGrid.Views.Tile.TileView tileview)
        {
            try
            {
                // The row is read from the view's focused handle, so the focus must already be on
                // the clicked tile before this runs.
                var tile = (DashboardViewModel)tileView1.GetRow(tileview.FocusedRowHandle);

                // The presenter is told of the new period before the grid is refreshed and the
                // buttons are re-evaluated with the same rule as SelectFirstRow.
                _presenter.PeriodSelectionChanged(tile.PayPeriod);

                grdDashboard.RefreshDataSource();
                grdDashboard.Refresh();



                EnableButtons(tile.Enabled && tile.PayPeriod.Status != PayrollStatus.CASUALADDED && tile.PayPeriod.Status != PayrollStatus.NEXTPERIOD && tile.PayPeriod.Status != PayrollStatus.PAYROLLIMPORT && tile.PayPeriod.Status != PayrollStatus.NOTSPECIFIED);

            }
            catch (Exception ex)
            {

                RemotePayrollEntryComponents.Log.Logger.LogException(ex);
                MessageBox.Show(ex.ToString());

            }

        }



        private void btnGetFromCloud_Click(object sender, EventArgs e)
        {
            // The focused row handle identifies which tile the presenter should act on.
            _presenter.GetFromCloud(tileView1.FocusedRowHandle);
        }

        private void btnSaveToCloud_Click(object sender, EventArgs e)
        {
            _presenter.SaveToCloud();
        }

        private void btnGetNewTimesheet_Click(object sender, EventArgs e)
        {
            _presenter.GetNewTimesheet(tileView1.FocusedRowHandle);
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            _presenter.SubmitPeriod();
        }

        private void tileView1_ContextButtonClick(object sender, DevExpress.Utils.ContextItemClickEventArgs e)
        {
            // Focus is moved to the tile whose arrow was clicked before anything else, so
            // ChangeSelectedTile and the presenter both see that tile rather than the previously
            // focused one.
            tileView1.FocusedRowHandle = ((DevExpress.XtraGrid.Views.Tile.TileViewItem)e.DataItem).RowHandle;
            ChangeSelectedTile(sender as DevExpress.XtraGrid.Views.Tile.TileView);
            // The name is compared with the left button's name from the designer; any other
            // context button is handled as the right arrow.
            if (e.Item.Name == "ContextButtonLeft")
                _presenter.LeftContextClicked(tileView1.FocusedRowHandle);
            else
                _presenter.RightContextClicked(tileView1.FocusedRowHandle);
        }

        /// <summary>
        /// Called when the user has changed their mind about the new period from the OpenNextPeriod dialog
        /// Reselects the original tile.
        /// </summary>
        public void ChangePeriodTile(int? rowHandle, PayrollPeriod nextPeriod)
        {
            // Without a row handle the tile is found by matching pay frequency; if no tile has
            // that frequency nothing is changed.
            if (!rowHandle.HasValue)
            {
                rowHandle = GetRowHandleContainingPeriodFrequency(nextPeriod);
            }

            if (rowHandle.HasValue)
            {
                // The existing view model is updated in place, so only a data refresh is needed
                // rather than rebinding a new list.
                var tileViewItem = (DashboardViewModel)tileView1.GetRow(rowHandle.Value);

                //update the tile with new period details
                UpdateTileDetailsWithPeriodDetails(ref tileViewItem, nextPeriod);

                //rebind module to refresh display
                grdDashboard.RefreshDataSource();
                grdDashboard.Refresh();

                EnableButtons(tileViewItem.Enabled && tileViewItem.PayPeriod.Status != PayrollStatus.CASUALADDED && tileViewItem.PayPeriod.Status != PayrollStatus.PAYROLLIMPORT && tileViewItem.PayPeriod.Status != PayrollStatus.NEXTPERIOD && tileViewItem.PayPeriod.Status != PayrollStatus.NOTSPECIFIED);

                // A locked company's period is reported to the presenter as no selection.
                if (_presenter.CompanyLocked(nextPeriod) == false)
                {
                    _presenter.PeriodSelectionChanged(nextPeriod);
                }
                else
                {
                    _presenter.PeriodSelectionChanged(null);
                }

            }
        }

        /// <summary>
        /// Gets the tile handle that contains the relevant period frequency.
        /// </summary>
        /// <param name="period"></param>
        /// <returns></returns>
        private int? GetRowHandleContainingPeriodFrequency(PayrollPeriod period)
        {
            // Row handles are walked from 0 to DataRowCount - 1 and the first tile with the same
            // pay frequency is returned; tiles without a period are skipped.
            for (int i = 0; i <= tileView1.DataRowCount - 1; i++)
            {
                var tile = (DashboardViewModel)tileView1.GetRow(i);
                if (tile.PayPeriod != null && tile.PayPeriod.PayFrequency == period.PayFrequency)
                {
                    return i;
                }
            }
            return null;
        }


        private void cboSelectCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                // The selected item's Value holds the Payroll, and its PID becomes the filter
                // passed to the presenter.
                string selectedPayroll = ((Payroll)((ComboboxItem)cboSelectCompany.Items[cboSelectCompany.SelectedIndex]).Value).PID;
                // Reset so the locked company message can be shown again for the newly chosen
                // company.
                _presenter.CompanyLockedMessageAlreadyShown = false;
                _presenter.ShowPayrolls(selectedPayroll);
            }
        }

        private async void btnRefresh_Click(object sender, EventArgs e)
        {
            // The handler is async void because it is an event handler; the three true arguments
            // are passed straight to the presenter.
            await _presenter.RefreshPayrolls(true, true, true);
        }

        #endregion

        private void tileView1_ContextButtonCustomize(object sender, DevExpress.XtraGrid.Views.Tile.TileViewContextButtonCustomizeEventArgs e)
        {
            DashboardViewModel tile = (DashboardViewModel)tileView1.GetRow(e.RowHandle);
            if (tile != null)
            {
                // Enabled tiles let the arrows show in the default way, while disabled tiles hide
                // both arrows so a locked or not specified period cannot be stepped.
                if (tile.Enabled == true)
                {
                    e.Item.Visibility = DevExpress.Utils.ContextItemVisibility.Auto;
                }
                else
                {
                    e.Item.Visibility = DevExpress.Utils.ContextItemVisibility.Hidden;
                }
            }
        }

        public void UpdateStatusMessage(string text)
        {
            lblStatusMessage.Text = text;
            // The refresh button follows the label's new width with a 10 pixel gap; for example a
            // label at left 350 and width 110 puts the button at left 470.
            btnRefresh.Left = lblStatusMessage.Left + lblStatusMessage.Width + 10;
        }


        private void btnSupport_Click(object sender, EventArgs e)
        {
            // The support hub receives the currently selected period and the account's username.
            Utils.LaunchSupportHub(_dao.SelectedPayrollPeriod, _dao.AccountSettings.Username);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Utils.LaunchHelp(_presenter.PayrollMode());
        }

        /// <summary>
        /// Shows the update required messages if there are locked companies that the current version of rpe does not support.
        /// </summary>
        public void ShowCompanyLockedMessageIfApplicable()
        {
            if (_showLockedMessage == true)
            {
                // Visible reads false while the combo's panel is hidden, which
                // PopulateSelectCompanyCombo does when there is at most one company, so the
                // wording chosen follows how many companies are listed.
                if (cboSelectCompany.Visible == false)
                {
                    MessageBox.Show("An updated version of the Remote Payroll Entry App is required to access this company. To update the app go to www.vendor.example/rpeupdate.", "Update Required", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("An updated version of the Remote Payroll Entry App is required to access this company. To update the app click the Support button and click Update Now.", "Update Required", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }


            }
        }

        /// <summary>
        /// Called when the payroll is able to determine that there is an SSL security issue
        /// </summary>
        public void ShowSecurityMessage(LogType logType)
        {
            // The command panel is disabled for any log type; types other than the two handled
            // below leave it disabled with nothing more shown.
            this.Cursor = Cursors.Default;            
            this.pnlCommands.Enabled = false;
            
            // The certificate warning is shown only when the user has not already chosen to ignore
            // certificate errors; it is docked over the whole control and closes the application
            // once answered.
            if (logType == LogType.CERTIFICATE && _dao.RPESettings.IgnoreCertificateErrors == false)
            {
                RaiseProgressChanged(false);

                var certificateMessage = new XtraMessageBoxFormChk("Remote Payroll Entry was unable to establish a secure connection. This means that it is possible for other people to view your payroll data during transmission. Communication has been stopped however you can choose to ignore this warning by selecting the option below. If you then try again, the warning will not appear. Please contact customer services for assistance.", "Ignore future Remote Payroll Entry secure connection warnings");
                certificateMessage.Name = "xmbFcCertificateMsg";
                this.Controls.Add(certificateMessage);

                certificateMessage.MessageCompleteEvent += Chk_MessageCompleteEvent;
                certificateMessage.Dock = DockStyle.Fill;
                certificateMessage.Visible = true;
                certificateMessage.BringToFront();
            }

            if (logType == LogType.undefined)
            {
                //cert incorrect
                MessageBox.Show("Security Error detected.");
                // An undefined security problem ends the application immediately after the
                // message.
                CloseApp();
            }
        }

        private void Chk_MessageCompleteEvent(bool checkboxValue)
        {
            // Ticking the box stores the choice so later certificate warnings are skipped; the
            // application closes whether or not it was ticked.
            if (checkboxValue == true)
            {
                _dao.RPESettings.IgnoreCertificateErrors = true;
                _dao.SaveSystemSettings();
            }
            CloseApp();
        }


        private static void CloseApp()
        {
            // When running in a UserControlHost (EXE)
            if (Application.MessageLoop)
            {
                // With a message loop running, Application.Exit closes forms normally; otherwise
                // Environment.Exit ends the process at once with exit code 1.
                Application.Exit();
            }
            // When running in SelveLia (Plugin)
            else
            {
                System.Environment.Exit(1);
            }
        }

        /// <summary>
        /// Sum the count of entries for an employee
        /// </summary>
        /// <param name="data">Data for the employee</param>
        /// <returns>Maximum number of entries</returns>
        private int GetNumberOfPayrollEntriesForEmployee(TimesheetPeriodData data)
        {
            // Double iterator.  First go through the different types of data from the server and add to a Hashtable.
            // Records of type "Hour" treated diffeerntly from "Weekly", "Adjustment" etc, so ant identifying records with the same parameters (EG E/O Rate, Hrs pd) will 
            // not be treated as one record in the first pass of checking, they will be checked seaprately in each seaprate "pass"
            //
            // The Hashtable has the Payroll Element Alias combined with the record type
            // This is incremented each time the count for an element appears
            Hashtable periodDataCount = new Hashtable();
            // Each pass counts its own element type under keys prefixed with that type, so entries
            // with the same alias in different types never share a count.
            checkPayElement<EmployeeHour>(periodDataCount, data, "Hours");
            checkPayElement<EmployeeStatPayment>(periodDataCount, data, "StatPayments");
            checkPayElement<EmployeeSalary>(periodDataCount, data, "Salaries");
            checkPayElement<EmployeeSickness>(periodDataCount, data, "Sickness");
            checkPayElement<EmployeeHoliday>(periodDataCount, data, "Holidays");
            checkPayElement<EmployeeAdjustment>(periodDataCount, data, "Adjustments");

            // After iterating through all the Pay elements in the employee record and asking for a count of how many of each type we have we now check the hashtable
            // to find out the maximum number of entries
            int rowMaxCount = 0;
            // The result is the largest single count, or 0 when nothing was counted; for example
            // Hours with aliases A, A and B and Salaries with alias A give Hours:A = 2, Hours:B =
            // 1 and Salaries:A = 1, so 2 is returned.
            foreach (var i in periodDataCount.Keys)
            {
                if ((int)periodDataCount[i] > rowMaxCount)
                {
                    rowMaxCount = (int)periodDataCount[i];
                }
            }
            return rowMaxCount;
        }

        /// <summary>
        /// Get the number of pay elements of a certain type
        /// </summary>
        /// <typeparam name="T">Class of payroll element to recognise</typeparam>
        /// <param name="periodDataCount">Hashtable holding type and number count</param>
        /// <param name="data">Data for the employee</param>
        /// <param name="type">Payroll element type that we hcecking</param>
        public void checkPayElement<T>(Hashtable periodDataCount, TimesheetPeriodData data, string type)
        {
            try
            {
                // The property named by type is read by name and cast to List<T>; a null list adds
                // nothing.
                var payElements = (List<T>)data.GetPropValue(type);
                if (payElements == null)
                    return;

                foreach (T item in payElements)
                {
                    // The alias is read through the dotted path Field.ColumnAlias and joined to
                    // the type with a colon to form the key, so a null alias still produces a key
                    // such as Hours: with nothing after the colon.
                    object alias = item.GetPropValue("Field.ColumnAlias");
                    string countKey = type + ":" + alias;
                    object countForPayElement = periodDataCount[countKey];
                    // Any exception stops the pass for this type but keeps the counts already
                    // added to the table.
                    periodDataCount[countKey] = incrementEntry(countForPayElement);
                }
            }
            catch (Exception e)
            {

            }
        }

        public int incrementEntry(object val)
        {
            // A missing key reads as null and starts the count at 1; otherwise the stored boxed
            // int is increased by one.
            if (val == null)
            {
                return 1;
            }
            else
            {
                return (int)val + 1;
            }
        }

        private void btnOpenSpace_Click(object sender, EventArgs e)
        {
            Utils.LaunchOpenSpace();
        }
    }
}
