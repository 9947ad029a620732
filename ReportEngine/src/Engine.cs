/*
 * Builds and runs reports for COM callers. Initialise stores the report id, type, prerequisites
 * and options. GetReport encrypts advanced report files under the RDLC folder, builds the report
 * through ReportFactoryController and may show a progress form. ProcessReport produces the report
 * while it listens for progress and cancel events. DestroyReport disposes the report's viewers.
 * The progress form is the state these methods share: GetReport creates it, the percent handler
 * moves it forward and closes it at its maximum, and the cancel handler and the error path close
 * it early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Logging;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Factories;
using CallingType = ReportEngine.Common.Enums.CallingType;

namespace ReportEngine;

/// <summary>
/// COM callers reach this class only through IEngine, because ClassInterfaceType.None generates no
/// class interface of its own.
/// </summary>
[ProgId("ReportEngine.Engine")]
[Guid("10313FF6-F5FA-4FE5-BC33-04922071062D")]
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public class Engine : IEngine, IDisposable
{
    /// <summary>
    /// A Win32Exception whose NativeErrorCode equals this value is treated as a cancelled print:
    /// ProcessReport returns false and does not log it.
    /// </summary>
    private const int ERROR_PRINT_CANCELLED = 63;

    /// <summary>
    /// Stays zero unless the eight-argument Initialise sets it, and GetReport then calls the
    /// MakeReport overload without a page number.
    /// </summary>
    private int ArwPageNumber;

    public int PageNumber { get; set; }

    private ReportPrerequisites Prerequisites { get; set; }

    private ReportOptions Options { get; set; }

    private int ReportId { get; set; }

    private int LibraryId { get; set; }

    private SkinColour ColourScheme { get; set; }

    private string StyleDirectory { get; set; }

    private ReportType Type { get; set; }

    private string ReportName { get; set; }

    private string CustomReportFileName { get; set; }

    private int CustomReportId { get; set; }

    public ArrayList OpenSpaceFileNames { get; set; }

    public object Framework { get; set; }

    /// <summary>
    /// Null means no form is showing. Every callback checks for null before using it, and each path
    /// that closes the form also sets it back to null.
    /// </summary>
    [ComVisible(false)]
    private ProgressForm ReportProgressForm { get; set; }

    /// <summary>
    /// Must run before GetReport, which reads every value stored here. LibraryId comes from
    /// options, not from a parameter, and PageNumber is reset to 1.
    /// </summary>
    public void Initialise(int reportId, ReportType type, ref ReportPrerequisites preReq, ref ReportOptions options, string reportName, string customReportFileName,
        int customReportId)
    {
        Prerequisites = preReq;
        Options = options;
        ReportId = reportId;
        LibraryId = options.LibraryId;
        Type = type;
        ReportName = reportName;
        CustomReportFileName = customReportFileName;
        CustomReportId = customReportId;
        PageNumber = 1;
    }

    public void Initialise(int reportId, ReportType type, ref ReportPrerequisites preReq, ref ReportOptions options, string reportName,
        string customReportFileName, int customReportId, int arwPageNumber)
    {
        Initialise(reportId, type, ref preReq, ref options, reportName, customReportFileName, customReportId);

        ArwPageNumber = arwPageNumber;
    }

    /// <summary>
    /// Returns null when the factory gives no report; in that case no progress form is created.
    /// </summary>
    public IReport GetReport()
    {
        IReport report = null;
        IReportFactoryController factory = null;

        try
        {
            // Runs on the RDLC root first, then on each year folder, then on the Advanced folder,
            // so every file is encrypted before the factory loads reports.
            EncryptAdvancedReportFiles(Options.RDLCLocation);
            // Counts down from Options.TaxYear to the fixed lower bound. A tax year two above the
            // bound checks three folders, and a tax year below the bound checks none.
            for (int firstYear = 2012, year = Options.TaxYear; year >= firstYear; year--)
                if (Directory.Exists(Options.RDLCLocation + "\\" + year))
                    EncryptAdvancedReportFiles(Options.RDLCLocation + "\\" + year);

            if (Directory.Exists(Options.RDLCLocation + "\\Advanced")) EncryptAdvancedReportFiles(Options.RDLCLocation + "\\Advanced");

            factory = new ReportFactoryController(ReportId, LibraryId, Type, Prerequisites, Options, ReportName,
                CustomReportFileName, CustomReportId);

            if (ArwPageNumber == 0)
                report = factory.MakeReport();
            else
                report = factory.MakeReport(ArwPageNumber);

            // MakeReport gives null when no page list is found for the report: nothing to show.
            if (report == null) return null;

            ((AbstractReport)report).ReportEntry = factory.ReportEntry;

            // Turns off progress for an invalid report type, so no form is shown. ProcessReport
            // then cancels that report.
            if (report.Options.TypeNotValid) Options.DontShowProgress = true;

            if (!Options.DontShowProgress)
            {
                ReportProgressForm = new ProgressForm(false, Options.IsReportPackPrint);
                ReportProgressForm.ReportProgress.Visible = true;

                // Must follow the creation of ReportProgressForm, because SetProgressSubCaption
                // writes to it without a null check.
                SetProgressSubCaption(report);

                ReportProgressForm.ReportProgress.Value = 0;
                ReportProgressForm.Show();
            }

            // Pumps the message queue so the newly shown form can paint before report production
            // blocks the UI thread.
            Application.DoEvents();

            return report;
        }
        finally
        {
            // The return value has already been evaluated, so setting these locals to null does
            // not change what the caller receives.
            report = null;
            factory = null;
        }
    }

    /// <summary>
    /// Does nothing if the folder does not exist or ARWEncryption returns a null or empty list.
    /// </summary>
    private void EncryptAdvancedReportFiles(string reportLocation)
    {
        if (Directory.Exists(reportLocation))
        {
            List<string> reportList = ARWEncryption.GetAllAdvancedReportsInFolders(reportLocation);

            if (reportList != null && reportList.Count > 0) ARWEncryption.EncryptAdvancedReportsInList(reportList);
        }
    }

    /// <summary>
    /// Returns true when ProduceReport succeeds, and false when it fails, the type is invalid or
    /// the print is cancelled. Any other exception is logged and rethrown.
    /// </summary>
    public bool ProcessReport(IReport report, object framework)
    {
        var startTime = DateTime.Now;
        AbstractReport r = null;
        r = (AbstractReport)report;

        if (report.Options.TypeNotValid)
        {
            Application.DoEvents();
            r.CancelReport();
            return false;
        }

        // The handlers are attached before production so that progress and cancel events raised
        // during ProduceReport reach this engine. The finally block detaches them on every exit
        // after this point.
        report.PercentComplete += report_PercentComplete;
        r.ReportCancelled += report_ReportCancelled;
        try
        {
            report.Viewers.Clear();
            // Gives the report the same form the percent handler drives. This may be null when
            // progress is turned off.
            report.Options.ReportProgressForm = ReportProgressForm;
            r = (AbstractReport)report;

            if (report.ProduceReport(CallingType.Single))
            {
                Application.DoEvents();

                // The file names are copied into a new ArrayList, so the COM-visible property
                // holds its own list object rather than the report's.
                if (report.Options.PayrollProduct == Common.Enums.Product.Earnie || Options.PayrollProduct == Common.Enums.Product.SelfService)
                    if (r.OpenSpaceFileNames != null && r.OpenSpaceFileNames.Count > 0)
                        OpenSpaceFileNames = new ArrayList(r.OpenSpaceFileNames.ToArray());

                return true;
            }

            Application.DoEvents();

            r.CancelReport();

            return false;
        }
        catch (Exception ex)
        {
            // Closes the form first so that no half-filled bar remains whether the error is
            // swallowed or rethrown.
            CloseProgressForm();

            var win32Error = ex as Win32Exception;
            var errorNumber = 0;

            if (win32Error != null) errorNumber = win32Error.NativeErrorCode;

            if (errorNumber != ERROR_PRINT_CANCELLED)
            {
                Logger.Instance.LogError(new MSReportsError(
                    Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                    MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }

            return false;
        }
        finally
        {
            report.PercentComplete -= report_PercentComplete;
            r.ReportCancelled -= report_ReportCancelled;
            r = null;

            var executionTime = DateTime.Now - startTime;
        }
    }

    /// <summary>
    /// Sets the caption line shown under the bar. A published report names its kind, such as P60,
    /// Payslip or P45, and any other report names its destination. A bespoke report takes its name
    /// from Tools.GetBespokeReportName, using a default table name that depends on the product.
    /// </summary>
    private void SetProgressSubCaption(IReport report)
    {
        var destinationString = GetOutputString();
        var reportDefaultName = report.Options.PayrollProduct == Common.Enums.Product.SelfService ? "DefaultReportTableBasics" : "DefaultReportTable";

        if ((report.Options.PayrollProduct == Common.Enums.Product.Earnie || Options.PayrollProduct == Common.Enums.Product.SelfService) && report.Publish)
            switch (report.PublishPDFType)
            {
                case PublishType.P60:
                    ReportProgressForm.SubCaption = "Preparing P60 data." + Environment.NewLine + Environment.NewLine +
                                                    (Options.IsBespoke
                                                        ? Tools.GetBespokeReportName(Options, report.EarnieReportDescription, reportDefaultName)
                                                        : report.EarnieReportDescription);
                    break;

                case PublishType.Payslip:
                    ReportProgressForm.SubCaption = "Preparing Payslip data." + Environment.NewLine + Environment.NewLine +
                                                    (Options.IsBespoke
                                                        ? Tools.GetBespokeReportName(Options, report.EarnieReportDescription, reportDefaultName)
                                                        : report.EarnieReportDescription);
                    break;

                case PublishType.P45:
                    ReportProgressForm.SubCaption = "Preparing P45 data." + Environment.NewLine + Environment.NewLine +
                                                    (Options.IsBespoke
                                                        ? Tools.GetBespokeReportName(Options, report.EarnieReportDescription, reportDefaultName)
                                                        : report.EarnieReportDescription);
                    break;

                default:
                    ReportProgressForm.SubCaption = "Preparing report data." + Environment.NewLine + Environment.NewLine +
                                                    (Options.IsBespoke
                                                        ? Tools.GetBespokeReportName(Options, report.EarnieReportDescription, reportDefaultName)
                                                        : report.EarnieReportDescription);
                    break;
            }
        else
            ReportProgressForm.SubCaption = "Preparing To " + destinationString + ": " + Environment.NewLine +
                                            Environment.NewLine + (
                                                Options.IsBespoke
                                                    ? Tools.GetBespokeReportName(Options, report.EarnieReportDescription, reportDefaultName)
                                                    : report.EarnieReportDescription);
    }

    /// <summary>
    /// Destinations not listed here, such as FILEANDPRINTER, give an empty string, so the caption
    /// reads "Preparing To : ".
    /// </summary>
    private string GetOutputString()
    {
        var destinationString = "";

        switch (Options.OutputDestination)
        {
            case Output_Destination.FILE:
                destinationString = "Export";
                break;
            case Output_Destination.SCREEN:
                destinationString = "Preview";
                break;
            case Output_Destination.PRINTER:
                destinationString = "Print";
                break;
            case Output_Destination.EMAIL:
                destinationString = "Export For Email";
                break;
        }

        return destinationString;
    }

    /// <summary>
    /// Calls ProduceReport directly, without the progress form, the event handlers or the exception
    /// handling used by ProcessReport.
    /// </summary>
    public bool ExportReport(IReport report)
    {
        return report.ProduceReport(CallingType.Single);
    }

    private void CloseProgressForm()
    {
        // Kill the progress form
        if (ReportProgressForm != null)
        {
            // Fills the bar before closing so the final state is complete even when production
            // stopped early.
            ReportProgressForm.ReportProgress.Value = ReportProgressForm.ReportProgress.Maximum;
            ReportProgressForm.Close();
            ReportProgressForm = null;
        }
    }

    public void DestroyReport(IReport report)
    {
        // Disposes every viewer the report holds. The report itself is left to the caller.
        report.Viewers.ForEach(viewer => { viewer.Dispose(); });
        report = null;
    }

    /// <summary>
    /// PRINTER needs no extra setup. On the first EMAIL callback, the one at the bar's Minimum, the
    /// form is set up for export: Maximum becomes 110, and the caption shows the description plus
    /// an extension chosen by file type (no extension for other types). The form is hidden for
    /// report pack prints.
    /// </summary>
    private void report_PercentComplete(int percent,
        IReport report,
        Output_Destination destination,
        Output_FileType exportFormat)
    {
        try
        {
            // only do this if we have a progress form.
            if (ReportProgressForm != null)
            {
                switch (destination)
                {
                    case Output_Destination.PRINTER:
                        break;

                    case Output_Destination.EMAIL:
                        if (percent == ReportProgressForm.ReportProgress.Minimum)
                        {
                            ReportProgressForm.ReportProgress.Maximum = 110;
                            ReportProgressForm.Text = "Generating Email reports ...";
                            var extension = "";

                            switch (exportFormat)
                            {
                                case Output_FileType.WORD:
                                    extension += ".docx";
                                    break;
                                case Output_FileType.PDF:
                                    extension += ".pdf";
                                    break;
                                case Output_FileType.CSV:
                                    extension += ".csv";
                                    break;
                                case Output_FileType.TEXT:
                                    extension += ".txt";
                                    break;
                                case Output_FileType.DAT:
                                    extension += ".dat";
                                    break;
                                case Output_FileType.EXCEL:
                                    extension += ".xlsx";
                                    break;
                            }

                            ReportProgressForm.MainCaption = "Exporting: " + report.EarnieReportDescription + extension;
                            ReportProgressForm.CancelVisible = true;
                            ReportProgressForm.Source = destination;
                            ReportProgressForm.Visible = !Options.IsReportPackPrint;
                        }

                        break;
                }

                // The bar only moves forward: if it shows 40 and a callback reports 30, it stays
                // at 40.
                if (ReportProgressForm.ReportProgress.Value < percent) ReportProgressForm.ReportProgress.Value = percent;

                // Close the ReportProgressForm if we are done
                if (ReportProgressForm.ReportProgress.Value == ReportProgressForm.ReportProgress.Maximum)
                {
                    ReportProgressForm.ReportProgress.Update();
                    ReportProgressForm.ReportProgress.Refresh();

                    // Holds the full bar on screen for a quarter of a second before the form
                    // closes.
                    Thread.Sleep(250);
                    ReportProgressForm.Close();
                    ReportProgressForm = null;
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name), Options);
            throw;
        }
    }

    private void report_ReportCancelled(object sender, EventArgs e)
    {
        if (ReportProgressForm != null)
        {
            ReportProgressForm.Close();
            ReportProgressForm = null;
        }

        // Any later read of OutputDestination on these options sees FILEANDPRINTER, for which
        // GetOutputString has no label.
        Options.OutputDestination = Output_Destination.FILEANDPRINTER;
    }

    /// <summary>
    /// Removes ReportPageTempFile-* files from every folder under
    /// LocalApplicationData\IsolatedStorage that were last written before midnight today. A file
    /// written late yesterday is deleted, while one written a minute after midnight today is kept.
    /// </summary>
    public void Dispose()
    {
        var appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        if (!appData.EndsWith("\\")) appData += "\\";
        appData += "IsolatedStorage";

        if (!Directory.Exists(appData)) return;

        var tempFiles = Directory.GetFiles(appData, "ReportPageTempFile-*", SearchOption.AllDirectories);
        foreach (var tempFile in tempFiles)
            if (File.GetLastWriteTime(tempFile) < DateTime.Today)
                File.Delete(tempFile);
    }
}
