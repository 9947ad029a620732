/*
 * Produces the Allied Irish with Roll BACS report. Before preparation it asks for a daily
 * submission number, and later passes that number into the rendered report along with the bank
 * date, week and month. PrepareReport runs the prompt first and continues to the base preparation
 * only when the prompt is not cancelled. The value kept in _submissionNum is what
 * PopulateExportReportParameters reads afterwards, so the prompt must run before parameters are
 * populated.
 */
namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
	using System;

	using System.Collections;

	using System.Reflection;

	using System.Windows.Forms;

	using ReportEngine.Common.Forms;

	using ReportEngine.Common.Logging;

	using ReportEngine.Common.Utilities;

	/// <summary>
	/// BACS Export Specific to Allied Irish
	/// </summary>
	public class AlliedIrishwithRoll : AbstractBACSSchedule
	{
		#region Constructors

		public AlliedIrishwithRoll(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId) : base(preRequisites, options, operatorId, reportId) { }

		public AlliedIrishwithRoll(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) { }

		#endregion

		#region Interface Properties

		public override string ReportDescription
		{
			get { return "Allied Irish with Roll"; }
		}

		public override int ReportId
		{
			get { return 319; }
		}

		#endregion

		/// <summary>
		/// Carries the submission number from the prompt to parameter population. It starts as
		/// "001" and keeps the last value entered, so a second prompt on the same instance offers
		/// that value as its default.
		/// </summary>
		private string _submissionNum = "001";

		#region PrepareReport
		/// <summary>
		/// this is overridden as it has user inputs!
		/// </summary>
		/// <param name="reportName">report name</param>
		/// <returns></returns>
		public override bool PrepareReport(string reportName)
		{
			// The && short-circuits, so a cancelled prompt returns false without ever calling
			// base.PrepareReport.
			return GetSubmissionNumber() && base.PrepareReport(reportName);
		}

		private bool GetSubmissionNumber()
		{
			try
			{

				// Report pack printing skips the dialog entirely and uses the current
				// _submissionNum, so that mode needs no user interaction.
				if (!Options.IsReportPackPrint)
				{
					string caption = "Enter the Daily Submission Number (default 001)";
					ArrayList options = new ArrayList();
					options.Add(_submissionNum);
					DynamicParameter param = new DynamicParameter("SubmissionNum", caption, "String", _submissionNum, _submissionNum, "", "", true, false, options, true, true);
					DynamicParameters parameters = new DynamicParameters();
					parameters.Add(param);

					using (ParameterPromptForm promptform = new ParameterPromptForm(parameters))
					{
						DialogResult result = promptform.ShowDialog();
						// Any dialog result other than OK or Cancel leaves the stored number
						// unchanged and still returns true.
						if (result == DialogResult.OK)
						{
							param = (DynamicParameter)parameters[0];
							_submissionNum = param.Value.ToString();
                            base.EarnieReportParameters = parameters;
						}
						else if (result == DialogResult.Cancel)
						{
							return false;
						}
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				// The failure is logged with the class and method name, then rethrown so the
				// caller still sees it.
				Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
				throw;
			}
		}
		#endregion

		/// <summary>
		/// Overrides the way the report parameters are populated
		/// </summary>
		/// <param name="report">The actual report</param>
		public override void PopulateExportReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
		{
			Microsoft.Reporting.WinForms.ReportParameter prmBankDate, prmWeekNo, prmMonthNo, prmSubmissionNo;

			// BankDate is written as two-digit day, two-digit month and four-digit year, with no
			// separators.
			prmBankDate = new Microsoft.Reporting.WinForms.ReportParameter("BankDate", Options.BankDate.ToString("ddMMyyyy"));
			prmWeekNo = new Microsoft.Reporting.WinForms.ReportParameter("WeekNo", Options.WeekNo.ToString());
			prmMonthNo = new Microsoft.Reporting.WinForms.ReportParameter("MonthNo", Options.MonthNo.ToString());
			prmSubmissionNo = new Microsoft.Reporting.WinForms.ReportParameter("SubmissionNo", _submissionNum);

			report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { prmBankDate, prmWeekNo, prmMonthNo, prmSubmissionNo });

		}
	}
}
