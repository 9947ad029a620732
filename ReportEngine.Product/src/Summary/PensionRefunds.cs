/*
 * Builds the Pension Refunds report, which lists employer and employee refund amounts for
 * employees who opted out of a pension. The refund query joins payments to employees, and a
 * separate query lists the pension funds. SqlWhere keeps only rows with a real opt-out date and,
 * when a fund is chosen, only that fund. The report receives detail level, period and tax year
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PensionRefunds : AbstractSummary
    {
        public PensionRefunds(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // do nothing
        }

        public override string ReportDescription => "Pension Refunds";

        public override int ReportId => 785;

        public override void PopulateReportParameters(LocalReport report)
        {
            var detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            // WeekPeriodNo and MonthPeriodNo are passed as they are, while TaxYear is turned into
            // text here.
            var weekno = new ReportParameter("WeekNo", WeekPeriodNo);
            var monthno = new ReportParameter("MonthNo", MonthPeriodNo);
            var taxyear = new ReportParameter("TaxYear", Options.TaxYear.ToString());

            report.SetParameters(new ReportParameter[] { detailLevel, weekno, monthno, taxyear });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.Access, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.Sql, "PensionRefundsDataSet", PensionRefundsSQL, overrideSelectFields: true),
                    new SQLStatement(DBType.Access, "FundDataSet", FundSQL),
                };
            }
        }

        /// <summary>
        /// Overrides the company query to return only the company name for the header dataset.
        /// </summary>
        public override string CompanySQL
        {
            get
            {
                return "SELECT Name FROM Company ";
            }
        }

        private string PensionRefundsSQL
        {
            get
            {
                // The INNER JOIN keeps only payment rows whose EmployeeNo matches an employee.
                // OptOutPensionFundNo is selected so each refund can be tied to its fund.
                return " SELECT EmployeePayments.OptOutDate, EmployeePayments.ERRefundAmount, EmployeePayments.EERefundAmount, Employees.EmployeeCode, Employees.Surname, " +
                       " Employees.Forename1, Employees.Forename2, EmployeePayments.OptOutPensionFundNo " +
                       " FROM (EmployeePayments INNER JOIN " +
                       " Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) ";
            }
        }

        private string FundSQL
        {
            get
            {
                // Lists every pension fund with its number and scheme reference. The fund filter
                // below applies only to the refunds query.
                return " SELECT Name, FundNo, SchemeRef " +
                       " FROM PensionFunds ";
            }
        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(base.SqlWhere);

                // " AND " is added only when the base filter returned something, so an empty base
                // leaves the date test first.
                if (!string.IsNullOrWhiteSpace(sb.ToString()))
                    sb.Append(" AND ");
                
                // The DateTime is written in the US order Access reads between # signs, whatever
                // the culture. Only opt-outs after the 1899-12-30 empty date are included.
                sb.Append($"(EmployeePayments.OptOutDate > #{new DateTime(1899, 12, 30).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture)}#)");

                // A FundNo of 0 or less means all funds. With FundNo 3 this appends " AND
                // EmployeePayments.OptOutPensionFundNo = 3".
                if (Options.FundNo > 0)
                    sb.Append($" AND EmployeePayments.OptOutPensionFundNo = {Options.FundNo}");
                
                return sb.ToString();
            }
        }

        public override string GetSortOrder()
        {
            // The bank, department, cost-centre and salary orders all fall back to EmployeeCode,
            // because the refund query selects none of those columns. The surname orders add
            // EmployeeCode as a final tie-breaker.
            switch ((SortOrder)Options.Order)
            {
                case SortOrder.BY_EMPLOYEE_NAME:                
                case SortOrder.BY_EMPLOYEE_BANK:                
                case SortOrder.BY_DEPT:                
                case SortOrder.BY_COSTCENTRE:           
                case SortOrder.BY_CURRENTSALARY:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.BY_EMPLOYEE_SURNAME:                
                case SortOrder.BY_DEPT_AND_EMPLOYEE_SURNAME:
                case SortOrder.BY_COSTCENTRE_AND_EMPLOYEE_SURNAME:
                case SortOrder.EMPLOYEE_SALARY_NAME:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                default:
                    return " Order By Employees.EmployeeCode";
            }
        }
    }
}
