/*
 * Writes one PDF per employee who has an email address, records each attempt in the database, then
 * loads the resulting log file. DoPublishing fetches the employee list and rewrites the publish
 * folder. It then walks the list, writing an intent row and exporting through one of two
 * CreateExportFile overloads, with progress sent through the supplied BackgroundWorker. The
 * employee being processed is shared through CurrentOpenPAYEEmployee, which the export overloads
 * and UpdatePublishing all read. CompletePublishing runs afterwards: it judges success from the
 * Exported flags, reports through AddError and may offer to print for employees without an email
 * address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReportEngine.Common.ConvertedItems;
using System.ComponentModel;
using ReportEngine.Common.ReportClasses.Base;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using System.IO;

namespace ReportEngine.Common.Utilities
{
    public class PayslipPublisher : AbstractPublisher
    {
        /// <summary>
        /// Employees returned by the export controller. A null list makes CompletePublishing report
        /// a publishing failure unless publishing was cancelled.
        /// </summary>
        private List<OpenPAYEEmployee> OpenPAYEEmployees { get; set; }
        /// <summary>
        /// Employees from that list without an email address. DoPublishing fills it only for the
        /// two products it checks, and CompletePublishing uses it to offer or flag printing for
        /// them.
        /// </summary>
        private List<OpenPAYEEmployee> NonOpenPAYEEmployees { get; set; }
        /// <summary>
        /// The employee the loop is on. It is set before each export, so both CreateExportFile
        /// overloads and UpdatePublishing read the same person.
        /// </summary>
        private OpenPAYEEmployee CurrentOpenPAYEEmployee { get; set; }
        /// <summary>
        /// Reset to false at the start of DoPublishing. While true, the loop skips exports and the
        /// failure message for a null list is suppressed.
        /// </summary>
        private bool PublishCancelled { get; set; }

        /// <summary>
        /// Internal, so instances come from PublishFactory.Make, which uses this class for the
        /// payslip, P60 and P45 publish types.
        /// </summary>
        internal PayslipPublisher(AbstractReport report) : base(report)
        {
        }

        /// <summary>
        /// Heading shown while preparing. Every type other than P45 gets the payslip wording.
        /// </summary>
        protected override string MainText
        {
            get { return Report.Type == ReportType.P45 ? "Preparing P45 data" : "Preparing ePayslip Data"; }
        }

        /// <summary>
        /// Label used in the print prompt, giving "P45s" or "Payslips". Every type other than P45,
        /// P60 included, reads as Payslip.
        /// </summary>
        protected string ReportTypeDescription
        {
            get { return Report.Type == ReportType.P45 ? "P45" : "Payslip"; }
        }

        /// <summary>
        /// Exports one employee's PDF from a prepared LocalReport. The default percentage of -1
        /// reports no progress, and a larger value is truncated to int, so 33.33 is reported as 33.
        /// The file path is PublishDirectory followed by the employee's file name for the chosen
        /// type plus ".pdf", so PublishDirectory must already end in a separator, as DoPublishing
        /// arranges.
        /// </summary>
        protected override void CreateExportFile(
            BackgroundWorker worker,
            ExportController exportController,
            LocalReport report, decimal percentage = (decimal)-1)
        {
            if (percentage > (decimal)-1)
            {
                worker.ReportProgress((int)percentage);
            }

            // EmployeeToPublish is assigned before PopulateReportParameters so the parameters are
            // filled for the current employee.
            Report.EmployeeToPublish = CurrentOpenPAYEEmployee.EmpNo;
            Report.PopulateReportParameters(report);

            try
            {
                exportController.ExportReport(
                        Report,
                        ExportFormats.PDF,
                        ExportDestinations.Disk,
                        Report.PublishDirectory + CurrentOpenPAYEEmployee.GetFileName(Report.OpenPAYEFileType) + ".pdf",
                        report);
                        // If ExportReport throws, the exception is swallowed and Exported stays
                        // false. CompletePublishing counts these flags to decide success.
                        CurrentOpenPAYEEmployee.Exported = true;
            }
            catch {}
        }

        /// <summary>
        /// Advanced-report path: the report is prepared by name for the current employee instead of
        /// taking a LocalReport. PrepareAdvancedReport runs outside the try, so its exceptions
        /// reach DoPublishing, while export failures only leave Exported false.
        /// </summary>
        protected override void CreateExportFile(
            BackgroundWorker worker,
            ExportController exportController,
            decimal percentage = (decimal)-1)
        {
            if (percentage > (decimal)-1)
            {
                worker.ReportProgress((int)percentage);
            }

            Report.EmployeeToPublish = CurrentOpenPAYEEmployee.EmpNo;
            Report.PrepareAdvancedReport(ReportName);

            try
            {
                if (!PublishCancelled)
                {
                    exportController.ExportReport(
                            Report,
                            ExportFormats.PDF,
                            ExportDestinations.Disk,
                            Report.PublishDirectory + CurrentOpenPAYEEmployee.GetFileName(Report.OpenPAYEFileType) + ".pdf");
                    CurrentOpenPAYEEmployee.Exported = true;
                }
            }
            catch { }
        } 

        /// <summary>
        /// When printing was cancelled, this only closes the progress form. Otherwise, with a list
        /// present, no emailed employees is reported but counts as success, and emailed employees
        /// with none exported is a failure. Success is left untouched when at least one was
        /// exported.
        /// </summary>
        protected override void CompletePublishing()
        {
            //Ensure progress bar hits 100% otherwise we get an exception
            Progress.ReportProgress.Value = Progress.ReportProgress.Maximum;

            if (Report.PrintCanceled)
            {
                Progress.Close();
            }
            else
            {
                //Move the progress form off the screen so we can use msg boxes
                Progress.Left = -600;

                //Check if any of the employees have email addresses
                if (OpenPAYEEmployees != null)
                {
                    if (OpenPAYEEmployees.Count(employee => employee.HasEmailAddress) == 0)
                    {
                        if (Report.Type == ReportType.P45)
                        {
                            AddError("OpenPayslips", "No employees with payslip information to publish in the selected pay period.", false);
                        }
                        else
                        {
                            AddError("OpenPayslips", "No employees with payslip information to publish in the selected pay period.", false);
                        }

                        Success = true;
                    }
                    else if(OpenPAYEEmployees.Count(employee => employee.Exported) == 0)
                    {
                        if (Report.Type == ReportType.P45)
                        {
                            AddError("OpenPayslips", "There was an issue whilst publishing P45 information.", true, false);
                        }
                        else
                        {
                            AddError("OpenPayslips", "There was an issue whilst publishing payslip information in the selected pay period.", true, false);
                        }

                        Success = false;
                    }

                    // For these two products, LaunchOpenPAYE is called with false and the log is
                    // loaded, but only if at least one PDF was written.
                    if (Report.Options.PayrollProduct == Product.Earnie || Report.Options.PayrollProduct == Product.Basics)
                    {
                        if (0 < OpenPAYEEmployees.Count(employee => employee.Exported))
                        {
                            Tools.LaunchOpenPAYE(Report, false);                       
                            LoadPublishingLog(Report);
                        }

                        if (!Report.Options.IsReportPackPrint)
                        {
                            // The print offer appears only outside report-pack runs, only when
                            // some employees lack an email address, and only on page 1.
                            if (NonOpenPAYEEmployees != null && NonOpenPAYEEmployees.Count > 0)
                            {
                                if (Report.Options.Page == 1)
                                {
                                    if (System.Windows.Forms.MessageBox.Show("Do you want to print " + ReportTypeDescription + "s for employees without an email address?", "Payroll Reporting", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        // These settings change before PrepareReport is called
                                        // again with the same report name. Setting
                                        // EmployeeToPublish to 0 drops the single-employee value
                                        // left by the last export.
                                        Report.EmployeeToPublish = 0;
                                        Report.PreRequisites.PrintUnpublishedPayslips = true;
                                        Report.Publish = false;
                                        Report.PrepareReport(ReportName);
                                    }
                                }
                            }
                        }
                    }

                    // In a report pack no dialog is shown. Instead the pack is flagged to generate
                    // the non-email employees, and the value left by the last export is cleared.
                    if (Report.Options.IsReportPackPrint)
                    {
                        Report.EmployeeToPublish = 0;

                        if (NonOpenPAYEEmployees != null && NonOpenPAYEEmployees.Count > 0)
                        {
                            Report.Options.ReportPackGenerateNonEmailEmployees = true;
                        }
                    }
                }
              else
                {
                // A null employee list counts as a failure unless publishing was cancelled.
                if(!PublishCancelled)
                    {
                    if (Report.Type == ReportType.P45)
                    {
                        AddError("OpenPayslips", "There was an issue whilst publishing P45 information.", true, false);
                    }
                    else
                    {
                        AddError("OpenPayslips", "There was an issue whilst publishing payslip information in the selected pay period.", true, false);
                    }

                        Success = false;
                    }
                }

                Progress.Close();
            }
        }

        /// <summary>
        /// Routes a message by mode. In a report-pack run nothing is shown, and the message is
        /// queued through AddReportPackError only when reportPackError is true; that method drops
        /// duplicates. Otherwise a message box is shown, but with firstPageOnly only when
        /// Options.Page is 1. For example, the no-email call passes reportPackError false, so a
        /// pack run records nothing for it.
        /// </summary>
        protected void AddError(string title, string message, bool reportPackError = true, bool firstPageOnly = false)
        {
            if (Report.Options.IsReportPackPrint)
            {
                if (reportPackError)
                {
                    Report.Options.AddReportPackError(message);
                }
            }
            else
            {
                if (firstPageOnly)
                {
                    if (Report.Options.Page == 1)
                    {
                        MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Does nothing in report-pack runs. The caption reads as Surname Forename(EmpCode), with
        /// no space before the bracket. It changes only for emailed employees, so skipped employees
        /// leave the previous name showing. Values above Maximum are not assigned.
        /// </summary>
        protected override void UpdatePublishing(ProgressChangedEventArgs e)
        {
            if (!Report.Options.IsReportPackPrint)
            {
                if (CurrentOpenPAYEEmployee.HasEmailAddress)
                {
                    Progress.SubCaption = CurrentOpenPAYEEmployee.Surname + " " + CurrentOpenPAYEEmployee.Forename + "(" + CurrentOpenPAYEEmployee.EmpCode + ")";
                }

                if (e.ProgressPercentage <= Progress.ReportProgress.Maximum)
                {
                    Progress.ReportProgress.Value = e.ProgressPercentage;
                }
            }
        }

        /// <summary>
        /// Fetches the employees, then exports each emailed one in list order. progressCount counts
        /// every employee, emailed or not. With 4 employees the third gives 3 / 4 * 100 = 75, even
        /// if earlier ones were skipped.
        /// </summary>
        protected override void DoPublishing(BackgroundWorker worker, string reportName)
        {
            var progressCount = 0;
            var exportController = new ExportController();

            ReportName = reportName;
            PublishCancelled = false;

            try
            {
                if (!PublishCancelled)
                {
                    OpenPAYEEmployees = exportController.GetOpenPAYEEmployees(Report.PublishPDFType, Report);

                    // Turns the folder name into ApplicationPath\folder\ with a trailing separator
                    // for the file and log paths built later. Because it builds on the current
                    // value, PublishDirectory must still hold the bare folder name here.
                    Report.PublishDirectory = Report.Options.ApplicationPath + "\\" + Report.PublishDirectory + "\\";
                    // Called with true before any export; CompletePublishing calls it with false
                    // afterwards.
                    Tools.LaunchOpenPAYE(Report, true);

                    if (OpenPAYEEmployees != null)
                    {
                        OpenPAYEEmployees.ForEach(objOpenPAYEEmployee =>
                        {
                            CurrentOpenPAYEEmployee = objOpenPAYEEmployee;
                            ++progressCount;

                            // After a cancel, the remaining employees are still iterated, but
                            // nothing is recorded or exported for them.
                            if (!Report.PrintCanceled && !PublishCancelled)
                            {
                                var percentage = ((decimal)progressCount / OpenPAYEEmployees.Count) * 100;

                                if (objOpenPAYEEmployee.HasEmailAddress)
                                {
                                    // The intent row is written before the export is tried, so a
                                    // failed export still leaves a pending row.
                                    RecordIntentToPublish(Report, objOpenPAYEEmployee);

                                    if (!Report.IsAdvancedReport)
                                    {
                                        LocalReport publishingReport = null;

                                        // Payslip reports are set up with the employee's number
                                        // and other types with 0. In both cases CreateExportFile
                                        // then sets EmployeeToPublish before filling parameters.
                                        if (Report.Type == ReportType.Payslip)
                                        {
                                            publishingReport = SetupReport(reportName, objOpenPAYEEmployee.EmpNo);
                                        }
                                        else
                                        {
                                            publishingReport = SetupReport(reportName, 0);
                                        }

                                        CreateExportFile(worker, exportController, publishingReport, percentage);
                                        // Each employee gets a fresh LocalReport, which is
                                        // disposed straight after its export.
                                        publishingReport.Dispose();
                                        publishingReport = null;
                                    }
                                    else
                                    {
                                        CreateExportFile(worker, exportController, percentage);
                                    }                                   
                                }
                            }

                            // After each employee, skipped or not, this forces a collection, waits
                            // for finalizers, then processes pending window messages.
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                            Application.DoEvents();
                        });

                        if (Report.Options.PayrollProduct == Product.Earnie || Report.Options.PayrollProduct == Product.Basics)
                        {
                            if (OpenPAYEEmployees != null)
                            {
                                // Built after the loop from the same list. For other products it
                                // is not filled here.
                                NonOpenPAYEEmployees = OpenPAYEEmployees.Where(x => !x.HasEmailAddress).ToList();
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
                throw;
            }
            finally
            {
                exportController = null;
            }
        }

        /// <summary>
        /// Writes a pending row for one employee. The row holds the report type name, the report
        /// description, the composite period, the current time, success false and "Waiting to be
        /// sent...". The flag before success is true here and false for rows loaded from the log.
        /// </summary>
        private void RecordIntentToPublish(AbstractReport report, OpenPAYEEmployee employee)
        {
            var databaseAdmin = new DatabaseAdmin(Report.Options);
            int empNo = employee.EmpNo;
            string modular = report.Type.ToString();
            string packageOptionDescription = report.EarnieReportDescription;
            int compositePeriod = 0;
            DateTime publishDateTime = DateTime.Now;
            bool success = false;
            string errorMessage = "Waiting to be sent...";

            // P45 rows use the paid-up-to frequency and period; every other type uses the current
            // pay frequency and period.
            switch (report.Type)
            {
                case ReportType.P45:
                    compositePeriod = BuildCompositePeriod(employee.TaxYear, employee.P45PaidUpToPeriodFrequency, employee.P45PaidUpToPeriod);
                    break;
                default:
                    compositePeriod = BuildCompositePeriod(employee.TaxYear, employee.PayFrequency, employee.PeriodNo);
                    break;
            }

            databaseAdmin.RecordPublishToDatabase(report.OperatorId,empNo, modular, packageOptionDescription, compositePeriod, publishDateTime, true, success, errorMessage);
        }
        /// <summary>
        /// Reads Publishing.log from the publish folder, stores one row per valid line, then writes
        /// a closing row.
        /// </summary>
        private void LoadPublishingLog(AbstractReport report)
        {

            var databaseAdmin = new DatabaseAdmin(Report.Options);
            // Load the publishing.log into the database.
            var publishLogPath = Path.Combine(report.PublishDirectory,"Publishing.log");

            try
            {
                if (File.Exists(publishLogPath))
                {

                    // Read each line of the file.
                    foreach (string line in File.ReadLines(publishLogPath))
                    {

                        // Split each line into its component parts.
                        var values = line.Split('|');

                        // Unpack the values into variables.
                        if (values.Length == 7)
                        {
                            // Only lines with exactly seven '|' fields are stored. The fields are:
                            // 0 employee number, 1 frequency, 2 period, 3 tax year, 4 recipient, 5
                            // success flag and 6 error text. For example, 12|M|6|21|x|0|"Bounced"
                            // gives employee 12, period 21106 and a failure with message Bounced.
                            int empNo = 0;
                            string sentTo = "";
                            string errorMessage = "";
                            int compositePeriod = 0;
                            DateTime publishDateTime = DateTime.Now;
                            bool success = false;
                            var packageOption = "";

                            // An empty first field keeps employee 0, an empty recipient and period
                            // 0, but the success flag and message are still stored.
                            if (values[0].Length > 0)
                            {
                                // int.Parse throws on non-numeric text. The catch below then ends
                                // the whole load, skipping later lines and the closing row.
                                empNo = int.Parse(values[0]);
                                sentTo = values[4];
                                compositePeriod = BuildCompositePeriod(int.Parse(values[3]), values[1], int.Parse(values[2]));
                            }

                            // Only the exact text "1" counts as success. The message is kept only
                            // on failure, with its surrounding quotes removed.
                            success = values[5] == "1";
                            errorMessage = StripTextDelimiter(success ? "" : values[6]);

                            databaseAdmin.RecordPublishToDatabase(report.OperatorId, empNo, sentTo, packageOption, compositePeriod, publishDateTime, false, success, errorMessage);
                        }
                    }
                }

                // Written once after the lines are read, or straight away when the file does not
                // exist: employee 0, period 0, success false.
                databaseAdmin.RecordPublishToDatabase(report.OperatorId, 0, "", "", 0, DateTime.Now, false, false, "User cancelled or unknown error.");
            }
            catch
            {
            }

        }

        /// <summary>
        /// Removes at most one double quote from each end. A value wrapped in quotes loses both, a
        /// lone quote becomes an empty string, and null or empty input is returned as is.
        /// </summary>
        private string StripTextDelimiter(string text)
        {
            var value = text;

            if (!string.IsNullOrEmpty(value))
            {
                if (value.StartsWith("\""))
                {
                    value = value.Remove(0, 1);
                }
                if (value.EndsWith("\""))
                {
                    value = value.Remove(value.Length - 1, 1);
                }
            }

            return value;
        }

        /// <summary>
        /// Encodes taxYear * 1000, plus 100 when the frequency is 'm' or 'q' in any case, plus the
        /// period. For example, year 21 with "M" and period 6 gives 21106, and with "W" and period
        /// 6 gives 21006. With no frequency or period 0 only 21000 is returned.
        /// </summary>
        private int BuildCompositePeriod(int taxYear, string payFrequency, int payPeriod)
        {
            var compositePeriod = 0;

            compositePeriod = (taxYear * 1000);

            if (!string.IsNullOrEmpty(payFrequency) && payPeriod != 0)
            {
                switch (payFrequency.ToLower())
                {
                    case "m":
                        compositePeriod += 100;
                        break;
                    case "q":
                        compositePeriod += 100;
                        break;
                }
                compositePeriod += payPeriod;
            }

            return compositePeriod;
        }
    }   
}
