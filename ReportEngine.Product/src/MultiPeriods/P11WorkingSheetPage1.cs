/*
 * Defines the first page of a P11 working sheet covering a range of weeks and/or months. It reads
 * company data through the inherited CompanySQL and the P11 rows through P11SQL. Each employee's
 * rows are sorted by EmployeePayments.Counter, and every empty data table gets a blank row before
 * it is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
	public class P11WorkingSheetPage1 : AbstractMulti
	{
		public P11WorkingSheetPage1(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
			: base(preRequisites, options, operatorId)
		{
		}

		public override string ReportDescription
		{
			get { return "P11 Working Sheet"; }
		}

		/// <summary>
		/// Builds the prefix from the tax year plus each range whose start is above 0; % 100 keeps
		/// only the last two digits of each period number. For example, WeekNo 3, HistoryWeekTo 7,
		/// MonthNo 2 and HistoryMonthTo 4 give the tax year followed by " Week 3-7 &amp; Month
		/// 2-4".
		/// </summary>
		public override String PublishFilePrefix
		{
			get
			{
				var sb = new StringBuilder();
				sb.Append(this.Options.TaxYear);

				if (this.Options.WeekNo > 0)
				{
					sb.Append(" Week " + this.Options.WeekNo % 100 + "-" + this.Options.HistoryWeekTo % 100);
				}

				if (((this.Options.MonthNo > 0) && (this.Options.WeekNo > 0)))
				{
					sb.Append(" &");
				}

				if (this.Options.MonthNo > 0)
				{
					sb.Append(" Month " + this.Options.MonthNo % 100 + "-" + this.Options.HistoryMonthTo % 100);
				}

				return sb.ToString();
			}
		}

		public override Int32 ReportId
		{
			get { return 413; }
		}		

		public override void PopulateReportParameters(LocalReport report)
		{
			var param1 = new ReportParameter("WeekToNo", this.Options.HistoryWeekTo.ToString((IFormatProvider)null));
			var param2 = new ReportParameter("MonthToNo", this.Options.HistoryMonthTo.ToString((IFormatProvider)null));
			var param3 = new ReportParameter("TaxYear", this.Options.TaxYear.ToString((IFormatProvider)null));

			report.SetParameters(new[] { param1, param2, param3 });
		}

		public override List<SQLStatement> SqlStatements
		{
			get
			{
				return
				new List<SQLStatement>
					(
						new[]
							{
								new SQLStatement(DBType.Microsoft, "MainDataSet", CompanySQL),
								new SQLStatement(DBType.Memory, "P11DataSet", P11SQL, true)
							}
					);
			}
		}

		/// <summary>
		/// Uses the same choice of keys as the payslip report, but orders periods by
		/// EmployeePayments.Counter. Any unmatched Options.Order value falls back to department
		/// then name, the same as the D2DepartmentD1Period sort.
		/// </summary>
		public override String GetSortOrder()
		{
			//Sort Order by Employee Code
			if ((this.Options.Order == SortOrder.D1CodeD2Period) || (this.Options.Order == SortOrder.DepartmentCode1CodeDepartmentCodePeriod) || (this.Options.Order == SortOrder.Order3SolledorOde)) //Sort D1Code D2Period
				return " Order By Employees.EmployeeCode, EmployeePayments.Counter";

			//Sort Order Last Name / Surname
			else if ((this.Options.Order == SortOrder.D2NameD1Period) || (this.Options.Order == SortOrder.DepartmentNameCodePeriod) || (this.Options.Order == SortOrder.Order4SolledorOde)) //Sort D2Name D1Period
				return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode, EmployeePayments.Counter";

			//Sort Order by Department Name and then D1 Code
			else if (this.Options.Order == SortOrder.D1DepartmentD2Period) //Sort D1Departmant D2Period
				return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.Counter";

			//Sort Order by Department Name and then D2 Name
			else if (this.Options.Order == SortOrder.D2DepartmentD1Period) //Sort D2Departmant D1Period
				return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, EmployeePayments.Counter";

			else
				return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, EmployeePayments.Counter";
		}

		/// <summary>
		/// Adds one new row to every table that comes back empty, so each dataset has at least one
		/// row. That row holds each column's default, which is DBNull unless a DefaultValue is set.
		/// Tables are changed in place, and null tables or a null list are returned as they are.
		/// </summary>
		public override List<DataTable> SetDataSources(Int32 EmployeeNo)
		{
			List<DataTable> tables = base.SetDataSources(EmployeeNo);

			if ((tables != null) && (tables.Count > 0))
			{
				foreach (DataTable t in tables)
				{
					if ((t != null) && (t.Rows.Count == 0))
					{
						t.Rows.Add(t.NewRow());
					}
				}
			}

			return tables;
		}
	}
}
