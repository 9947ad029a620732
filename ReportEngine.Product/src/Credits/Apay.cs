/*
 * Produces the fax payment form for a single company bank. It reads company details from the SQL
 * Server database and payment rows from the Microsoft97 database. The payment rows are filtered to
 * pay method '2' and to employees in the current week or month run who have not already been paid.
 * They are ordered by the chosen sort, and the bank date is passed as a dd/MM/yyyy parameter.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Credits
{
	public class Apay : AbstractCredits
	{
		public Apay(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
		}

		public override string OverridePageName
		{
			get { return EarnieReportDescription; }  // Use the description text from earnie 
		}

		public override string ReportDescription
		{
			get { return "Fax Payment Form"; }
		}

		public override int ReportId
		{
			get { return 306; }
		}

		public override List<SQLStatement> SqlStatements
		{
			get
			{
				return new List<SQLStatement>
						{
							new SQLStatement(DBType.SQLServerDB, @"CompanyDataSet", CompanySql),
							new SQLStatement(DBType.Microsoft97, @"APAYDataSet", APAYSQL, true)
						};
			}
		}

		/// <summary>
		/// The inner joins keep only employees that have a bank record. The left joins keep rows
		/// that have no company bank, adjustment or department. The department join exists so the
		/// department sort orders can use DepartmentName.
		/// </summary>
		private string APAYSQL
		{
			get
			{
				return
					" SELECT CompanyBanks.BankSpare1, CompanyBanks.AccountName, EmployeeBanks.BankSpare1 AS EmpsBankSpare1, EmployeePayments.ActualPayTP, " +
					" Employees.EmployeeCode, EmployeeBanks.BankNo, EmployeeAdjustments.CalculatedValue " +
				" FROM (((((EmployeePayments INNER JOIN " +
				  " Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) INNER JOIN " +
				  " EmployeeBanks ON EmployeePayments.EmployeeNo = EmployeeBanks.EmployeeNo) LEFT OUTER JOIN " +
				  " CompanyBanks ON EmployeeBanks.FromCompanyBankNo = CompanyBanks.CompanyBankNo) LEFT OUTER JOIN " +
				  " Banks ON CompanyBanks.BankSortCode = Banks.SortCode) LEFT OUTER JOIN " +
				  " EmployeeAdjustments ON EmployeeBanks.EmployeeNo = EmployeeAdjustments.EmployeeNo AND " +
				  " EmployeeBanks.AttachedToDeductionNo = EmployeeAdjustments.AdjustmentNo) LEFT OUTER JOIN " +
				  " CompanyDepartments ON CompanyDepartments.DepartmentID = EmployeePayments.DepartmentNo ";
			}
		}

		public override string SqlWhere
		{
			get
			{
				var additionalSelectionSql = new StringBuilder();
				additionalSelectionSql.Append(base.SqlWhere);

				// AND is added only when the inherited clause has non-blank text. With an empty
				// base, the result starts directly with the pay method test.
				if (!string.IsNullOrWhiteSpace(additionalSelectionSql.ToString()))
				{
					additionalSelectionSql.Append(@" AND ");
				}

				additionalSelectionSql.Append(@" EmployeePayments.PayMethod = '" + 2 + @"' ");
				additionalSelectionSql.Append(@" AND EmployeeBanks.FromCompanyBankNo = " + _CompanyBankNo);
				additionalSelectionSql.Append(@" AND Employees.LastPayRun <> Employees.LastPaid ");
				// LastPaid must differ from both the week and month numbers, while LastPayRun must
				// equal one of them. This selects employees in the current run who have not yet
				// been marked paid.
				additionalSelectionSql.Append(@" AND Employees.LastPaid <> " + Options.WeekNo + @" AND Employees.LastPaid <> " + Options.MonthNo);
				additionalSelectionSql.Append(@" AND (Employees.LastPayRun = " + Options.WeekNo + @" OR Employees.LastPayRun = " + Options.MonthNo + @")");

				return additionalSelectionSql.ToString();
			}
		}

		/// <summary>
		/// Ascending and descending options share the same ascending clause. Within each employee,
		/// bank rows come highest BankNo first.
		/// </summary>
		public override string GetSortOrder()
		{
			switch (Options.Order)
			{
				case SortOrder.Employee_Number:
				case SortOrder.Ascending_Employee_Number:
					return " Order By Employees.EmployeeCode, EmployeeBanks.BankNo DESC";
				case SortOrder.Alpha:
				case SortOrder.Alpha_Descending:
					return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode, EmployeeBanks.BankNo DESC";
				case SortOrder.Department_and_Employee_Number:
				case SortOrder.Department_Descending_and_Employee_Number_Descending:
					return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeeBanks.BankNo DESC";
				case SortOrder.Department_and_Alpha:
				case SortOrder.Department_Decending_and_Alpha_Decending:
					return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, EmployeeBanks.BankNo DESC";
				default:
					return " Order By Employees.EmployeeCode, EmployeeBanks.BankNo DESC";
			}
		}

		public override void PopulateReportParameters(LocalReport report)
		{
			var bankDate = new ReportParameter("BankDate", Options.BankDate.ToString("dd/MM/yyyy"));

			report.SetParameters(new[] { bankDate });
		}
	}
}
