/*
 * Produces company-wide payroll totals for the selected period as six OLE DB datasets. These are a
 * header, one summed row of payment totals, additions and deductions grouped per adjustment,
 * summed values per report group, and the employment allowance for the chosen month. One filter
 * built by CompanyTotalsWhere covers access level, period, employee selection and, for some
 * products, additional selection. It is shared by the totals, additions, deductions and
 * report-group queries; the header and allowance queries do not use it. Additions and deductions
 * share one grouping and differ only in their HAVING test on the adjustment type.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;
using SQLStatement = ReportEngine.Common.Utilities.SQLStatement;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class CompanyTotals : AbstractSummary
    {
        #region Constructors
        public CompanyTotals(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion

        #region AbstractReportOverrides

        public override string ReportDescription
        {
            get
            {
                return "Company Totals";
            }
        }
        public override int ReportId
        {
            get
            {
                return 117;
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                // Week and month numbers are passed as the raw option values.
                var weekParameter = new ReportParameter("WeekNo", Options.WeekNo.ToString());
                var monthParameter = new ReportParameter("MonthNo", Options.MonthNo.ToString());

                report.SetParameters(new[] { weekParameter, monthParameter });
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Each query string is assembled in the order SQL requires: select and joins, then
                // the shared WHERE, then GROUP BY, then HAVING.
                return new List<SQLStatement>{new SQLStatement(DBType.Oledb,"HeaderDataSet", CompanySQL),
                                              new SQLStatement(DBType.Oledb,"CompanyTotalsDataSet", CompanyTotalsSQL + CompanyTotalsWhere),
                                              new SQLStatement(DBType.Oledb,"AdditionsDataSet", CompanyTotalsAdditionsSQL + CompanyTotalsWhere + GroupBy + HavingAddition),
                                              new SQLStatement(DBType.Oledb,"DeductionsDataSet", CompanyTotalsDeductionsSQL + CompanyTotalsWhere + GroupBy + HavingDeduction),
                                              new SQLStatement(DBType.Oledb,"ErsPensionDataSet", ErsPensionSQL),
                                              new SQLStatement(DBType.Oledb,"EmpAllowDataSet", EmpAllowSQL)

                };
            }
        }

        public virtual string EmpAllowSQL
        {
            get
            {
                // The period number is built as TaxYear * 1000 + 100 + MonthNo, so tax year 5 and
                // month 3 give 5103. Options.MonthNo is compared with that encoded value, not with
                // a plain month, and the tax year is checked separately.
                return " SELECT TaxYear * 1000 + 100 + MonthNo AS PeriodNo, EmploymentAllowance " +
                       " FROM CompanyReturns " +
                       " WHERE (TaxYear * 1000 + 100 + MonthNo = " + Options.MonthNo.ToString() + ") AND (TaxYear = " + Options.TaxYear.ToString() + ") ";
            }
        }

        public override String GetSortOrder()
        {
            // Returns an empty string, so no ordering is applied to these totals.
            return "";
        }

        public virtual string CompanyTotalsSQL
        {
            get
            {
                // With no GROUP BY, every column is a Sum, so the query returns one row totalling
                // every payment row that passes the WHERE appended in SqlStatements.
                return  " SELECT Sum(EmployeePayments.TotalHoursPayTP) AS TotalHoursPayTP" +
                        "\t,Sum(EmployeePayments.SalaryPaidTP) AS SalaryPaidTP  " +
                        ",Sum(EmployeePayments.SMPPaidTP) AS SMPPaidTP" +
                        "\t,Sum(EmployeePayments.SSPPaidTP) AS SSPPaidTP" +
                        "\t,Sum(EmployeePayments.TaxPaidTP) AS TaxPaidTP  " +
                        ",Sum(EmployeePayments.EmployeeNITP) AS EmployeeNITP" +
                        "\t,Sum(EmployeePayments.EmployerNITP) AS EmployerNITP" +
                        "\t,Sum(EmployeePayments.ActualPayTP) AS ActualPayTP  " +
                        ",Sum(EmployeePayments.StudentLoanTP) AS StudentLoanTP" +
                        "\t,Sum(EmployeePayments.NIAdjEmployee) AS NIAdjEmployee" +
                        "\t,Sum(EmployeePayments.NIAdjEmployer) AS NIAdjEmployer  " +
                        ",Sum(EmployeePayments.SAPPaidTP) AS SAPPaidTP" +
                        "\t,Sum(EmployeePayments.SPPPaidTP) AS SPPPaidTP" +
                        "\t,Sum(EmployeePayments.ASPPPaidTP) AS ASPPPaidTP  " +
                        ",Sum(EmployeePayments.SPBPPaidTP) AS SPBPPaidTP " +
                        ",Sum(EmployeePayments.SNCPPaidTP) AS SNCPPaidTP  " +
                        ",Sum(EmployeePayments.NIRebateEETP) AS NIRebateEETP" +
                        "\t,Sum(EmployeePayments.HolidayValueTP) AS HolidayValueTP," +
                        " Sum(EmployeePayments.Class1ATP) As Class1ATP  FROM (EmployeePayments LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) " +
                        " LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ";
            }
        }
        public virtual string CompanyTotalsAdditionsSQL
        {
            get
            {

                var strSql = new StringBuilder();
                // First() takes one value from each group. Description, Type and AdjustmentNo are
                // all grouping columns, so that value is the same across the group.
                strSql.Append(" SELECT First(CompanyAdjustments.Description) As Description ");
                strSql.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS CalculatedValue ");
                strSql.Append(" ,First(CompanyAdjustments.Type) As Type ");
                strSql.Append(" ,First(CompanyAdjustments.AdjustmentNo) As AdjustmentNo ");
                // The inner join drops company adjustments that have no employee adjustment rows.
                // The left joins keep employee adjustments with no matching employee, department
                // or payment, and the payment join needs both period and employee to match.
                strSql.Append(" FROM (((CompanyAdjustments INNER JOIN EmployeeAdjustments ON CompanyAdjustments.AdjustmentNo = EmployeeAdjustments.AdjustmentNo ");
                strSql.Append(" ) LEFT JOIN Employees ON EmployeeAdjustments.EmployeeNo = Employees.EmployeeNo) ");
                strSql.Append(" LEFT JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) ");
                strSql.Append(" LEFT JOIN EmployeePayments ON EmployeeAdjustments.PeriodNo = EmployeePayments.PayrunPeriodNo ");
                strSql.Append(" AND EmployeeAdjustments.EmployeeNo = EmployeePayments.EmployeeNo ");
                return strSql.ToString();
            }
        }
        public string CompanyTotalsWhere
        {
            get
            {
                // Each helper receives the builder as built so far, and the results are appended
                // in the order access level, period, employee selection.
                var strSql = new StringBuilder();
                strSql.Append(GetAccessLevelSQL(strSql));
                strSql.Append(GetPeriodSQL(strSql));
                strSql.Append(GetEmployeeSelectionSQL(strSql));

                // Additional selection applies only for the Payroll and Professional products.
                if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.Payroll || Options.PayrollProduct == ReportEngine.Common.Enums.Product.Professional)
                {
                    strSql.Append(GetAdditionalSelectionSQL(strSql));
                }
                // The result includes the WHERE keyword, so callers append it directly after the
                // joins; when every helper returns nothing, it is an empty string.
                if (!String.IsNullOrEmpty(strSql.ToString()))
                    return " WHERE (" + strSql.ToString() + ")";
                return "";
            }
        }
        private string GroupBy
        {
            get
            {
                // Category is a grouping column even though only the deductions query selects it.
                return " GROUP BY CompanyAdjustments.Description, CompanyAdjustments.Type, CompanyAdjustments.AdjustmentNo, CompanyAdjustments.Category ";
            }
        }
        private string HavingAddition
        {
            get
            {
                // Type 0 marks an addition, and adjustments whose total is zero are left out.
                return " HAVING (SUM(EmployeeAdjustments.CalculatedValue) <> 0 AND CompanyAdjustments.Type = 0) ";
            }
        }
        private string HavingDeduction
        {
            get
            {
                // Any non-zero Type counts as a deduction, so each adjustment with a non-zero
                // total falls into exactly one of the two datasets.
                return " HAVING (Sum(EmployeeAdjustments.CalculatedValue)<>0 AND CompanyAdjustments.Type<>0) ";
            }
        }
        public virtual string CompanyTotalsDeductionsSQL
        {
            get
            {
                var strSql = new StringBuilder();
                strSql.Append(" SELECT First(CompanyAdjustments.Description) As Description");
                strSql.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS CalculatedValue ");
                strSql.Append(" ,First(CompanyAdjustments.Type) As Type ");
                strSql.Append(" ,First(CompanyAdjustments.AdjustmentNo) As AdjustmentNo ");
                // Pension is not a grouping column, so First returns the value from one row of
                // each group.
                strSql.Append(" ,First(CompanyAdjustments.Category) As Category ");
                strSql.Append(" ,First(CompanyAdjustments.Pension) As Pension ");
                strSql.Append(" FROM (((CompanyAdjustments INNER JOIN EmployeeAdjustments ON CompanyAdjustments.AdjustmentNo = EmployeeAdjustments.AdjustmentNo ");
                strSql.Append(" ) LEFT JOIN Employees ON EmployeeAdjustments.EmployeeNo = Employees.EmployeeNo) ");
                strSql.Append(" LEFT JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) ");
                strSql.Append(" LEFT JOIN EmployeePayments ON EmployeeAdjustments.PeriodNo = EmployeePayments.PayrunPeriodNo ");
                strSql.Append(" AND EmployeeAdjustments.EmployeeNo = EmployeePayments.EmployeeNo ");
                return strSql.ToString();
            }
        }
        public virtual string ErsPensionSQL
        {
            get
            {
                var strSql = new StringBuilder();
                // Sums the calculated values per report group over the same joins and filter as
                // the additions and deductions queries.
                strSql.Append(" SELECT Sum(EmployeeAdjustments.CalculatedValue) AS SumofValue ");
                strSql.Append(" FROM (((EmployeeAdjustments INNER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo ");
                strSql.Append(" ) LEFT JOIN Employees ON EmployeeAdjustments.EmployeeNo = Employees.EmployeeNo) ");
                strSql.Append(" LEFT JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) ");
                strSql.Append(" LEFT JOIN EmployeePayments ON EmployeeAdjustments.PeriodNo = EmployeePayments.PayrunPeriodNo ");
                strSql.Append(" AND EmployeeAdjustments.EmployeeNo = EmployeePayments.EmployeeNo ");
                // CompanyTotalsWhere is rebuilt on each read. When it is blank, a bare WHERE is
                // started; otherwise the report-group test is joined on with AND.
                if (String.IsNullOrWhiteSpace(CompanyTotalsWhere))
                    strSql.Append(" WHERE ");
                else
                    strSql.Append(CompanyTotalsWhere + " AND ");
                // Grouping by ReportGroup gives at most two rows, one each for groups 2 and 13,
                // each holding that group's summed value.
                strSql.Append(" (CompanyAdjustments.ReportGroup = 2 ");
                strSql.Append(" OR CompanyAdjustments.ReportGroup = 13)");
                strSql.Append(" GROUP BY CompanyAdjustments.ReportGroup ");
                return strSql.ToString();
            }
        }
        #endregion
    }
}
