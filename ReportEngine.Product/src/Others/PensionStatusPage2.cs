/*
 * Builds a pension status page for active employees and decides, while being constructed, whether
 * the page is shown at all. The constructor runs the pension-status query with this class's filter
 * against the company database, then sets DontShowPage on the options it was given. The filter,
 * the two named data sets, the detail-level parameter and the sort clause are all supplied through
 * overrides.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Others
{
	public class PensionStatusPage2 : AbstractOther
	{
		public PensionStatusPage2(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
		{
			// Check if there is any data on the first page if not suppress the second page.
			var dba = new DatabaseAdmin(Options);
			// The filter used here is this class's SqlWhere, so the active-employee condition
			// added below also decides whether the page is suppressed.
			if (dba.IsReportQueryEmpty(PensionStatusSQL + " WHERE " + SqlWhere, Options.CompanyDBPath))
			{
				// don't show the page
				options.DontShowPage = true;
			}
			else
			{
				// It's Ok to show the page
				options.DontShowPage = false;
			}
		}

		public override string ReportDescription
		{
			get { return "Pension Status"; }
		}

		public override int ReportId
		{
			get { return 772; }
		}

		public override void PopulateReportParameters(LocalReport report)
		{
			// DeptCoTotals is passed as text, so the report definition needs a parameter named
			// DetailLevel to receive it.
			var deptParameter = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
			report.SetParameters(new[] {deptParameter});
		}

		public override List<SQLStatement> SqlStatements
		{
			get
			{
				return new List<SQLStatement>
								   {
								   	new SQLStatement(DBType.sqlServer, "CompanyDataSet", CompanySQL),
								   	new SQLStatement(DBType.sqlServer, "PensionStatusDataSet", PensionStatusSQL,
								   	                 true)
								   };
			}
		}

		public override string CompanySQL
		{
			get { return "SELECT CompanyNo, Name FROM Company "; }
		}

		/// <summary>
		/// Override the where based on the new requirements
		/// </summary>
		public override string SqlWhere
		{
			get
			{
				var strSqlWhere = new StringBuilder();
				strSqlWhere.Append(base.SqlWhere);
				// AND is added only when the base filter is non-blank, so an empty base filter
				// gives just " Employees.ActiveStatus = 1" with no leading AND.
				if (!string.IsNullOrWhiteSpace(strSqlWhere.ToString()))
				{
					strSqlWhere.Append(" AND ");
				}
				strSqlWhere.Append(" Employees.ActiveStatus = 1");

				return strSqlWhere.ToString();
			}
		}

		public override string GetSortOrder()
		{
			// Department and starter-date orders are reduced to employee-code or name ordering
			// here, and any other order sorts by employee code.
			switch (Options.Order)
			{
				case SortOrder.EmployeeCode:
				case SortOrder.DepartmentEmployeeCode:
				case SortOrder.DepartmentNameEmployeeNumber:
				case SortOrder.StarterDateEmployeeCode:
					return " Order By Employees.EmployeeCode";
				case SortOrder.Name:
				case SortOrder.DepartmentName:
				case SortOrder.DepartmentNameEmployeeName:
				case SortOrder.StarterDateName:
					return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
				default:
					return " Order By Employees.EmployeeCode";
			}
		}
	}
}
