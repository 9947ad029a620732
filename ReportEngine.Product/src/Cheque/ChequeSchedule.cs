/*
 * Defines the cheque schedule report: it pairs the company query with the cheque schedule query,
 * and hands the week period, month period and bank date to the rendered report as named
 * parameters.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Cheque
{
    public class ChequeSchedule : AbstractCheque
	{
		public ChequeSchedule(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId) { }

		public override string ReportDescription
		{
			get { return "Cheque Schedule"; }
		}

		public override int ReportId
		{
			get { return 350; }
		}

		public override List<SQLStatement> SqlStatements
		{
			get
			{
				return new List<SQLStatement>
						{
							new SQLStatement(DBType.SQLServerDB, @"CompanyDataSet", CompanySql),
							new SQLStatement(DBType.SQLServerDB, @"ChequeScheduleDataSet", ChequeScheduleSQL, true)
						};
			}
		}

		public override void PopulateReportParameters(LocalReport report)
		{
			// WeekPeriodNo and MonthPeriodNo are inherited values, and the bank date uses the
			// default ToString format. Apay instead formats its date as dd/MM/yyyy.
			var weekNo = new ReportParameter("WeekNo", WeekPeriodNo);
			var monthNo = new ReportParameter("MonthNo", MonthPeriodNo);
			var bankDate = new ReportParameter("BankDate", Options.BankDate.ToString());
			// Using parameters to store the values for use on the report
			report.SetParameters(new[] { weekNo, monthNo, bankDate });
		}
	}
}
