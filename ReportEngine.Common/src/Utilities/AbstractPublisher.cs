/*
 * Base for publishers that run a report export on a BackgroundWorker while a modal progress form
 * is shown. ExportToPDFForPublish wires the worker's three events, starts the work with the report
 * name as its argument, then blocks in ShowDialog. Subclasses do the actual work in DoPublishing
 * on the worker thread and react in UpdatePublishing and CompletePublishing. SetupReport resolves
 * the report file path and builds a LocalReport whose data sources come from the wrapped report.
 * Success starts true, is cleared only when DoPublishing throws, and is what ExportToPDFForPublish
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using ReportEngine.Common.ReportClasses.Base;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using System.Reflection;
using System.Data;
using PDFPasswordProtected;

namespace ReportEngine.Common.Utilities
{
    public abstract class AbstractPublisher : IPublisher
    {
        protected BackgroundWorker PublishingWorker { get; set; }
        protected ProgressForm Progress { get; set; }
        protected AbstractReport Report { get; set; }
        protected string ReportName { get; set; }

        protected bool Success { get; set; }

        protected abstract string MainText { get; }

        public AbstractPublisher(AbstractReport report)
        {
            Report = report;
            Success = true;
        }

        /// <summary>
        /// The output method used by all types of publish, this method manages the Reportviewer, the progress form and the background worker for each publish.
        /// </summary>
        /// <param name="reportName">The report name without the file extension.</param>
        /// <returns>Returns True if publish was created successfully.</returns>
        public virtual bool ExportToPDFForPublish(string reportName)
        {
            try
            {
                ReportName = reportName;

                // Only the Earnie and Basics payroll products pass 110 to
                // ReportPercentageCompleted, and they do so before any worker exists.
                if (Report.Options.PayrollProduct == Product.Earnie || Report.Options.PayrollProduct == Product.Basics)
                {
                    Report.ReportPercentageCompleted(110);
                }

                // Each call builds a fresh worker, which must exist with its handlers attached
                // before RunWorkerAsync is called on it.
                SetupBackgroundWorkerForProgress();
                PublishingWorker.RunWorkerAsync(reportName);

                // ShowDialog blocks until the form closes; when started from a WinForms UI thread,
                // the worker's progress and completion events are queued to that thread and run in
                // the dialog's message loop, after Progress has been assigned.
                ShowProgressForm();

                // Success is false here if DoPublishing threw on the worker.
                return Success;
            }
            catch (Exception exception)
            {
                // Failures while starting the work or showing the dialog are logged as warnings
                // and reported as false, not rethrown.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Warning, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                return false;
            }
        }

        protected void ShowProgressForm()
        {
            Progress = new ProgressForm(true, Report.Options.IsReportPackPrint);
            Progress.CancelProcess += progress_CancelProcess;
            Progress.MainCaption = MainText;
            Progress.SubCaption = "Preparing...";
            Progress.ReportProgress.Value = 0;
            Progress.ReportProgress.Maximum = 100;

            // Report pack prints and MyEpayWindow publishes start minimized and out of the
            // taskbar; for MyEpayWindow outside a pack print, the first progress report brings the
            // form back.
            if (Report.Options.IsReportPackPrint || Report.PublishPDFType == PublishType.MyEpayWindow)
            {
                Progress.WindowState = FormWindowState.Minimized;
                Progress.ShowInTaskbar = false;
            }

            Progress.ShowDialog();
        }

        protected void SetupBackgroundWorkerForProgress()
        {
            PublishingWorker = new BackgroundWorker();
            PublishingWorker.WorkerReportsProgress = true;
            PublishingWorker.WorkerSupportsCancellation = true;

            PublishingWorker.DoWork += new DoWorkEventHandler(progressWorker_DoWork);
            PublishingWorker.ProgressChanged += new ProgressChangedEventHandler(progressWorker_ProgressChanged);
            PublishingWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(progressWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// Builds a ready-to-render LocalReport for reportName; employeeNo goes through to the
        /// report's SetDataSources, 0 by default, and exceptions reach the caller unchanged.
        /// </summary>
        protected LocalReport SetupReport(string reportName, int employeeNo = 0)
        {
            LocalReport localReport = null;
            string reportLocation = "";
            int reportYear = 0;

            try
            {
                GetReportLocation(reportName, ref reportLocation, ref reportYear);

                localReport = GetReportWithDataSources(reportLocation, employeeNo);

                return localReport;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The return value has already been taken, so clearing the locals here does not
                // affect what the caller receives.
                localReport = null;
                reportLocation = null;
            }
        }

        /// <summary>
        /// A non-zero year from Report.GetReportYear puts the file in a year subfolder: year Y and
        /// name Payslip give ReportLocation\Y\Payslip plus the extension; a year of 0 appends the
        /// name straight to ReportLocation with no separator added.
        /// </summary>
        protected void GetReportLocation(string reportName, ref string reportLocation, ref int reportYear)
        {
            reportYear = Report.GetReportYear(reportName);

            reportLocation = reportYear != 0 ? Report.ReportLocation + @"\" + reportYear + @"\" + reportName + Report.ReportFileExtension
                                            : Report.ReportLocation + reportName + Report.ReportFileExtension;
        }

        private void progress_CancelProcess(Output_Destination destination)
        {
            // Cancelling only raises the report's PrintCanceled flag; CancelAsync is never called
            // on the worker, so stopping depends on the publishing code reading that flag.
            Report.PrintCanceled = true;
        }

        /// <summary>
        /// Each DataTable from Report.SetDataSources becomes a data source named after its
        /// TableName, which is how the report definition finds its datasets;
        /// Report.ObjectReportDataSource is appended after them when set.
        /// </summary>
        protected virtual LocalReport GetReportWithDataSources(string exactReportLocation, int employeeNo = 0)
        {
            LocalReport report = null;

            try
            {
                report = new LocalReport();
                List<DataTable> allDataTables = Report.SetDataSources(employeeNo);

                report.ReportPath = exactReportLocation;
                allDataTables.ForEach(tbl => report.DataSources.Add(new ReportDataSource(tbl.TableName, tbl)));

                if (Report.ObjectReportDataSource != null)
                {
                    report.DataSources.Add(Report.ObjectReportDataSource);
                }

                return report;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                report = null;
            }
        }

        private void progressWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                CompletePublishing();
            }
            catch (Exception exception)
            {
                // Errors from CompletePublishing are logged and swallowed, leaving Success as it
                // was.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
        }

        private void progressWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Restores a minimized MyEpayWindow form to normal, topmost and centred in its
            // screen's working area; for a 1920-wide area at X 0 and a 400-wide form, X is 760,
            // and Math.Max pins a form wider than the area to the area's left edge.
            if (Report.PublishPDFType == PublishType.MyEpayWindow && !Report.Options.IsReportPackPrint)
            {
                Progress.WindowState = FormWindowState.Normal;
                Progress.TopMost = true;
                Progress.Activate();

                Screen screen = Screen.FromControl(Progress);
                Rectangle area = screen.WorkingArea;
                Progress.Location = new Point
                {
                    X = Math.Max(area.X, area.X + (area.Width - Progress.Width) / 2),
                    Y = Math.Max(area.Y, area.Y + (area.Height - Progress.Height) / 2)
                };
            }

            try
            {
                UpdatePublishing(e);
            }
            catch (Exception exception)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
        }

        /// <summary>
        /// Exceptions are logged rather than rethrown, so the worker never reports an error; a
        /// failure sets Success to false.
        /// </summary>
        private void progressWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                DoPublishing((BackgroundWorker)sender, (string)e.Argument);
            }
            catch (Exception exception)
            {
                Success = false;
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
            }
        }

        /// <summary>
        /// Subclass hooks: DoPublishing runs on the worker thread and can report progress through
        /// the worker, UpdatePublishing handles each progress report, and CompletePublishing runs
        /// once the worker ends; percentage defaults to -1 when not given.
        /// </summary>
        protected abstract void CreateExportFile(BackgroundWorker worker, ExportController exportController, LocalReport report, decimal percentage = -1);
        protected abstract void CreateExportFile(BackgroundWorker worker, ExportController exportController, decimal percentage = -1);
        protected abstract void CompletePublishing();
        protected abstract void UpdatePublishing(ProgressChangedEventArgs e);
        protected abstract void DoPublishing(BackgroundWorker worker, string reportName);
    }
}
