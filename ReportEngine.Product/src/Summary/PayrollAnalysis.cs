/*
 * Builds the Payroll Analysis report from six datasets read from the company database: a header,
 * one row per employee payment, and four adjustment totals. The four totals cover deductions and
 * additions, each by department and for the whole company. The four adjustment queries share the
 * same joins and the same WHERE clause, which comes from SqlWhere. They differ only in whether
 * department columns are grouped and in the adjustment Type they keep. SqlWhere assembles
 * access-level, period, selection and leaver conditions in order and wraps the result in brackets.
 * PopulateReportParameters sends the period numbers and detail level to the layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using static ReportEngine.Common.Utilities.Extensions;
using Microsoft.Reporting.WinForms;
using ReportEngine.Product.ReportClasses.Yearly;

namespace ReportEngine.Product.ReportClasses.Summary
{
    #region Payroll Analysis

    /// <summary>
    /// Summary Report for Payroll Analysis
    /// </summary>
    /// <remarks></remarks>
    public class PayrollAnalysis : AbstractSummary
    {
        #region Settings & Constructors & properties

        public PayrollAnalysis(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
		{
		}

        #region Report Description & ID

        /// <summary>
        /// Gets the Report Description.
        /// </summary>
        /// <value>The report description.</value>
        /// <remarks></remarks>
        public override string ReportDescription
        {
            get
            {
                return "Payroll Analysis";
            }
        }

        /// <summary>
        /// Gets the report id.
        /// </summary>
        /// <value>The report id.</value>
        /// <remarks></remarks>
        public override int ReportId
        {
            get
            {
                return 108;
            }
        }

        #endregion

        #endregion
        
        #region SqlStatements

        /// <summary>
        /// Gets the SQL statements.
        /// </summary>
        /// <value>The SQL statements.</value>
        /// <remarks></remarks>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Every statement here targets DBType.Company. The employee query carries the true
                // flag and has no WHERE clause of its own, while the four adjustment queries embed
                // SqlWhere directly. The dataset names must match those the report layout expects.
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.Company, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Company, "PayrollAnalysisDataSet", PayrollAnalysisByEmployeeSQL, true),
                    new SQLStatement(DBType.Company, "DeptPayrollAnalysisDeductionsDataSet", DeptPayrollAnalysisDeductionsSQL),
                    new SQLStatement(DBType.Company, "DeptPayrollAnalysisAdditionsDataSet", DeptPayrollAnalysisAdditionsSQL),
                    new SQLStatement(DBType.Company, "CompanyPayrollAnalysisDeductionsDataSet", CompanyPayrollAnalysisDeductionsSQL),
                    new SQLStatement(DBType.Company, "CompanyPayrollAnalysisAdditionsDataSet", CompanyPayrollAnalysisAdditionsSQL)
                };
            }
        }
        #endregion

        #region SQL Strings

        /// <summary>
        /// Selects per-payment employee and payment columns with an inner join, so only employees
        /// with at least one EmployeePayments row appear. Department details come through a left
        /// join, so a payment whose DepartmentNo has no matching department still returns a row.
        /// </summary>
        public string PayrollAnalysisByEmployeeSQL
        {
            get
            {
                StringBuilder sqlString = new StringBuilder();

                sqlString.Append(" SELECT Employees.EmployeeCode ");
                sqlString.Append(",Employees.Surname ");
                sqlString.Append(",Employees.Forename1 ");
                sqlString.Append(",Employees.Forename2 ");
                sqlString.Append(",Employees.CurrentPayMethod ");
                sqlString.Append(",EmployeePayments.PayrollDate ");
                sqlString.Append(",EmployeePayments.EmployeeNo ");
                sqlString.Append(",EmployeePayments.NIAdjEmployer ");
                sqlString.Append(",EmployeePayments.NIAdjEmployee ");
                sqlString.Append(",EmployeePayments.SalaryPaidTP ");
                sqlString.Append(",EmployeePayments.TaxPaidTP ");
                sqlString.Append(",EmployeePayments.EmployeeNITP ");
                sqlString.Append(",EmployeePayments.EmployerNITP ");
                sqlString.Append(",EmployeePayments.SMPPaidTP ");
                sqlString.Append(",EmployeePayments.SSPPaidTP ");
                sqlString.Append(",EmployeePayments.ActualPayTP ");
                sqlString.Append(",EmployeePayments.BeforeTaxAdditionsTP ");
                sqlString.Append(",EmployeePayments.AfterTaxAdditionsTP ");
                sqlString.Append(",EmployeePayments.BeforeTaxDeductionsTP ");
                sqlString.Append(",EmployeePayments.AfterTaxDeductionsTP ");
                sqlString.Append(",EmployeePayments.TotalHoursPayTP ");
                sqlString.Append(",EmployeePayments.HolidayTakenTP ");
                sqlString.Append(",EmployeePayments.HolidayValueTP ");
                sqlString.Append(",EmployeePayments.HolidayPeriod ");
                sqlString.Append(",EmployeePayments.NIRebateEETP ");
                sqlString.Append(",EmployeePayments.StudentLoanTP ");
                sqlString.Append(",EmployeePayments.TaxCreditTP ");
                sqlString.Append(",EmployeePayments.SAPPaidTP ");
                sqlString.Append(",EmployeePayments.SPPPaidTP ");
                sqlString.Append(",EmployeePayments.ASPPPaidTP ");
                sqlString.Append(",EmployeePayments.SPBPPaidTP ");
                sqlString.Append(",EmployeePayments.SNCPPaidTP ");
                // A department name that is empty or null becomes the literal 'BLANK'. Unmatched
                // and unnamed departments therefore share a single label instead of showing null.
                sqlString.Append(",iif(CompanyDepartments.DepartmentName = '' ");
                sqlString.Append(" OR CompanyDepartments.DepartmentName IS NULL, 'BLANK', CompanyDepartments.DepartmentName) AS DepartmentName ");
                sqlString.Append(",EmployeePayments.PayMethod ");
                sqlString.Append(",EmployeePayments.NetPayTP ");
                sqlString.Append(",EmployeePayments.DepartmentNo ");
                sqlString.Append(",EmployeePayments.PayrunPeriodNo ");
                sqlString.Append(",EmployeePayments.NIRebateTP ");
                sqlString.Append(",EmployeePayments.Class1ATP ");
                // CompanyID is concatenated into the SQL as a constant column. Every row gets the
                // same CoNo, for example "5 AS CoNo" when CompanyID is 5.
                sqlString.Append("," + Options.CompanyID + " AS CoNo ");
                sqlString.Append("FROM (Employees INNER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) ");
                sqlString.Append("LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID ");

                return sqlString.ToString();
            }
        }

        /// <summary>
        /// Totals the calculated value of each adjustment per department, keeping only adjustments
        /// whose CompanyAdjustments.Type is 1 or more. The additions query below is identical apart
        /// from its Type test.
        /// </summary>
        public string DeptPayrollAnalysisDeductionsSQL
        {
            get
            {
                StringBuilder sqlString = new StringBuilder();

                sqlString.Append(" SELECT ");

                sqlString.Append(" EmployeeAdjustments.AdjustmentNo ");
                sqlString.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] ");
                sqlString.Append(" ,CompanyAdjustments.Description ");
                sqlString.Append(" ,CompanyAdjustments.Type ");
                sqlString.Append(" ,CompanyDepartments.DepartmentName ");
                sqlString.Append(" ,EmployeePayments.DepartmentNo ");
                sqlString.Append(" ," + Options.CompanyID + " AS CoNo ");

                // Adjustments are matched to payments on both period number and employee number,
                // so only an employee's adjustments for that pay run are summed. Because the joins
                // are left joins, payments with no adjustments still produce rows, with null
                // adjustment columns.
                sqlString.Append(" FROM ((EmployeePayments LEFT JOIN ( ");
                sqlString.Append(" EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo ");
                sqlString.Append(" ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) ");
                sqlString.Append(" AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) ");
                sqlString.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ");
                sqlString.Append(" LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ");

                // SqlWhere is inserted as is after WHERE. Any columns it names must come from the
                // tables joined above.
                sqlString.Append(" WHERE " + SqlWhere);

                sqlString.Append(" GROUP BY ");
                sqlString.Append(" EmployeeAdjustments.AdjustmentNo ");
                sqlString.Append(" ,CompanyAdjustments.Description ");
                sqlString.Append(" ,CompanyAdjustments.Type ");
                sqlString.Append(" ,CompanyDepartments.DepartmentName ");
                sqlString.Append(" ,EmployeePayments.DepartmentNo ");
                // The same CompanyID constant that is selected as CoNo is repeated in GROUP BY,
                // matching the non-aggregated select list.
                sqlString.Append("," + Options.CompanyID);

                // A null sum or a null Type makes the condition unknown, so rows from payments
                // without adjustments are dropped here along with zero totals. For example,
                // amounts of 10 and -10 sum to 0 and that adjustment is omitted.
                sqlString.Append(" HAVING (((Sum(EmployeeAdjustments.CalculatedValue))<>0) AND ((CompanyAdjustments.Type)>=1)) ");
                sqlString.Append(" ORDER BY CompanyAdjustments.Description ");

                return sqlString.ToString();
            }
        }

        /// <summary>
        /// Department-level additions: the same as the deductions query except that only
        /// adjustments with Type exactly 0 are kept.
        /// </summary>
        public string DeptPayrollAnalysisAdditionsSQL
        {
            get
            {
                StringBuilder sqlString = new StringBuilder();

                sqlString.Append(" SELECT ");

                sqlString.Append(" EmployeeAdjustments.AdjustmentNo ");
                sqlString.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] ");
                sqlString.Append(" ,CompanyAdjustments.Description ");
                sqlString.Append(" ,CompanyAdjustments.Type ");
                sqlString.Append(" ,CompanyDepartments.DepartmentName ");
                sqlString.Append(" ,EmployeePayments.DepartmentNo ");
                sqlString.Append(" ," + Options.CompanyID + " AS CoNo ");

                sqlString.Append(" FROM ((EmployeePayments LEFT JOIN ( ");
                sqlString.Append(" EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo ");
                sqlString.Append(" ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) ");
                sqlString.Append(" AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) ");
                sqlString.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ");
                sqlString.Append(" LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ");

                sqlString.Append(" WHERE " + SqlWhere);

                sqlString.Append(" GROUP BY ");
                sqlString.Append(" EmployeeAdjustments.AdjustmentNo ");
                sqlString.Append(" ,CompanyAdjustments.Description ");
                sqlString.Append(" ,CompanyAdjustments.Type ");
                sqlString.Append(" ,CompanyDepartments.DepartmentName ");
                sqlString.Append(" ,EmployeePayments.DepartmentNo ");
                sqlString.Append("," + Options.CompanyID);

                // Type = 0 and Type >= 1 do not overlap, so an adjustment with a non-zero total
                // appears in at most one of the two department datasets. Negative Type values
                // appear in neither.
                sqlString.Append(" HAVING (((Sum(EmployeeAdjustments.CalculatedValue))<>0) AND ((CompanyAdjustments.Type)=0)) ");
                sqlString.Append(" ORDER BY CompanyAdjustments.Description ");

                return sqlString.ToString();
            }
        }

        /// <summary>
        /// Company-wide deductions. The FROM and WHERE parts match the department version, so the
        /// totals come from the same filtered rows. Department columns are left out of the select
        /// and group lists, so each adjustment is summed across all departments.
        /// </summary>
        public string CompanyPayrollAnalysisDeductionsSQL
        {
            get
            {
                StringBuilder sqlString = new StringBuilder();

                sqlString.Append(" SELECT ");

                sqlString.Append(" EmployeeAdjustments.AdjustmentNo ");
                sqlString.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] ");
                sqlString.Append(" ,CompanyAdjustments.Description ");
                sqlString.Append(" ,CompanyAdjustments.Type ");
                sqlString.Append(" ," + Options.CompanyID + " AS CoNo ");

                sqlString.Append(" FROM ((EmployeePayments LEFT JOIN ( ");
                sqlString.Append(" EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo ");
                sqlString.Append(" ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) ");
                sqlString.Append(" AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) ");
                sqlString.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ");
                sqlString.Append(" LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ");

                sqlString.Append(" WHERE " + SqlWhere);

                sqlString.Append(" GROUP BY ");
                sqlString.Append(" EmployeeAdjustments.AdjustmentNo ");
                sqlString.Append(" ,CompanyAdjustments.Description ");
                sqlString.Append(" ,CompanyAdjustments.Type ");
                // Unlike the department queries, grouping here is by adjustment number,
                // description, type and the company constant only.
                sqlString.Append("," + Options.CompanyID);

                sqlString.Append(" HAVING (((Sum(EmployeeAdjustments.CalculatedValue))<>0) AND ((CompanyAdjustments.Type)>=1)) ");
                sqlString.Append(" ORDER BY CompanyAdjustments.Description ");

                return sqlString.ToString();
            }
        }

        /// <summary>
        /// Company-wide additions: the same as the company deductions query, with the Type test
        /// changed to exactly 0.
        /// </summary>
        public string CompanyPayrollAnalysisAdditionsSQL
        {
            get
            {
                StringBuilder sqlString = new StringBuilder();

                sqlString.Append(" SELECT ");

                sqlString.Append(" EmployeeAdjustments.AdjustmentNo ");
                sqlString.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] ");
                sqlString.Append(" ,CompanyAdjustments.Description ");
                sqlString.Append(" ,CompanyAdjustments.Type ");
                sqlString.Append(" ," + Options.CompanyID + " AS CoNo ");

                sqlString.Append(" FROM ((EmployeePayments LEFT JOIN ( ");
                sqlString.Append(" EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo ");
                sqlString.Append(" ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) ");
                sqlString.Append(" AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) ");
                sqlString.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ");
                sqlString.Append(" LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ");

                sqlString.Append(" WHERE " + SqlWhere);

                sqlString.Append(" GROUP BY ");
                sqlString.Append(" EmployeeAdjustments.AdjustmentNo ");
                sqlString.Append(" ,CompanyAdjustments.Description ");
                sqlString.Append(" ,CompanyAdjustments.Type ");
                sqlString.Append("," + Options.CompanyID);

                // Keeps non-zero totals of Type 0 adjustments only, matching
                // DeptPayrollAnalysisAdditionsSQL at company level.
                sqlString.Append(" HAVING (((Sum(EmployeeAdjustments.CalculatedValue))<>0) AND ((CompanyAdjustments.Type)=0)) ");
                sqlString.Append(" ORDER BY CompanyAdjustments.Description ");

                return sqlString.ToString();
            }
        }

        /// <summary>
        /// Gets the where clause.
        /// </summary>
        /// <remarks></remarks>
        public override string SqlWhere
        {
            // Each helper is passed the builder as built so far, and its returned text is appended
            // to it. The order is access level, then period, then employee selection, then the
            // optional additional selection.
            get
            {
                StringBuilder sqlStringWhere = new StringBuilder();

                //Check Database Security Access Level
                sqlStringWhere.Append(GetAccessLevelSQL(sqlStringWhere));

                //Select Period
                sqlStringWhere.Append(GetPeriodSQL(sqlStringWhere));

                //use constant only if the selection criteria is : all employees.
                sqlStringWhere.Append(GetEmployeeSelectionSQL(sqlStringWhere));

                // Additional selection criteria are added only for the Payroll and Pensions
                // products. Every other product skips them.
                if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.Payroll || Options.PayrollProduct == ReportEngine.Common.Enums.Product.Pensions)
                {
                    //Check Additional Selection SQL
                    sqlStringWhere.Append(GetAdditionalSelectionSQL(sqlStringWhere));
                }

                // When LeaversOnSummary is None, only ActiveStatus values 1, 2 and 3 pass. Any
                // other setting adds no status filter. " AND " is added only if earlier conditions
                // produced non-blank text.
                if (PreRequisites.LeaversOnSummary == LeaversOnSummaryPrereq.None)
                {
                    if (!string.IsNullOrWhiteSpace(sqlStringWhere.ToString()))
                    {
                        sqlStringWhere.Append(" AND ");
                    }
                    sqlStringWhere.Append(" (ActiveStatus = 1 or ActiveStatus = 2 or ActiveStatus = 3) ");
                }

                //Place Brackets arround the WHERE clause if required.
                if (!string.IsNullOrEmpty(sqlStringWhere.ToString()))
                {
                    // The whole filter is wrapped in brackets so it stays one unit inside the
                    // queries. For example, if no helper adds text and LeaversOnSummary is None,
                    // the result is "( (ActiveStatus = 1 or ActiveStatus = 2 or ActiveStatus = 3)
                    // )". An empty filter returns an empty string.
                    return "(" + sqlStringWhere.ToString() + ")";
                }
                else
                {
                    return "";
                }
            }
        }

        #endregion

        #region Sort Orders

        /// <summary>
        /// Gets the sort order.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override string GetSortOrder()
        {
            // Returns a single space and no ORDER BY clause. The adjustment queries order
            // themselves by description.
            return " ";
        }

        #endregion

        #region Set Report Parameters

        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <remarks></remarks>
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                ReportParameter orderParam = new ReportParameter("Order", Options.Order.ToString());
                // Week and month numbers come from the inherited WeekPeriodNo and MonthPeriodNo
                // values rather than from Options.WeekNo and Options.MonthNo. No IncludeLeavers
                // parameter is sent.
                ReportParameter weekNoParam = new ReportParameter("WeekNo", WeekPeriodNo);
                ReportParameter monthNoParam = new ReportParameter("MonthNo", MonthPeriodNo);
                ReportParameter deptCoParam = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());

                report.SetParameters(new[] { orderParam, weekNoParam, monthNoParam, deptCoParam });
            }
            catch (Exception)
            {
                // The bare throw passes any parameter error to the caller with its original stack
                // trace.
                throw;
            }
        }

        #endregion
    }
    #endregion

}
