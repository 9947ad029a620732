/*
 * A COM-visible WinForms control shows each of a report's viewers on its own tab and lets the host
 * print, export, email or publish them. The host calls Initialise with the report first, then
 * ShowReport, which subscribes to the bespoke print and export events and calls RefreshReport to
 * build the tabs. The stored Report is shared state: most public members cast it to AbstractReport
 * and walk its Viewers list. Button clicks and finished bespoke prints or exports are passed back
 * to the host through the control's events. After most operations the log is flushed when the
 * report's options enable logging.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Forms;
using System.Drawing;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.UserControls;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security.Permissions;
using ReportEngine.Common.UserControls;

namespace ReportEngine.UserControls
{
	/// <summary>
	/// These COM attributes register the class under a fixed GUID and ProgId, expose its events
	/// through the IReportViewerControlEvents source interface, and give late-bound callers an
	/// IDispatch interface.
	/// </summary>
	[Guid("D7CB09F0-B340-4731-BD48-D2BDAA022335")]
	[ComSourceInterfaces(typeof(IReportViewerControlEvents))]
	[ProgId("ReportEngineProduct.ReportViewerControl")]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]	
	public class ReportViewerControl : UserControl, IReportViewerControl
	{
		#region Delegates

		public delegate void ClickHandler();
		/// <summary>
		/// Raised by the OK button; the control does not close itself, so the host decides what
		/// closing means.
		/// </summary>
		public event ClickHandler CloseClicked;

		public delegate void HelpClickHandler(int contextId);
		/// <summary>
		/// Raised with the report's HelpContextId, both from the help handler and from F1 on any
		/// control whose HelpRequested is wired to control_HelpRequested.
		/// </summary>
		public event HelpClickHandler HelpClicked;
		
		/// <summary>
		/// Raised from the Order Stationery button, which SetStateOfOrderStationeryButton shows
		/// only for three report types.
		/// </summary>
		public event ClickHandler OrderStationeryClicked;

		public delegate void PrintCompleteHandler();
		/// <summary>
		/// Raised only on the bespoke print path, right after PrintReport(viewer) returns; because
		/// that method queues the dialog, this fires before the user has printed.
		/// </summary>
		public event PrintCompleteHandler PrintComplete;

		public delegate void ExportCompleteHandler();
		/// <summary>
		/// Raised after the report's bespoke export from a viewer has returned without throwing.
		/// </summary>
		public event ExportCompleteHandler ExportComplete;
		#endregion

        #region Properties

        /// <summary>
        /// Gates RefreshReport. It is false from construction until Initialise completes, and stays
        /// false if Initialise throws.
        /// </summary>
        private bool IsInitialised { get; set; }

        private IReport Report { get; set; }
		
		public bool IsPrintable { get; set; }

		public PayslipAdjustments Adjustments { get; set; }

		/// <summary>
		/// The explicit interface member forwards to Control.Visible, so COM callers using the
		/// interface change the real visibility.
		/// </summary>
		bool IReportViewerControl.Visible
		{
			get { return this.Visible; }
			set { this.Visible = value; }
		}

		#endregion

		#region Constructor

		public ReportViewerControl()
		{
            // The font is set before InitializeComponent, so the font-based autoscaling set up
            // there is measured against this font.
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            
			InitializeComponent();
			IsInitialised = false;
        }

        public void Initialise(IReport report, object skinframework, PayslipAdjustments adjustments)
		{
			try
			{
				// The flag is cleared first so a failed re-initialisation leaves RefreshReport
				// doing nothing instead of using a half-set report.
				IsInitialised = false;
				Cursor = Cursors.WaitCursor;

				Report = report;
				Adjustments = adjustments;

				if (Report != null)
					SetStateOfOrderStationeryButton();

				IsInitialised = true;
			}
			finally
			{
				// This runs even when setup throws, so the OK button is usable and the wait cursor
				// cleared in every case.
				cmdOk.Enabled = true;
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Visible only for FaxCover, FaxHeaderSheet and AccountsPayablePayment, and hidden for any
		/// other type. It is recomputed on each Initialise, so switching reports resets it.
		/// </summary>
		private void SetStateOfOrderStationeryButton()
		{
			if (Report.Type == ReportType.FaxCover
				|| Report.Type == ReportType.FaxHeaderSheet
				|| Report.Type == ReportType.AccountsPayablePayment)
				cmdOrderStationery.Visible = true;
			else
				cmdOrderStationery.Visible = false;
		}

		#endregion

		#region Events

		private void viewer_RenderingComplete(object sender, RenderingCompleteEventArgs e)
		{
			// The progress form from the report options is closed as soon as a viewer finishes
			// rendering.
			CloseProgressForm(Report.Options.ReportProgressForm);
		}

		private void viewer_ReportError(object sender, ReportErrorEventArgs e)
		{
			CloseProgressForm(Report.Options.ReportProgressForm);
			
			// The exception is reduced to one user message. The dialog title comes from the sender
			// viewer's LocalReport cast to Report.
			var exceptionMessage = RecursiveExceptionHandler(e.Exception);

			if(!string.IsNullOrWhiteSpace(exceptionMessage))
				MessageBox.Show(exceptionMessage, ((Report)((ReportViewer)sender).LocalReport).DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Walks down the InnerException chain. At the first level whose inner exception is an
		/// OutOfMemoryException, or whose message starts with that type name, it stops with the
		/// data-limit message. Otherwise it recurses to the innermost exception: a message
		/// mentioning a COM component call gives the restart advice, and anything else gives that
		/// message plus its stack trace. Example: A wrapping B, where B has no inner exception and
		/// an ordinary message, yields only B's message and stack trace.
		/// </summary>
		private static string RecursiveExceptionHandler(System.Exception ex)
		{
			string exceptionMessage;

			if (ex.InnerException != null)
			{
				if ((ex.InnerException.Message.StartsWith("System.OutOfMemoryException") ||
					 ex.InnerException is System.OutOfMemoryException))
				{
					exceptionMessage =
						"Maximum amount of data for report has been reached. The report will not be generated.";
				}
				else
				{
					return RecursiveExceptionHandler(ex.InnerException);
				}
			}
			else if (ex.Message.Contains("call to a COM component"))
			{
				exceptionMessage =
					"The report components have been updated. To prevent issues when creating reports, it is recommended that you restart your computer.";
			}
			else
			{
				var errorMessage = "An Error occured whilst producing report, error: " + ex.Message + Environment.NewLine +
								   Environment.NewLine + "Stack Trace: " + ex.StackTrace;
				exceptionMessage = errorMessage;
			}
			return exceptionMessage;
		}

		private void viewer_ReportExport(object sender, ReportExportEventArgs e)
		{

		}

		private void ReportViewerControl_ExportBespokeReportevent(ReportViewer viewer)
		{
			((AbstractReport)Report).ExportUsingBespokeExportFromViewer(viewer);

			if (ExportComplete != null)
				ExportComplete();
		}

		/// <summary>
		/// Subscribed in ShowReport, so this runs when the report, or one of its extra-page
		/// reports, asks to print a viewer itself.
		/// </summary>
		private void ReportViewerControl_PrintBespokeReportevent(ReportViewer viewer)
		{
			PrintReport(viewer);
				
			if (PrintComplete != null)
				PrintComplete();
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			if (CloseClicked != null)
				CloseClicked();
		}

		private void cmdHelp_Click(object sender, EventArgs e)
		{
			if (HelpClicked != null)
				HelpClicked(((AbstractReport)Report).HelpContextId);
		}

		private void cmdOrderStationery_Click(object sender, EventArgs e)
		{
			if (OrderStationeryClicked != null)
				OrderStationeryClicked();
		}
		
		/// <summary>
		/// Marking the event handled stops F1 from bubbling to parent controls, so help opens once.
		/// </summary>
		private void control_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Control ctl = (Control)sender;
			this.cmdHelp_Click(sender, hlpevent);
			hlpevent.Handled = true;
		}

		#endregion

		#region Misc

		private void ReportViewerControl_Resize(object sender, EventArgs e)
		{
			// Centres OK horizontally using integer division: width 981 and button width 75 give
			// 490 - 37 = 453.
			cmdOk.Left = (Width / 2) - (cmdOk.Width / 2);
		}

		#endregion

		#region Report processes

		/// <summary>
		/// Call this once per report. Each call adds the handlers again, so a repeated call would
		/// raise the print and export callbacks more than once.
		/// </summary>
		public void ShowReport()
		{
			((AbstractReport)(Report)).ExportBespokeReportEvent += ReportViewerControl_ExportBespokeReportevent;
			((AbstractReport)(Report)).PrintBespokeReportEvent += ReportViewerControl_PrintBespokeReportevent;

			var parent = (AbstractReport)Report;

			if (parent.ExtraPageReports.Count > 0)
			{
				foreach (var m in parent.ExtraPageReports)
				{
					m.ExportBespokeReportEvent += ReportViewerControl_ExportBespokeReportevent;
					m.PrintBespokeReportEvent += ReportViewerControl_PrintBespokeReportevent;
				}
			}

			RefreshReport();
		}

		/// <summary>
		/// Rebuilds the tabs with the tab control hidden. Clearing the pages also removes the two
		/// placeholder pages created by the designer.
		/// </summary>
		public void RefreshReport()
		{
			Cursor = Cursors.WaitCursor;
			tbcReports.Visible = false;

			try
			{
				if (IsInitialised)
				{
					tbcReports.TabPages.Clear();

					// The lambda captures this counter, so viewers get page indices 0, 1, 2 in
					// list order for the display name and the location Tag.
					var pageCount = 0;

					if(Report != null && Report.Viewers != null)
						Report.Viewers.ForEach(viewer =>
						{
							((Report)viewer.LocalReport).DisplayName = ((AbstractReport)(Report)).GetDisplayName(pageCount);
							var tabPage = new TabPage(((Report)viewer.LocalReport).DisplayName);
							// The Tag holds the page location that the location label's tooltip
							// later shows.
							tabPage.Tag = ((AbstractReport)(Report)).GetPageLocation(pageCount);
							viewer.Dock = DockStyle.Fill;
							tabPage.Controls.Add(viewer);
							tbcReports.TabPages.Add(tabPage);

							// These handlers are attached on every refresh, so each repeated
							// refresh adds another subscription per viewer.
							viewer.RenderingComplete += viewer_RenderingComplete;
							viewer.ReportError += viewer_ReportError;
							viewer.ReportExport += viewer_ReportExport;

							viewer.Visible = true;
							pageCount++;
						});
				}
				SaveLogFile();

				tbcReports.Visible = true;
			}
			catch (Exception ex)
			{
				// The failure is logged as fatal and rethrown; the finally block still closes
				// progress and re-enables OK.
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name));
				throw;
			}
			finally
			{
				CloseProgressForm(Report.Options.ReportProgressForm);
				cmdOk.Enabled = true;
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Fills the bar to its maximum and repaints, then blocks the UI thread for 250 ms so the
		/// full bar is seen before the form closes.
		/// </summary>
		private void CloseProgressForm(ProgressForm progressForm)
		{
			if (progressForm != null)
			{
				progressForm.ReportProgress.Value = progressForm.ReportProgress.Maximum;
				progressForm.Update();
				progressForm.Refresh();

				Thread.Sleep(250);

				progressForm.Close();
				progressForm = null;
			}
		}

		/// <summary>
		/// Affects only the OK button; with includeCloseButton false the enable argument has no
		/// effect.
		/// </summary>
		public void SetReportControls(bool enable, bool includeCloseButton = true)
		{
            if (includeCloseButton)
                cmdOk.Enabled = enable;
		}

		public void PrintReport()
		{
			// Each viewer gets its own queued print dialog, and the log is flushed right after
			// queueing.
			Report.Viewers.ForEach(PrintReport);

			SaveLogFile();
		}

		public void PrintReport(ReportViewer viewer)
		{
			var settings = viewer.PrinterSettings;

			// The copy count comes from the numeric box, and collation is on only when the
			// MultipleCopies prerequisite is Off.
			settings.Copies = (short)numCopies.Value;
			settings.Collate = Report.PreRequisites.MultipleCopies == MultipleCopiesPrereq.Off;

			try
			{
				// The print dialog is queued with BeginInvoke, so it opens after this method has
				// returned. A throw from the dialog itself is caught inside the queued call, as the
				// catch below only covers scheduling the call.
				Action printingAction = () =>
				{
					try
					{
						viewer.PrintDialog(settings);
					}
					catch (ArgumentOutOfRangeException ex)  // happens when you press cancel on the print dialog
					{
						Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name));
					}
				};
				BeginInvoke(printingAction);
			}
			catch (ArgumentOutOfRangeException ex)  // happens when you press cancel on the print dialog
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name));
			}
		}

        public void ExportReport()
		{
			// Opens one modal ExportForm per viewer in list order; the log is flushed after the
			// last one closes.
			Report.Viewers.ForEach(viewer => ExportReport(viewer));

			SaveLogFile();
		}

		public void ExportReport(ReportViewer viewer)
		{
			var exportForm = new ExportForm(viewer, Report);
			exportForm.ShowDialog();
		}

		public ReportPrerequisites GetPrerequisites(ReportPrerequisites preReq, ReportType type)
		{
			return Report.PreRequisites;
		}

		/// <summary>
		/// Forces PDF export to file for email and leaves those option changes on the report
		/// afterwards. Each file is directory, backslash, display name, space, suffix and ".pdf";
		/// for example "out", "Payslip" and "2" give out\Payslip 2.pdf. It returns true when there
		/// are no viewers, and false once any export throws, which skips the remaining viewers.
		/// </summary>
		public bool ExportReportForEmail(string directory, string suffix)
		{
			var report = (AbstractReport)Report;
			report.Publish = false;
			report.Options.ExportDestination = ExportDestinations.File;
			report.Options.ExportFormat = ExportFormats.PDF;
			report.Options.ExportOutputType = Output_FileType.Email;

			try
			{
				if (report.Viewers.Count > 0)
					report.Viewers.ForEach(viewer =>
					{
						report.Options.ExportFileLocation = directory + "\\" + ((Report)viewer.LocalReport).DisplayName + " " + suffix + ".pdf";
						report.ExportReport(ExportFormats.PDF, ExportDestinations.File, ((Report)viewer.LocalReport).DisplayName, viewer);
					});

				return true;
			}
			catch (System.Exception e)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name));
				return false;
			}
			finally
			{
				SaveLogFile();
			}
		}
        
        /// <summary>
        /// Only the two single-file publish types are handled; every other value returns false
        /// without exporting.
        /// </summary>
        public bool CreatePDFsToPublish(PublishType publishType, int reportId, ReportType type, string reportName, string outputDirectory)
        {
		    if (publishType == PublishType.OpenSpaceSingleFile)
                return CreatePDFsForOpenSpace(publishType, outputDirectory);

			if(publishType == PublishType.EpayWindowSingleFile)
				return CreateFileForMyEpayWindow(outputDirectory);

			return false;
		}

		/// <summary>
		/// Continues only when the picker reports Ok, then publishes in the chosen format; any
		/// other outcome returns false.
		/// </summary>
		private bool CreateFileForMyEpayWindow(string output_directory)
	    {
		    var exportFormatPicker = new FormatPicker();
			exportFormatPicker.ShowDialog();

		    if (exportFormatPicker.ButtonClicked() == FormatPicker.FormatPickerButtonClicked.Ok)
		    {
			    exportFormatPicker.Close();

				return PublishMyePayWindowReport(output_directory, exportFormatPicker.FormatSelected());
		    }

		    exportFormatPicker.Close();

		    return false;
	    }

	    /*
	     * Creates the report in a format that can work inside the MyePay Window App
	     */
		public bool PublishMyePayWindowReport(string output_directory, ExportFormats export_format)
		{
			// Publish settings stay on the report after return. Viewers are exported with page
			// numbers 0 to n-1; true covers an empty viewer list, and false means an export threw
			// and later viewers were skipped.
			var report = (AbstractReport)Report;
			report.Publish = true;
			report.PublishPDFType = PublishType.EpayWindowSingleFile;
			report.PublishFileDirectory = output_directory;

			try
			{
				if (report.Viewers.Count > 0)
				{
					var pageNumber = 0;

					report.Viewers.ForEach(viewer =>
					{
						report.ExportReport(PublishType.EpayWindowSingleFile, export_format, ExportDestinations.File, viewer, pageNumber);
						pageNumber++;
					});
				}

				return true;
			}
			catch (Exception e)
			{
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name));
				return false;
			}
			finally
			{
				SaveLogFile();
			}
		}

		/// <summary>
		/// Follows the same pattern as the ePay publish path, always exporting PDF; the export call
		/// passes OpenSpaceSingleFile, which is the only type CreatePDFsToPublish routes here.
		/// </summary>
		public bool CreatePDFsForOpenSpace(PublishType publishType, String outputDirectory)
        {
            var report = (AbstractReport)Report;
            report.Publish = true;
			report.PublishPDFType = publishType;
			report.PublishFileDirectory = outputDirectory;

            try
            {
                if (report.Viewers.Count > 0)
                {
					//Just create the PDF files
					var pageNumber = 0;
					report.Viewers.ForEach(viewer =>
					{
						report.ExportReport(PublishType.OpenSpaceSingleFile, ExportFormats.PDF, ExportDestinations.File, viewer, pageNumber);
						pageNumber++;
					});
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name));
                return false;
            }
            finally
            {
                SaveLogFile();
            }
        }

		/// <summary>
		/// Null-guarded entry point that lets the host close the progress form without going
		/// through a render event.
		/// </summary>
		public void CloseProgress()
		{
			if(Report != null && Report.Options != null && Report.Options.ReportProgressForm != null)
				CloseProgressForm(Report.Options.ReportProgressForm);
		}

		#endregion

		#region Delete report database

		/// <summary>
		/// Returns false without touching the database when there is no report or options; a
		/// failure is logged as fatal with the options and then rethrown.
		/// </summary>
		public bool DeleteReportDatabase()
		{
			if (Report != null && Report.Options != null)
			{
				var repoAdmin = new DatabaseAdmin(Report.Options);

				try
				{
					return repoAdmin.REPOEditor.DeleteReportDabase(Report.Options);
				}
				catch (Exception e)
				{
					Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, e, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name), Report.Options);
					throw;
				}
				finally
				{
					repoAdmin = null;
				}
			}

			return false;
		}

		#endregion

		#region Logging
		
		/// <summary>
		/// Requires a non-null Report; the flush happens only when LoggingEnabled is set.
		/// </summary>
		private void SaveLogFile()
		{
			if (Report.Options.LoggingEnabled)
                Logger.Instance.Flush(Report.Options.ErrorLogPath, Logger.LogType.Error, true);
		}

		#endregion

		#region Location tooltip

		private void lblReportLocation_MouseEnter(object sender, EventArgs e)
		{
			if (sender != null && sender is Label)
			{
				var lbl = (Label)sender;
				// This reads the Tag that RefreshReport stored on the selected tab; nothing is
				// shown when no tab is selected or the tab has no Tag.
				var selectedTab = tbcReports.SelectedTab;
				if (selectedTab != null && selectedTab.Tag != null)
					LocationToolTip.Show(selectedTab.Tag.ToString(), lbl);
			}
		}

		/// <summary>
		/// Hides the tooltip that MouseEnter showed for the selected tab's location.
		/// </summary>
		private void lblReportLocation_MouseLeave(object sender, EventArgs e)
		{
			if (sender != null && sender is Label)
			{
				var lbl = (Label)sender;
				LocationToolTip.Hide(lbl);
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// The container owns the location tooltip and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.NumericUpDown numCopies;
		private System.Windows.Forms.TabControl tbcReports;
		private System.Windows.Forms.Button cmdOrderStationery;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label lblReportLocation;
		private System.Windows.Forms.ToolTip LocationToolTip;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmdOk = new System.Windows.Forms.Button();
			this.numCopies = new System.Windows.Forms.NumericUpDown();
			this.tbcReports = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.cmdOrderStationery = new System.Windows.Forms.Button();
			this.lblReportLocation = new System.Windows.Forms.Label();
			this.LocationToolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numCopies)).BeginInit();
			this.tbcReports.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.cmdOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOk.Location = new System.Drawing.Point(432, 489);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.TabIndex = 7;
			this.cmdOk.Text = "&OK";
			this.cmdOk.UseVisualStyleBackColor = true;
			this.cmdOk.Click += new System.EventHandler(this.cmdOK_Click);
			this.cmdOk.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.control_HelpRequested);
			// 
			// numCopies
			// 
			this.numCopies.AutoSize = true;
			this.numCopies.Location = new System.Drawing.Point(304, 15);
			this.numCopies.Name = "numCopies";
			this.numCopies.Size = new System.Drawing.Size(41, 20);
			this.numCopies.TabIndex = 3;
			this.numCopies.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numCopies.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.control_HelpRequested);
			// 
			// tbcReports
			// 
			this.tbcReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbcReports.Controls.Add(this.tabPage1);
			this.tbcReports.Controls.Add(this.tabPage2);
			this.tbcReports.Location = new System.Drawing.Point(0, 0);
			this.tbcReports.Name = "tbcReports";
			this.tbcReports.SelectedIndex = 0;
			this.tbcReports.Size = new System.Drawing.Size(981, 480);
			this.tbcReports.TabIndex = 2;
			this.tbcReports.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.control_HelpRequested);
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(973, 454);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(973, 454);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// cmdOrderStationery
			// 
			this.cmdOrderStationery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOrderStationery.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOrderStationery.Location = new System.Drawing.Point(837, 489);
			this.cmdOrderStationery.Name = "cmdOrderStationery";
			this.cmdOrderStationery.Size = new System.Drawing.Size(141, 23);
			this.cmdOrderStationery.TabIndex = 8;
			this.cmdOrderStationery.Text = "Order &Stationery";
			this.cmdOrderStationery.UseVisualStyleBackColor = true;
			this.cmdOrderStationery.Click += new System.EventHandler(this.cmdOrderStationery_Click);
			// 
			// lblReportLocation
			// 
			this.lblReportLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblReportLocation.Location = new System.Drawing.Point(5, 496);
			this.lblReportLocation.Name = "lblReportLocation";
			this.lblReportLocation.Size = new System.Drawing.Size(28, 23);
			this.lblReportLocation.TabIndex = 9;
			this.lblReportLocation.MouseEnter += new System.EventHandler(this.lblReportLocation_MouseEnter);
			this.lblReportLocation.MouseLeave += new System.EventHandler(this.lblReportLocation_MouseLeave);
			// 
			// ReportViewerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lblReportLocation);
			this.Controls.Add(this.cmdOrderStationery);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.tbcReports);
			this.Name = "ReportViewerControl";
			this.Size = new System.Drawing.Size(981, 521);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.control_HelpRequested);
			this.Resize += new System.EventHandler(this.ReportViewerControl_Resize);
			((System.ComponentModel.ISupportInitialize)(this.numCopies)).EndInit();
			this.tbcReports.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
