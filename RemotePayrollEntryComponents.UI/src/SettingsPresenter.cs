/*
 * Backs the settings screen with four jobs: enabling export by the selected period's status,
 * writing the selected period to a password-protected file, importing a period from such a file,
 * and saving the offline password. The DAO owns the account, the selected period and the storage
 * directory, and every step goes through it. An import matches the file's payroll against the
 * stored payrolls, by PID or, without one, by licence key and company reference, and then refuses,
 * confirms or adds the period. A successful import makes the imported period the selected one,
 * saves the account and notifies the view.
 */
using System;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.Log;
using System.Windows.Forms;
using RemoteEntryWebModels;
using System.IO;
using System.Linq;


namespace RemotePayrollEntryComponents.UI
{
    public class SettingsPresenter
    {
        private ISettingsView _view;
        private IPayrollDao _dao;

        /// <summary>
        /// The constructor calls InitView, so the export button is set as soon as the presenter
        /// exists, using whatever period the DAO has selected at that moment.
        /// </summary>
        public SettingsPresenter(ISettingsView view, IPayrollDao dao)
        {
            this._view = view;
            this._dao = dao;
            this.InitView();
        }

        /// <summary>
        /// Export is enabled only for periods that are ready for export, exported, submitted or
        /// finalised; with no selected period it is disabled.
        /// </summary>
        public void InitView()
        {
            try
            {
                if (_dao.SelectedPayrollPeriod == null)
                {
                    _view.EnableExportButton(false);
                }
                else
                {
                    _view.EnableExportButton(_dao.SelectedPayrollPeriod.Status == PayrollStatus.ReadyForExport ||
                        _dao.SelectedPayrollPeriod.Status == PayrollStatus.ExportedToPayroll ||
                        _dao.SelectedPayrollPeriod.Status == PayrollStatus.SubmittedToPayroll ||
                        _dao.SelectedPayrollPeriod.Status == PayrollStatus.Finalised);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);

                _view.ShowErrorMessage(
                    ex.Message,
                    Utils.UnexpectedErrorMessage(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Expects a selected period: the file name is built from it, the DAO writes the file with
        /// the given password, and the message reports the file name and FileStorageDir.
        /// </summary>
        internal void ExportPeriod(string password)
        {
            string fileName = GetCustomFileNameFromPeriod(_dao.SelectedPayrollPeriod);

            _dao.SavePayrollToFile(_dao.SelectedPayrollPeriod, password, fileName);

            MessageBox.Show("File for " +
                Utils.PeriodDescriptionTaxYear(_dao.SelectedPayrollPeriod) +
                " has been created and is called " + fileName + " and is saved in " + _dao.FileStorageDir + ".",
              "Remote Payroll Entry", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// CompanyRefNo is left-padded with zeros to four characters and never truncated. For
        /// example, company 42 and period 3 give "RPE0042", then the tax-year and frequency texts,
        /// then "3Remote.json".
        /// </summary>
        private string GetCustomFileNameFromPeriod(PayrollPeriod selectedPayrollPeriod)
        {
            return "RPE" + selectedPayrollPeriod.CompanyRefNo.ToString().PadLeft(4, '0') +
                Utils.TaxYearFileFormat(selectedPayrollPeriod.TaxYear) +
                Utils.PayFrequencyToDesc(selectedPayrollPeriod.PayFrequency, true) + selectedPayrollPeriod.PeriodNo.ToString()
                + "Remote.json";
        }

        /// <summary>
        /// Only the file's first period is imported; it takes the payroll's PID and is marked
        /// Finalised. Any exception, including one from an empty Periods collection at the first
        /// index, is logged and reported as a format error.
        /// </summary>
        internal void LoadPayrollFromFile(string fileName, string password)
        {

            try
            {
                Payroll importPayroll = _dao.LoadPayrollFromFile(fileName, password);
                if (importPayroll == null || importPayroll.Periods == null)
                {
                    MessageBox.Show("The file is not in the correct format for importing into Remote Payroll Entry",
                        "Import Timesheet", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                PayrollPeriod importPeriod = importPayroll.Periods[0];
                importPeriod.PID = importPayroll.PID;
                importPeriod.Status = PayrollStatus.Finalised;

                Payroll existingPayroll = null;

                // A PID picks the stored payroll directly; without one, the licence key and
                // company reference are used instead. A null Payrolls list gives no match.
                if (importPayroll.PID != null)
                {
                    existingPayroll = _dao.AccountSettings.Payrolls?.FirstOrDefault(pr => pr.PID == importPayroll.PID);
                }
                else if (_dao.AccountSettings.Payrolls != null)
                {
                    existingPayroll = _dao.AccountSettings.Payrolls.FirstOrDefault(
                                    pr => pr.LicenceKey == importPayroll.LicenceKey &&
                                    pr.CompanyRefNo == importPayroll.CompanyRefNo &&
                                    pr.CompanyRefNo == importPayroll.CompanyRefNo);
                }

                if (existingPayroll != null)
                {
                    // The stored payroll's account groups, departments and analysis levels are
                    // updated from the file before the period checks, so this happens even when
                    // the import is then refused.
                    _dao.UpdatePayrollDepartmentsAndCostingInAccount(existingPayroll.PID, importPayroll.AccountGroups, importPayroll.Departments,
                        importPayroll.AnalysisLevels);

                    // Blocks the import if a later period in the same tax year and frequency was
                    // already exported or submitted; for example, importing period 5 is refused
                    // when period 6 is SubmittedToPayroll.
                    PayrollPeriod laterPeriod = existingPayroll.Periods.FirstOrDefault(
                        pp => importPeriod.PeriodNo < pp.PeriodNo &&
                        pp.TaxYear == importPeriod.TaxYear && pp.PayFrequency == importPeriod.PayFrequency && 
                        (pp.Status == PayrollStatus.ExportedToPayroll || pp.Status == PayrollStatus.SubmittedToPayroll));

                    if (laterPeriod != null)
                    {
                        MessageBox.Show("The timesheet cannot be imported as data has already been submitted to payroll for " +
                                    Utils.PeriodDescriptionTaxYear(laterPeriod) + ".",
                                   "Import Timesheet", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // A matching period that was exported or submitted blocks the import. Any
                    // other matching period is overwritten only after the user answers Yes, and
                    // with no match the period is simply added.
                    PayrollPeriod existingPeriod = existingPayroll.Periods.FirstOrDefault(
                        pp => pp.PeriodNo == importPeriod.PeriodNo &&
                        pp.TaxYear == importPeriod.TaxYear && pp.PayFrequency == importPeriod.PayFrequency);

                    if (existingPeriod != null && (existingPeriod.Status == PayrollStatus.ExportedToPayroll || existingPeriod.Status == PayrollStatus.SubmittedToPayroll))
                    {
                        MessageBox.Show("The timesheet cannot be imported as data has already been submitted to payroll for " +
                                     Utils.PeriodDescriptionTaxYear(existingPeriod) + ".",
                                    "Import Timesheet", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (existingPeriod != null)
                    {
                        if (MessageBox.Show("The timesheet can be imported however, importing the file will overwrite any existing data that has not been submitted to payroll." +
                            Environment.NewLine + "Do you want to continue using this timesheet?", "Import Timesheet", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            AddPeriodToAccount(importPeriod);
                        }
                    }
                    else
                    {
                        //Add Period to account
                        AddPeriodToAccount(importPeriod);
                    }
                }
                else
                {
                    // An unknown payroll without a PID gets a temporary one such as "temp1",
                    // copied to the period so the two stay linked before the payroll is added.
                    if (importPayroll.PID == null)
                    {
                        importPayroll.PID = "temp" + GenerateTempPid();
                        importPeriod.PID = importPayroll.PID;
                    }

                    _dao.AddPayrollToAccount(importPayroll, true);
                    ImportPeriod(importPeriod);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);

                MessageBox.Show("The file is not in the correct format for importing into Remote Payroll Entry",
                       "Import Timesheet", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds the period to the matched payroll in the account, then makes it the selected
        /// period.
        /// </summary>
        private void AddPeriodToAccount(PayrollPeriod importPeriod)
        {
            _dao.AddPayrollPeriodToAccount(importPeriod, true);

            ImportPeriod(importPeriod);
        }

        internal bool PayrollMode()
        {
            return _dao.FileOnlyMode;
        }

        /// <summary>
        /// Records the period's PID as the last payroll used before loading the period, then saves
        /// the account so that choice persists and tells the view the selection changed.
        /// </summary>
        private void ImportPeriod(PayrollPeriod payrollPeriod)
        {
            _dao.AccountSettings.LastPayrollPIDUsed = payrollPeriod.PID;
            _dao.LoadPayrollPeriod(payrollPeriod);

            _dao.SaveAccount();

            _view.RaisePayrollSelectionChanged(payrollPeriod);
        }

        /// <summary>
        /// Counts stored payrolls whose PID starts with "temp" and returns one more; with two such
        /// payrolls it returns "3", and with no payroll list it returns "1".
        /// </summary>
        private string GenerateTempPid()
        {
            int count = _dao.AccountSettings.Payrolls == null ? 0 : _dao.AccountSettings.Payrolls.Count(p => p.PID.StartsWith("temp"));
            count++;
            return count.ToString();
        }

        /// <summary>
        /// Returns FileStorageDir plus a backslash, followed by the selected period's Name when a
        /// period is selected; with no selection the path ends at the backslash.
        /// </summary>
        internal string GetInitialBrowseDirectory()
        {
            string initialDirectory = _dao.FileStorageDir + @"\";
            if (_dao.SelectedPayrollPeriod != null)
            {
                initialDirectory += _dao.SelectedPayrollPeriod.Name;
            }

            return initialDirectory;
        }

        /// <summary>
        /// Unlike the sign-in screen's version, OfflinePasswordConfigured here follows whether the
        /// password is non-empty. System settings are left untouched, and SaveAccount is called
        /// without the password.
        /// </summary>
        public void SaveAccountSettings(string password)
        {
            _dao.AccountSettings.Password = Utils.HashPassword(password);
            _dao.AccountSettings.OfflinePasswordConfigured = !string.IsNullOrEmpty(password);
            _dao.SaveAccount();
        }
    }
}
