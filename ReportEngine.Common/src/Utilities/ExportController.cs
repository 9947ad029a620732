/*
 * Turns report definitions plus data into exported files, printouts, bank payment files and
 * employee lists for a Windows Forms reporting client. A caller usually builds a hidden
 * ReportViewer with LoadReportIntoExportViewer and then calls ExportReport. ExportReport resolves
 * the output file name, asking through a save dialog and remembering the folder per company when
 * no name is given. It then renders through the local report engine or the report's own advanced
 * engine, can password-protect PDFs, and opens the file when previewing. CSV output is made by
 * rendering to Excel Open XML in memory and flattening every named sheet to comma-separated lines.
 * The remaining methods write fixed-width bank payment records from a database query, optionally
 * scrambling each one with a rolling-key XOR, and build employee lists for payslip, P60 and P45
 * publishing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Reporting.WinForms;
using PDFPasswordProtected;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using Font = System.Drawing.Font;
using MessageBox = System.Windows.Forms.MessageBox;
using Task = System.Threading.Tasks.Task;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Forms;
using ReportEngine.Utilities;
using ReportEngineCommon.Utilities;
using PayrollProduct = ReportEngine.Common.Enums.Product;

namespace ReportEngine.Common.Utilities
{
    /// <summary>
    /// Holds per-export state: sub-report tables, the export password and the render-error flag.
    /// The bank-file, CSV and text helpers read none of these fields, so they can run on any
    /// instance.
    /// </summary>
    public class ExportController
    {        
        /// <summary>
        /// Set only when LoadReportIntoExportViewer receives sub-reports and read by
        /// SetSubReportDataSource whenever the engine asks for sub-report data; it stays null until
        /// then.
        /// </summary>
        private List<SubReport> SubReports;        
        /// <summary>
        /// Set by the password overload of ExportReport and replaced by the report-pack password in
        /// ExportToPasswordProtectedPdf. Because it is never cleared, a value stored here carries
        /// over to later PDF exports made by the same instance.
        /// </summary>
        private string ExportPassword;

        #region Report and File I/O


        /// <summary>
        /// Builds an invisible viewer loaded with the definition and data, ready for Render. When
        /// no stream is passed, the file at rdlcLocation is opened here and closed before
        /// returning. A stream the caller passes in is left open. Each DataTable is registered
        /// under its TableName, so those names must match the dataset names the definition expects.
        /// </summary>
        public ReportViewer LoadReportIntoExportViewer(string rdlcLocation, List<DataTable> dataSources, FileStream exportStream = null, ReportDataSource objectReportDataSource = null, List<SubReport> subReports = null)
        {
            // Despite its name, this is true only when the stream was opened by this method, which
            // makes the stream this method's to close.
            bool streamSupplied = false;

            ReportViewer tempViewer = new ReportViewer();

            if (exportStream == null)
            {
                // The definition file is opened read-only; it is held only until
                // LoadReportDefinition has consumed it.
                exportStream = new FileStream(rdlcLocation, FileMode.Open, FileAccess.Read);
                streamSupplied = true;
            }

            tempViewer.Visible = false;
            // Reset discards any earlier definition and data sources, so the viewer starts empty
            // before the new definition is read.
            tempViewer.Reset();
            // The definition is read from the stream's current position, so a caller-supplied
            // stream must be positioned at the start of the definition.
            tempViewer.LocalReport.LoadReportDefinition(exportStream);

            //Add in the origional data                
            dataSources.ForEach(table => tempViewer.LocalReport.DataSources.Add(new ReportDataSource(table.TableName, table)));

            // An optional extra source is added after the DataTables, for example one built by the
            // caller around non-DataTable data.
            if (objectReportDataSource != null)
            {
                tempViewer.LocalReport.DataSources.Add(objectReportDataSource);
            }

            if (subReports != null)
            {
                SubReports = subReports;
                // The handler is attached on every call that passes sub-reports;
                // SetSubReportDataSource relies on SubReports having been assigned just above.
                tempViewer.LocalReport.SubreportProcessing += SetSubReportDataSource;                               
                foreach (SubReport report in subReports)
                {
                    // The sub-report folder is the main definition's path with its last two
                    // segments dropped. For example, "C:\App\Reports\Main\Pay.rdlc" splits into
                    // five parts, and taking 5 - 2 = 3 of them gives "C:\App\Reports".
                    string[] rdlcs = rdlcLocation.Split(Path.DirectorySeparatorChar);                    
                    string reportsLocation = String.Join(@"\", rdlcs.Take(rdlcs.Length - 2));

                    // The file name is the folder plus the sub-report name plus the last five
                    // characters of the main path, such as ".rdlc". For example, a sub-report
                    // named "Totals" would load "C:\App\Reports\Totals.rdlc".
                    StreamReader subReportTemplate = File.OpenText(Path.Combine(reportsLocation, report.SubReportName) + rdlcLocation.Substring(rdlcLocation.Length - 5));
                    tempViewer.LocalReport.LoadSubreportDefinition(report.SubReportName, subReportTemplate);

                }

            }

            // Only a stream opened by this method is closed; the caller keeps ownership of any
            // stream it supplied.
            if (streamSupplied)
            {                
                exportStream.Close();
                exportStream = null;
            }

            return tempViewer;
        }

        /// <summary>
        /// Engine callback for each sub-report instance. It adds a source for every stored
        /// sub-report, not just the one being processed, each named after its SubReportName so the
        /// sub-report definition can bind to it.
        /// </summary>
        private void SetSubReportDataSource(object sender, SubreportProcessingEventArgs e)
        {
            foreach (SubReport report in SubReports)
            {
                e.DataSources.Add(new ReportDataSource(report.SubReportName, report.SubReportDT));
            }
        }

        #endregion
        
        #region ExportHandlers

        /// <summary>
        /// Stores the password first so that ExportToPasswordProtectedPdf can protect a PDF without
        /// prompting, then runs the normal export.
        /// </summary>
        public bool ExportReport(IReport reportObject, ExportFormats exportFormat, ExportDestinations destination, string fileLocation, string exportPassword, LocalReport report = null, ReportViewer viewer = null)
        {
            ExportPassword = exportPassword;
            return ExportReport(reportObject, exportFormat, destination, fileLocation, report, viewer);
        }

        /// <summary>
        /// Main export entry. It returns false when the user cancels the save dialog or when a
        /// handled failure has been shown or queued, and true otherwise. The output folder, the
        /// renderer and any password step are all chosen from the arguments and the report's
        /// options.
        /// </summary>
        public bool ExportReport(IReport reportObject, ExportFormats exportFormat, ExportDestinations destination, string fileLocation, LocalReport report = null, ReportViewer viewer = null)
        {

            // reportObject must be an AbstractReport; the cast runs before the try block, so any
            // other type makes the exception reach the caller.
            var abstractReport = ((AbstractReport)reportObject);

            //If we have a report pack group or emailing, make sure we don't pop up a dialog window for every report
            if (reportObject.Options.OutputDestination == Output_Destination.DiskEmail || (reportObject.Options.OutputDestination == Output_Destination.Export && reportObject.Options.IsReportPackPrint == true))
            {
                // Disk/email runs and report-pack exports are forced to Disk so that no preview
                // window opens for each report.
                destination = ExportDestinations.Disk;
                // A supplied location may contain the placeholder "#reportname#", which is
                // replaced below by a name chosen from the report type.
                if (!string.IsNullOrWhiteSpace(fileLocation))
                {
                    
                    if (abstractReport.IsAdvancedReport == false && viewer!=null)
                    {                        
                        if (viewer.LocalReport.DisplayName.StartsWith("QuickReport"))
                        {                                                                                                
                            // Quick reports get their description plus the page number, formatted
                            // with the custom pattern " Page 0". For example, Page 3 gives " Page
                            // 3" and Page 12 gives " Page 12".
                            fileLocation = fileLocation.Replace("#reportname#", abstractReport.EarnieReportDescription + reportObject.Options.Page.ToString(" Page 0"));                            
                        }
                        else
                        {
                            // Other simple reports use the viewer's display name in place of the
                            // placeholder.
                            fileLocation = fileLocation.Replace("#reportname#", viewer.LocalReport.DisplayName);
                        }
                    }
                    else
                    {
                        // Advanced reports, and calls made without a viewer, use ReportDescription
                        // in place of the placeholder.
                        fileLocation = fileLocation.Replace("#reportname#", abstractReport.ReportDescription);
                    }

                    


                }

            }

            #region Helper Variables / Dialog Filter Strings
            // Holds the renderer name passed to LocalReport.Render, such as "PDF" or
            // "EXCELOPENXML". It stays empty for the two CSV-style formats, because ExportToCSV
            // picks its own renderer.
            string exportFormatString;   
                                            
            string exportFileExtension;   //For some reason, the Local Report Object and the ReportViewer both use diff. strings to do the same thing (I think this one is newer)
                                          //See ReportViewer DL for file types                                         

            string dialogFilter;                  //The filter tpyes to display based on the report format selected 
                                                  // (*.csv) | *.csv 
                                                  // All files (*.*) | *.*
                                                  // MS 2007 | *.xlsx                                                                                               

            DetermineExportType(exportFormat, out exportFormatString, out exportFileExtension, out dialogFilter);

            // From here on, an empty name means no location was given and the file name still has
            // to be chosen.
            string exportFileName = fileLocation;
            #endregion

            ///If we don't have a file location, then we need to present the users with a SaveFileDialog
            ///Make sure our decsion point so we know about our ReportViewer or our LocalReport

            if (string.IsNullOrWhiteSpace(exportFileName))
            {
                // The viewer's display name is preferred as the suggested file name when the
                // report is simple and a non-blank name is available. Otherwise the report's
                // description is used.
                string reportName = "";
                if (abstractReport.IsAdvancedReport == false && viewer!= null && viewer.LocalReport != null && !string.IsNullOrWhiteSpace(viewer.LocalReport.DisplayName))
                {
                    reportName = viewer.LocalReport.DisplayName;
                }
                else
                {
                    reportName = reportObject.ReportDescription;
                }

                // SetExportFileName returns false only when the save dialog is cancelled, so
                // nothing is exported and the caller sees false.
                if (!SetExportFileName(destination, reportObject.Options, fileLocation, exportFileExtension, dialogFilter, reportName, reportObject, out exportFileName))
                    return false;
            }

            try
            {
                // Simple reports render through the local report engine; advanced reports hand the
                // whole export to their own engine.
                if (!(abstractReport.IsAdvancedReport))
                {
                    ExportReport(reportObject, exportFormat, destination, exportFileName, viewer, exportFormatString, report);
                }
                else
                {
                    ExportAdvancedReport(exportFormat, destination, exportFileName, reportObject);
                }

            }
            catch (LocalProcessingException exc)
            {
                // The engine's own processing errors are logged, then turned into a user message
                // by walking their inner exceptions.
                Logging.Logger.Instance.LogError(new Logging.MSReportsError(Logging.Logger.LogType.Error, exc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);

                RecursiveRenderingExceptionHandler(exc, exportFormat, reportObject);
                return false;

            }
            catch (IOException exc)
            {
                Logging.Logger.Instance.LogError(new Logging.MSReportsError(Logging.Logger.LogType.Error, exc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);

                // The format's display name is the description text before the space that precedes
                // "(". For example, a description of the form "PDF (*.pdf)" gives "PDF". Every
                // format's description must contain "(" at index 1 or later, or Substring throws
                // from inside this handler.
                string error = "There was an issue exporting " +
                        ((AbstractReport)(reportObject)).EarnieReportDescription +
                        " to " + exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + "." + Environment.NewLine + exc.Message;
                // A locked output file is recognised by the wording of the exception message, so
                // only messages with exactly this text get the "already in use" wording.
                if (exc.Message.Contains("The process cannot access the file") && exc.Message.Contains("because it is being used by another process") )
                {
                    error = "Unable to export " +
                        ((AbstractReport)(reportObject)).EarnieReportDescription +
                        " to " + exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + "." + Environment.NewLine + Environment.NewLine + "The file \"" + exportFileName + "\" is already in use.";
                }

                // During report-pack runs, errors are collected on the options instead of shown,
                // so one failing report does not stop the batch with a modal box.
                if (reportObject.Options.IsReportPackPrint)
                {
                    reportObject.Options.AddReportPackError(error);
                }
                else
                {
                    // A new topmost form is passed as the owner so that the message box appears
                    // above other windows.
                    MessageBox.Show(new Form() { TopMost = true }, error
                        , exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + " Export Problem", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                return false;
            }
            catch (IsolatedStorageException exc)
            {
                // Isolated-storage failures are reported as data-size limits with a warning, since
                // part of the data may still have been written.
                string error = "There was an issue exporting " +
                        ((AbstractReport)(reportObject)).EarnieReportDescription +
                        " to " + exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + " due to data limitations." + Environment.NewLine + Environment.NewLine
                            + "Export may not contain all of the exported data.";
                Logging.Logger.Instance.LogError(new Logging.MSReportsError(Logging.Logger.LogType.Error, exc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);

                if (reportObject.Options.IsReportPackPrint)
                {
                    reportObject.Options.AddReportPackError(error);
                }
                else
                {
                    // A Warning icon is used here instead of Stop, matching the message that the
                    // export may be incomplete.
                    MessageBox.Show(new Form() { TopMost = true }, error
                        , exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + " Export Problem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }
            catch (Exception exc)
            {
                // Any other failure is logged and the user is told to try another format; the
                // method still returns false rather than throwing.
                Logging.Logger.Instance.LogError(new Logging.MSReportsError(Logging.Logger.LogType.Error, exc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);

                string error = "There was an issue exporting " +
                         ((AbstractReport)(reportObject)).EarnieReportDescription +
                         " to " + exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + "." + Environment.NewLine + Environment.NewLine + "Please try another available format.";

                if (reportObject.Options.IsReportPackPrint)
                {
                    reportObject.Options.AddReportPackError(error);
                }
                else
                {
                    MessageBox.Show(new Form() { TopMost = true }, error
                        , exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + " Export Problem", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                return false;
            }

            // Reached only when the selected export path finished without throwing.
            return true;
        }

        /// <summary>
        /// Picks the output path. It starts with a random temporary name, which is what Preview
        /// writes and then opens. For other destinations, the save dialog is shown when no location
        /// is given, and it opens in the folder last used for this company. Returns false only when
        /// the dialog is cancelled.
        /// </summary>
        private bool SetExportFileName(ExportDestinations destination, ReportOptions options, string fileLocation, string exportFileExtension, string dialogFilter, string reportDescription, IReport reportObject, out string exportFileName)
        {            
            // The database admin object reads and stores the last save folder for
            // options.CompanyID.
            var dbAccess = new Database.DatabaseAdmin(options);
            try
            {
                // The temporary name is the temp folder, "\_", ten random characters and the
                // extension, for example a name like "_k3(9a~x0bq.pdf".
                exportFileName = Path.GetTempPath() + "\\_" + GetRandomPart(10) + exportFileExtension;            

                //Export to a file
                if (destination != ExportDestinations.Preview)
                {
                    //The file dialog returns false so we need to abort out here
                    //if it's used since if the user clicks cancel we don't execute
                    //the method completly.
                    SaveFileDialog dialog = new SaveFileDialog();

                    if (string.IsNullOrWhiteSpace(fileLocation))
                    {
                        dialog.Filter = dialogFilter;


                        // The remembered folder is looked up per company, so different companies
                        // keep separate defaults.
                        string lastSaveLocation = dbAccess.GetLastSaveLocation(options.CompanyID);

                        // If no folder was stored, or the stored folder no longer exists, the temp
                        // folder is offered instead.
                        if (!string.IsNullOrWhiteSpace(lastSaveLocation) && Directory.Exists(lastSaveLocation))
                        {
                            dialog.InitialDirectory = lastSaveLocation;
                        }
                        else
                        {
                            dialog.InitialDirectory = Path.GetTempPath();
                        }

                        //Make sure we add our file name
                        if (options.AddCompanyPrefixToExport)
                        {
                            AbstractReport abstractReport = ((AbstractReport)(reportObject));
                            // Pages must be loaded before GetReportPageNumber reads report.Pages
                            // for the company-prefixed name.
                            if (abstractReport.Pages == null)
                            {
                                abstractReport.LoadReportPages(); //Ensure that the pages are loaded correctly
                            }                                

                            abstractReport.PublishFileDirectory = ""; //We don't want to save to OpenSpace
                            // The generated name is based on the page index found by matching the
                            // report description, or 0 when nothing matches.
                            exportFileName = abstractReport.GetOpenSpaceFileName(GetReportPageNumber(reportObject, reportDescription));
                            // Whatever extension the generated name carries is replaced with the
                            // chosen format's extension.
                            dialog.FileName = Path.ChangeExtension(exportFileName, exportFileExtension);
                        }
                        else
                        {
                            dialog.FileName = reportDescription + exportFileExtension;
                        }

                        // Any result other than Cancel, in practice OK, is taken as acceptance of
                        // the chosen file name.
                        if (dialog.ShowDialog() != DialogResult.Cancel)
                        {
                            exportFileName = dialog.FileName;
                            // The folder is saved only when it differs from the folder the dialog
                            // opened in. For example, with an initial directory of "C:\Exports\"
                            // and a chosen file "C:\Exports\a.pdf", the two match and nothing is
                            // written.
                            if (Path.GetDirectoryName(dialog.FileName) + "\\" != dialog.InitialDirectory)
                            {
                                dbAccess.SaveLastSaveLocation(options.CompanyID, Path.GetDirectoryName(dialog.FileName) + "\\");
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        dialog.FileName = fileLocation;
                        exportFileName = fileLocation;
                    }

                }
            }
            finally
            {
                dbAccess = null;
            }
            return true;
        }

        /// <summary>
        /// Finds the page title matching the description, ignoring case and surrounding spaces, and
        /// returns its zero-based index. When nothing matches it returns 0, which is the same value
        /// as a match on the first page. report.Pages must already be loaded.
        /// </summary>
        private int GetReportPageNumber(IReport report, string reportDescription)
        {
            reportDescription = reportDescription.Trim().ToUpper();            
            for (int i = 0; i < report.Pages.Count; i++)
            {
                if (report.Pages[i].Trim().ToUpper() == reportDescription)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Maps a format to three values: the Render name, the file extension and the
        /// SaveFileDialog filter. Formats not listed leave all three empty, and both CSV-style
        /// formats leave the Render name empty.
        /// </summary>
        private static void DetermineExportType(ExportFormats exportFormat, out string exportFormatString, out string exportFileExtension, out string dialogFilter)
        {
            exportFormatString = "";
            exportFileExtension = "";
            dialogFilter = "";
            // Excel97DataOnly shares CSV's extension and filter because both are written by
            // ExportToCSV.
            switch (exportFormat)
            {
                case ExportFormats.CSV:
                    exportFileExtension = ".csv";
                    dialogFilter = "Separated Values (*.csv) | *.csv";
                    break;
                case ExportFormats.Excel2007:
                    exportFileExtension = ".xlsx";
                    dialogFilter = "Microsoft Excel 2007 (*.xlsx) | *.xlsx";
                    exportFormatString = "EXCELOPENXML";
                    break;
                case ExportFormats.Excel97:
                    exportFileExtension = ".xls";
                    dialogFilter = "Microsoft Excel 97 (*.xls) | *.xls";
                    exportFormatString = "EXCEL";
                    break;

                case ExportFormats.Excel97DataOnly:
                    exportFileExtension = ".csv";
                    dialogFilter = "Separated Values (*.csv) | *.csv";                    
                    break;

                case ExportFormats.PDF:
                    exportFileExtension = ".pdf";
                    exportFormatString = "PDF";
                    dialogFilter = "Portable Document Format (*.pdf) | *.pdf";
                    break;
                // A password-protected PDF renders exactly like a plain PDF; the password is
                // applied afterwards to the written file.
                case ExportFormats.PasswordProtectedPDF:
                    exportFileExtension = ".pdf";
                    exportFormatString = "PDF";
                    dialogFilter = "Portable Document Format (*.pdf) | *.pdf";
                    break;
                case ExportFormats.Word2007:
                    exportFileExtension = ".docx";
                    exportFormatString = "WORDOPENXML";
                    dialogFilter = "Microsoft Word 2007 Document (*.docx) | *.docx";
                    break;
                case ExportFormats.Word97:
                    exportFileExtension = ".doc";
                    exportFormatString = "WORD";
                    dialogFilter = "Microsoft Word 97 Document (*.doc) | *.doc";
                    break;

            }
        }

        /// <summary>
        /// Walks down the InnerException chain until a message starts with a known Excel
        /// column-limit, row-limit or out-of-memory text, and reports that case. The innermost
        /// exception, the one with no inner exception, gets a generic "not available" message. Only
        /// one message is produced per failure, and RenderExportError is set at every level of the
        /// recursion.
        /// </summary>
        private void RecursiveRenderingExceptionHandler(Exception ex, ExportFormats exportFormat, IReport reportObject)
        {
            
            string error;
            if (ex.InnerException != null)
            {
                // Matching is done on the start of the inner message, so only these exact texts
                // are recognised; anything else recurses one level deeper.
                if (ex.InnerException.Message.StartsWith("Excel Rendering Extension: Number of columns exceeds the maximum possible in a worksheet of this version"))
                {
                    error = "Payroll product is unable to export " +
                                    ((AbstractReport)(reportObject)).EarnieReportDescription + " to " +
                        exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + 
                        " due to column restrictions." + Environment.NewLine + Environment.NewLine + "Error: " + ex.InnerException.Message +
                        Environment.NewLine + Environment.NewLine + "Please try exporting to a Microsoft Excel 2007 format.";

                    if (reportObject.Options.IsReportPackPrint)
                    {
                        reportObject.Options.AddReportPackError(error);
                    }
                    else
                    {
                        MessageBox.Show(new Form() { TopMost = true }, error
                            , exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + " Export Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                else if (ex.InnerException.Message.StartsWith(
                        "Excel Rendering Extension: Number of rows exceeds the maximum possible in a worksheet of this version"))
                {
                    error = "Payroll product is unable to export " +
                                    ((AbstractReport)(reportObject)).EarnieReportDescription + " to " +
                        exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + 
                        " due to row restrictions." + Environment.NewLine + Environment.NewLine + "Error: " + ex.InnerException.Message +
                        Environment.NewLine + Environment.NewLine + "Please try exporting to a Microsoft Excel 2007 format.";

                    if (reportObject.Options.IsReportPackPrint)
                    {
                        reportObject.Options.AddReportPackError(error);
                    }
                    else
                    {
                        MessageBox.Show(new Form() { TopMost = true }, error
                            , exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + " Export Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                else if (ex.InnerException.Message.StartsWith("Exception of type 'System.OutOfMemoryException'"))
                {
                    error = "Payroll product is unable to export " +
                                    ((AbstractReport)(reportObject)).EarnieReportDescription + " to " +
                        exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + 
                        " due to memory restrictions." + Environment.NewLine + Environment.NewLine + "Error: " + ex.InnerException.Message +
                        Environment.NewLine + Environment.NewLine + "Please try filtering the report.";
                    
                    if (reportObject.Options.IsReportPackPrint)
                    {
                        reportObject.Options.AddReportPackError(error);
                    }
                    else
                    {
                        MessageBox.Show(new Form() { TopMost = true }, error
                            , exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + " Export Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }

                }
                else
                {
                    // No known text at this level, so the search continues with the next inner
                    // exception.
                    RecursiveRenderingExceptionHandler(ex.InnerException, exportFormat, reportObject);
                }


            }
            else
            {
                // ReportDescription is used unless it is an empty string, in which case the other
                // description property stands in.
                error = "Exporting to " +
                                    exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + " is not available for " +
                                    ((((AbstractReport)(reportObject)).ReportDescription != "") ? ((AbstractReport)(reportObject)).ReportDescription : ((AbstractReport)(reportObject
                                    )).EarnieReportDescription) + Environment.NewLine + Environment.NewLine + "Error: " + ex.Message + "." + Environment.NewLine + Environment.NewLine + "Please try another available format.";
                
                if (reportObject.Options.IsReportPackPrint)
                {
                    reportObject.Options.AddReportPackError(error);
                }
                else
                {
                    MessageBox.Show(new Form() { TopMost = true }, error
                        , exportFormat.GetDescription().Substring(0, exportFormat.GetDescription().IndexOf("(") - 1) + " Export Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }

            // Once set, the flag is never cleared in this class, so it stays true on this instance
            // until a caller resets it.
            RenderExportError = true;
        }

        /// <summary>
        /// Builds a string of charsReturned characters, each picked from the 46-character set below
        /// (10 digits, 26 lowercase letters and 10 symbols).
        /// </summary>
        private string GetRandomPart(int charsReturned)
        {
            const string chars = "0123456789abcdefghijklmnopqrstuvwxyz~_()[]{}-+";

            Random random = new Random();
            
            return new string(Enumerable.Repeat(chars, charsReturned)
              .Select(s => s[random.Next(s.Length)]).ToArray());
        }

        #endregion


         /// <summary>
         /// Set to true by RecursiveRenderingExceptionHandler after a rendering failure, so callers
         /// can check it after ExportReport.
         /// </summary>
         public bool RenderExportError { get; set; }

        /// <summary>
        /// Handle the local reports that Microsoft doesn't want to support (Excel 97 and CSV)
        /// and cause us to have to run the export manually
        /// </summary>
        public void ExportReport(IReport reportObject, ExportFormats exportFormat, ExportDestinations destination, string fileLocation, ReportViewer viewer, string exportFormatString, LocalReport report = null)
        {
            // The viewer is read only when no LocalReport is passed; passing neither causes a
            // NullReferenceException, which ExportReport's general handler reports.
            if (report == null)
                report = viewer.LocalReport;
            // Refresh makes the report process its current data sources again before rendering.
            report.Refresh();

            // Every format other than the two CSV-style ones is rendered directly by the engine
            // using exportFormatString.
            if (exportFormat != ExportFormats.CSV && exportFormat != ExportFormats.Excel97DataOnly)
            {
                
                ManuallyExportReport(report, exportFormat, fileLocation, exportFormatString, reportObject);
            }
            else
            {
                if (exportFormat == ExportFormats.Excel97DataOnly)
                {
                    // Both CSV formats go through the same CSV writer, with test mode off so no
                    // extra .xlsx copy is written.
                    ExportToCSV(report, fileLocation, false);
                }
                else
                {
                    ExportToCSV(report, fileLocation, false);
                }

            }

            // For Preview, the file written to the temporary path is opened with the application
            // Windows associates with its extension.
            if (destination == ExportDestinations.Preview)
                RunAssociatedApplication(fileLocation);                                                
        }

        /// <summary>
        /// The advanced engine writes the file itself. Only PasswordProtectedPDF is post-processed
        /// afterwards, so the report-pack password step for plain PDFs is reached only through
        /// ManuallyExportReport.
        /// </summary>
        private void ExportAdvancedReport(ExportFormats exportFormat, ExportDestinations destination, string fileLocation, IReport reportObject)
        {
            try
            {
                var report = (AbstractReport)reportObject;
                // Format, destination and path are passed through unchanged; the advanced engine
                // decides how to write them.
                report.AdvancedReportEngine.ExportReport(exportFormat, destination, fileLocation);

                if (exportFormat == ExportFormats.PasswordProtectedPDF)
                {
                    ExportToPasswordProtectedPdf(exportFormat, fileLocation, reportObject);
                }

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Renders the whole report into memory, creates the target folder when needed and writes
        /// the bytes, replacing any existing file. It then calls the password step, which does
        /// nothing unless the format and options call for protection.
        /// </summary>
        public void ManuallyExportReport(LocalReport report, ExportFormats exportFormat, string fileLocation, string exportFormatString, IReport reportObject)
        {
            // Buffer to contain rendered report:
            byte[] bytes = report.Render(exportFormatString);

            // Create export directory if needed:
            if (!Directory.Exists(Path.GetDirectoryName(fileLocation)))
                Directory.CreateDirectory(Path.GetDirectoryName(fileLocation));

            // Write buffer to files
            using (FileStream stream = new FileStream(fileLocation, FileMode.Create))
            {
                // FileMode.Create truncates an existing file, so a re-export fully replaces the
                // earlier output.
                stream.Write(bytes, 0, bytes.Length);
            }

            bytes = new byte[0];
            Array.Clear(bytes, 0, bytes.Length);
            bytes = null;

            //Check our password
            ExportToPasswordProtectedPdf(exportFormat, fileLocation, reportObject);
        }

        /// <summary>
        /// Applies PDF password protection in two cases: always for PasswordProtectedPDF, and for
        /// plain PDF only in a report-pack run that has a pack password. With a known password it
        /// works without user input and deletes the file if protection fails. Without one, it
        /// prompts, and cancelling deletes the file. Failures are reported, not thrown.
        /// </summary>
        private void ExportToPasswordProtectedPdf(ExportFormats exportFormat, string fileLocation, IReport reportObject)
        {
            try
            {
                if ((exportFormat == ExportFormats.PasswordProtectedPDF) || (((exportFormat == ExportFormats.PDF) && reportObject.Options.IsReportPackPrint) && !String.IsNullOrWhiteSpace(reportObject.Options.ReportPackReportPassword)))
                {
                    if (((exportFormat == ExportFormats.PDF) && reportObject.Options.IsReportPackPrint) && !String.IsNullOrWhiteSpace(reportObject.Options.ReportPackReportPassword))
                    {
                        // The pack password replaces ExportPassword. CreatePasswordProtectedPdf
                        // later recognises it by equality and decrypts it before use.
                        ExportPassword = reportObject.Options.ReportPackReportPassword;
                    }

                    if (!String.IsNullOrWhiteSpace(ExportPassword))
                    {
                        // If protection fails, the unprotected PDF is deleted so it is not left on
                        // disk.
                        if (!CreatePasswordProtectedPdf(fileLocation, ExportPassword, reportObject))
                        {
                            //delete the PDF
                            File.Delete(fileLocation);
                        }
                    }else
                    {
                        // The form starts with an empty password, and the user must confirm with
                        // OK for protection to go ahead.
                        var passwordForm = new PasswordProtectForm("");

                        if (passwordForm.ShowDialog() == DialogResult.OK)
                        {
                            CreatePasswordProtectedPdf(fileLocation, passwordForm.Password, reportObject);
                        }
                        else
                        {
                            //delete the PDF
                            File.Delete(fileLocation);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Every exception in this step, including a failed delete, is reported here
                // instead of thrown, so ExportReport still returns true.
                var message = "Password protection failed with error: " + exc.Message;
                if (reportObject.Options.IsReportPackPrint)
                {                    
                    reportObject.Options.AddReportPackError(message);
                    
                }else
                {
                    MessageBox.Show(message, "Password Protection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Applies the password to the PDF already on disk. In pack mode, a password equal to
        /// ExportPassword is treated as encrypted and decrypted first. A password typed into the
        /// form is used as entered unless it equals ExportPassword. Returns false after reporting
        /// the library's error text.
        /// </summary>
        private bool CreatePasswordProtectedPdf(string fileLocation, string password, IReport reportObject)
        {
            var protector = new PdfPwdProtected();


            if (reportObject.Options.IsReportPackPrint && password == ExportPassword)
            {
                password = Encryption.SimpleDecrypt(password,Encryption.CryptKey, Encryption.CryptKey, 0);
            }

            // PasswordPDF reports failure through its return value and exposes the reason through
            // Error instead of throwing.
            if (!protector.PasswordPDF(fileLocation, password, "Earnie"))
            {
                //If we have an error, an empty pdf is left behind, so we'll delete it if we can.
                var message = "An error ocurred whilst password protecting your file" + Environment.NewLine + Environment.NewLine + "Error: " + protector.Error;
                if (reportObject.Options.IsReportPackPrint)
                {                    
                    reportObject.Options.AddReportPackError(message);                    
                }
                else
                {
                    MessageBox.Show(message, "Password Protection", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// ProcessStartInfo in .NET Framework defaults to shell execution, so a data file path
        /// opens in its associated program.
        /// </summary>
        private void RunAssociatedApplication(string exportFilename)
        {
            Process p = new Process { StartInfo = new ProcessStartInfo(exportFilename) };
            p.Start();
        }

        /// <summary>
        /// Returns the engine's rendering extension for PDF, Excel 2007 or Word 2007 by matching
        /// its Name. Every other format gets null. Because the switch runs inside the loop, the
        /// last extension with a matching name wins.
        /// </summary>
        public RenderingExtension GetRenderingExtension(LocalReport report, ExportFormats  format)
        {
            RenderingExtension ext = null;
            
            // copy the rendering extensions enumerator to list before enumerating
            var extensions = report.ListRenderingExtensions().ToList();

            extensions.ForEach(extension =>
            {
                switch (format)
                {
                    case ExportFormats.PDF:
                    case ExportFormats.PasswordProtectedPDF:
                        if (extension.Name == "PDF")
                            ext = extension;
                        break;
                    case ExportFormats.Excel2007:
                        if (extension.Name == "EXCELOPENXML")
                            ext = extension;
                        break;
                    case ExportFormats.Excel97:
                    case ExportFormats.Excel97DataOnly:
                        break;
                    case ExportFormats.Word2007:
                        if (extension.Name == "WORDOPENXML")
                            ext = extension;
                        break;
                }
            });

            return ext;

        }
              

        /// <summary>
        /// Writes the general BACS export file: one fixed-width line per paid employee,
        /// with each line encrypted when the D2 format report is used.
        /// </summary>
        public bool ExportGeneralBACSOut(IReport report, int reportId, string bacsExportSql, string obvezoKey, string exportFileName)
        {

            // A separate instance is used only for the stateless formatting and encryption
            // helpers; none of this instance's fields are touched.
            var exporter = new ExportController();

            // The file name is appended directly with no separator added here. Folders from
            // ValidBACSLocation always end in a backslash, so the name joins correctly for those.
            string bacsLocation = GetBACSLocation(report.Options.ApplicationPath, report.Options.CompanyID,report.Options.ReportPackBACSOutputLocation);
   

            // The file name is upper-cased, so the name given by the caller is always written in
            // capitals.
            string exportFilename = bacsLocation + exportFileName.ToUpper();
            string SortCode = "";
            string AccountNo = "";
            string AccountName = "";
            string BACSRef = "";
            string CBacsRef = "";
            string PeriodType;
            OleDbConnection clsConn = null;
            OleDbDataReader clsRs = null;

            
            var stringBuilder = new StringBuilder();


            try
            {
                // Returns false without creating a file when the connection cannot be opened, and
                // also when the reader cannot be opened on the given SQL.
                if (Database.DataAccess.OpenConnection(ref clsConn, report.Options.DBPath, DBType.MainData))
                {
                    if (Database.DataAccess.OpenReader(clsConn, ref clsRs, bacsExportSql))
                    {
                        // FileMode.Create truncates any existing file, so each run rewrites the
                        // whole export.
                        using (var fileStream = new FileStream(exportFilename, FileMode.Create))
                        using (StreamWriter writer = new StreamWriter(fileStream))
                        {
                            while (clsRs.Read())
                            {
                                stringBuilder.Clear();

                                // Rows that fail EmployeePaid, such as zero pay or a blank sort
                                // code, produce no line at all.
                                if (exporter.EmployeePaid(clsRs))
                                {
                                    SortCode = Database.DataAccess.ReadDBString(clsRs["SortCode"], "", true);
                                    AccountNo = Database.DataAccess.ReadDBString(clsRs["Accountno"], "", true);
                                    // The fifth character of PayrunPeriodNo selects the period
                                    // code: "1" gives "M" and anything else gives "W". For
                                    // example, 20151012 has '1' at index 4, so it gives "M".
                                    PeriodType = Database.DataAccess.ReadDBString(clsRs["PayrunPeriodNo"], "", true).Substring(4, 1) == "1" ? "M" : "W";

                                    
                                    // The sort code is cut to six digits by taking characters 0-1,
                                    // 3-4 and 6-7 of the padded value. For example, "12-34-56"
                                    // becomes "123456". This layout assumes separators at
                                    // positions 2 and 5.
                                    SortCode = SortCode.PadRight(8, ' ');
                                    SortCode = SortCode.Substring(0, 2) + SortCode.Substring(3, 2) + SortCode.Substring(6, 2);
                                    // The account number is zero-padded to eight characters and
                                    // its rightmost eight are kept. For example, "12345" becomes
                                    // "00012345" and "1234567890" becomes "34567890".
                                    AccountNo = exporter.GetRight(AccountNo.PadLeft(8, '0'), 8);
                                    // The name and both references are padded or cut to exactly 18
                                    // characters so the fields stay in fixed positions.
                                    AccountName = exporter.GetLeft(Database.DataAccess.ReadDBString(clsRs["AccountName"], "", true).PadRight(18, ' '), 18);
                                    BACSRef = exporter.GetLeft(Database.DataAccess.ReadDBString(clsRs["BACSRef"], "", true).PadRight(18, ' '), 18);
                                    CBacsRef = exporter.GetLeft(Database.DataAccess.ReadDBString(clsRs["CBacsRef"], "", true).PadRight(18, ' '), 18);

                                    string PayInAmount;
                                    // Bank 1 pays ActualPayTP; other banks pay CalculatedValue
                                    // with its sign flipped, since EmployeePaid accepts only
                                    // negative values there. Pounds are turned into whole pence
                                    // with fractions dropped. For example, 1234.567 becomes 123456
                                    // and then "000000123456".
                                    if (Database.DataAccess.ReadDBInteger(clsRs["BankNo"], 0) == 1)
                                    {
                                        PayInAmount = exporter.GetRight((Convert.ToString(System.Math.Truncate(Database.DataAccess.ReadDBDecimal(clsRs["ActualPayTP"], 0) * 100))).PadLeft(12, '0'), 12);
                                    }
                                    else
                                    {
                                        PayInAmount = exporter.GetRight((Convert.ToString(System.Math.Truncate(Database.DataAccess.ReadDBDecimal(clsRs["CalculatedValue"], 0) * -100))).PadLeft(12, '0'), 12);
                                    }


                                    // The builder is cleared again here, right before the record
                                    // is built.
                                    stringBuilder.Clear();

                                    // The record layout is period (1) + sort code (6) + account
                                    // (8) + amount (12) + reference (18) + name (18), for 63
                                    // characters in total.
                                    stringBuilder.Append(PeriodType);
                                    stringBuilder.Append(SortCode);
                                    stringBuilder.Append(AccountNo);
                                    stringBuilder.Append(PayInAmount);

                                    //Send over the BACS Ref when we have one, otherwise use the Cbacs Ref
                                    if (BACSRef.Trim() != "")
                                    {
                                        // The employee reference is used when it is non-blank;
                                        // otherwise the company reference fills the same
                                        // 18-character field.
                                        stringBuilder.Append(BACSRef);
                                    }
                                    else
                                    {
                                        stringBuilder.Append(CBacsRef);
                                    }

                                    stringBuilder.Append(AccountName);

                                    // Only report id 331 scrambles the record, using obvezoKey;
                                    // every other id writes the plain 63-character line.
                                    if (reportId == 331) //2015-2016 Style D2 Format
                                    {
                                        // Encryption is character-for-character, so the scrambled
                                        // record keeps the same length as the plain one.
                                        string RecordEncrypt = exporter.EncryptStringForBACS(stringBuilder.ToString(), obvezoKey);
                                        stringBuilder.Clear();
                                        stringBuilder.Append(RecordEncrypt);
                                    }

                                    writer.WriteLine(stringBuilder.ToString());
                                }
                                // The stream is flushed after every row read, including rows that
                                // were skipped.
                                fileStream.Flush();
                            }

                        }
                        // Returns true even when no row qualified, leaving an empty file.
                        return true;
                    }

                    return false;
                }

                return false;
            }
            catch (Exception exc)
            {
                Logging.Logger.Instance.LogError(
                    new Logging.MSReportsError(Logging.Logger.LogType.Error, exc, MethodBase.GetCurrentMethod().DeclaringType.Name,
                        MethodBase.GetCurrentMethod().Name), null);
                // The error is logged and rethrown; the finally block still closes the reader and
                // the connection.
                throw;
            }
            finally
            {
                Database.DataAccess.CloseReader(ref clsRs);
                Database.DataAccess.CloseConnection(ref clsConn);
                exporter = null;
                stringBuilder = null;

            }
        }

        /// <summary>
        /// Decides whether a row is payable. With BankNo 1, ActualPayTP must be above zero;
        /// otherwise CalculatedValue must be below zero. The employee sort code must also be
        /// non-blank. With checkForcompany, the company sort code and account must be non-blank and
        /// not zeros only.
        /// </summary>
        public bool EmployeePaid(OleDbDataReader dbReader, bool checkForcompany = false )
        {

            bool response = false;

            if (Database.DataAccess.ReadDBInteger(dbReader["BankNo"], 0) == 1)
            {
                response = Database.DataAccess.ReadDBDecimal(dbReader["ActualPayTP"], 0) > 0;
            }
            else
            {
                response = Database.DataAccess.ReadDBDecimal(dbReader["CalculatedValue"], 0) < 0;
            }


            // A blank sort code overrides a positive amount, because a payment cannot be routed
            // without one.
            if (Database.DataAccess.ReadDBString(dbReader["SortCode"], "", true).Trim().Length == 0)
            {
                response = false;
            }



            if (checkForcompany)
            {
                string csortcode = Database.DataAccess.ReadDBString(dbReader["CSortCode"], "", true);
                string caccountno = Database.DataAccess.ReadDBString(dbReader["CAccountno"], "", true);

                if (csortcode.Trim().Length == 0 || caccountno.Trim().Length == 0)
                {
                    response = false;
                }

                // The zero check pads before comparing. For example, "0" becomes "000000" and is
                // rejected, while "00-00-00" differs from "000000" and passes this test.
                if (csortcode.PadLeft(6, '0') == "000000" || caccountno.PadLeft(8, '0') == "00000000")
                {
                    response = false;
                }
            }

            return response;
               
        }


        #region BACS Process Methods

        /// <summary>
        /// Rolling XOR scramble. Each character's code is XORed with the current key and only the
        /// low byte is kept. The key is then updated with the original character, so the output
        /// depends on every earlier character and must be reversed in the same order. The output
        /// has the same length as the input.
        /// </summary>
        public string EncryptStringForBACS(string stringToEncrypt, string key)
        {
            string functionReturnValue = "";
            char charx = ' ';
            long keyVal = MakeKey(key);
            long xorVal = 0;            

            StringBuilder outputString = new StringBuilder(stringToEncrypt);
            for (int j = 1; j <= stringToEncrypt.Length; j++)
            {
                charx = outputString[j-1];
                // For example, 'A' (65) with key 300 gives 65 ^ 300 = 365, and 365 & 255 = 109,
                // which is 'm'.
                xorVal = ((GetAsc(charx, 0) ^ keyVal) & 255);
                outputString[j-1] = GetChr((int)xorVal, 0);
                // The key advances using the plain character, not the scrambled one.
                UpdateKey(charx, ref keyVal);
            }
            functionReturnValue = outputString.ToString();            
            return functionReturnValue;
        }

        /// <summary>
        /// Updates the key from one character. Because division binds tighter than XOR, the first
        /// line computes the code XOR (key / 256). The result becomes the new low byte and the old
        /// low byte becomes the high byte. Eight shift-right steps follow, each XORing in 43521
        /// whenever a 1 bit is shifted out. For example, with key 300 and 'A': high = 65 ^ 1 = 64,
        /// low = 44, key = 64 + 44 * 256 = 11328 before the shifts.
        /// </summary>
        public void UpdateKey(char charx, ref long keyVal)
        {
            long bit = 0;
            long high_byte = 0;
            long low_byte = 0;

            high_byte = (GetAsc(charx, 0) ^ keyVal / 256);
            low_byte = keyVal % 256;
            keyVal = high_byte + low_byte * 256;
            for (int i = 1; i <= 8; i++)
            {
                bit = keyVal % 2;
                keyVal = keyVal / 2;
                if (bit == 1)
                {
                    keyVal = keyVal ^ 43521;
                }
            }

        }

        /// <summary>
        /// Hashes the key text as base-256 digits of its UTF-16 codes, reducing modulo 65521 at
        /// every step so the value stays between 0 and 65520 and never overflows an int. For
        /// example, "AB" gives (65 * 256 + 66) % 65521 = 16706. An empty key gives 0.
        /// </summary>
        public long MakeKey(string key)
        {
            int keyLength = key.Length;
            int hashVal = 0;
            for (int i = 1; i <= keyLength; i++)
            {
                hashVal = (hashVal * 256 + key[i-1]) % 65521;
            }


            return hashVal;
        }


        /// <summary>
        /// Turns a code back into a character. Codes 0-127 map directly. Higher codes are decoded
        /// through the given codepage (0 is the system default ANSI codepage), and a single-byte
        /// codepage accepts only 0-255. Codes above 255 are split into high and low bytes, sent in
        /// that order.
        /// </summary>
        public char GetChr(int code, int codepage = 0 )
        {
            // The non-short-circuit | and & only evaluate both int comparisons, which has no side
            // effect here.
            if (code < -32768 | code > 65535)
            {
                throw new ArgumentException("Out of range", "code");
            }
            if (code > -1 & code < 128)
            {
                return Convert.ToChar(code);
            }

            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(codepage);
            if (enc.IsSingleByte)
            {
                if (code < 0 | code > 255)
                {
                    throw new ArgumentException("Out of range for codepage", "code");
                }
            }

            System.Text.Decoder decoder = enc.GetDecoder();
            byte[] bytes = null;
            if (code > -1 & code < 256)
            {
                bytes = new byte[]
			    {
				    (byte) (code & 255)
			    };
            }
            else
            {
                bytes = new byte[]
			    {
				    (byte) ((code & 65280) >> 8),
				    (byte) (code & 255)
			    };
            }
            // Only the first decoded character is returned; a second slot exists in case the bytes
            // decode to more.
            char[] chars = new char[2];

            decoder.GetChars(bytes, 0, bytes.Length, chars, 0);
            return chars[0];
        }

        /// <summary>
        /// Turns a character into its codepage code. ASCII is returned as is. Otherwise the
        /// character is encoded in the codepage: one byte is returned unsigned, and two bytes are
        /// read as a big-endian signed short. The result can therefore be negative, and
        /// EncryptStringForBACS masks it to its low byte.
        /// </summary>
        public int GetAsc(char chr, int codepage = 0)
        {
            int ascVal = System.Convert.ToInt32(chr);
            if (ascVal < 128)
            {
                return ascVal;
            }
            else
            {

                System.Text.Encoding enc = System.Text.Encoding.GetEncoding(codepage);
                char[] chars = new char[] { chr };
                byte[] bytes = null;
                if (enc.IsSingleByte)
                {
                    bytes = new byte[1];
                }
                else
                {
                    bytes = new byte[2];
                }

                int cbBytes = enc.GetBytes(chars, 0, 1, bytes, 0);
                if (cbBytes == 1)
                {
                    return bytes[0];
                }
                else
                {
                    //result was more than 1 byte, littleEndian byte order
                    if (BitConverter.IsLittleEndian)
                    {
                        byte tmp = bytes[0];
                        bytes[0] = bytes[1];
                        bytes[1] = tmp;
                    }

                    // For example, bytes 0x81 0x40 are swapped on little-endian machines and read
                    // as 0x8140, which as Int16 is -32448.
                    return BitConverter.ToInt16(bytes, 0);
                }
            }
        }

        /// <summary>
        /// Returns the first chars characters, or the whole string when it is shorter, so it never
        /// throws for short input.
        /// </summary>
        public string GetLeft(string s, int chars)
        {
            if (s.Length >= chars)
            {
                return s.Substring(0, chars);
            }
            else
            {
                return s;
            }
        }

        /// <summary>
        /// Returns the last chars characters, or the whole string when it is shorter. For example,
        /// GetRight("00012345", 8) returns it unchanged.
        /// </summary>
        public string GetRight(string s, int chars)
        {
            if (s.Length >= chars)
            {
                return s.Substring(s.Length-chars);
            }
            else
            {
                return s;
            }
        }
        public string AddSpaces(int chars)
        {
            return new string(' ', chars);
        }


        #endregion


        /// <summary>
        /// Writes the bank report through the same CSV path. isTestMode also writes the rendered
        /// .xlsx copy.
        /// </summary>
        public void ExportBACSToDisk(LocalReport report, string outputPath, bool isTestMode)
        {
            ExportToCSV(report, outputPath, isTestMode);
        }


        /// <summary>
        /// Chooses the output folder. A report-pack location is used as given, without validation.
        /// Otherwise a per-company file "CompanyBACSLoc.&lt;id&gt;" wins. Failing that, "BACSLoc"
        /// is read first and then "BACSLoc.&lt;padded id&gt;". Each candidate passes through
        /// ValidBACSLocation, and originalDir is the fallback.
        /// </summary>
        public string GetBACSLocation(string originalDir, int companyId, string reportPackBACSOutputLocation)
        {

            string defaultLocation = originalDir;
            string bacsLocation = "";

            if (!String.IsNullOrWhiteSpace(reportPackBACSOutputLocation))
            {
                defaultLocation = reportPackBACSOutputLocation;
            }else
            {//Check for company left over file first, this contains the new location + company number all in one
                if (File.Exists(originalDir + @"\CompanyBACSLoc." + companyId.ToString()))
                {
                    // The whole file text, not just its first line, is taken as the location
                    // template.
                    bacsLocation = File.ReadAllText(originalDir + @"\CompanyBACSLoc." + companyId.ToString());
                    defaultLocation = ValidBACSLocation(bacsLocation, originalDir, companyId);
                }
                else
                {
                    //Check the root directory
                    if (File.Exists(originalDir + @"\BACSLoc"))
                    {

                        using (StreamReader fileReader = new StreamReader(new FileStream(originalDir + @"\BACSLoc", FileMode.Open)))
                        {
                            bacsLocation = fileReader.ReadLine();
                            defaultLocation = ValidBACSLocation(bacsLocation, originalDir, companyId);
                        }

                    }

                    //See if any other files exist, but will be overwritten by the ones in the root directory
                    string loc = companyId > 999 ? companyId.ToString("0000") : companyId.ToString("000");
                    // The company number is padded to three digits, or four above 999. For
                    // example, 7 gives "BACSLoc.007" and 1234 gives "BACSLoc.1234". Because this
                    // file is read after "BACSLoc", its location is the one returned when both
                    // exist.
                    if (File.Exists(originalDir + @"\BACSLoc." + loc))
                    {
                        using (StreamReader fileReader = new StreamReader(new FileStream(originalDir + @"\BACSLoc." + loc, FileMode.Open)))
                        {
                            bacsLocation = fileReader.ReadLine();
                            defaultLocation = ValidBACSLocation(bacsLocation, originalDir, companyId);
                        }
                    }
                }

            }
            if (defaultLocation.EndsWith(@"\"))
            {
                defaultLocation.Remove(defaultLocation.Length - 2);
            }

            return defaultLocation;
        }

        /// <summary>
        /// Returns a usable folder ending in a backslash. A blank input returns the default.
        /// Otherwise "&lt;CompanyNo&gt;" is substituted, a trailing backslash is added and a
        /// missing directory is created. The default is returned if creation throws or the folder
        /// still does not exist.
        /// </summary>
        private static string ValidBACSLocation(string outputLocation, string defaultLocation, int companyID)
        {
            if (String.IsNullOrWhiteSpace(outputLocation))
            {
                return defaultLocation;
            }

            // The company number is substituted before the existence check, so each company can
            // get its own subfolder.
            outputLocation = ConvertBACSLocation(outputLocation,companyID);
            if (!outputLocation.EndsWith(@"\"))
            {
                outputLocation = outputLocation + @"\";
            }

            if (!Directory.Exists(outputLocation))
            {
                try
                {
                    Directory.CreateDirectory(outputLocation);    
                }
                catch (Exception)
                {
                    return defaultLocation;;
                }
                
                if (!Directory.Exists(outputLocation))
                {
                    return defaultLocation;
                }
            }

            return outputLocation;          
        }

        /// <summary>
        /// Replaces "&lt;CompanyNo&gt;" in any letter case with the company id padded to four
        /// digits. For example, "D:\Pay\&lt;companyno&gt;\" with id 12 becomes "D:\Pay\0012\".
        /// </summary>
        private static string ConvertBACSLocation(string originalLocation, int companyId)
        {
            string outputLocation = Regex.Replace(originalLocation, "<CompanyNo>", companyId.ToString("0000"), RegexOptions.IgnoreCase);

            return outputLocation;
        }

               


        /// <summary>
        /// Renders the report as Excel Open XML, opens the bytes as a spreadsheet package in memory
        /// and writes every row of every sheet with a non-empty name as a CSV line. Sheets are
        /// written back to back in workbook order into one Windows-1252 file.
        /// </summary>
        public void ExportToCSV(LocalReport report, string outputPath, bool isTestMode)
        {
            // Buffer to contain rendered report:
            byte[] bytes = report.Render("EXCELOPENXML");
            // In test mode the raw workbook is also saved. GetFileNameWithoutExtension drops the
            // folder, so the copy lands in the current working directory.
            if (isTestMode)
            {
                using (FileStream stream = new FileStream(Path.GetFileNameWithoutExtension(outputPath) + ".xlsx", FileMode.Create))
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }

            using (var outputFileStream = new MemoryStream())
            {
                // The bytes are copied into a resizable MemoryStream because the package is opened
                // with isEditable set to true.
                outputFileStream.Write(bytes, 0, bytes.Length);

                using (
                    SpreadsheetDocument document = SpreadsheetDocument.Open(outputFileStream, true))
                {

                    var workbook = document.WorkbookPart;
                    var origSheets = workbook.Workbook;

                    var sheets = origSheets.Descendants<Sheet>().ToList();
                    var ids =
                        sheets.Where(x => (string)x.Name != "")     // this is to exclude hidden sheets, there will be no string in such cases, so we select only positives
                            .Select(x => x.Id)
                            .ToList();

                    // Windows-1252 cannot encode every character, so any character it lacks is
                    // written as the encoder's replacement character.
                    using (FileStream fileStream = new FileStream(outputPath, FileMode.Create))
                    using (StreamWriter writer = new StreamWriter(fileStream, System.Text.Encoding.GetEncoding(1252)))
                    {

                        ids.ForEach(sheetId =>
                        {

                            // Each sheet's Id is a relationship id used to find its worksheet part
                            // in the workbook.
                            WorksheetPart currentWorksheetPart = (WorksheetPart)document.WorkbookPart.GetPartById(sheetId);
                            var detailsLines = GetDetails(currentWorksheetPart.Worksheet);
                            detailsLines.ForEach(detail => writer.WriteLine(detail));

                        });


                        // The flush pushes the writer's buffered text to disk before the streams
                        // close.
                        fileStream.Flush();
                    }

                }
            }
            
        }

        /// <summary>
        /// Builds one CSV line per row that has any cell. Cells are taken in document order without
        /// using their references, so a row whose XML omits blank cells gives fewer fields and
        /// later values shift left.
        /// </summary>
        public List<string> GetDetails(Worksheet worksheet)
        {
            List<string> returnValue = new List<string>();
            // The shared-string table is found through the package that owns the sheet; it can be
            // null when the workbook has no shared strings.
            var sharedStrings = ((SpreadsheetDocument)worksheet.WorksheetPart.OpenXmlPackage).WorkbookPart.SharedStringTablePart;

            var rows = worksheet.Descendants<Row>().Where(row => row.RowIndex.Value != 0);

            foreach (var row in rows)
            {
                var values = row.Descendants<Cell>().Where(cell => cell.InnerText != null).Select(cell => GetCellText(cell, sharedStrings));
                if (values.Count() > 0)
                {
                    returnValue.Add(string.Join(",", values));
                }

            }            

            return returnValue;
        }


        /// <summary>
        /// Returns a cell as CSV text. Shared-string cells are looked up by index; other cells keep
        /// their raw stored value, not formatted text. Text containing a comma, quote or newline is
        /// wrapped in quotes with inner quotes doubled. For example, He said "hi", becomes "He said
        /// ""hi"",".
        /// </summary>
        private static string GetCellText(Cell cell, SharedStringTablePart sharedStrings)
        {
            string text = cell.InnerText;
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString && sharedStrings != null)
            {
                // A shared-string cell stores an index into the table, and InnerText joins any
                // formatted runs of that entry.
                text = sharedStrings.SharedStringTable.ChildElements[int.Parse(text)].InnerText;
            }
            if (text.Contains(",") || text.Contains("\"") || text.Contains("\n"))
            {
                text = "\"" + text.Replace("\"", "\"\"") + "\"";
            }
            return text;
        }

        public string GetDetailsSingleLine(Worksheet worksheet)
        {

            var returnValue = new StringBuilder();

            var rows = worksheet.Descendants<Row>().Where(row => row.RowIndex.Value != 0);

            foreach (var row in rows)
            {
                if (returnValue.Length > 0) returnValue.Append(",");
                var values =
                    row.Descendants<Cell>().Where(cell => cell.InnerText != null).Select(cell => cell.InnerText);
                if (values.Count() > 0)
                {
                    
                }

            }

            return returnValue.ToString();
        }


        /// <summary>
        /// Generate the SQL String and return a list of employees who will be able to receive payslips
        /// </summary>
        public List<OpenPAYEEmployee> GetOpenPAYEEmployees(PublishType publishType, AbstractReport report)
        {

            // Opens the database at RepoLocation, builds the query for the publish type and reads
            // one employee per row. Returns null when the connection fails, and an empty list when
            // the reader cannot open. EmailPayslips shares the payslip query, and an unlisted type
            // leaves the SQL blank. Exceptions reach the caller after the reader and connection
            // are closed.
            List<OpenPAYEEmployee> returnList = null;
            OleDbConnection cnOleDB = null;
            OleDbDataReader drReader = null;
            StringBuilder sqlBuilder = new StringBuilder();

            OpenPAYEEmployee openPayEmp = null;

            try
            {
                if (Database.DataAccess.OpenConnection(ref cnOleDB, report.Options.RepoLocation, DBType.MainData))
                {



                    switch (publishType)
                    {
                        case PublishType.Payslip:
                            SetPayslipsSql(sqlBuilder, report);
                            break;
                        case PublishType.P60:
                            SetP60Sql(sqlBuilder, report);
                            break;
                        case PublishType.EmailPayslips:
                            SetPayslipsSql(sqlBuilder, report);
                            break;
                        case PublishType.P45:
                            SetP45Sql(sqlBuilder, report);
                            break;
                    }

                    // The list is created only after the connection opens, which is what separates
                    // a null result from an empty one.
                    returnList = new List<OpenPAYEEmployee>();
                    if (Database.DataAccess.OpenReader(cnOleDB, ref drReader, sqlBuilder.ToString(), false))
                    {
                        while (drReader.Read())
                        {
                        
                            openPayEmp = new OpenPAYEEmployee();

                            openPayEmp.EmpNo = Database.DataAccess.ReadDBInteger(drReader["EmployeeNo"], 0);
                            openPayEmp.EmpCode = Database.DataAccess.ReadDBString(drReader["EmployeeCode"], "", true);
                            openPayEmp.Title = Database.DataAccess.ReadDBString(drReader["Title"], "", true);
                            openPayEmp.Forename = Database.DataAccess.ReadDBString(drReader["ForeName1"], "", true);                            
                            openPayEmp.Surname = Database.DataAccess.ReadDBString(drReader["Surname"], "", true);                            
                            openPayEmp.EmailAddress = Database.DataAccess.ReadDBString(drReader["EmailAddress"], "", true);                            
                            openPayEmp.PayFrequency = Database.DataAccess.ReadDBString(drReader["CurrentPayFrequency"], "", true);                            
                            // Week, month and tax year come from the report options, not the
                            // database, so every employee gets the same values.
                            openPayEmp.WeekNo = report.Options.WeekNo;
                            openPayEmp.MonthNo = report.Options.MonthNo;
                            openPayEmp.TaxYear = report.Options.TaxYear;                            
                            openPayEmp.ExcludeFromOpenPayslips = Database.DataAccess.ReadDBBool(drReader["ExcludeFromOpenPayslips"], false);


                            //If we're excluding the payslips, set it so it doesn't go out.
                            if (openPayEmp.ExcludeFromOpenPayslips && openPayEmp.HasEmailAddress)
                            {
                                // Blanking the address keeps excluded employees in the list but
                                // with no address to send to.
                                openPayEmp.EmailAddress = "";
                            }

                            //Set a value just for P45's
                            if (publishType == PublishType.P45)
                            {
                                // PaidUpTo is split by tracing its digits: the fifth character '1'
                                // gives "M", anything else "W", and the last two digits give the
                                // period. For example, 20151012 gives "M" and 12.
                                int paidUpTo = Database.DataAccess.ReadDBInteger(drReader["PaidUpTo"], 0);
                                openPayEmp.P45PaidUpToPeriodFrequency = paidUpTo.ToString().Substring(4, 1) == "1" ? "M" : "W";
                                openPayEmp.P45PaidUpToPeriod = paidUpTo % 100;
                            }
                            returnList.Add(openPayEmp);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                openPayEmp = null;
                Database.DataAccess.CloseReader(ref drReader);
                Database.DataAccess.CloseConnection(ref cnOleDB);
                sqlBuilder = new StringBuilder();
            }

        return returnList;
        
        
        }

        /// <summary>
        /// Starts from the P45 table, so there is one row per P45 record, with the employee tables
        /// outer-joined. A WHERE clause is added only when employees are selected or extra criteria
        /// exist.
        /// </summary>
        private void SetP45Sql(StringBuilder sqlBuilder, AbstractReport report)
        {
            sqlBuilder.Append(
"SELECT Employees.EmployeeNo, Employees.EmployeeCode, Employees.Title, Employees.ForeName1, Employees.ForeName2, Employees.Surname, Employees.EmailAddress, Employees.CurrentPayFrequency, p45.PaidUpTo, Employees2.ExcludeFromOpenPayslips  " +
"FROM (((p45 " +
"  LEFT OUTER JOIN Employees " +
" ON p45.employeeno = employees.employeeno) LEFT OUTER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) " +
" LEFT OUTER JOIN CompanyDepartments ON CompanyDepartments.DepartmentID = EmployeePayments.DepartmentNo) " +
" LEFT OUTER JOIN Employees2 ON Employees2.EmployeeNo = Employees.EmployeeNo ");

            // && binds tighter than ||, so this reads as (a non-empty selection) or (criteria
            // present).
            if (report.Options.SelectedEmployees != null && report.Options.SelectedEmployees.Count > 0 ||
                report.Options.AdditionalSelectionCriteria != null)
            {
                sqlBuilder.Append(" WHERE (");

                if (report.Options.SelectedEmployees != null && report.Options.SelectedEmployees.Count > 0)
                {
                    sqlBuilder.Append(report.GetEmployeeSelectionSQL(sqlBuilder));
                }

                if (report.Options.SelectedEmployees != null && report.Options.SelectedEmployees.Count > 0 &&
                    report.Options.AdditionalSelectionCriteria != null)
                {
                    // "AND" joins the two parts only when both are present inside the parentheses.
                    sqlBuilder.Append(" AND ");
                }

                if (report.Options.AdditionalSelectionCriteria != null)
                {
                    // The criteria get a fresh builder here, unlike SetP60Sql, which passes the
                    // query builder itself.
                    sqlBuilder.Append(report.GetAdditionalSelectionSQL(new StringBuilder()));
                }


                sqlBuilder.Append(")");
            }
        }

        /// <summary>
        /// Selects employees whose P14NICont row has P60Required set. The selection and criteria
        /// text is appended directly after that condition, and for the desktop PayrollProduct value
        /// a non-blank email address is also required.
        /// </summary>
        private void SetP60Sql(StringBuilder sqlBuilder, AbstractReport report)
        {
            sqlBuilder.Append(
  "SELECT Employees.EmployeeNo, EmployeeCode, Title, ForeName1, ForeName2, Surname, EmailAddress, Employees2.ExcludeFromOpenPayslips,CurrentPayFrequency "+
  "FROM (((Employees Inner Join P14NICont on Employees.EmployeeNo = P14NICont.EmployeeNo) "+
 " LEFT OUTER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) "+
 " LEFT OUTER JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo) "+
 " LEFT OUTER JOIN CompanyDepartments ON CompanyDepartments.DepartmentID = Employees.DepartmentNo "+
  "WHERE P14NICont.P60Required = True ");



            if (report.Options.SelectedEmployees != null && report.Options.SelectedEmployees.Count > 0)
            {
                sqlBuilder.Append(report.GetEmployeeSelectionSQL(sqlBuilder));
            }

            if (report.Options.AdditionalSelectionCriteria != null)
            {
                sqlBuilder.Append(report.GetAdditionalSelectionSQL(sqlBuilder));
            }

            if (report.Options.PayrollProduct == PayrollProduct.EarnieDesktop)
            {               
                sqlBuilder.Append(" AND Trim(Employees.EmailAddress) <> ''");
            }
        }

        /// <summary>
        /// Builds the payslip query. The SELECT text opens "WHERE (", then the period and
        /// access-level conditions are added through the command builder, then any extra criteria.
        /// The parenthesis is closed, with an email filter only for the desktop product. Any
        /// employee selection is appended after the closing parenthesis.
        /// </summary>
        private void SetPayslipsSql(StringBuilder sqlBuilder, AbstractReport report)
        {

            SQLCommandBuilder.SQLCommandBuilder sqlCommand = new SQLCommandBuilder.SQLCommandBuilder();
            // The where clause starts empty, so only the conditions added below appear.
            sqlCommand.WhereClause.Clear();
            
            sqlBuilder.Append(
                "SELECT Employees.EmployeeNo, EmployeeCode, Title, ForeName1, ForeName2, Surname, EmailAddress, Employees2.ExcludeFromOpenPayslips, CurrentPayFrequency  " +
            "FROM ((Employees Inner Join EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) "+
            " LEFT OUTER JOIN CompanyDepartments ON CompanyDepartments.DepartmentID = EmployeePayments.DepartmentNo )"+               
            " LEFT OUTER JOIN Employees2 ON Employees2.EmployeeNo = Employees.EmployeeNo "+
             " WHERE (");

            // The access-level filter is always added, even when no period is set.
            var accessLevel = report.GetAccessLevelSQL(new StringBuilder());
            
            if (report.Options.WeekNo > 0 || report.Options.MonthNo > 0)
            {
                if (report.Options.WeekNo > 0)
                {
                    // For example, WeekNo 5 adds "(PayrunPeriodNo=5) ".
                    sqlCommand.WhereClause.AddCondition("AND", expression: " ", clause: "(PayrunPeriodNo=" + report.Options.WeekNo + ") ");
                }

                if (report.Options.MonthNo > 0)
                {
                    // With both a week and a month set, the month condition is joined with OR, so
                    // payments in either period match.
                    sqlCommand.WhereClause.AddCondition(report.Options.WeekNo > 0 ? "OR " : "AND ", expression: " ", clause: "(PayrunPeriodNo=" + report.Options.MonthNo + ") ");
                }
                
                
            }

            sqlCommand.WhereClause.AddCondition("AND", expression: " ", clause: accessLevel);
            sqlBuilder.Append(sqlCommand.WhereClause.Value);

            if (report.Options.AdditionalSelectionCriteria != null)
            {
                // With no period set, the criteria get a fresh builder; otherwise the query
                // builder itself is passed.
                if (report.Options.MonthNo == 0 && report.Options.WeekNo == 0)
                {
                    sqlBuilder.Append(report.GetAdditionalSelectionSQL(new StringBuilder()));
                }
                else
                {
                    sqlBuilder.Append(report.GetAdditionalSelectionSQL(sqlBuilder));
                }
            }

            //Earnie desktop has an option for email
            if (report.Options.PayrollProduct == PayrollProduct.EarnieDesktop)
            {                
                // The closing parenthesis ends the group opened in the SELECT text before the
                // email filter is added outside it.
                sqlBuilder.Append(") AND Trim(Employees.EmailAddress) <> ''");
            }
            else
            {
                sqlBuilder.Append(")");
            }
            

            if (report.Options.SelectedEmployees != null && report.Options.SelectedEmployees.Count > 0)
            {
                sqlBuilder.Append(report.GetEmployeeSelectionSQL(sqlBuilder));
            }


        }

        /// <summary>
        /// Prints through ReportPrintDocument using the viewer's page margins. The printer is taken
        /// from the options, or is the system default when the options leave it blank. Anything
        /// after the first comma is dropped, for example "Office Laser,winspool,Ne01:" becomes
        /// "Office Laser". Copies are handled by the print document only when the prerequisite is
        /// J.
        /// </summary>
        public void PrintReport(ReportViewer viewer, AbstractReport report)
        {
            var pageSettings = viewer.GetPageSettings();
            var printerName = report.Options.PrinterName;
            if (!string.IsNullOrWhiteSpace(printerName))
            {
                printerName = report.Options.PrinterName;
            }
            else
            {
                printerName = GetDefaultPrinter();
            }
            if (printerName.Contains(","))
            {
                printerName = printerName.Substring(0, printerName.IndexOf(","));
            }

            bool handleMultipleCopies;

            if (report.PreRequisites.MultipleCopies == MultipleCopiesPrereq.J)
            {
                handleMultipleCopies = true;
            }
            else
            {
                handleMultipleCopies = false;
            }

            ReportPrintDocument printThis = new ReportPrintDocument(viewer.LocalReport, pageSettings.Margins, report.Options.PrintCopies, printerName, handleMultipleCopies, report.Options.IsReportPackPrint);

            printThis.Print();
        }

        /// <summary>
        /// A new PrinterSettings starts out pointing at the system default printer, so its
        /// PrinterName is that printer's name.
        /// </summary>
        private string GetDefaultPrinter()
        {            
            System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();            

            return settings.PrinterName;
        }

        /// <summary>
        /// Reuses the format table so extensions match the ones ExportReport uses; an unmapped
        /// format returns an empty string.
        /// </summary>
        internal string GetFileExtension(ExportFormats exportFormat)
        {
            string formatString;
            string fileExtension;
            string filter;

            DetermineExportType(exportFormat, out formatString, out fileExtension, out filter);
            
            return fileExtension;
        }
    }
}
