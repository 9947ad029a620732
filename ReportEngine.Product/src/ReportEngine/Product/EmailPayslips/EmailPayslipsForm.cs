/*
 * Runs a Windows Forms dialog that emails each listed employee a payslip or P60 as a PDF
 * attachment and writes one audit record per processed employee. On load it checks for the audit
 * log database, the repo database and an XML email configuration, copies the configuration into
 * read-only fields, and binds the employee list to a grid. Send runs the whole batch on the UI
 * thread: for each employee ticked to send it exports a PDF (encrypted when the employee has a
 * password), sends it, writes an audit record and deletes the file. The send loop and the
 * completion handler share the per-company success and fail counters on the selected Company,
 * which the summary shown afterwards reads. Print is enabled only after a run and turns the
 * employee list into a summary report; closing the form deletes the company's temporary payslip
 * folder.
 */
using ReportEngine.Common.Utilities;
using static ReportEngine.Common.Utilities.Delegates;
using Microsoft.Reporting.WinForms;
using System;
using System.Reflection;
using System.Collections.Generic;
using ReportEngine.Common.Enums;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Logging;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.ReportClasses.Base;
using System.Collections.Generic;
using System.Linq;

namespace ReportEngine.Product.EmailPayslips
{
    /// <summary>
    /// Form that emails payslips (or P60s) to employees and records an audit of each send
    /// </summary>
    public class EmailPayslipsForm : Form
    {
        #region Constants
        /// <summary>
        /// The Pause button's caption doubles as the pause flag: SimulatePause spins while the
        /// caption reads RESUME, and cmdPause_Click swaps between the two strings.
        /// </summary>
        const string PAUSE = "Pause";
        const string RESUME = "Resume";
        /// <summary>
        /// ProcessReport compares a Win32Exception's NativeErrorCode against this value and returns
        /// false without logging when they match.
        /// </summary>
        const int ERROR_PRINT_CANCELLED = 63;

        #endregion

        #region Fields
        /// <summary>
        /// The report's Options, PreRequisites and first page name are captured in the constructor;
        /// CreateEmailPDF points it at one employee and a publish directory before every export.
        /// </summary>
        private AbstractReport AbsReport;

        /// <summary>
        /// Report definition that CreateEmailPDF passes to PopulateReportParameters and
        /// ExportReport for each per-employee PDF.
        /// </summary>
        private LocalReport LocReport;
        /// <summary>
        /// Supplies the database paths, company ID, application path and period numbers;
        /// CreateEmailPayslipSummaryReport also changes its output destination, dynamic parameters
        /// and EmailPayslips flag.
        /// </summary>
        private ReportOptions Options;
        private ReportPrerequisites Prerequisites;
        /// <summary>
        /// Load joins this name with the report library path and the report's file extension to
        /// display the payslip report path.
        /// </summary>
        private string ReportName = "";

        // Send email using client not authenticated so need to wait for response
        private bool WaitingForResponse;

        // Email Configuration Details
        private string ConfigFileName = "";

        // Employee Email Details
        private List<EmployeeEmailDetails> EmployeeList = new List<EmployeeEmailDetails>();
        // Company Details
        private List<Company> CompanyList = new List<Company>();
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="EmailPayslipsForm"/> class.
        /// </summary>
        /// <param name="absReport">The report.</param>
        /// <param name="localReport">The local report.</param>
        public EmailPayslipsForm(AbstractReport absReport, LocalReport localReport)
        {
            // If building the controls fails, the error is shown in a message box and construction
            // carries on to assign the report fields below.
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to initialize EmailPayslipsForm" + Environment.NewLine + ex.Message);
            }

            AbsReport = absReport;
            LocReport = localReport;

            Options = absReport.Options;
                Prerequisites = absReport.PreRequisites;
            // Reads the first entry, so the report must have at least one page name.
            ReportName = absReport.Pages[0];
            
        }
        #endregion

        #region Properties

        private ProgressForm ReportProgressForm { get; set; }

        /// <summary>
        /// These values are read back from the read-only Configure tab text boxes that Load fills,
        /// so they are empty until Load has run.
        /// </summary>
        string SystemDirectory { get { return txtSystemDirectory.Text; } }
        string REPODatabase { get { return txtRepoDatabase.Text; } }
        string CompanyDatabase { get { return txtDataDatabase.Text; } }
        /// <summary>
        /// Assigned once in Load from CompanyDatabase; SendEmailToEmployee writes every audit
        /// record to this file.
        /// </summary>
        string LogDatabase { get; set; }
        string ReportPath { get { return txtPayslipReport.Text; } }
        int SelectedCompanyID
        {
            get
            {
                // Parses the first four characters of the text PopulateCompanyCombo builds, e.g.
                // "0012 - Name" gives "0012" and then 12; a non-numeric prefix leaves 0. An item
                // must be selected, because SelectedItem is dereferenced directly.
                string item = cboCompanyName.SelectedItem.ToString().Substring(0, 4);
                int id = 0;
                Int32.TryParse(item, out id);
                return id;
            }
        }

        Company SelectedCompany
        {
            get
            {
                // Returns null when no company in CompanyList has the parsed ID; the send path and
                // the completion handler dereference the result to update its counters.
                return CompanyList.Find(co => co.ID == SelectedCompanyID);
            }
        }

        /// <summary>
        /// SendEmails sets this to the employee currently being processed;
        /// emailController_EmailProcessComplete writes its result onto whichever employee it holds
        /// at that moment.
        /// </summary>
        EmployeeEmailDetails SelectedEmployee { get; set; }

        #endregion

        #region Methods
        #region Form
        /// <summary>
        /// Handles the Load event of the EmailPayslipsForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void EmailPayslipsForm_Load(object sender, EventArgs e)
        {
            // Any exception during loading is logged as fatal and closes the form. For example, a
            // CompanyDatabase path shorter than eight characters makes the Substring call below
            // throw.
            try
            {
                SetFormCaption();

                // Size tabs to fit word HeaderSize must be negative point value
                SetTabWidth();

                // Set Buttons
                cmdSend.Enabled = false;
                // Send stays disabled until employees are loaded, Pause matters only during a run,
                // and Print waits until TidyUpAfterSendEmails enables it.
                cmdCancel.Enabled = true;
                cmdPause.Enabled = false;
                cmdPrint.Enabled = false;

                // Tidy up from previous tim
                cboPriority.SelectedIndex = 0;

                // Opens on the Process tab; the Configure tab only displays the settings loaded
                // below.
                tabEmailControl.SelectedTab = tabProcess;

                // Get Config File
                txtSystemDirectory.Text = Environment.CurrentDirectory;

                // These text boxes are the source for the CompanyDatabase and REPODatabase
                // properties used in the checks that follow.
                txtDataDatabase.Text = Options.CompanyDBPath;
                txtRepoDatabase.Text = Options.RepoLocation;

                //determine report for company
                txtPayslipReport.Text = Options.DBPathReportLibrary + ReportName + AbsReport.ReportFileExtension;

                // Copy key parameters for when closed, 
                // incase of change on another company  
                LogDatabase = CompanyDatabase.Substring(0, CompanyDatabase.Length - 8) + "LOG.MDB";

                // LogDatabase drops the last eight characters of the company database path and
                // appends LOG.MDB, e.g. C:\Pay\ACMEDATA.MDB becomes C:\Pay\ACMELOG.MDB. The audit
                // log, the repo database and the email config are checked in that order; the first
                // one missing shows its own warning and closes the form before any employees load.
                if (File.Exists(LogDatabase))
                {
                    if (File.Exists(REPODatabase))
                    {
                        // Get Config File From Company
                        SetConfigFile(Options.CompanyID);

                        if (File.Exists(ConfigFileName))
                        {
                            lblProgress.Visible = true;
                            progressBar.Visible = true;

                            progressBar.Minimum = 0;
                            progressBar.Maximum = 100;
                            progressBar.Value = 0;

                            // Set Email information
                            SetFormValuesUsingConfig();
                            // The bar moves to 25, then 50, then 75 (set inside
                            // RefreshEmployeeGridLayout) and finally 100 as each load stage
                            // finishes, and is hidden again at the end.
                            progressBar.Value = 25;

                            // Fill Company Combo
                            PopulateCompanyCombo();
                            progressBar.Value = 50;

                            // The week number, the month number and the P60 flag decide which
                            // employees the database query returns.
                            int weekNo = Options.WeekNo;
                            int monthNo = Options.MonthNo;
                            bool isP60 = AbsReport.Type == ReportType.P60;

                            RefreshEmployeeGridLayout(weekNo, monthNo, isP60);
                            // Send is enabled only when at least one employee was loaded, which
                            // keeps the Rows[0] accesses here and in TidyUpAfterSendEmails within
                            // range.
                            if (EmployeeList.Count > 0)
                            {
                                cmdSend.Enabled = true;
                                grdEmployees.Rows[0].Selected = true;
                            }

                            progressBar.Value = 100;
                            progressBar.Visible = false;
                            lblProgress.Visible = false;
                        }
                        else
                        {
                            // Reached only when neither the company-specific config nor the
                            // generic one exists, because SetConfigFile falls back to the generic
                            // file.
                            MessageBox.Show("No Email Configuration Found (" + ConfigFileName + ")", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show("No Repo Database Found (" + txtRepoDatabase.Text + ")", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Close();
                    }
                }
                else
                {
                    MessageBox.Show("No Audit Log Configured", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                }
            }
            catch (Exception error)
            {
                // Logged with a null options argument, unlike the handlers that pass Options.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, error, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);

                MessageBox.Show("Could not load form data", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
        }


        /// <summary>
        /// Handles the Cancel button of the EmailPayslipsForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which removes the temporary payslip folder.
            Close();
        }

        /// <summary>
        /// Handles the Pause button of the EmailPayslipsForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdPause_Click(object sender, EventArgs e)
        {
            // Only the caption changes. A running batch notices it inside SimulatePause, whose
            // DoEvents loop lets this handler run in the middle of the batch.
            if (cmdPause.Text == PAUSE)
            {
                cmdPause.Text = RESUME;
            }
            else
            {
                cmdPause.Text = PAUSE;
            }
        }

        /// <summary>
        /// Handles the Print button of the EmailPayslipsForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdPrint_Click(object sender, EventArgs e)
        {
            // Builds and shows the summary of the last run; an exception rethrown by
            // CreateEmailPayslipSummaryReport propagates out of this handler.
            CreateEmailPayslipSummaryReport();
        }

        /// <summary>
        /// Handles the Send button of the EmailPayslipsForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdSend_Click(object sender, EventArgs e)
        {
            // A new controller is created for each run; its handlers are attached before sending
            // so that status messages and completion results reach this form.
            EmailController emailController = new EmailController();

            try
            {
                // The grid and Cancel stay locked for the whole run so the list and the Send ticks
                // cannot change mid-batch; Pause is the only control left active.
                cmdSend.Enabled = false;
                cmdCancel.Enabled = false;
                grdEmployees.Enabled = false;
                cmdPause.Enabled = true;

                tabEmailControl.SelectedTab = tabProcess;

                // Event Handlers
                emailController.UpdateEmailStatus += new EmailUpdateHandler(emailController_UpdateEmailStatus);
                emailController.EmailProcessComplete += new EmailResultHandler(emailController_EmailProcessComplete);

                // Defaults only; PrepareForSendEmails overwrites them from the trigger files
                // before SendEmails reads them.
                bool keepFiles = false;
                bool dontSend = false;
                bool dontZip = false;

                PrepareForSendEmails(emailController, ref keepFiles, ref dontSend, ref dontZip);
                SendEmails(emailController, keepFiles, dontSend, dontZip);
            }
            catch (Exception ex)
            {
                // An exception from PDF creation or sending ends the whole batch here, so
                // employees later in the list are not processed.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
            }
            finally
            {
                // Runs even after a failure, deleting the trigger files, re-enabling the controls
                // and showing the totals.
                TidyUpAfterSendEmails(emailController);
                emailController = null;
            }
        }

        /// <summary>
        /// Handles the Click event of the grdEmployees control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void grdEmployees_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, so nothing happens on an empty list.
            if (grdEmployees.CurrentRow != null)
            {
                grdEmployees.CurrentRow.Selected = true;
                DataGridViewCell statusCell = grdEmployees[grdEmployees.Columns["Status"].Index, grdEmployees.CurrentRow.Index];

                if (statusCell.Value != null)
                {
                    string statusText = statusCell.Value.ToString();

                    foreach (DataGridViewRow row in grdEmployees.Rows)
                    {
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            cell.ToolTipText = statusCell.Value.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the grdEmployees control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void grdEmployees_DoubleClick(object sender, EventArgs e)
        {
            if (grdEmployees.CurrentRow != null)
            {
                grdEmployees.CurrentRow.Selected = true;

                // Ticks can be toggled only while Send is enabled, which is after loading and
                // before a run; TidyUpAfterSendEmails disables Send once a run ends.
                if (cmdSend.Enabled)
                {
                    DataGridViewCheckBoxCell sendCell = (DataGridViewCheckBoxCell)grdEmployees[grdEmployees.Columns["Send"].Index, grdEmployees.CurrentRow.Index];

                    // The cast needs a bool in the cell, which the bound boolean Send property
                    // supplies.
                    if ((bool)sendCell.Value)
                    {
                        sendCell.Value = false;
                    }
                    else
                    {
                        sendCell.Value = true;
                    }
                }
            }
        }
        /// <summary>
        /// Handles the UpdateEmailStatus event of the emailController control.
        /// </summary>
        /// <param name="message">The message.</param>
        private void emailController_UpdateEmailStatus(string message)
        {
            // Each status message from the controller is appended to the list and scrolled into
            // view.
            UpdateStatusWindow(message);
        }

        /// <summary>
        /// Handles the EmailProcessComplete event of the emailController control.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        /// <param name="message">The message.</param>
        private void emailController_EmailProcessComplete(EmployeeEmailDetails employee, bool success, string message)
        {
            // Releases the wait loop in SendEmailToEmployee, which spins while this flag stays
            // true.
            WaitingForResponse = false;

            // Updte Company Sucess / Fail Counts and Audit details
            if (success)
            {
                lstStatus.Items.Add("Send Successful");
                // The timestamp has a day/month plus 24-hour time form, e.g. "05/04 14:03:22", and
                // appears in the grid's Sent column.
                SelectedEmployee.Sent = DateTime.Now.ToString("dd/MM HH:mm:ss");
                SelectedEmployee.AuditText = "Email Sent";
                SelectedCompany.EmailSuccessCount += 1;
            }
            else
            {
                lstStatus.Items.Add("Send FAILED (" + message + ")");
                // "<FAILED>" is the marker that TidyUpAfterSendEmails searches for when it lists
                // the failed employees.
                SelectedEmployee.Sent = "<FAILED>";
                // Line breaks are flattened to spaces so that the audit record and the summary
                // line each stay on a single line.
                SelectedEmployee.AuditText = "Send FAILED (" + message.Replace(Environment.NewLine, " ") + ")";
                SelectedCompany.EmailFailCount += 1;
            }
        }
        /// <summary>
        /// Handles the FormClosing event of the EmailPayslipsForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void EmailPayslipsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Recursively deletes the company's entire payslip folder, including any PDFs left
                // from this session; errors are only logged, so the form still closes.
                if (Directory.Exists(GetEmployeePayslipDirectoryPath()))
                {
                    Directory.Delete(GetEmployeePayslipDirectoryPath(), true);
                }

            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
            }
        }
        /// <summary>
        /// Handles the DrawItem event of the tabEmailControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DrawItemEventArgs"/> instance containing the event data.</param>
        private void tabEmailControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            string selectedText;
            string otherText;

            // Setup the default attributes
            if (tabEmailControl.SelectedTab == tabProcess)
            {
                // With exactly two pages, the item for the selected tab gets the selected page's
                // text, and any other item gets the other page's text.
                selectedText = tabProcess.Text;
                otherText = tabConfigure.Text;
            }
            else
            {
                selectedText = tabConfigure.Text;
                otherText = tabProcess.Text;
            }

            TabPage currentTab = tabEmailControl.SelectedTab;

            // Old-school lookup for the tabpages in the TabControl
            Rectangle tabBounds = tabEmailControl.GetTabRect(e.Index);

            // Configure colors to match the LookAndFeel color scheme
            SolidBrush forebrush = new SolidBrush(Color.Black);

            // Create a StringFormat object to configure text alignment
            StringFormat sftab = new StringFormat();

            // Center text alignment
            sftab.Alignment = StringAlignment.Center;
            sftab.LineAlignment = StringAlignment.Center;

            // State must equal Selected exactly, so any other combination of flags is drawn in the
            // regular font; the selected tab's caption is drawn bold, centred in its bounds.
            if (e.State == DrawItemState.Selected)
            {
                // Draw the background and text using highlight colors to indicate a selected tab
                Font styleFont = new Font(tabEmailControl.Font.Name, tabEmailControl.Font.Size, FontStyle.Bold);
                e.Graphics.DrawString(selectedText, styleFont, forebrush, tabBounds, sftab);
            }
            else
            {
                // Draw the background and text in regular colors to indicate the tab is not selected
                e.Graphics.DrawString(otherText, e.Font, forebrush, tabBounds, sftab);
            }

            // Dispose of objects
            forebrush.Dispose();
        }

        #endregion

        #region Grid Methods

        /// <summary>
        /// Loads the employees for the period, binds them to the grid, then hides, renames and
        /// sizes columns by the property names of EmployeeEmailDetails. Any failure is logged, and
        /// the grid stays as far as it got.
        /// </summary>
        private void RefreshEmployeeGridLayout(int weekNo, int monthNo, bool isP60 = false)
        {
            try
            {
                DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);
                // Get employees to send to 
                bool includeEmployee = true;
                // Replaces EmployeeList entirely; SendEmails, TidyUpAfterSendEmails and the
                // summary report all read this list.
                EmployeeList = databaseAdmin.GetEmployeeEmailList(weekNo, monthNo, includeEmployee, Options.AdditionalSelectionCriteria, isP60);

                // Add Employee List to Binding source
                BindingSource bind = new BindingSource();

                // The list goes through a BindingSource, so grid edits such as ticking Send write
                // back to the same EmployeeEmailDetails objects that SendEmails iterates.
                if (EmployeeList.Count > 0)
                {
                    foreach (EmployeeEmailDetails employee in EmployeeList)
                    {
                        bind.Add(employee);
                    }
                    // Use Binding so that can update columns
                    grdEmployees.DataSource = bind;
                }
                else
                {
                    // With no employees, columns with the same names are added by hand so that the
                    // name lookups below still succeed.
                    CreateEmptyColumns();
                }

                progressBar.Value = 75;

                // Each lookup by name returns null for a missing column, and using that null
                // throws into the catch below.
                DataGridViewColumn col = grdEmployees.Columns["EmployeeNo"];
                col.Visible = false;

                col = grdEmployees.Columns["EmployeeCode"];
                col.HeaderText = "Code";
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Right alignment is applied to the code cells only when rows exist; the header is
                // centred either way.
                if (EmployeeList.Count > 0)
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                col.Width = 50;

                col = grdEmployees.Columns["Surname"];
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.Width = 125;

                col = grdEmployees.Columns["Forename"];
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.Width = 80;

                col = grdEmployees.Columns["EmailAddress"];
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.HeaderText = "Email";
                col.Width = 180;

                // Hidden from view, but the bound value still decides in CreateEmailPDF whether
                // the PDF is encrypted.
                col = grdEmployees.Columns["EmailPassword"];
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.Visible = false;
                
                col = grdEmployees.Columns["Status"];
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                col.Name = "Status";
                col.Width = 80;

                col = grdEmployees.Columns["Send"];
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.Width = 40;

                col = grdEmployees.Columns["Sent"];
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Sent takes whatever width remains after the fixed-width columns.
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                col = grdEmployees.Columns["AuditText"];
                col.Visible = false;

                col = grdEmployees.Columns["PeriodNo"];
                col.Visible = false;

                col = grdEmployees.Columns["IsP60"];
                col.Visible = false;

                grdEmployees.RowHeadersVisible = false;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
            }
        }



        /// <summary>
        /// These names must match the ones RefreshEmployeeGridLayout looks up, in the same order as
        /// the bound properties.
        /// </summary>
        private void CreateEmptyColumns()
        {
            DataGridViewColumn col = new DataGridViewColumn();
            col.Name = "EmployeeNo";
            grdEmployees.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "EmployeeCode";
            grdEmployees.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "Surname";
            grdEmployees.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "Forename";
            grdEmployees.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "EmailAddress";
            grdEmployees.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "EmailPassword";
            grdEmployees.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "Status";
            grdEmployees.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "Send";
            grdEmployees.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "Sent";
            grdEmployees.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "AuditText";
            grdEmployees.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "PeriodNo";
            grdEmployees.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "IsP60";
            grdEmployees.Columns.Add(col);
        }

        #endregion

        #region Initialisation     
        /// <summary>
        /// Sets the form values using the configuration file.
        /// </summary>
        private void SetFormValuesUsingConfig()
        {
            // The path is shown even when the file is missing; the settings below load only when
            // it exists.
            txtConfigFile.Text = ConfigFileName;

            if (File.Exists(ConfigFileName))
            {
                // Each setting is read from the config file by element name; the fields stay
                // disabled, so they are display-only.
                txtSenderName.Text = Tools.GetXMLParameter(ConfigFileName, "FromName");
                txtSenderAddress.Text = Tools.GetXMLParameter(ConfigFileName, "FromAddress");

                // Optional CC email
                txtCCEmailName.Text = Tools.GetXMLParameter(ConfigFileName, "ccName");
                txtCCEmailAddress.Text = Tools.GetXMLParameter(ConfigFileName, "CCAddress");
                txtBCCEmailName.Text = Tools.GetXMLParameter(ConfigFileName, "BCCName");
                txtBCCEmailAddress.Text = Tools.GetXMLParameter(ConfigFileName, "BCCAddress");

                txtSubject.Text = Tools.GetXMLParameter(ConfigFileName, "Subject");
                string body = Tools.GetXMLParameter(ConfigFileName, "Message");
                // Each occurrence of the marker character in the stored message is replaced by a
                // line break in the body text.
                txtSubjectBody.Text = body.Replace("Ü", System.Environment.NewLine);

                txtUsername.Text = Tools.GetXMLParameter(ConfigFileName, "SMTPUSER");
                txtPassword.Text = Tools.GetXMLParameter(ConfigFileName, "SMTPPASS");

                string priority = Tools.GetXMLParameter(ConfigFileName, "Priority");
                int priorityIndex = 0;
                // A missing or non-numeric priority leaves 0, which selects "Normal"; a value
                // outside 0 to 2 makes SelectedIndex throw, and Load's catch then closes the form.
                int.TryParse(priority, out priorityIndex);
                cboPriority.SelectedIndex = priorityIndex;

                txtSMTPServer.Text = Tools.GetXMLParameter(ConfigFileName, "SMTPServer");

                // This flag and the three below are checked only when the stored value is exactly
                // "1"; any other value, including an empty one, leaves the box unchecked.
                string reciept = Tools.GetXMLParameter(ConfigFileName, "Reciept");
                if (reciept == "1")
                {
                    chkReceipt.Checked = true;
                }
                else
                {
                    chkReceipt.Checked = false;
                }

                string appetite = Tools.GetXMLParameter(ConfigFileName, "Login");
                if (appetite == "1")
                {
                    chkLogin.Checked = true;
                }
                else
                {
                    chkLogin.Checked = false;
                }

                string pdfOnly = Tools.GetXMLParameter(ConfigFileName, "PDFOnly");
                if (pdfOnly == "1")
                {
                    chkPDFOnly.Checked = true;
                }
                else
                {
                    chkPDFOnly.Checked = false;
                }

                string secure = Tools.GetXMLParameter(ConfigFileName, "Secure");
                if (secure == "1")
                {
                    chkSecure.Checked = true;
                }
                else
                {
                    chkSecure.Checked = false;
                }

                string port = Tools.GetXMLParameter(ConfigFileName, "SMTPPort");

                // A blank or whitespace-only port falls back to "25".
                if (port.Trim() == "")
                {
                    port = "25";
                }
                txtPort.Text = port;
            }
        }

        /// <summary>
        /// For company 7 it tries SystemDirectory\EmailConfig-0007.xml; if that file is missing, or
        /// the ID is zero or negative, it uses SystemDirectory\EmailConfig.XML without checking
        /// that the generic file exists.
        /// </summary>
        private void SetConfigFile(int companyID)
        {
            if (companyID > 0)
            {
                // Test for Email Config File for specific company
                ConfigFileName = SystemDirectory + "\\" + "EmailConfig-" + companyID.ToString("0000") + ".xml";
            }
            if (!File.Exists(ConfigFileName))
            {
                // Use generic Config File
                ConfigFileName = SystemDirectory + "\\" + "EmailConfig.XML";
            }

        }
        /// <summary>
        /// Sets the caption.
        /// </summary>
        private void SetFormCaption()
        {
            // The file version parts of the running assembly are appended to the caption, e.g. 2,
            // 5 and 130 give " (V 2-5-130)".
            int verMajor = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileMajorPart;
            int verMinor = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileMinorPart;
            int verBuild = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileBuildPart;

            // Update the text of the caption bar using the text, the product version and the build number (build number - GetExecutingAssembly().GetName().Version.Build
            Text = Text + " (V " + verMajor + "-" + verMinor + "-" + verBuild + ")";
        }

        /// <summary>
        /// Sets the width of the tab.
        /// </summary>
        private void SetTabWidth()
        {
            // Splits the control's width evenly between the tabs, minus two pixels, e.g. 696 / 2 -
            // 2 = 346 pixels per tab.
            tabEmailControl.ItemSize = new Size((tabEmailControl.Width / tabEmailControl.TabCount) - 2, 0);
        }

        private void PopulateCompanyCombo()
        {
            // Clear all Items
            cboCompanyName.Items.Clear();

            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);

            // Add companies to Combo and gird
            CompanyList = Tools.GetCompanyList(Options.ApplicationPath);

            foreach (Company company in CompanyList)
            {
                // Items are formatted as the four-digit ID, a dash and the name, which
                // SelectedCompanyID parses back. The item matching Options.CompanyID is selected;
                // with no match nothing is selected.
                int index = cboCompanyName.Items.Add(company.ID.ToString("0000") + " - " + company.Name);
                if (company.ID == Options.CompanyID)
                {
                    cboCompanyName.SelectedIndex = index;
                }
            }
        }

        #endregion

        #region Send Emails

        private void PrepareForSendEmails(EmailController emailController, ref bool keepFiles, ref bool dontSend, ref bool dontZip)
        {
            // Resets the selected company's counters, which the completion handler and the send
            // loop increment and TidyUpAfterSendEmails reports.
            SelectedCompany.EmailFailCount = 0;
            SelectedCompany.EmailSuccessCount = 0;
            // The bar's maximum is the employee count, so every employee in the list, sent or not,
            // advances it by one step.
            InitialiseProgressBar(EmployeeList.Count);
            // Get send settings from trigger files
            emailController.GetSendSettingsFromTriggerFiles(ref keepFiles, ref dontSend, ref dontZip);
            // Scrolls back to the top so that the row-following logic in SendEmails starts from
            // the first row.
            grdEmployees.FirstDisplayedScrollingRowIndex = 0;
        }

        /// <summary>
        /// Processes employees strictly one after another on the UI thread; exceptions from PDF
        /// creation escape to cmdSend_Click and end the batch.
        /// </summary>
        private void SendEmails(EmailController emailController, bool keepFiles, bool dontSend, bool dontZip)
        {
            foreach (EmployeeEmailDetails employee in EmployeeList)
            {
                // Allow simulation of pause (can not pause once pdf file created)
                SimulatePause();

                UpdateProgressBarForEmail();

                grdEmployees.ClearSelection();
                SelectedEmployee = employee;
                // Finds the grid row by comparing EmployeeCode text; First throws if no row
                // matches, which ends the run through cmdSend_Click's catch.
                DataGridViewRow empRow = grdEmployees.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["EmployeeCode"].Value.ToString() == SelectedEmployee.EmployeeCode.ToString()).First();
                empRow.Selected = true;

                // Estimates how many rows fit, e.g. a 198-pixel grid with 22-pixel rows gives 9 -
                // 1 = 8, so any row from index 8 on scrolls the grid down by one row.
                int gridRows = (grdEmployees.Height / grdEmployees.Rows[0].Height) - 1;
                if (empRow.Index > gridRows - 1)
                {
                    grdEmployees.FirstDisplayedScrollingRowIndex = grdEmployees.FirstDisplayedScrollingRowIndex + 1;
                }

                // Only ticked employees get a PDF and an email; unticked ones are marked "Not
                // Sent" and are left out of the totals.
                if (employee.Send)
                {
                    lstStatus.Items.Clear();

                    // Create PDF for Employee
                    CreateEmailPDF(employee, dontZip);


                    // Success of the PDF step is judged only by whether the expected file path now
                    // exists.
                    string pdfFileName = GetEmployeePayslipPdfName(employee);
                    if (!File.Exists(pdfFileName))
                    {
                        lstStatus.Items.Add("PDF File Create FAILED");
                        // Counted as a failure with Send cleared; SendEmailToEmployee is skipped,
                        // so no audit record is written for this employee.
                        employee.Send = false;
                        employee.Sent = "PDF File Create FAILED";
                        SelectedCompany.EmailFailCount += 1;
                    }
                    else
                    {
                        lstStatus.Items.Add("PDF File Created - " + pdfFileName);

                        // Send Employee Payslip
                        SendEmailToEmployee(emailController, employee, keepFiles, dontSend, pdfFileName);
                    }
                }
                else
                {
                    employee.Sent = "Not Sent";
                }
            }
        }

        /// <summary>
        /// Restores the form after a batch and lists the totals, then leaves the form in a finished
        /// state.
        /// </summary>
        private void TidyUpAfterSendEmails(EmailController emailController)
        {
            // Clear trigger files
            emailController.DeleteTriggerFiles();

            // CloseSendMail is called only when the secure option is off, which matches the path
            // that uses emailController.Send.
            if (!chkSecure.Checked)
            {
                emailController.CloseSendMail();
            }

            grdEmployees.Enabled = true;

            progressBar.Visible = false;
            lblProgress.Visible = false;

            lstStatus.Items.Clear();

            lstStatus.Items.Add(" - Email Process Complete - ");
            // The total counts only sent and failed emails, so employees marked "Not Sent" are not
            // included.
            lstStatus.Items.Add("Emails Total  : " + (SelectedCompany.EmailFailCount + SelectedCompany.EmailSuccessCount));
            lstStatus.Items.Add("Emails Sent   : " + SelectedCompany.EmailSuccessCount);
            lstStatus.Items.Add("Emails Failed : " + SelectedCompany.EmailFailCount);

            if (SelectedCompany.EmailFailCount > 0)
            {
                foreach (var emp in EmployeeList)
                {
                    // Lists only employees carrying the "<FAILED>" marker; PDF creation failures
                    // carry a different Sent text and are counted but not listed here.
                    if (emp.Sent == "<FAILED>")
                    {
                        string item = "   Emp: " + emp.EmployeeCode + " " + emp.Surname + " " + emp.Forename + "  Email- " + emp.EmailAddress + "  Error - " + emp.AuditText;
                        lstStatus.Items.Add(item);
                    }
                }
            }

            grdEmployees.Rows[0].Selected = true;
            grdEmployees.FirstDisplayedScrollingRowIndex = 0;

            // After a run Send stays disabled and the Send column becomes read-only, so another
            // batch needs the form reopened; Print becomes available.
            cmdSend.Enabled = false;
            cmdCancel.Enabled = true;
            cmdPause.Enabled = false;
            cmdPrint.Enabled = true;

            // Stop User Changing Send
            grdEmployees.Columns["Send"].ReadOnly = true;

            grdEmployees.ClearSelection();
            grdEmployees.Rows[0].Selected = true;
        }

        /// <summary>
        /// Sends the email to employee.
        /// </summary>
        /// <param name="emailController">The email sender.</param>
        /// <param name="employee">The employee.</param>
        private void SendEmailToEmployee(EmailController emailController, EmployeeEmailDetails employee, bool KeepFiles, bool DontSend, string attachedFile)
        {
            // Only send when sending is not suppressed
            if (!DontSend)
            {
                // Create Email 
                EmailMessage emailMessage = CreatePayslipEmail(employee.Forename + " " + employee.Surname, employee.EmailAddress, attachedFile);

                // The secure path sends synchronously, so success or failure is recorded here; the
                // other path gets its result through emailController_EmailProcessComplete.
                if (chkSecure.Checked)
                {
                    try
                    {
                        emailController.SecureSend(txtUsername.Text, txtPassword.Text, txtSMTPServer.Text, txtPort.Text, emailMessage);
                        employee.AuditText = "Email Sent";
                        employee.Sent = DateTime.Now.ToString("dd/MM HH:mm:ss");
                        SelectedCompany.EmailSuccessCount += 1;
                    }
                    catch (Exception ex)
                    {
                        UpdateStatusWindow("Failed:- " + ex.Message.Replace(Environment.NewLine, " "));
                        employee.AuditText = "Send FAILED (" + ex.Message.Replace(Environment.NewLine, " ") + ")";
                        employee.Sent = "<FAILED>";
                        SelectedCompany.EmailFailCount += 1;
                    }
                }
                else
                {
                    // Send Email
                    WaitingForResponse = true;
                    // The server text is kept before the call and written back afterwards, so the
                    // text box shows the same server once the send returns.
                    string resetSMTP = txtSMTPServer.Text;

                    try
                    {
                        emailController.Send(txtUsername.Text, txtPassword.Text, resetSMTP, txtPort.Text, emailMessage);
                        txtSMTPServer.Text = resetSMTP;
                    }
                    catch (Exception ex)
                    {
                        // A throwing send never raises the completion event, so the flag is
                        // cleared here to let the wait below end at once.
                        WaitingForResponse = false;
                        UpdateStatusWindow("Failed:- " + ex.Message.Replace(Environment.NewLine, " "));
                        employee.AuditText = "Send FAILED (" + ex.Message.Replace(Environment.NewLine, " ") + ")";
                        employee.Sent = "<FAILED>";
                        SelectedCompany.EmailFailCount += 1;
                    }
                }

                // Spins for at most two seconds while WaitingForResponse stays true, then sleeps a
                // further two seconds before the audit record is written.
                DateTime timeout = DateTime.Now;
                do
                {
                }
                while (WaitingForResponse == true && DateTime.Now < timeout.AddSeconds(2));

                Thread.Sleep(2000);

            }

            // Add Audit Records
            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);
            // Runs for each employee that reaches this method, including when sending is
            // suppressed; in that case the employee's existing AuditText is recorded.
            databaseAdmin.AddAuditRecord(LogDatabase, employee.EmployeeNo, employee.EmailAddress, employee.AuditText, employee.PeriodNo, employee.IsP60);
            databaseAdmin = null;

            // Delete Employee Pdf File
            lstStatus.Items.Add("Removing Attached File - " + attachedFile);
            if (KeepFiles)
            {
                try
                {
                    // The copy goes to a folder named PayslipTemp relative to the current
                    // directory, and only when that folder already exists.
                    if (Directory.Exists("PayslipTemp"))
                    {
                        // Takes the last four characters as the extension, e.g. ".pdf", giving a
                        // name like "Payslip-Forename Surname-Code.pdf"; an existing copy is
                        // overwritten.
                        string fileExt = attachedFile.Substring(attachedFile.Length - 4);
                        File.Copy(attachedFile, "PayslipTemp" + "\\" + "Payslip" + "-" + employee.Forename + " " + employee.Surname + "-" + employee.EmployeeCode + fileExt, true);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                }
            }

            // Clean Up - Delete File and folder
            try
            {
                // Deletes the attachment and then its per-employee folder. Directory.Delete
                // without recursion succeeds only if the folder is now empty, and any error here
                // is ignored.
                if (File.Exists(attachedFile))
                {
                    File.Delete(attachedFile);
                    Directory.Delete(GetEmployeePayslipPdfPath(employee));
                    Application.DoEvents();
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Copies the form's sender, CC, BCC, subject, body and option settings into a new message
        /// for one recipient and one attachment.
        /// </summary>
        private EmailMessage CreatePayslipEmail(string employeeName, string employeeEmail, string attachmentPath)
        {
            return new EmailMessage
            {
                RecipientName = employeeName,
                RecipientEmail = employeeEmail,
                CCName = txtCCEmailName.Text,
                CCEmail = txtCCEmailAddress.Text,
                BCCName = txtBCCEmailName.Text,
                BCCEmail = txtBCCEmailAddress.Text,
                FromName = txtSenderName.Text,
                FromEmail = txtSenderAddress.Text,
                Subject = txtSubject.Text,
                Body = txtSubjectBody.Text,
                AttachmentPath = attachmentPath,
                SendPriority = (EmailMessage.Priority)cboPriority.SelectedIndex,
                NeedsReceipt = chkReceipt.Checked,
                UseAuthentication = chkLogin.Checked
            };
        }

        /// <summary>
        /// Pumps window messages until the Pause button no longer reads RESUME; cmdPause_Click runs
        /// from within this loop.
        /// </summary>
        private void SimulatePause()
        {
            while (cmdPause.Text == RESUME)
            {
                Application.DoEvents();
            }
        }
        #endregion

        #region PDF Creation
        /// <summary>
        /// Gets the employee pay slip PDF file name.
        /// </summary>
        /// <returns></returns>
        private string GetEmployeePayslipPdfName(EmployeeEmailDetails employee)
        {
            // For a non-P60 employee with EmployeeNo 42, ApplicationPath C:\App and company 3, the
            // result is C:\App\Company 3 Payslips\Employee 42 Payslip\Payslip-Forename
            // Surname.pdf.
            var fileName = employee.IsP60 ? "P60" : "Payslip";
            return GetEmployeePayslipPdfPath(employee) + "\\" + fileName + "-" + employee.Forename + " " + employee.Surname + ".pdf";
        }
        /// <summary>
        /// Gets the employee pay slip PDF path.
        /// </summary>
        /// <param name="employee">The employee.</param>
        /// <returns></returns>
        private string GetEmployeePayslipPdfPath(EmployeeEmailDetails employee)
        {
            // One sub-folder per employee, so SendEmailToEmployee can remove the folder together
            // with its file.
            return GetEmployeePayslipDirectoryPath() + "\\Employee " + employee.EmployeeNo + " Payslip";
        }

        /// <summary>
        /// Gets the employee pay slip directory path.
        /// </summary>
        /// <returns></returns>
        private string GetEmployeePayslipDirectoryPath()
        {
            // The company-level folder that FormClosing deletes recursively.
            return Options.ApplicationPath + "\\Company " + Options.CompanyID + " Payslips";
        }

        /// <summary>
        /// Creates the employee payslip PDF. Uses different report with different WHERE Clause to only get single employee
        /// </summary>
        /// <param name="employee">The employee.</param>
        private void CreateEmailPDF(EmployeeEmailDetails employee, bool DontZIP)
        {
            ExportController exportController = new ExportController();
            try
            {
                // Limits the report to this employee and turns off unpublished payslips before
                // exporting into the employee's folder.
                AbsReport.EmployeeToPublish = employee.EmployeeNo;
                Prerequisites.PrintUnpublishedPayslips = false;

                string fileName = GetEmployeePayslipPdfName(employee);

                AbsReport.PublishDirectory = GetEmployeePayslipPdfPath(employee);

                // If only PDF then don't need to encrypt file
                ExportFormats exportFormat;
                
                // The PDF is encrypted only when PDF Only is off, zipping is not suppressed by a
                // trigger file, and the employee has a password; otherwise a plain PDF is written.
                if (!chkPDFOnly.Checked && !DontZIP && !String.IsNullOrEmpty(employee.EmailPassword))
                {
                    exportFormat = ExportFormats.EncryptedPDF;
                }
                else
                {
                    exportFormat = ExportFormats.PDF;
                }

                // Advanced reports skip the export here, so no file is created and SendEmails
                // records the employee as a PDF failure.
                if (!AbsReport.IsAdvancedReport)
                {
                    AbsReport.PopulateReportParameters(LocReport);

                    if (exportFormat == ExportFormats.EncryptedPDF)
                    {
                        exportController.ExportReport(AbsReport, exportFormat, ExportDestinations.Path, fileName, employee.EmailPassword, LocReport);
                    }
                    else if (exportFormat == ExportFormats.PDF)
                    {
                        exportController.ExportReport(AbsReport, exportFormat, ExportDestinations.Path, fileName, LocReport);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                // Rethrown after logging; the exception passes out of SendEmails into
                // cmdSend_Click's catch, which ends the batch.
                throw;
            }
            finally
            {
                exportController = null;
            }
            // Hides the bar after each export; UpdateProgressBarForEmail keeps changing its value
            // on the next employee.
            lblProgress.Visible = false;
            progressBar.Visible = false;
        }
        #endregion

        #region Progress / Status
        /// <summary>
        /// Resets the bar to 0 with the given maximum and shows it together with its label.
        /// </summary>
        private void InitialiseProgressBar(int max)
        {
            progressBar.Maximum = max;
            progressBar.Minimum = 0;
            progressBar.Value = 0;

            progressBar.Visible = true;
            lblProgress.Visible = true;
        }

        private void UpdateProgressBarForEmail()
        {
            // Stops at the maximum, e.g. with three employees the label reads "1 of 3", "2 of 3",
            // "3 of 3".
            if (progressBar.Value < progressBar.Maximum)
            {
                progressBar.Value = progressBar.Value + 1;
                lblProgress.Text = "Processing Email...... " + progressBar.Value + " of " + progressBar.Maximum;
            }
        }

        private void UpdateProgressBarForReport(int percent, string status)
        {
            // The percent is applied only while the current value is below the maximum, and it is
            // not checked against that maximum.
            if (progressBar.Value < progressBar.Maximum)
            {
                progressBar.Value = percent;
                lblProgress.Text = "Processing Report Data...... " + status;
            }
        }
        /// <summary>
        /// Updates the status window.
        /// </summary>
        /// <param name="message">The message.</param>
        private void UpdateStatusWindow(string message)
        {
            // Selecting the last item scrolls it into view; clearing the selection afterwards
            // leaves no item highlighted.
            lstStatus.Items.Add(message);
            // Need to set index to last item update display
            lstStatus.SelectedIndex = lstStatus.Items.Count - 1;
            lstStatus.SelectedIndex = -1;
        }
        #endregion       

        #region Report
        /// <summary>
        /// Send Email Payslip Audit
        /// </summary>
        private void CreateEmailPayslipSummaryReport()
        {
            // Uses a 0 to 100 scale, moved through 25, 50 and 75 as the report builds.
            InitialiseProgressBar(100);
            UpdateProgressBarForReport(25, "Retrieving Employee Data");

            try
            {
                // The output from the report is fully customisable, the caller instead access each page as it is produced using a callback.
                // This has a slight setup overhead but allows full customisation.
                Options.OutputDestination = Output_Destination.Email;

                // To pass a collection we have to build a dynamic parameter as jsut creating a new ArrayList from the underlying list makes for
                // a far slower conversion
                DynamicParameter emailReportData = new DynamicParameter("EmailReportData", "EmailReportData", EmployeeList, EmployeeList);

                // Add this parameter to the options
                Options.DynamicParameters = new DynamicParameters();
                // Replaces any existing dynamic parameters, so the employee list from the last run
                // is the only data passed to the summary report.
                Options.DynamicParameters.Add(emailReportData);

                // Built from the same prerequisites and options as the payslip report, after
                // Options has been changed above.
                ReportEngine.Product.ReportClasses.Companies.eMailPayslipsSummary emailReport = new ReportEngine.Product.ReportClasses.Companies.eMailPayslipsSummary(Prerequisites, Options, Options.OperatorID);

                Options.EmailPayslips = false;

                if (emailReport != null)
                {
                    UpdateProgressBarForReport(50, "Building Report");

                    // Running Report
                    ProcessReport(emailReport);

                    UpdateProgressBarForReport(75, "Rendering Report");

                    // The harness dialog shows the report modally; when its action completes,
                    // reportHarness_ReportActionComplete returns focus to this form.
                    EmailReportHarness form = new EmailReportHarness(emailReport);
                    form.ReportActionComplete += new EventHandler(reportHarness_ReportActionComplete);

                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                // Logged and rethrown to cmdPrint_Click, so the progress bar is left visible when
                // this happens.
                throw;
            }

            lblProgress.Visible = false;
            progressBar.Visible = false;
        }

        void reportHarness_ReportActionComplete(object sender, EventArgs e)
        {
            // Brings focus back to this form after the report harness finishes its action.
            this.Focus();
        }

        /// <summary>
        /// Returns true when the report produced content, and false when it produced none or the
        /// matching Win32 error code was raised; other exceptions are logged and rethrown. The
        /// argument must be an AbstractReport.
        /// </summary>
        public bool ProcessReport(IReport report)
        {
            string reportPage = "Email Payslips Summary";

            AbstractReport absReport = null;

            // The pages we are to loop through in the event multiple are selected
            absReport = (AbstractReport)report;

            // For the purposes of msreports, we need to change the page each time,
            // this is not particularly intuitive but does avoid at least a copied report.
            try
            {
                Application.DoEvents();

                // Make sure the report doesnt contain any other references, otherwise there is
                // no need to go through all this reinializtion and messing
                report.Viewers.Clear();

                // Only load the latest report
                absReport.Pages = new List<string>(new string[] { reportPage });

                // ProduceReport is called with a user calling type after the viewers are cleared
                // and the page list is reduced to the single summary page.
                if (report.ProduceReport(CallingType.User))
                {
                    Application.DoEvents();

                    return true;
                }

                Application.DoEvents();

                // If no content is returned cancel the report. The abstract report
                // has now got a flag saying the report didnt work.
                // The ReportHarness detects this and alerts the user
                absReport.CancelReport();
                // CancelReport marks the report as failed so the harness can tell the user.
                return false;
            }
            catch (Exception e)
            {
                // Only a Win32Exception carries a native error code; every other exception keeps
                // code 0 and is logged.
                var win32Exception = e as Win32Exception;

                int errorCode = 0;

                if (win32Exception != null)
                    errorCode = win32Exception.NativeErrorCode;

                // A matching code returns false quietly, without logging or rethrowing.
                if (errorCode == ERROR_PRINT_CANCELLED)
                {
                    return false;
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                absReport = null;
            }
        }

        #endregion

        #endregion
        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is created only by designer-generated code that needs it, so it may be
            // null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabEmailControl = new System.Windows.Forms.TabControl();
            this.tabProcess = new System.Windows.Forms.TabPage();
            this.grpStatus = new System.Windows.Forms.GroupBox();
            this.lstStatus = new System.Windows.Forms.ListBox();
            this.grpEmployees = new System.Windows.Forms.GroupBox();
            this.grdEmployees = new System.Windows.Forms.DataGridView();
            this.cboCompanyName = new System.Windows.Forms.ComboBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.tabConfigure = new System.Windows.Forms.TabPage();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.lblSecure = new System.Windows.Forms.Label();
            this.lblLogin = new System.Windows.Forms.Label();
            this.lblReceipt = new System.Windows.Forms.Label();
            this.lblPDF = new System.Windows.Forms.Label();
            this.chkSecure = new System.Windows.Forms.CheckBox();
            this.chkLogin = new System.Windows.Forms.CheckBox();
            this.chkReceipt = new System.Windows.Forms.CheckBox();
            this.chkPDFOnly = new System.Windows.Forms.CheckBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.cboPriority = new System.Windows.Forms.ComboBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.txtBCCEmailAddress = new System.Windows.Forms.TextBox();
            this.txtCCEmailAddress = new System.Windows.Forms.TextBox();
            this.txtSenderAddress = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtSubjectBody = new System.Windows.Forms.TextBox();
            this.txtConfigFile = new System.Windows.Forms.TextBox();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.txtBCCEmailName = new System.Windows.Forms.TextBox();
            this.txtCCEmailName = new System.Windows.Forms.TextBox();
            this.txtSenderName = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtSMTPServer = new System.Windows.Forms.TextBox();
            this.txtRepoDatabase = new System.Windows.Forms.TextBox();
            this.txtPayslipReport = new System.Windows.Forms.TextBox();
            this.txtDataDatabase = new System.Windows.Forms.TextBox();
            this.txtSystemDirectory = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblBodyText = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblBCCEmail = new System.Windows.Forms.Label();
            this.lblCCEmail = new System.Windows.Forms.Label();
            this.lblSender = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblSMTPServer = new System.Windows.Forms.Label();
            this.lblRepoDatabase = new System.Windows.Forms.Label();
            this.lblDataDatabase = new System.Windows.Forms.Label();
            this.lblConfigFile = new System.Windows.Forms.Label();
            this.lblPayslipReport = new System.Windows.Forms.Label();
            this.lblSystemDirectory = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSend = new System.Windows.Forms.Button();
            this.cmdPause = new System.Windows.Forms.Button();
            this.cmdPrint = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.tabEmailControl.SuspendLayout();
            this.tabProcess.SuspendLayout();
            this.grpStatus.SuspendLayout();
            this.grpEmployees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).BeginInit();
            this.tabConfigure.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabEmailControl
            // 
            this.tabEmailControl.Controls.Add(this.tabProcess);
            this.tabEmailControl.Controls.Add(this.tabConfigure);
            this.tabEmailControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabEmailControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabEmailControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabEmailControl.Location = new System.Drawing.Point(0, 0);
            this.tabEmailControl.Name = "tabEmailControl";
            this.tabEmailControl.SelectedIndex = 0;
            this.tabEmailControl.Size = new System.Drawing.Size(696, 455);
            this.tabEmailControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabEmailControl.TabIndex = 0;
            this.tabEmailControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabEmailControl_DrawItem);
            // 
            // tabProcess
            // 
            this.tabProcess.Controls.Add(this.grpStatus);
            this.tabProcess.Controls.Add(this.grpEmployees);
            this.tabProcess.Controls.Add(this.cboCompanyName);
            this.tabProcess.Controls.Add(this.lblCompany);
            this.tabProcess.Location = new System.Drawing.Point(4, 22);
            this.tabProcess.Name = "tabProcess";
            this.tabProcess.Padding = new System.Windows.Forms.Padding(3);
            this.tabProcess.Size = new System.Drawing.Size(688, 429);
            this.tabProcess.TabIndex = 0;
            this.tabProcess.Text = "Process";
            this.tabProcess.UseVisualStyleBackColor = true;
            // 
            // grpStatus
            // 
            this.grpStatus.Controls.Add(this.lstStatus);
            this.grpStatus.Location = new System.Drawing.Point(10, 266);
            this.grpStatus.Name = "grpStatus";
            this.grpStatus.Size = new System.Drawing.Size(667, 155);
            this.grpStatus.TabIndex = 7;
            this.grpStatus.TabStop = false;
            this.grpStatus.Text = "Status";
            // 
            // lstStatus
            // 
            this.lstStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lstStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstStatus.FormattingEnabled = true;
            this.lstStatus.Location = new System.Drawing.Point(3, 18);
            this.lstStatus.Name = "lstStatus";
            this.lstStatus.Size = new System.Drawing.Size(661, 134);
            this.lstStatus.TabIndex = 0;
            // 
            // grpEmployees
            // 
            this.grpEmployees.Controls.Add(this.grdEmployees);
            this.grpEmployees.Location = new System.Drawing.Point(10, 43);
            this.grpEmployees.Name = "grpEmployees";
            this.grpEmployees.Size = new System.Drawing.Size(667, 217);
            this.grpEmployees.TabIndex = 6;
            this.grpEmployees.TabStop = false;
            this.grpEmployees.Text = "Employees";
            // 
            // grdEmployees
            // 
            this.grdEmployees.AllowUserToAddRows = false;
            this.grdEmployees.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdEmployees.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdEmployees.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdEmployees.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdEmployees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdEmployees.Location = new System.Drawing.Point(3, 16);
            this.grdEmployees.Name = "grdEmployees";
            this.grdEmployees.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdEmployees.Size = new System.Drawing.Size(661, 198);
            this.grdEmployees.TabIndex = 0;
            this.grdEmployees.Click += new System.EventHandler(this.grdEmployees_Click);
            this.grdEmployees.DoubleClick += new System.EventHandler(this.grdEmployees_DoubleClick);
            // 
            // cboCompanyName
            // 
            this.cboCompanyName.Enabled = false;
            this.cboCompanyName.FormattingEnabled = true;
            this.cboCompanyName.Location = new System.Drawing.Point(74, 12);
            this.cboCompanyName.Name = "cboCompanyName";
            this.cboCompanyName.Size = new System.Drawing.Size(306, 21);
            this.cboCompanyName.TabIndex = 5;
            this.cboCompanyName.Text = "Combo1";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(8, 14);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(51, 13);
            this.lblCompany.TabIndex = 4;
            this.lblCompany.Text = "Company";
            // 
            // tabConfigure
            // 
            this.tabConfigure.Controls.Add(this.grpOptions);
            this.tabConfigure.Controls.Add(this.txtBCCEmailAddress);
            this.tabConfigure.Controls.Add(this.txtCCEmailAddress);
            this.tabConfigure.Controls.Add(this.txtSenderAddress);
            this.tabConfigure.Controls.Add(this.txtPassword);
            this.tabConfigure.Controls.Add(this.txtSubjectBody);
            this.tabConfigure.Controls.Add(this.txtConfigFile);
            this.tabConfigure.Controls.Add(this.txtSubject);
            this.tabConfigure.Controls.Add(this.txtBCCEmailName);
            this.tabConfigure.Controls.Add(this.txtCCEmailName);
            this.tabConfigure.Controls.Add(this.txtSenderName);
            this.tabConfigure.Controls.Add(this.txtUsername);
            this.tabConfigure.Controls.Add(this.txtSMTPServer);
            this.tabConfigure.Controls.Add(this.txtRepoDatabase);
            this.tabConfigure.Controls.Add(this.txtPayslipReport);
            this.tabConfigure.Controls.Add(this.txtDataDatabase);
            this.tabConfigure.Controls.Add(this.txtSystemDirectory);
            this.tabConfigure.Controls.Add(this.lblPassword);
            this.tabConfigure.Controls.Add(this.lblBodyText);
            this.tabConfigure.Controls.Add(this.lblSubject);
            this.tabConfigure.Controls.Add(this.lblBCCEmail);
            this.tabConfigure.Controls.Add(this.lblCCEmail);
            this.tabConfigure.Controls.Add(this.lblSender);
            this.tabConfigure.Controls.Add(this.lblUsername);
            this.tabConfigure.Controls.Add(this.lblSMTPServer);
            this.tabConfigure.Controls.Add(this.lblRepoDatabase);
            this.tabConfigure.Controls.Add(this.lblDataDatabase);
            this.tabConfigure.Controls.Add(this.lblConfigFile);
            this.tabConfigure.Controls.Add(this.lblPayslipReport);
            this.tabConfigure.Controls.Add(this.lblSystemDirectory);
            this.tabConfigure.Location = new System.Drawing.Point(4, 22);
            this.tabConfigure.Name = "tabConfigure";
            this.tabConfigure.Padding = new System.Windows.Forms.Padding(3);
            this.tabConfigure.Size = new System.Drawing.Size(688, 429);
            this.tabConfigure.TabIndex = 1;
            this.tabConfigure.Text = "Configure";
            this.tabConfigure.UseVisualStyleBackColor = true;
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.lblSecure);
            this.grpOptions.Controls.Add(this.lblLogin);
            this.grpOptions.Controls.Add(this.lblReceipt);
            this.grpOptions.Controls.Add(this.lblPDF);
            this.grpOptions.Controls.Add(this.chkSecure);
            this.grpOptions.Controls.Add(this.chkLogin);
            this.grpOptions.Controls.Add(this.chkReceipt);
            this.grpOptions.Controls.Add(this.chkPDFOnly);
            this.grpOptions.Controls.Add(this.txtPort);
            this.grpOptions.Controls.Add(this.cboPriority);
            this.grpOptions.Controls.Add(this.lblPort);
            this.grpOptions.Controls.Add(this.lblPriority);
            this.grpOptions.Location = new System.Drawing.Point(393, 6);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(179, 182);
            this.grpOptions.TabIndex = 29;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // lblSecure
            // 
            this.lblSecure.AutoSize = true;
            this.lblSecure.Location = new System.Drawing.Point(6, 73);
            this.lblSecure.Name = "lblSecure";
            this.lblSecure.Size = new System.Drawing.Size(41, 13);
            this.lblSecure.TabIndex = 15;
            this.lblSecure.Text = "Secure";
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Location = new System.Drawing.Point(6, 55);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(33, 13);
            this.lblLogin.TabIndex = 14;
            this.lblLogin.Text = "Login";
            // 
            // lblReceipt
            // 
            this.lblReceipt.AutoSize = true;
            this.lblReceipt.Location = new System.Drawing.Point(6, 37);
            this.lblReceipt.Name = "lblReceipt";
            this.lblReceipt.Size = new System.Drawing.Size(44, 13);
            this.lblReceipt.TabIndex = 13;
            this.lblReceipt.Text = "Receipt";
            // 
            // lblPDF
            // 
            this.lblPDF.AutoSize = true;
            this.lblPDF.Location = new System.Drawing.Point(6, 19);
            this.lblPDF.Name = "lblPDF";
            this.lblPDF.Size = new System.Drawing.Size(52, 13);
            this.lblPDF.TabIndex = 12;
            this.lblPDF.Text = "PDF Only";
            // 
            // chkSecure
            // 
            this.chkSecure.AutoSize = true;
            this.chkSecure.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSecure.Enabled = false;
            this.chkSecure.Location = new System.Drawing.Point(96, 73);
            this.chkSecure.Name = "chkSecure";
            this.chkSecure.Size = new System.Drawing.Size(15, 14);
            this.chkSecure.TabIndex = 11;
            this.chkSecure.UseVisualStyleBackColor = true;
            // 
            // chkLogin
            // 
            this.chkLogin.AutoSize = true;
            this.chkLogin.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkLogin.Enabled = false;
            this.chkLogin.Location = new System.Drawing.Point(96, 55);
            this.chkLogin.Name = "chkLogin";
            this.chkLogin.Size = new System.Drawing.Size(15, 14);
            this.chkLogin.TabIndex = 10;
            this.chkLogin.UseVisualStyleBackColor = true;
            // 
            // chkReceipt
            // 
            this.chkReceipt.AutoSize = true;
            this.chkReceipt.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkReceipt.Enabled = false;
            this.chkReceipt.Location = new System.Drawing.Point(96, 37);
            this.chkReceipt.Name = "chkReceipt";
            this.chkReceipt.Size = new System.Drawing.Size(15, 14);
            this.chkReceipt.TabIndex = 9;
            this.chkReceipt.UseVisualStyleBackColor = true;
            // 
            // chkPDFOnly
            // 
            this.chkPDFOnly.AutoSize = true;
            this.chkPDFOnly.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPDFOnly.Enabled = false;
            this.chkPDFOnly.Location = new System.Drawing.Point(96, 19);
            this.chkPDFOnly.Name = "chkPDFOnly";
            this.chkPDFOnly.Size = new System.Drawing.Size(15, 14);
            this.chkPDFOnly.TabIndex = 8;
            this.chkPDFOnly.UseVisualStyleBackColor = true;
            // 
            // txtPort
            // 
            this.txtPort.Enabled = false;
            this.txtPort.Location = new System.Drawing.Point(62, 129);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(80, 20);
            this.txtPort.TabIndex = 7;
            // 
            // cboPriority
            // 
            this.cboPriority.Enabled = false;
            this.cboPriority.FormattingEnabled = true;
            this.cboPriority.Items.AddRange(new object[] {
            "Normal",
            "High",
            "Low"});
            this.cboPriority.Location = new System.Drawing.Point(62, 101);
            this.cboPriority.Name = "cboPriority";
            this.cboPriority.Size = new System.Drawing.Size(104, 21);
            this.cboPriority.TabIndex = 6;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(6, 132);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(26, 13);
            this.lblPort.TabIndex = 5;
            this.lblPort.Text = "Port";
            // 
            // lblPriority
            // 
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(6, 106);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(38, 13);
            this.lblPriority.TabIndex = 4;
            this.lblPriority.Text = "Priority";
            // 
            // txtBCCEmailAddress
            // 
            this.txtBCCEmailAddress.Enabled = false;
            this.txtBCCEmailAddress.Location = new System.Drawing.Point(256, 247);
            this.txtBCCEmailAddress.Name = "txtBCCEmailAddress";
            this.txtBCCEmailAddress.Size = new System.Drawing.Size(317, 20);
            this.txtBCCEmailAddress.TabIndex = 28;
            // 
            // txtCCEmailAddress
            // 
            this.txtCCEmailAddress.Enabled = false;
            this.txtCCEmailAddress.Location = new System.Drawing.Point(256, 221);
            this.txtCCEmailAddress.Name = "txtCCEmailAddress";
            this.txtCCEmailAddress.Size = new System.Drawing.Size(317, 20);
            this.txtCCEmailAddress.TabIndex = 27;
            // 
            // txtSenderAddress
            // 
            this.txtSenderAddress.Enabled = false;
            this.txtSenderAddress.Location = new System.Drawing.Point(256, 195);
            this.txtSenderAddress.Name = "txtSenderAddress";
            this.txtSenderAddress.Size = new System.Drawing.Size(317, 20);
            this.txtSenderAddress.TabIndex = 26;
            // 
            // txtPassword
            // 
            this.txtPassword.Enabled = false;
            this.txtPassword.Location = new System.Drawing.Point(306, 169);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(73, 20);
            this.txtPassword.TabIndex = 25;
            // 
            // txtSubjectBody
            // 
            this.txtSubjectBody.Enabled = false;
            this.txtSubjectBody.Location = new System.Drawing.Point(115, 299);
            this.txtSubjectBody.Multiline = true;
            this.txtSubjectBody.Name = "txtSubjectBody";
            this.txtSubjectBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSubjectBody.Size = new System.Drawing.Size(458, 111);
            this.txtSubjectBody.TabIndex = 24;
            // 
            // txtConfigFile
            // 
            this.txtConfigFile.Enabled = false;
            this.txtConfigFile.Location = new System.Drawing.Point(115, 64);
            this.txtConfigFile.Name = "txtConfigFile";
            this.txtConfigFile.Size = new System.Drawing.Size(264, 20);
            this.txtConfigFile.TabIndex = 23;
            // 
            // txtSubject
            // 
            this.txtSubject.Enabled = false;
            this.txtSubject.Location = new System.Drawing.Point(115, 273);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(458, 20);
            this.txtSubject.TabIndex = 22;
            // 
            // txtBCCEmailName
            // 
            this.txtBCCEmailName.Enabled = false;
            this.txtBCCEmailName.Location = new System.Drawing.Point(115, 247);
            this.txtBCCEmailName.Name = "txtBCCEmailName";
            this.txtBCCEmailName.Size = new System.Drawing.Size(135, 20);
            this.txtBCCEmailName.TabIndex = 21;
            // 
            // txtCCEmailName
            // 
            this.txtCCEmailName.Enabled = false;
            this.txtCCEmailName.Location = new System.Drawing.Point(115, 221);
            this.txtCCEmailName.Name = "txtCCEmailName";
            this.txtCCEmailName.Size = new System.Drawing.Size(135, 20);
            this.txtCCEmailName.TabIndex = 20;
            // 
            // txtSenderName
            // 
            this.txtSenderName.Enabled = false;
            this.txtSenderName.Location = new System.Drawing.Point(115, 195);
            this.txtSenderName.Name = "txtSenderName";
            this.txtSenderName.Size = new System.Drawing.Size(135, 20);
            this.txtSenderName.TabIndex = 19;
            // 
            // txtUsername
            // 
            this.txtUsername.Enabled = false;
            this.txtUsername.Location = new System.Drawing.Point(115, 169);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(100, 20);
            this.txtUsername.TabIndex = 18;
            // 
            // txtSMTPServer
            // 
            this.txtSMTPServer.Enabled = false;
            this.txtSMTPServer.Location = new System.Drawing.Point(115, 143);
            this.txtSMTPServer.Name = "txtSMTPServer";
            this.txtSMTPServer.Size = new System.Drawing.Size(264, 20);
            this.txtSMTPServer.TabIndex = 17;
            // 
            // txtRepoDatabase
            // 
            this.txtRepoDatabase.Enabled = false;
            this.txtRepoDatabase.Location = new System.Drawing.Point(115, 117);
            this.txtRepoDatabase.Name = "txtRepoDatabase";
            this.txtRepoDatabase.Size = new System.Drawing.Size(264, 20);
            this.txtRepoDatabase.TabIndex = 16;
            // 
            // txtPayslipReport
            // 
            this.txtPayslipReport.Enabled = false;
            this.txtPayslipReport.Location = new System.Drawing.Point(115, 38);
            this.txtPayslipReport.Name = "txtPayslipReport";
            this.txtPayslipReport.Size = new System.Drawing.Size(264, 20);
            this.txtPayslipReport.TabIndex = 15;
            // 
            // txtDataDatabase
            // 
            this.txtDataDatabase.Enabled = false;
            this.txtDataDatabase.Location = new System.Drawing.Point(115, 90);
            this.txtDataDatabase.Name = "txtDataDatabase";
            this.txtDataDatabase.Size = new System.Drawing.Size(264, 20);
            this.txtDataDatabase.TabIndex = 14;
            // 
            // txtSystemDirectory
            // 
            this.txtSystemDirectory.Enabled = false;
            this.txtSystemDirectory.Location = new System.Drawing.Point(115, 12);
            this.txtSystemDirectory.Name = "txtSystemDirectory";
            this.txtSystemDirectory.Size = new System.Drawing.Size(264, 20);
            this.txtSystemDirectory.TabIndex = 13;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(244, 172);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 12;
            this.lblPassword.Text = "Password:";
            // 
            // lblBodyText
            // 
            this.lblBodyText.AutoSize = true;
            this.lblBodyText.Location = new System.Drawing.Point(8, 303);
            this.lblBodyText.Name = "lblBodyText";
            this.lblBodyText.Size = new System.Drawing.Size(55, 13);
            this.lblBodyText.TabIndex = 11;
            this.lblBodyText.Text = "Body Text";
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new System.Drawing.Point(8, 276);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(43, 13);
            this.lblSubject.TabIndex = 10;
            this.lblSubject.Text = "Subject";
            // 
            // lblBCCEmail
            // 
            this.lblBCCEmail.AutoSize = true;
            this.lblBCCEmail.Location = new System.Drawing.Point(8, 250);
            this.lblBCCEmail.Name = "lblBCCEmail";
            this.lblBCCEmail.Size = new System.Drawing.Size(56, 13);
            this.lblBCCEmail.TabIndex = 9;
            this.lblBCCEmail.Text = "BCC Email";
            // 
            // lblCCEmail
            // 
            this.lblCCEmail.AutoSize = true;
            this.lblCCEmail.Location = new System.Drawing.Point(8, 224);
            this.lblCCEmail.Name = "lblCCEmail";
            this.lblCCEmail.Size = new System.Drawing.Size(49, 13);
            this.lblCCEmail.TabIndex = 8;
            this.lblCCEmail.Text = "CC Email";
            // 
            // lblSender
            // 
            this.lblSender.AutoSize = true;
            this.lblSender.Location = new System.Drawing.Point(8, 198);
            this.lblSender.Name = "lblSender";
            this.lblSender.Size = new System.Drawing.Size(41, 13);
            this.lblSender.TabIndex = 7;
            this.lblSender.Text = "Sender";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(8, 172);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(58, 13);
            this.lblUsername.TabIndex = 6;
            this.lblUsername.Text = "Username:";
            // 
            // lblSMTPServer
            // 
            this.lblSMTPServer.AutoSize = true;
            this.lblSMTPServer.Location = new System.Drawing.Point(8, 146);
            this.lblSMTPServer.Name = "lblSMTPServer";
            this.lblSMTPServer.Size = new System.Drawing.Size(71, 13);
            this.lblSMTPServer.TabIndex = 5;
            this.lblSMTPServer.Text = "SMTP Server";
            // 
            // lblRepoDatabase
            // 
            this.lblRepoDatabase.AutoSize = true;
            this.lblRepoDatabase.Location = new System.Drawing.Point(8, 120);
            this.lblRepoDatabase.Name = "lblRepoDatabase";
            this.lblRepoDatabase.Size = new System.Drawing.Size(82, 13);
            this.lblRepoDatabase.TabIndex = 4;
            this.lblRepoDatabase.Text = "Repo Database";
            // 
            // lblDataDatabase
            // 
            this.lblDataDatabase.AutoSize = true;
            this.lblDataDatabase.Location = new System.Drawing.Point(8, 93);
            this.lblDataDatabase.Name = "lblDataDatabase";
            this.lblDataDatabase.Size = new System.Drawing.Size(79, 13);
            this.lblDataDatabase.TabIndex = 3;
            this.lblDataDatabase.Text = "Data Database";
            // 
            // lblConfigFile
            // 
            this.lblConfigFile.AutoSize = true;
            this.lblConfigFile.Location = new System.Drawing.Point(8, 67);
            this.lblConfigFile.Name = "lblConfigFile";
            this.lblConfigFile.Size = new System.Drawing.Size(88, 13);
            this.lblConfigFile.TabIndex = 2;
            this.lblConfigFile.Text = "Configuration File";
            // 
            // lblPayslipReport
            // 
            this.lblPayslipReport.AutoSize = true;
            this.lblPayslipReport.Location = new System.Drawing.Point(8, 41);
            this.lblPayslipReport.Name = "lblPayslipReport";
            this.lblPayslipReport.Size = new System.Drawing.Size(75, 13);
            this.lblPayslipReport.TabIndex = 1;
            this.lblPayslipReport.Text = "Payslip Report";
            // 
            // lblSystemDirectory
            // 
            this.lblSystemDirectory.AutoSize = true;
            this.lblSystemDirectory.Location = new System.Drawing.Point(8, 15);
            this.lblSystemDirectory.Name = "lblSystemDirectory";
            this.lblSystemDirectory.Size = new System.Drawing.Size(86, 13);
            this.lblSystemDirectory.TabIndex = 0;
            this.lblSystemDirectory.Text = "System Directory";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(619, 460);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSend
            // 
            this.cmdSend.Location = new System.Drawing.Point(538, 460);
            this.cmdSend.Name = "cmdSend";
            this.cmdSend.Size = new System.Drawing.Size(75, 23);
            this.cmdSend.TabIndex = 2;
            this.cmdSend.Text = "Send";
            this.cmdSend.UseVisualStyleBackColor = true;
            this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
            // 
            // cmdPause
            // 
            this.cmdPause.Location = new System.Drawing.Point(457, 460);
            this.cmdPause.Name = "cmdPause";
            this.cmdPause.Size = new System.Drawing.Size(75, 23);
            this.cmdPause.TabIndex = 3;
            this.cmdPause.Text = "Pause";
            this.cmdPause.UseVisualStyleBackColor = true;
            this.cmdPause.Click += new System.EventHandler(this.cmdPause_Click);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Location = new System.Drawing.Point(376, 460);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(75, 23);
            this.cmdPrint.TabIndex = 4;
            this.cmdPrint.Text = "Print";
            this.cmdPrint.UseVisualStyleBackColor = true;
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(4, 472);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(351, 11);
            this.progressBar.TabIndex = 5;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(75, 456);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(48, 13);
            this.lblProgress.TabIndex = 6;
            this.lblProgress.Text = "Progress";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // EmailPayslipsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 487);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cmdPrint);
            this.Controls.Add(this.cmdPause);
            this.Controls.Add(this.cmdSend);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.tabEmailControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "EmailPayslipsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Email Processing";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EmailPayslipsForm_FormClosing);
            this.Load += new System.EventHandler(this.EmailPayslipsForm_Load);
            this.tabEmailControl.ResumeLayout(false);
            this.tabProcess.ResumeLayout(false);
            this.tabProcess.PerformLayout();
            this.grpStatus.ResumeLayout(false);
            this.grpEmployees.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).EndInit();
            this.tabConfigure.ResumeLayout(false);
            this.tabConfigure.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Fields
        /// <summary>
        /// Container disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;
        private TabControl tabEmailControl;
        private TabPage tabProcess;
        private TabPage tabConfigure;
        private Button cmdCancel;
        private Button cmdSend;
        /// <summary>
        /// Its Text property is the pause state read by SimulatePause, not just a label.
        /// </summary>
        private Button cmdPause;
        private Button cmdPrint;
        private ProgressBar progressBar;
        private ComboBox cboCompanyName;
        private Label lblCompany;
        private GroupBox grpEmployees;
        private Label lblPassword;
        private Label lblBodyText;
        private Label lblSubject;
        private Label lblBCCEmail;
        private Label lblCCEmail;
        private Label lblSender;
        private Label lblUsername;
        private Label lblSMTPServer;
        private Label lblRepoDatabase;
        private Label lblDataDatabase;
        private Label lblConfigFile;
        private Label lblPayslipReport;
        private Label lblSystemDirectory;
        private TextBox txtConfigFile;
        private TextBox txtSubject;
        private TextBox txtBCCEmailName;
        private TextBox txtCCEmailName;
        private TextBox txtSenderName;
        private TextBox txtUsername;
        private TextBox txtSMTPServer;
        private TextBox txtRepoDatabase;
        private TextBox txtPayslipReport;
        private TextBox txtDataDatabase;
        private TextBox txtSystemDirectory;
        private TextBox txtSubjectBody;
        private TextBox txtBCCEmailAddress;
        private TextBox txtCCEmailAddress;
        private TextBox txtSenderAddress;
        private TextBox txtPassword;
        private GroupBox grpOptions;
        private CheckBox chkPDFOnly;
        private TextBox txtPort;
        private ComboBox cboPriority;
        private Label lblPort;
        private Label lblPriority;
        /// <summary>
        /// Decides between the synchronous SecureSend path and the event-driven Send path, and
        /// whether TidyUpAfterSendEmails closes the send session.
        /// </summary>
        private CheckBox chkSecure;
        private CheckBox chkLogin;
        private CheckBox chkReceipt;
        /// <summary>
        /// Bound to EmployeeList through a BindingSource; its Send column is the per-employee
        /// switch that SendEmails reads.
        /// </summary>
        private DataGridView grdEmployees;
        private Label lblSecure;
        private Label lblLogin;
        private Label lblReceipt;
        private Label lblPDF;
        private Label lblProgress;
        private GroupBox grpStatus;
        /// <summary>
        /// Holds per-employee progress during a run and the totals and failed-employee lines
        /// afterwards.
        /// </summary>
        private ListBox lstStatus;

        #endregion
    }
}
