/*
 * Produces the car benefit summary from a company query and a car benefit query, both on
 * SqlServer. It passes the week, month, sort order and the department/company totals setting to
 * the report as string parameters. The car benefit query links employees through car allocations
 * to cars and allocation history, then to payment rows whose payrun period matches the history
 * period. SqlWhere narrows the rows to the chosen week or month period together with any extra
 * selection from the base class. GetSortOrder returns an empty string, so this class adds no ORDER
 * BY.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using System.Text;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class CarBenefitSummary : AbstractSummary
    {
        public CarBenefitSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override int ReportId
        {
            get
            {
                return 146;
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter week = new ReportParameter("WeekNo", Options.WeekNo.ToString());
            ReportParameter month = new ReportParameter("MonthNo", Options.MonthNo.ToString());
            // DetailLevel comes from the prerequisites rather than the options, converted with
            // ToString like the other three values.
            ReportParameter detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());

            report.SetParameters(new[] { week, month ,order,detailLevel });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
			    {
                    new SQLStatement(DBType.SqlServer, "CompanyDataSet", CompanySQL), 
				    new SQLStatement(DBType.SqlServer, "CarBenefitDataSet", CarBenefitSQL, true),
			    };
            }
        }

        public override string ReportDescription
        {
            get
            {
                return "Car Benefit Summary";
            }
        }

        public override string GetSortOrder()
        {
            return "";
        }

        /// <summary>
        /// A week or month number of zero or less means not selected. Example: WeekNo 3 and MonthNo
        /// 0 gives "( CarAllocationHistory.PeriodNo = 3 )"; WeekNo 3 and MonthNo 1 gives both tests
        /// joined by OR inside one pair of parentheses; both zero leaves only the additional
        /// selection.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                string periodSelection = "";

                if (Options.WeekNo > 0)
                {
                    periodSelection += " CarAllocationHistory.PeriodNo = " + Options.WeekNo.ToString();
                }

                if (Options.MonthNo > 0)
                {
                    if (periodSelection.Length > 0)
                    {
                        periodSelection += " OR ";
                    }

                    periodSelection += " CarAllocationHistory.PeriodNo = " + Options.MonthNo.ToString();
                }

                // The parentheses keep the OR grouped when it is later joined to the additional
                // selection with AND.
                if (periodSelection.Length > 0)
                {
                    periodSelection = "( " + periodSelection + " )";
                }

                StringBuilder sbSQLWhere = new StringBuilder();

                // The builder is still empty at this call, so the text comes wholly from what
                // GetAdditionalSelectionSQL returns for an empty builder.
                sbSQLWhere.Append(GetAdditionalSelectionSQL(sbSQLWhere));

                // AND is added only when both parts have text, so neither part alone produces a
                // leading or trailing AND.
                if (!string.IsNullOrWhiteSpace(sbSQLWhere.ToString()) && periodSelection.Length > 0)
                {
                    sbSQLWhere.Append(" AND ");
                }

                sbSQLWhere.Append(periodSelection);

                return sbSQLWhere.ToString();
            }
        }

        /// <summary>
        /// The payment join matches on period number alone, not on employee, so each history row
        /// can pair with every payment row of that period; DISTINCT collapses rows that are
        /// identical across the selected columns.
        /// </summary>
        public virtual string CarBenefitSQL
        {
            get
            {
                string sCarBenefitSQL =
                        "SELECT DISTINCT Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, Cars.Registration, Cars.Make, Cars.Model, CarAllocationHistory.AmountTP AS Payment, CarAllocationHistory.PeriodNo, EmployeePayments.PayrollDate, Employees.DepartmentNo AS DepartmentID, CompanyDepartments.DepartmentName FROM ((((Employees INNER JOIN CarAllocations ON Employees.EmployeeNo = CarAllocations.EmployeeID) INNER JOIN Cars ON CarAllocations.CarID = Cars.CarID) INNER JOIN CarAllocationHistory ON CarAllocations.AllocationID = CarAllocationHistory.AllocationID) INNER JOIN EmployeePayments ON EmployeePayments.PayrunPeriodNo = CarAllocationHistory.PeriodNo) LEFT JOIN CompanyDepartments ON CompanyDepartments.DepartmentID = Employees.DepartmentNo ";

                return sCarBenefitSQL;
            }
        }

    }
}
