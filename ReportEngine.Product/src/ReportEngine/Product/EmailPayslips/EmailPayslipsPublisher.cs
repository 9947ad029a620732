/*
 * Opens the email payslips form for a report and sets the report up to print payslips that were
 * not published. ExportToPDFForPublish does all of this in one call. It sets up the report
 * definition and shows the form without waiting. It then reads the employees for the week and
 * month and sets aside those with no email address. If a second page exists, it switches the
 * report from publishing to printing. The overrides for background publishing do nothing here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.EmailPayslips
{
    public class EmailPayslipsPublisher : AbstractPublisher
    {
        #region Constructors

        public EmailPayslipsPublisher(AbstractReport report) : base(report)
        { }

        #endregion

        #region Variables

        private List<EmployeeEmailDetails> EmployeesToEmail { get; set; }
        private List<EmployeeEmailDetails> EmployeesToPrint { get; set; }
        private EmployeeEmailDetails CurrentEmployee { get; set; }

        #endregion

        #region Public methods

        protected override string MainText
        {
            get { return "Opening Email Payslips Form"; }
        }

        /// <summary>
        /// Returns false after logging a warning if anything throws. Otherwise it returns Success,
        /// which this method sets only in the else branch below.
        /// </summary>
        public override bool ExportToPDFForPublish(string reportName)
        {
            try
            {
                ReportName = reportName;

                var reportDefinition = SetupReport(reportName);

                var emailPayslipsForm = new EmailPayslipsForm(Report, reportDefinition);
                // Show returns at once, so the rest of this method runs while the form is open.
                emailPayslipsForm.Show();

                var dbAdmin = new DatabaseAdmin(Report.Options);
                // The last argument is true only for PayrollDocuments reports.
                EmployeesToEmail = dbAdmin.GetEmployeeEmailList(Report.Options.WeekNo, Report.Options.MonthNo,
                                                              false, "", Report.Type == ReportType.PayrollDocuments);

                if (EmployeesToEmail != null)
                {
                    // Blank or whitespace-only addresses count as missing. If the list is null,
                    // EmployeesToPrint keeps whatever value it had before.
                    EmployeesToPrint = EmployeesToEmail.Where(x => string.IsNullOrWhiteSpace(x.EmailAddress)).ToList();
                }

                // After the controller removes the EMAIL-PAYSLIPS entry, Pages[1] is the page
                // after the payslip page. If it is missing or empty there is nothing to print, and
                // the call reports failure.
                if (Report.Pages.Count > 1 && !string.IsNullOrEmpty(Report.Pages[1]))
                {
                    Report.EmployeeToPublish = 0;
                    Report.PreRequisites.PrintUnpublishedPayslips = true;

                    Report.Publish = false;
                }
                else
                {
                    Success = false;
                }

                return Success;
            }
            catch (Exception error)
            {
                var msError = new MSReportsError(Logger.LogType.Warning, error, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
                Logger.Instance.LogError(msError);
                return false;
            }
        }

        #region Abstracts

        protected override void CompletePublishing()
        {
        }

        protected override void UpdatePublishing(ProgressChangedEventArgs e)
        {
        }

        protected override void CreateExportFile(BackgroundWorker worker, ExportController exportController, Microsoft.Reporting.WinForms.LocalReport report, decimal percentage = -1)
        {
        }

        protected override void CreateExportFile(BackgroundWorker worker, ExportController exportController, decimal percentage = -1)
        {
        }

        protected override void DoPublishing(BackgroundWorker worker, string reportName)
        {
        }

        #endregion

        #endregion
    }
}
