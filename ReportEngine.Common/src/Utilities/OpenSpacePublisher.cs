/*
 * Publishes a report to disk as PDF and records each file name in the report's OpenSpaceFileNames
 * list. DoPublishing sets the publish directory, then picks the page-by-page path or the advanced
 * path. The page loop sets CurrentPage and PageToExport, and the export methods and data-source
 * setup read them. No format dialog is shown, so every export uses PDF.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Logging;

namespace ReportEngine.Common.Utilities
{
	public class OpenSpacePublisher : AbstractPublisher
	{
		private int CurrentPage { get; set; }
		private AbstractReport PageToExport { get; set; }
		

		internal OpenSpacePublisher(AbstractReport report) : base(report) { }

		protected override string MainText
		{
			get
			{
				return "Preparing Open Space Data";
			}
		}

		/// <summary>
		/// Per-page export: copies PageToExport's parameters into the LocalReport, records the file
		/// name and writes the page as PDF. The default percentage of -1 skips progress reporting.
		/// </summary>
		protected override void CreateExportFile(BackgroundWorker worker, ExportController exportController, LocalReport report, decimal percentage = -1)
		{
			if (percentage > -1)
			{
				worker.ReportProgress((int)percentage);
			}
			
			PageToExport.PopulateReportParameters(report);

			if (Report.OpenSpaceFileNames == null)
				Report.OpenSpaceFileNames = new List<string>();

			// Only the name without directories is listed, while the export below receives the
			// unstripped result of the same call.
			Report.OpenSpaceFileNames.Add(Path.GetFileName(Report.GetOpenSpaceFileName(CurrentPage)));

			exportController.ExportReport(PageToExport, ExportFormats.PDF, ExportDestinations.Disk, Report.GetOpenSpaceFileName(CurrentPage), report, null);
		}

		/// <summary>
		/// Used by the advanced path: exports Report itself with no prepared LocalReport.
		/// </summary>
		protected override void CreateExportFile(BackgroundWorker worker, ExportController exportController, decimal percentage = -1)
		{
			if (percentage > -1)
			{
				worker.ReportProgress((int)percentage);
			}

			if (Report.OpenSpaceFileNames == null)
				Report.OpenSpaceFileNames = new List<string>();

			var fileName = Report.GetOpenSpaceFileName(CurrentPage);

			Report.OpenSpaceFileNames.Add(Path.GetFileName(fileName));
			
			exportController.ExportReport(Report, ExportFormats.PDF, ExportDestinations.Disk, fileName);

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
				// Non-BACS reports, and BACS reports with a single page, are exported page by
				// page. Multi-page BACS reports are exported as one merged file.
				if ((Report.Type != ReportType.BACS && Report.Type != ReportType.CompanyBACS) || ((Report.Type == ReportType.BACS || Report.Type == ReportType.CompanyBACS) && Report.Pages.Count == 1))
				{
					for (var i = 0; i < Report.Pages.Count; i++)
					{
						CurrentPage = i;
						// The first page is Report itself, set up under reportName; later pages
						// are built from their page names.
						if (CurrentPage == 0)
						{
							PageToExport = Report;
							report = SetupReport(reportName, 0);
						}
						else
						{
							// Options is marked as not the first page and its page number is
							// advanced, and these changes remain after the loop.
							Report.Options.FirstPage = false;
							Report.Options.Page += 1;
							var pageName = Report.Pages[CurrentPage];
							var pageToExportInterface = Report.MakeAdditionalPage(Report.Type, Report.PreRequisites, Report.Options, pageName);
							PageToExport = (AbstractReport)pageToExportInterface;
							report = SetupReport(pageName);
						}
						progressCount++;

						// A cancel stops before this page's file is written; files from earlier
						// pages stay on disk.
						if (Report.PrintCanceled)
							return;
						
						// With 3 pages, the third page gives 3 / 3 * 100 = 100.
						var progressPercentage = ((decimal)progressCount / Report.Pages.Count) * 100;
						
						CreateExportFile(worker, exportController, report, progressPercentage);
					}
				}
				else
				{
					//Merge the pages
					CurrentPage = 0;

					// progressCount goes from 0 to 1 here, so the merged export reports 100.
					progressCount++;
					
					if (Report.PrintCanceled)
						return;

					PageToExport = Report;
					report = SetupReport(reportName);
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
			// Nothing is exported if the report's advanced preparation returns false.
			if (!Report.PrepareAdvancedReport(reportName))
				return;

			progressCount++;

			if (Report.PrintCanceled)
				return;

			// One step over the page count; for example, 4 pages gives 25.
			var percentage = ((decimal)progressCount / Report.Pages.Count) * 100;

			CreateExportFile(worker, exportController, percentage);
		}

		/// <summary>
		/// Builds a LocalReport from PageToExport's tables, named by TableName, plus any object
		/// data source. Subreport data is wired only when SubReports is non-null.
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

		private void SetSubReportDataSource(object sender, SubreportProcessingEventArgs e)
		{
			// Adds all subreport tables to every subreport request, regardless of which subreport
			// is being processed.
			foreach (var tbl in PageToExport.SubReports)
			{
				e.DataSources.Add(new ReportDataSource(tbl.SubReportName, tbl.SubReportDT));
			}
		}
	}
}
