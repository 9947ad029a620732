/*
 * Reports year-end discrepancy rows per employee. The constructor takes a prepared
 * YearEndDiscrepanciesData object from the dynamic parameters. PerformPreProcessing writes that
 * object into the REPO YearEndDiscrepancies table through DatabaseAdmin. The
 * YEDiscrepanciesDataSet query then reads the table with employee and department details, while
 * the header comes from the company record. Preprocessing must therefore succeed before the data
 * sets are queried.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.YearEnds;

namespace ReportEngine.Product.ReportClasses.Yearly
{
	public class YearEndDiscrepancies : AbstractYearly
	{
		/// <summary>
		/// Starts as an empty instance and is replaced by the yedReportData parameter only when
		/// dynamic parameters exist.
		/// </summary>
		private YearEndDiscrepanciesData _yedData = new YearEndDiscrepanciesData();

		public YearEndDiscrepancies(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
		{
			if (options.DynamicParameters != null)
			{
				_yedData = options.DynamicParameters.GetParamValueObject<YearEndDiscrepanciesData>("yedReportData");
			}
		}

		public override string ReportDescription
		{
			get { return "Year End Discrepancies"; }
		}

		public override int ReportId
		{
			get { return 788; }
		}

		public override string PublishFilePrefix
		{
			get
			{
				var sb = new StringBuilder();
				sb.Append(Options.TaxYear);
				sb.Append(" ");
				
				if (Options.WeekNo > 0)
					sb.Append("Week " + (Options.WeekNo % 100));
				if (Options.MonthNo > 0)
				{
					if (sb.Length > 0)
						sb.Append(" & ");
					sb.Append("Month " + (Options.MonthNo % 100));
				}
				
				return "";
			}
		}

		/// <summary>
		/// The header reads the company record from the RDB, while the discrepancy rows come from
		/// the REPO table filled during preprocessing.
		/// </summary>
		public override List<SQLStatement> SqlStatements
		{
			get 
			{
				return new List<SQLStatement>
						   {
							   new SQLStatement(DBType.RDB, "HeaderDataSet", CompanySQL),
							   new SQLStatement(DBType.REPO, "YEDiscrepanciesDataSet", YEDiscrepanciesSQL)
						   };
			}
		}

		/// <summary>
		/// Both joins are left outer, so a discrepancy row with no matching employee or department
		/// still appears, with those columns null.
		/// </summary>
		private string YEDiscrepanciesSQL
		{
			get
			{
				return "SELECT YearEndDiscrepancies.EmployeeNo, YearEndDiscrepancies.TotalEEsNITPs, YearEndDiscrepancies.EEsNIYTD, YearEndDiscrepancies.ERsNIYTD, YearEndDiscrepancies.TotalERsNITPs, YearEndDiscrepancies.TotalEarnings1aTPs, YearEndDiscrepancies.TotalEarnings1bTPs, YearEndDiscrepancies.TotalEarnings1cTPs, YearEndDiscrepancies.Earnings1aYTD, YearEndDiscrepancies.Earnings1bYTD, YearEndDiscrepancies.Earnings1cYTD, YearEndDiscrepancies.TotalStudentLoansYTD, YearEndDiscrepancies.TotalTaxCreditsYTD,  YearEndDiscrepancies.TotalStudentLoansTPs, YearEndDiscrepancies.TotalTaxCreditsTPs, YearEndDiscrepancies.NIRate, YearEndDiscrepancies.SCONNo, YearEndDiscrepancies.TotalTaxPaidYTD, YearEndDiscrepancies.TotalGrossTaxableYTD, YearEndDiscrepancies.TotalTaxPaidTPs, YearEndDiscrepancies.TotalGrossTaxableTPs, YearEndDiscrepancies.NINO, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.PreviousEmploymentTaxPaid, Employees.PreviousEmploymentGross, CompanyDepartments.DepartmentName, YearEndDiscrepancies.TotalEarnings1dTPs, YearEndDiscrepancies.Earnings1dYTD FROM ((YearEndDiscrepancies LEFT OUTER JOIN Employees ON YearEndDiscrepancies.EmployeeNo = Employees.EmployeeNo) LEFT OUTER JOIN CompanyDepartments ON CompanyDepartments.DepartmentID = Employees.DepartmentNo) ";
			}
		}
		/// <summary>
		/// Writes the discrepancy data before the report queries run. On failure it shows a stop
		/// dialog with the exception message and returns false. If base preprocessing fails,
		/// nothing is written and progress is set to 75.
		/// </summary>
		public override bool PerformPreProcessing()
		{
            var dba = new DatabaseAdmin(Options);

			if (base.PerformPreProcessing())
			{
				try
				{
                    //  Create the pre requisite data...
                    dba.CreateYearEndDiscrepanaciesReportData(_yedData);

                    ReportPercentageCompleted(75);

					return true;
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
					return false;
				}
			}

			ReportPercentageCompleted(75);

			return false;
		}

        public override void PopulateReportParameters(LocalReport report)
        {
            // Only the tax year is passed, as text.
            var p1 = new ReportParameter("TaxYear", Options.TaxYear.ToString());
            report.SetParameters(new[] { p1 });
        }
    }
}
