/*
 * Connects a dashboard view to a payroll data-access object. It loads payroll lists and pay-period
 * tiles into the view, moves between periods, and runs the cloud retrieve, save, submit and
 * new-timesheet actions. The shared state lives in the dao: SelectedPayrollPeriod and
 * AccountSettings (Payrolls, LastPayrollPIDUsed, LastRefreshDateTime). The cloud actions read that
 * state and change it. Each async void handler checks connectivity, shows a please-wait indicator,
 * and catches RPEException apart from other exceptions, so internet errors are only logged and
 * app-security errors go to the view's security message. RefreshPayrolls is the common path that
 * repopulates the company combo, the payroll list and the status label.
 */
using RemotePayrollEntryComponents.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RemotePayrollEntryComponents.Log;
using RemoteEntryWebModels;
using RemoteEntryPayrollModule;

namespace RemotePayrollEntryComponents.UI
{
	public class DashboardPresenter
	{
        IDashboardView _view;
        IPayrollDao _dao;

        /// <summary>
        /// Reads and writes straight through to the dao's AccountSettings, so the presenter keeps
        /// no copy of its own; within this class only ShowPayrolls(string) sets it.
        /// </summary>
        public string LastPayrollUsed
        {
            get { return _dao.AccountSettings.LastPayrollPIDUsed; }
            private set { _dao.AccountSettings.LastPayrollPIDUsed = value; }
        }

        public DashboardPresenter(IDashboardView view, IPayrollDao dao)
        {
            _view = view;
            _dao = dao;
        }

        /// <summary>
        /// Callers cannot await an async void method, so every exception must be caught here. The
        /// call shows please-wait, passes promptResults false so no result dialogs appear, and
        /// contacts the cloud only when refresh is true.
        /// </summary>
        public async void InitView(bool refresh)
		{
            try 
            {
                await RefreshPayrolls(true, false, refresh);
            }
            catch (Exception ex) 
            { 
                Logger.LogException(ex); 
                _view.ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            } 
		}

        internal void ShowPayrolls( string pid)
        {
            // Records the PID before showing, so LastPayrollUsed matches the payroll now on
            // screen.
            LastPayrollUsed = pid;

            var ps = _dao.AccountSettings.Payrolls;
            ShowPayrolls(pid, ps);
        }

        /// <summary>
        /// Limits the company-locked message to once per refresh cycle; RefreshPayrolls resets it
        /// to false at its start.
        /// </summary>
        public bool CompanyLockedMessageAlreadyShown { get; set; }

		internal void ShowPayrolls(string pid, IEnumerable<Payroll> payrolls)
		{
            _view.ShowPayrolls(payrolls, pid);

            // True when nothing is selected or the selected period belongs to a different payroll
            // PID. In that case the view picks its first row; otherwise the current selection's
            // tile is redrawn with no row handle.
            if (_dao.SelectedPayrollPeriod == null 
                || (_dao.SelectedPayrollPeriod != null 
                    && _dao.SelectedPayrollPeriod.PID != pid))
            {
                _view.SelectFirstRow();
            }
            else
            {
                _view.ChangePeriodTile(null, _dao.SelectedPayrollPeriod);
            }

            if (!CompanyLockedMessageAlreadyShown)
            {
                _view.ShowCompanyLockedMessageIfApplicable();
                CompanyLockedMessageAlreadyShown = true;
            }
		}

        /// <summary>
        /// Works on a clone of the selected period, so the live selection is replaced only after
        /// the user answers Yes. If nothing is selected, null is passed to the dao.
        /// </summary>
        public async void GetFromCloud(int rowHandle)
		{
            try 
            {
                if (_dao.InternetConnectionAvailable())
                {
                    _view.ShowPleaseWait(string.Format("Retrieving data for {0}. Please wait...", Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod)));
                    
                    PayrollPeriod p = null;
                    if (_dao.SelectedPayrollPeriod != null) 
                    {
                        p = (PayrollPeriod)_dao.SelectedPayrollPeriod.Clone();
                    }

                    p = await _dao.RetrievePayrollPeriodDataFromCloud(p);

                    // A null result from the dao means the cloud holds nothing for this period,
                    // and the local data is left untouched.
                    if (p == null)
                    {
                        _view.ShowErrorMessage(string.Format("There is no data to retrieve for {0}.", Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod)), "Remote Payroll Entry");
                    }
                    else if (MessageBox.Show(
                                    string.Format("There is data available for {0}. Do you want to download this now?{1}{1}",
                                        Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod),
                                        Environment.NewLine) +
                                "Clicking Yes will update your system and will result in any existing data being lost.",
                                    "Remote Payroll Entry",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question
                                ) == DialogResult.Yes)
                    {
                        // The selection is replaced before the period is added, saved and
                        // announced, so listeners of RaisePayrollSelectionChanged see the
                        // downloaded period.
                        _dao.SelectedPayrollPeriod = p;
                        _dao.AddPayrollPeriodToAccount(p, true);
                        _dao.SavePayrollPeriod(p);
                        _view.RaisePayrollSelectionChanged(_dao.SelectedPayrollPeriod);
                        _view.ChangePeriodTile(rowHandle, p);
                    }
                }
                else
                {
                    NoInternetMsg();
                }

			}
			catch (RPEException ex)
			{
				Logger.LogException(ex);
                // Internet errors are only logged with no dialog. Every other RPEException,
                // app-security errors included, gets the generic retrieve-failed box here rather
                // than the security message.
                if (ex.RPEMessage.Severity != LogType.INTERNET_ERROR)
                    MessageBox.Show(string.Format("{0} failed to retrieve successfully.", Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod)), "Retrieve Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
                Logger.LogException(ex);
				MessageBox.Show(string.Format("{0} failed to retrieve successfully.", Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod)), "Retrieve Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			finally 
            {
                // Runs on every path, including the no-internet branch where no indicator was
                // shown.
                _view.HidePleaseWait();
            }
		}

        private void NoInternetMsg()
        {
            _view.ShowErrorMessage("The process cannot be completed at this time. This is because you do not have access to the internet.", "Remote Payroll Entry");
        }


        /// <summary>
        /// Checks the server state in order: already submitted blocks a save (the user must use
        /// Submit), then closed blocks it. Both branches redraw from local data (no please-wait, no
        /// prompts, no cloud fetch) before showing their message.
        /// </summary>
        public async void SaveToCloud()
        {
            try
            {
                if (!_dao.InternetConnectionAvailable())
                {
                    NoInternetMsg();
                }
                else if (await _dao.PayrollPeriodIsSubmittedState(_dao.SelectedPayrollPeriod))
                {
                    await RefreshPayrolls(false, false, false);
                    ShowSaveToCloudSubmittedErrorMessage();
                }
                else if (await _dao.PayrollPeriodIsClosedState(_dao.SelectedPayrollPeriod))
                {
                    await RefreshPayrolls(false, false, false);
                    ShowSaveToCloudClosedErrorMessage();
                }
                else
                {
                    _view.ShowPleaseWait(string.Format("Saving {0}. Please wait...", Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod)));

                    // Same dao call SubmitPeriod makes, but with false instead of true as the
                    // second argument.
                    if (await _dao.SavePayrollPeriodDataToCloud(_dao.SelectedPayrollPeriod, false))
                        MessageBox.Show(string.Format("{0} was saved successfully.", Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod)), "Save Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show(string.Format("{0} failed to save successfully.", Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod)), "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (RPEException ex)
            {
                Logger.LogException(ex);
                // Internet errors are logged silently; app-security errors skip the failure box
                // and go to the security message below instead.
                if (ex.RPEMessage.Severity != LogType.INTERNET_ERROR && ex.RPEMessage.Severity != LogType.APP_SECURITY_ERROR)
                    MessageBox.Show(string.Format("{0} failed to save successfully.", Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod)), "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                
                if (ex.RPEMessage.Severity == LogType.APP_SECURITY_ERROR)               
                    CloseAppSecurity(ex);                 
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                _view.ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            }
            finally
            {
                _view.HidePleaseWait();
            }
        }

        /// <summary>
        /// Passes only the exception's severity to the view. It is shared by the save, submit,
        /// new-timesheet and refresh error paths.
        /// </summary>
        private void CloseAppSecurity(RPEException ex)
        {
            _view.ShowSecurityMessage(ex.RPEMessage.Severity);
        }

        /// <summary>
        /// For a non-null period, the lock indicator shows only for Closed status, and the dao
        /// loads the period before the change is raised. A null selection is still raised so the
        /// view can react.
        /// </summary>
        public void PeriodSelectionChanged(PayrollPeriod p_payrollPeriod)
        {
            try
            {
                if(p_payrollPeriod != null)
                {
                    _view.ShowHideLock(p_payrollPeriod.Status == PayrollStatus.Closed);
                    _dao.LoadPayrollPeriod(p_payrollPeriod);
                }
                _view.RaisePayrollSelectionChanged(p_payrollPeriod);
            }
            catch (Exception ex) 
            { 
                Logger.LogException(ex); 
                _view.ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            } 
        }

        public async void SubmitPeriod()
        {
            try
            {
                if (!_dao.InternetConnectionAvailable())
                {
                    NoInternetMsg();
                }
                else if (_dao.SelectedPayrollPeriod == null || _dao.SelectedPayrollPeriod.Status == PayrollStatus.None
                    || _dao.SelectedPayrollPeriod.Status == PayrollStatus.New || _dao.SelectedPayrollPeriod.Status == PayrollStatus.Submitted)
                {
                    ShowSubmissionErrorMessage();
                }
                else
                {
                    // Captured once, so the success message after RefreshPayrolls uses this text
                    // instead of re-reading the selection.
                    string periodsDesc = Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod);
                    _view.ShowPleaseWait(string.Format("Submitting payroll data for {0}. Please wait...", periodsDesc));

                    // The server may have closed the period since it was last loaded; that case
                    // redraws from local data and shows the same message as the local guard.
                    if (await _dao.PayrollPeriodIsClosedState(_dao.SelectedPayrollPeriod))
                    {
                        await RefreshPayrolls(false, false, false);
                        ShowSubmissionErrorMessage();
                    }
                    else if (await _dao.SavePayrollPeriodDataToCloud(_dao.SelectedPayrollPeriod, true))
                    {
                        // refreshFromCloud takes its default of true here, so a successful submit
                        // re-fetches payrolls from the cloud, unlike the closed branch above.
                        await RefreshPayrolls(false, false);
                        MessageBox.Show("The payroll data for " + periodsDesc + " has been successfully sent and is ready for download by the payroll user.", "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        _view.ShowErrorMessage("The process cannot be completed at this time. Please try again later.", "Remote Payroll Entry");
                    }
                }
            }
            catch (RPEException ex)
            {
                Logger.LogException(ex);
                if (ex.RPEMessage.Severity != LogType.INTERNET_ERROR && ex.RPEMessage.Severity != LogType.APP_SECURITY_ERROR)
                    MessageBox.Show("The process cannot be completed at this time. Please try again later.", "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                if (ex.RPEMessage.Severity == LogType.APP_SECURITY_ERROR)
                    CloseAppSecurity(ex);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                _view.ShowErrorMessage(ex.Message, Utils.UnexpectedErrorMessage());
            }
            finally
            {
                _view.HidePleaseWait();
            }
        }

        /// <summary>
        /// Shared by the local status guard and the server-side closed check in SubmitPeriod.
        /// </summary>
        private void ShowSubmissionErrorMessage()
        {
            MessageBox.Show(
                "The process cannot be completed at this time. This is either " +
                    "because you have not yet received a timesheet for the selected frequency, " +
                    "you have manually imported the data or the data for the selected period has " +
                    "already been downloaded by payroll." +
                    Environment.NewLine + Environment.NewLine +
                    "If the data has been manually imported you will need to export the " +
                        "data from the Settings tab and send to payroll manually. If you have " +
                        "submitted the data directly and you need to make any adjustments you will " +
                        "need to contact the payroll user.",
                "Submit to Payroll",
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }

        internal bool CompanyLocked(PayrollPeriod payrollPeriod)
        {
            return _dao.CompanyLocked(payrollPeriod);
        }


        private void ShowSaveToCloudSubmittedErrorMessage()
        {
            MessageBox.Show(
                "The process cannot be completed at this time. This is because you have previously submitted data for this period. Please use 'Submit to Payroll' to save any further information to the cloud.",
                "Remote Payroll Entry",
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }

        private void ShowSaveToCloudClosedErrorMessage()
        {
            MessageBox.Show(
                "The process cannot be completed at this time. This is because you have previously submitted data for this period and payroll have downloaded the data.",
                "Remote Payroll Entry",
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }

        internal void LeftContextClicked(int rowHandle)
        {
            // Precondition: a period is selected and its PID is in AccountSettings.Payrolls,
            // otherwise First throws. Only periods with the same pay frequency are kept, newest
            // first (tax year, then period number, descending), so FirstOrDefault finds the
            // nearest earlier period.
            IEnumerable<PayrollPeriod> periods = (from pr in _dao.AccountSettings.Payrolls.Where(x => x.PID == _dao.SelectedPayrollPeriod.PID).First().Periods
                                                  where pr.PayFrequency == _dao.SelectedPayrollPeriod.PayFrequency
                                                  orderby pr.TaxYear descending, pr.PeriodNo descending
                                                  select pr);
            PayrollPeriod previousPeriod = null;
            if (_dao.SelectedPayrollPeriod.Status != PayrollStatus.New)
            {
                // && binds tighter than ||, so a period matches if it is in the same tax year with
                // a lower PeriodNo that is not -1, or in any earlier positive tax year. Example:
                // with year Y period 5 selected, Y/4 sorts ahead of Y/3 and (Y-1)/52 and is
                // picked; if Y has no lower period, the highest period of the latest earlier year
                // is picked.
                previousPeriod = periods.FirstOrDefault(pp => pp.TaxYear == _dao.SelectedPayrollPeriod.TaxYear && pp.PeriodNo < _dao.SelectedPayrollPeriod.PeriodNo && pp.PeriodNo != -1 || pp.TaxYear > 0 && pp.TaxYear < _dao.SelectedPayrollPeriod.TaxYear);
            }
            else
            {
                // From a New placeholder, the step goes to the first entry in the descending list:
                // the highest period of the highest tax year.
                previousPeriod = periods.FirstOrDefault();
            }
            // With no earlier period the tile stays as it is.
            if (previousPeriod != null)
            {
                _view.ChangePeriodTile(rowHandle, previousPeriod);
            }
        }

        internal void RightContextClicked(int rowHandle)
        {
            // Same selection as LeftContextClicked, sorted oldest first, so FirstOrDefault finds
            // the nearest later period.
            IEnumerable<PayrollPeriod> periods = (from pr in _dao.AccountSettings.Payrolls.Where(x => x.PID == _dao.SelectedPayrollPeriod.PID).First().Periods
                                                  where pr.PayFrequency == _dao.SelectedPayrollPeriod.PayFrequency
                                                  orderby pr.TaxYear ascending, pr.PeriodNo ascending
                                                  select pr);
            // Nothing happens when the current tile is already a New placeholder, so at most one
            // step past the last real period is possible.
            if (_dao.SelectedPayrollPeriod.Status != PayrollStatus.New)
            {
                // Matches a higher PeriodNo in the same tax year, or any period in a later tax
                // year.
                PayrollPeriod nextPeriod = periods.FirstOrDefault(pp => pp.TaxYear == _dao.SelectedPayrollPeriod.TaxYear && pp.PeriodNo > _dao.SelectedPayrollPeriod.PeriodNo || pp.TaxYear > _dao.SelectedPayrollPeriod.TaxYear);
                if (nextPeriod == null)
                {
                    nextPeriod = periods.FirstOrDefault(pp => pp.PeriodNo == -1); // New items
                }

                if (nextPeriod != null)
                {
                    _view.ChangePeriodTile(rowHandle, nextPeriod);
                }
                else
                {
                    // Only Closed or InProgress periods can spawn a placeholder. Other statuses at
                    // the end of the list leave the tile unchanged.
                    if (_dao.SelectedPayrollPeriod.Status == PayrollStatus.Closed || _dao.SelectedPayrollPeriod.Status == PayrollStatus.InProgress)
                    {
                        // The placeholder is a clone with employees and timesheet config cleared,
                        // PPID and PeriodNo set to -1 and status New. It is added in memory to the
                        // payroll's Periods, so a later step finds it through the PeriodNo -1
                        // lookup above.
                        PayrollPeriod newPeriod = (PayrollPeriod)_dao.SelectedPayrollPeriod.Clone();
                        newPeriod.Employees = null;
                        newPeriod.TimesheetConfig = null;
                        newPeriod.PPID = -1;
                        newPeriod.PeriodNo = -1;
                        newPeriod.Status = PayrollStatus.New;

                        _dao.AccountSettings.Payrolls.Where(x => x.PID == _dao.SelectedPayrollPeriod.PID).First().Periods.Add(newPeriod);
                        _view.ChangePeriodTile(rowHandle, newPeriod);
                    }
                }
            }
        }

        internal async void GetNewTimesheet(int rowHandle)
        {
            try
            {
                // Unlike GetFromCloud, please-wait appears before the connectivity check; the
                // finally block hides it either way.
                _view.ShowPleaseWait("Checking for new timesheet. Please wait...");
                if (_dao.InternetConnectionAvailable())
                {
                    PayrollPeriod new_period = await _dao.GetPayrollPeriodWithNewTimesheetAvailableFromCloud(_dao.SelectedPayrollPeriod);
                    if (new_period != null)
                    {
                        if (MessageBox.Show("There is a new timesheet available for " + Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod)
                            + ". Do you want to download this now?" + Environment.NewLine + Environment.NewLine
                            + "Clicking Yes will update your system and will result in any existing data being lost.",
                            "Remote Payroll Entry", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The period is added to the account and activated, awaited, before
                            // the tile changes. SelectedPayrollPeriod is not set and nothing is
                            // saved locally here.
                            _dao.AddPayrollPeriodToAccount(new_period, true);                      
                            await _dao.ActivatePayrollPeriod(new_period);
                            _view.ChangePeriodTile(rowHandle, new_period);
                        }             
                    }
                    else
                    {
                        MessageBox.Show("There are no new timesheets available for " + Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod) + ".", "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    NoInternetMsg();
                }

            }
            catch (RPEException ex)
            {
                Logger.LogException(ex);
                if (ex.RPEMessage.Severity != LogType.INTERNET_ERROR && ex.RPEMessage.Severity != LogType.APP_SECURITY_ERROR)
                    _view.ShowErrorMessage("The process cannot be completed at this time. Please try again later.", "Remote Payroll Entry");

                if (ex.RPEMessage.Severity == LogType.APP_SECURITY_ERROR)
                    CloseAppSecurity(ex);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                // Shows a fixed retry message rather than ex.Message, unlike SaveToCloud and
                // SubmitPeriod.
                _view.ShowErrorMessage("The process cannot be completed at this time. Please try again later.", "Remote Payroll Entry");
            }
            finally
            {
                _view.HidePleaseWait();
            }
        }


        /// <summary>
        /// Returns true once the cloud step has succeeded or been skipped (refreshFromCloud false).
        /// It returns false when offline or when the cloud call throws. Clearing the locked-message
        /// flag lets the next ShowPayrolls show that message again.
        /// </summary>
        internal async Task<bool> RefreshPayrolls(bool wrapWithPleaseWait, bool promptResults, bool refreshFromCloud = true)
        {
            CompanyLockedMessageAlreadyShown = false;

            bool refreshed = false;
            if (wrapWithPleaseWait)
            {
                _view.ShowPleaseWait("Checking for new timesheets. Please wait...");
            }

            try
            {


                // The connectivity check only runs when a cloud refresh is requested. When
                // offline, the method still falls through to repopulate from the local account
                // settings.
                if (!refreshFromCloud || _dao.InternetConnectionAvailable())
                {
                    if (refreshFromCloud)
                    {
                        var newPeriods = await _dao.RefreshAccountPayrollsAndPeriods();

                        if (promptResults)
                        {
                            // A null list and an empty list both count as no new periods.
                            if (newPeriods == null || newPeriods.Count == 0)
                            {
                                MessageBox.Show("There are no new periods available.", "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                string messageText = "New timesheets have been downloaded for the following periods:";
                                // New periods are grouped by PID. A payroll-name heading is
                                // written only when that PID is in the account, followed by one
                                // indented line per period: frequency tag then period number.
                                foreach (var periodGrouping in newPeriods.GroupBy(x => x.PID))
                                {
                                    Payroll payroll = _dao.AccountSettings.Payrolls.FirstOrDefault(x => x.PID == periodGrouping.Key);
                                    if (payroll != null)
                                    {
                                        messageText += string.Format("\n\n     {0}", payroll.Name + ":");
                                    }
                                    foreach (PayrollPeriod period in periodGrouping)
                                    {
                                        messageText += string.Format("\n        - {0}{1}", Utils.PayFrequencyTag(period.PayFrequency), period.PeriodNo);
                                    }
                                }
                                MessageBox.Show(messageText, "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        // Set only after a cloud refresh, so the status label keeps showing the
                        // last cloud refresh time after local-only redraws.
                        _dao.AccountSettings.LastRefreshDateTime = DateTime.Now;
                    }
                    refreshed = true;
                }
                else
                {
                    if (promptResults) NoInternetMsg();
                }

                List<Payroll> payrolls = _dao.AccountSettings.Payrolls;
                // The combo returns the PID it ends up selecting, and that PID drives
                // ShowPayrolls.
                string selectedPayrollPID = _view.PopulateSelectCompanyCombo(payrolls);
                ShowPayrolls(selectedPayrollPID, payrolls);
                UpdateStatusLabel(_dao.AccountSettings.LastRefreshDateTime);
                // Each non-security path hides the indicator itself because there is no finally
                // block.
                _view.HidePleaseWait();
            }
            catch (RPEException ex)
            {
                Logger.LogException(ex);
                // An error box appears only when results were requested and the severity is
                // neither internet nor app security.
                if (ex.RPEMessage.Severity != LogType.INTERNET_ERROR && promptResults && ex.RPEMessage.Severity != LogType.APP_SECURITY_ERROR)
                    _view.ShowErrorMessage("The process cannot be completed at this time. Please try again later.", "Remote Payroll Entry");
                else if (ex.RPEMessage.Severity == LogType.APP_SECURITY_ERROR)
                {
                    CloseAppSecurity(ex);
                    // The app-security branch returns straight away, without hiding the indicator
                    // and without the repopulate step.
                    return refreshed;
                }
                _view.HidePleaseWait();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                if (promptResults)
                {
                    _view.ShowErrorMessage("The process cannot be completed at this time. Please try again later.", "Remote Payroll Entry");
                }
                _view.HidePleaseWait();
            }

            return refreshed;
        }

        /// <summary>
        /// Produces the full weekday name, day number without a leading zero, ordinal suffix, full
        /// month name and four-digit year, then a 24-hour time. For example, day 3 at 14:05 gives
        /// "3rd" and "14:05". Names follow the current culture.
        /// </summary>
        private void UpdateStatusLabel(DateTime dateTime)
        {
            string dtStr = string.Format("{0:dddd d}{1} {0:MMMM yyyy}", dateTime, GetDaySuffix(dateTime.Day));
            _view.UpdateStatusMessage("Your data was last updated on " + dtStr + " at " + dateTime.ToString("HH:mm") + ".");
        }

        /// <summary>
        /// English ordinal suffix; 11, 12 and 13 fall to the default, giving 11th, 12th and 13th,
        /// while 22 gives "22nd".
        /// </summary>
        private string GetDaySuffix(int dayOfMonth)
        {
            switch (dayOfMonth)
            {
                case 1:
                case 21:
                case 31:
                    return "st";
                case 2:
                case 22:
                    return "nd";
                case 3:
                case 23:
                    return "rd";
                default:
                    return "th";
            }
        }

        internal string GetInitialBrowseDirectory()
        {
            return _dao.FileStorageDir;
        }

        internal bool PayrollMode()
        {
            // Returns the dao's FileOnlyMode flag unchanged.
            return _dao.FileOnlyMode;
        }
    }
}
