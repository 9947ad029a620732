/*
 * Publishes a report to disk as files in a format the operator picks, and records each file name
 * on the report. DoPublishing sets the publish directory, then takes one of two paths. The
 * ordinary path walks the report's pages and exports each one, or merges multi-page BACS reports
 * into one file. The advanced path lets the report prepare itself and exports it in one call. A
 * FormatPicker dialog sets Export_Format before any export, and cancelling it stops publishing.
 * The page loop sets CurrentPage and PageToExport, and the export methods, data-source setup and
 * subreport handler read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Forms;
using ReportEngine.Common.ReportClasses.Base;

namespace ReportEngine.Common.Utilities
{
	public class MyEpayWindowPublisher : AbstractPublisher
	{
		/// <summary>
		/// Holds the format chosen in the FormatPicker; it is reset to PDF when the dialog is
		/// cancelled.
		/// </summary>
		ExportFormats Export_Format;

		private int CurrentPage { get; set; }
		private AbstractReport PageToExport { get; set; }
        

		internal MyEpayWindowPublisher(AbstractReport report) : base(report) { }
		
		protected override string MainText
		{
			get
			{
				return "Preparing My Epay Window Data";
			}
		}

		/// <summary>
		/// Per-page export: copies PageToExport's parameters into the LocalReport, records the file
		/// name and writes the page to disk. The default percentage of -1 skips progress reporting.
		/// </summary>
		protected override void CreateExportFile(BackgroundWorker worker, ExportController exportController, LocalReport report, decimal percentage = -1)
		{
			if (percentage > -1)
			{
				worker.ReportProgress((int)percentage);
			}
			
			PageToExport.PopulateReportParameters(report);

			if (Report.MyEpayWindowFileNames == null)
				Report.MyEpayWindowFileNames = new List<string>();

			// Only the name without directories goes into the list, while the export below
			// receives the unstripped result of the same call.
			Report.MyEpayWindowFileNames.Add(Path.GetFileName(Report.GetMyEpayWindowFileName(Export_Format, CurrentPage)));

			exportController.ExportReport(PageToExport, Export_Format, ExportDestinations.Disk, Report.GetMyEpayWindowFileName(Export_Format, CurrentPage), report, null);
		}

		/// <summary>
		/// Used by the advanced path: exports Report itself rather than PageToExport and passes no
		/// prepared LocalReport.
		/// </summary>
		protected override void CreateExportFile(BackgroundWorker worker, ExportController exportController, decimal percentage = -1)
		{
			if (percentage > -1)
			{
				worker.ReportProgress((int)percentage);
			}

			if (Report.MyEpayWindowFileNames == null)
				Report.MyEpayWindowFileNames = new List<string>();

			var fileName = Report.GetMyEpayWindowFileName(Export_Format, CurrentPage);

			Report.MyEpayWindowFileNames.Add(Path.GetFileName(fileName));
			
			exportController.ExportReport(Report, Export_Format, ExportDestinations.Disk, fileName);

		}
		
		protected override void CompletePublishing()
		{
			Progress.ReportProgress.Value = Progress.ReportProgress.Maximum;
			Progress.Close();

			if (Report.Options.PayrollProduct == Product.Earnie || Report.Options.PayrollProduct == Product.Basics)
				Progress.Visible = false;
		}

		protected override void UpdatePublishing(ProgressChangedEventArgs e)
		{
			// Skipped during report-pack printing, and values above the bar's maximum are not
			// assigned.
			if (!Report.Options.IsReportPackPrint && e.ProgressPercentage <= Progress.ReportProgress.Maximum)
			{
				Progress.ReportProgress.Value = e.ProgressPercentage;
			}
		}

		protected override void DoPublishing(BackgroundWorker worker, string reportName)
		{
			int progressCount = 0;
			var exportController = new ExportController();

			try
			{
				// For example, an application path C:\App and PublishDirectory Out give
				// C:\App\Out\.
				Report.PublishFileDirectory = Report.Options.ApplicationPath + @"\" + Report.PublishDirectory + @"\";

				if (!Report.IsAdvancedReport)
				{
					PublishReport(worker, reportName, ref progressCount, exportController);
				}
				else
					PublishAdvancedReport(worker, reportName, ref progressCount, exportController);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				exportController = null;
			}
		}

		private void PublishReport(BackgroundWorker worker, string reportName, ref int progressCount, ExportController exportController)
		{
			LocalReport report = null;

			try
			{
				// Non-BACS reports, and BACS reports with exactly one page, are exported page by
				// page. Multi-page BACS reports go to the else branch and are exported as one
				// merged file.
				if ((Report.Type != ReportType.BACS && Report.Type != ReportType.CompanyBACS) || ((Report.Type == ReportType.BACS || Report.Type == ReportType.CompanyBACS) && Report.Pages.Count == 1))
				{
					for (var i = 0; i < Report.Pages.Count; i++)
					{
						CurrentPage = i;
						if (CurrentPage == 0)
						{
							// The format dialog appears only for the first page, and its choice
							// holds for every later page. Cancelling returns before anything is
							// exported.
							if (SelectExportFormat(worker))
							{
								PageToExport = Report;
								report = SetupReport(reportName, 0);
							}
							else
								return;
						}
						else
						{
							// Later pages are built as separate reports from their page names.
							// Options is marked as not the first page and its page number is
							// advanced, and these changes stay on Report.Options after the loop.
							Report.Options.FirstPage = false;
							Report.Options.Page += 1;
							var pageName = Report.Pages[CurrentPage];
							var pageToExportInterface = Report.MakeAdditionalPage(Report.Type, Report.PreRequisites, Report.Options, pageName);
							PageToExport = (AbstractReport)pageToExportInterface;
							report = SetupReport(pageName);
						}
						progressCount++;

						// A cancel stops before this page's file is written, and files from
						// earlier pages remain on disk.
						if (Report.PrintCanceled)
							return;

						// With 4 pages, the second page gives 2 / 4 * 100 = 50.
						var progressPercentage = ((decimal)progressCount / Report.Pages.Count) * 100;

						CreateExportFile(worker, exportController, report, progressPercentage);
					}
				}
				else
				{
					//Merge the pages
					CurrentPage = 0;
					// Cancelling the dialog marks the print cancelled, so the check below returns
					// before export.
					if (!SelectExportFormat(worker))
						Report.PrintCanceled = true;

					progressCount++;
					
					if (Report.PrintCanceled)
						return;

					PageToExport = Report;
					report = SetupReport(reportName);
					// progressCount starts at 0 and is incremented once here, so this value is
					// 100.
					decimal progressPercentage = progressCount * 100;
					CreateExportFile(worker, exportController, report, progressPercentage);
				}

			}
			finally
			{
				report = null;
			}
		}

		private void PublishAdvancedReport(BackgroundWorker worker, string reportName, ref int progressCount, ExportController exportController)
		{
			if (!SelectExportFormat(worker))
				return;

			// Publishing stops without exporting when the report's advanced preparation returns
			// false.
			if (!Report.PrepareAdvancedReport(reportName))
				return;

			progressCount++;

			if (Report.PrintCanceled)
				return;

			// One step over the page count; for example, 1 of 2 pages gives 50.
			var percentage = ((decimal)progressCount / Report.Pages.Count) * 100;

			CreateExportFile(worker, exportController, percentage);
		}

		/// <summary>
		/// Builds a LocalReport from PageToExport. Each table from SetDataSources is added under
		/// its TableName, followed by the object data source when there is one. The subreport
		/// handler is attached only when SubReports is non-null.
		/// </summary>
		protected override LocalReport GetReportWithDataSources(string exactReportLocation, int employeeNo = 0)
		{
			LocalReport report = null;

			try
			{
				report = new LocalReport();
				var dt = PageToExport.SetDataSources();
				report.ReportPath = exactReportLocation;
				dt.ForEach(tbl => report.DataSources.Add(new ReportDataSource(tbl.TableName, tbl)));
				if (PageToExport.ObjectReportDataSource != null)
				{
					report.DataSources.Add(PageToExport.ObjectReportDataSource);
				}
				if (PageToExport.SubReports != null)
				{
					report.SubreportProcessing += SetSubReportDataSource;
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

		private bool SelectExportFormat(BackgroundWorker worker)
		{
			var fm = new FormatPicker();
			fm.Default_Format = Report.PublishDefaultFormat;

			fm.ShowDialog();

			worker.ReportProgress(0); //if operator takes a while to select a format, prevent the app appearing to hang

			// Any result other than OK counts as a cancel.
			if (fm.ButtonClicked() == FormatPicker.FormatPickerButtonClicked.btnOK)
			{
				fm.Close();
				Export_Format = fm.FormatSelected();
				return true;
			}
			else
			{
				fm.Close();
				Export_Format = ExportFormats.PDF;
				return false;
			}
		}

		/// <summary>
		/// Adds all of PageToExport's subreport tables to every subreport request, whichever
		/// subreport is being processed.
		/// </summary>
		private void SetSubReportDataSource(object sender, SubreportProcessingEventArgs e)
		{
			foreach (var tbl in PageToExport.SubReports)
			{
				e.DataSources.Add(new ReportDataSource(tbl.SubReportName, tbl.SubReportDT));
			}
		}
	}
}
