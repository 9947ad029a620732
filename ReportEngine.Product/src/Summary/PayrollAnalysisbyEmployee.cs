/*
 * Builds the SQL and report parameters for a payroll analysis listed by employee. SqlStatements
 * gives the header query, the main payments query and six adjustment queries. The adjustment
 * queries sum EmployeeAdjustments.CalculatedValue per employee, per department and per company,
 * split by CompanyAdjustments.Type into additions (0) and deductions (1 or more). All six embed
 * the filter built by SqlWhere, which joins access-level, period, employee-selection and optional
 * product or leaver clauses. The main query has no WHERE, GROUP BY or ORDER BY of its own, and
 * GetSortOrder adds no ordering.
 */
using System.Collections.Generic;

namespace ReportEngine.Product.ReportClasses.Summary
{
    using System.Text;

    using Microsoft.Reporting.WinForms;

    using ReportEngine.Common.Database;
    using ReportEngine.Common.Enums;
    using ReportEngine.Common.Utilities;

    /// <summary>
    /// Class for the Payroll Analysis by Employee
    /// </summary>
    public class PayrollAnalysisbyEmployee : AbstractSummary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollAnalysisbyEmployee"/> class.
        /// </summary>
        /// <param name="preRequisites">
        /// The prerequisites.
        /// </param>
        /// <param name="options">
        /// The options.
        /// </param>
        /// <param name="operatorId">
        /// The operatorId id.
        /// </param>
        public PayrollAnalysisbyEmployee(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Gets ReportDescription.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                // Fixed display title; it does not change with options or prerequisites.
                return "Payroll Analysis by Employee";
            }
        }

        /// <summary>
        /// Gets ReportId.
        /// </summary>
        public override int ReportId
        {
            get
            {
                // Fixed identifier for this report, separate from other summaries such as 112 for
                // the year-to-date payment summary.
                return 109;
            }
        }

        /// <summary>
        /// Gets SqlStatements.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The header dataset comes first, then the main analysis dataset, the only one
                // built with the true flag, then the six adjustment datasets. Each name is the
                // dataset name the report binds the query to.
                return new List<SQLStatement>
                {
                    //// First is the Header Data Set.
                    new SQLStatement(DBType.SQLServer, "HeaderDataSet", this.CompanySQL), 
                    new SQLStatement(DBType.SQLServer, "PayrollAnalysisDataSet", this.PayrollAnalysisByEmployeeSQL, true),
                    new SQLStatement(DBType.SQLServer, "EmpAdditionsDataSet", this.EmpPayrollAnalysisAdditionsSQL),
                    new SQLStatement(DBType.SQLServer, "EmpDeductionsDataSet", this.EmpPayrollAnalysisDeductionsSQL), 
                    new SQLStatement(DBType.SQLServer, "DeptPayrollAnalysisDeductionsDataSet", this.DeptPayrollAnalysisDeductionsSQL),
                    new SQLStatement(DBType.SQLServer, "DeptPayrollAnalysisAdditionsDataSet", this.DeptPayrollAnalysisAdditionsSQL),
                    new SQLStatement(DBType.SQLServer, "CompanyPayrollAnalysisDeductionsDataSet", this.CompanyPayrollAnalysisDeductionsSQL),
                    new SQLStatement(DBType.SQLServer, "CompanyPayrollAnalysisAdditionsDataSet", this.CompanyPayrollAnalysisAdditionsSQL)
                };
            }
        }

        /// <summary>
        /// Gets PayrollAnalysisByEmployeeSQL.
        /// </summary>
        public string PayrollAnalysisByEmployeeSQL
        {
            get
            {
                // One row per payment, with its employee's name and pay method, the period
                // amounts, the department name and the company number. Filtering is not built into
                // this text.
                var builder = new StringBuilder();

                builder.Append(" SELECT Employees.EmployeeCode ");
                builder.Append(",Employees.Surname ");
                builder.Append(",Employees.Forename1 ");
                builder.Append(",Employees.Forename2 ");
                builder.Append(",Employees.CurrentPayMethod ");
                builder.Append(",EmployeePayments.PayrollDate ");
                builder.Append(",EmployeePayments.EmployeeNo ");
                builder.Append(",EmployeePayments.NIAdjEmployer ");
                builder.Append(",EmployeePayments.NIAdjEmployee ");
                builder.Append(",EmployeePayments.SalaryPaidTP ");
                builder.Append(",EmployeePayments.TaxPaidTP ");
                builder.Append(",EmployeePayments.EmployeeNITP ");
                builder.Append(",EmployeePayments.EmployerNITP ");
                builder.Append(",EmployeePayments.SMPPaidTP ");
                builder.Append(",EmployeePayments.SSPPaidTP ");
                builder.Append(",EmployeePayments.ActualPayTP ");
                builder.Append(",EmployeePayments.BeforeTaxAdditionsTP ");
                builder.Append(",EmployeePayments.AfterTaxAdditionsTP ");
                builder.Append(",EmployeePayments.BeforeTaxDeductionsTP ");
                builder.Append(",EmployeePayments.AfterTaxDeductionsTP ");
                builder.Append(",EmployeePayments.TotalHoursPayTP ");
                builder.Append(",EmployeePayments.HolidayTakenTP ");
                builder.Append(",EmployeePayments.HolidayValueTP ");
                builder.Append(",EmployeePayments.HolidayPeriod ");
                builder.Append(",EmployeePayments.NIRebateEETP ");
                builder.Append(",EmployeePayments.StudentLoanTP ");
                builder.Append(",EmployeePayments.TaxCreditTP ");
                builder.Append(",EmployeePayments.SAPPaidTP ");
                builder.Append(",EmployeePayments.SPPPaidTP ");
                builder.Append(",EmployeePayments.ASPPPaidTP ");
                builder.Append(",EmployeePayments.SPBPPaidTP ");
                builder.Append(",EmployeePayments.SNCPPaidTP ");
                builder.Append(",EmployeePayments.Class1ATP ");
                // A missing or empty department name becomes the literal 'BLANK'. For example, a
                // payment whose DepartmentNo has no CompanyDepartments row gets NULL from the left
                // join and so shows 'BLANK'. The adjustment queries do not do this, so they can
                // group on NULL or empty names.
                builder.Append(",iif(CompanyDepartments.DepartmentName = '' ");
                builder.Append(" OR CompanyDepartments.DepartmentName IS NULL, 'BLANK', CompanyDepartments.DepartmentName) AS DepartmentName ");
                builder.Append(",EmployeePayments.PayMethod ");
                builder.Append(",EmployeePayments.NetPayTP ");
                builder.Append(",EmployeePayments.DepartmentNo ");
                builder.Append(",EmployeePayments.PayrunPeriodNo ");
                builder.Append(",EmployeePayments.NIRebateTP ");
                // The company number is written into the SQL as a constant column. For example,
                // CompanyID 3 gives ",3 AS CoNo ", so every row carries the same CoNo.
                builder.Append(string.Concat(",", this.Options.CompanyID, " AS CoNo "));
                // The inner join drops payments with no matching employee row. The left join to
                // departments keeps payments whose department is missing.
                builder.Append("FROM (Employees INNER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) ");
                builder.Append("LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID ");

                return builder.ToString();
            }
        }

        /// <summary>
        /// Gets EmpPayrollAnalysisDeductionsSQL.
        /// </summary>
        public string EmpPayrollAnalysisDeductionsSQL
        {
            get
            {
                // Employee-level deductions: one row per employee, adjustment and department name.
                // It is the same as the additions query except for the Type test in HAVING.
                var builder = new StringBuilder();
                builder.Append(" SELECT EmployeeAdjustments.EmployeeNo ");
                builder.Append(" ,EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(" ,CompanyDepartments.DepartmentName ");
                builder.Append(string.Concat(" ,", this.Options.CompanyID, " AS CoNo "));
                // Adjustments join to the payment made in the same payrun period for the same
                // employee, so only adjustments from periods that have a payment row are counted.
                // A payment with no adjustments still gives one row, with NULL adjustment columns.
                builder.Append(" FROM ((EmployeePayments LEFT JOIN ( ");
                builder.Append(" EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo ");
                builder.Append(" ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) ");
                builder.Append(" AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) ");
                builder.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ");
                builder.Append(" LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ");
                // The same filter text is used by all six adjustment queries. Employees is joined
                // so that employee columns such as ActiveStatus can be used in it.
                builder.Append(" WHERE " + this.SqlWhere);
                // Grouping by employee and adjustment adds together several entries of the same
                // adjustment from different periods into one Value.
                builder.Append(" GROUP BY EmployeeAdjustments.EmployeeNo ");
                builder.Append(" ,EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(" ,CompanyDepartments.DepartmentName ");
                // The company-number constant is in the GROUP BY because it is a non-aggregated
                // column in the SELECT list.
                builder.Append(string.Concat(",", this.Options.CompanyID));
                // Only deductions are kept, meaning Type 1 or above, and only if their total is
                // not zero. For example, entries of +50 and -50 total 0 and are dropped. Rows from
                // payments with no adjustment have a NULL Type, which fails the test, so they drop
                // out too.
                builder.Append(" HAVING (((Sum(EmployeeAdjustments.CalculatedValue))<>0) AND ((CompanyAdjustments.Type)>=1)) ");
                // Rows are sorted by adjustment description, so items appear alphabetically within
                // the report.
                builder.Append(" ORDER BY CompanyAdjustments.Description ");
                return builder.ToString(); 
            }
        }

        /// <summary>
        /// Gets EmpPayrollAnalysisAdditionsSQL.
        /// </summary>
        public string EmpPayrollAnalysisAdditionsSQL
        {
            get
            {
                // Employee-level additions. It mirrors the deductions query but keeps only Type 0.
                var builder = new StringBuilder();
                builder.Append(" SELECT EmployeeAdjustments.EmployeeNo ");
                builder.Append(" ,EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(" ,CompanyDepartments.DepartmentName ");
                builder.Append(string.Concat(" ,", this.Options.CompanyID, " AS CoNo "));
                builder.Append(" FROM ((EmployeePayments LEFT JOIN ( ");
                builder.Append(" EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo ");
                builder.Append(" ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) ");
                builder.Append(" AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) ");
                builder.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ");
                builder.Append(" LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ");
                builder.Append(" WHERE " + this.SqlWhere);
                builder.Append(" GROUP BY EmployeeAdjustments.EmployeeNo ");
                builder.Append(" ,EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(" ,CompanyDepartments.DepartmentName ");
                builder.Append(string.Concat(",", this.Options.CompanyID));
                // The Type = 0 test makes additions and deductions separate sets, so no adjustment
                // is counted in both datasets.
                builder.Append(" HAVING (((Sum(EmployeeAdjustments.CalculatedValue))<>0) AND ((CompanyAdjustments.Type)=0)) ");
                builder.Append(" ORDER BY CompanyAdjustments.Description ");
                return builder.ToString();
            }
        }

        /// <summary>
        /// Gets DeptPayrollAnalysisDeductionsSQL.
        /// </summary>
        public string DeptPayrollAnalysisDeductionsSQL
        {
            get
            {
                // Department-level deductions. EmployeeNo is left out of the SELECT and GROUP BY,
                // so the amounts for all employees are summed per adjustment and department.
                var builder = new StringBuilder();
                builder.Append(" SELECT ");
                builder.Append(" EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(" ,CompanyDepartments.DepartmentName ");
                // DepartmentNo is grouped together with DepartmentName. Two departments with the
                // same name therefore stay as separate rows.
                builder.Append(" ,EmployeePayments.DepartmentNo ");
                builder.Append(string.Concat(" ,", this.Options.CompanyID, " AS CoNo "));
                builder.Append(" FROM ((EmployeePayments LEFT JOIN ( ");
                builder.Append(" EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo ");
                builder.Append(" ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) ");
                builder.Append(" AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) ");
                builder.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ");
                builder.Append(" LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ");
                builder.Append(" WHERE " + this.SqlWhere);
                builder.Append(" GROUP BY ");
                builder.Append(" EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(" ,CompanyDepartments.DepartmentName ");
                builder.Append(" ,EmployeePayments.DepartmentNo ");
                builder.Append(string.Concat(",", this.Options.CompanyID));
                builder.Append(" HAVING (((Sum(EmployeeAdjustments.CalculatedValue))<>0) AND ((CompanyAdjustments.Type)>=1)) ");
                builder.Append(" ORDER BY CompanyAdjustments.Description ");
                return builder.ToString();
            }
        }

        /// <summary>
        /// Gets DeptPayrollAnalysisAdditionsSQL.
        /// </summary>
        public string DeptPayrollAnalysisAdditionsSQL
        {
            get
            {
                // Department-level additions, grouped the same way as the department deductions
                // but keeping Type 0.
                var builder = new StringBuilder(); 
                builder.Append(" SELECT ");
                builder.Append(" EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(" ,CompanyDepartments.DepartmentName ");
                builder.Append(" ,EmployeePayments.DepartmentNo ");
                builder.Append(string.Concat(" ,", this.Options.CompanyID, " AS CoNo "));
                builder.Append(" FROM ((EmployeePayments LEFT JOIN ( ");
                builder.Append(" EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo ");
                builder.Append(" ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) ");
                builder.Append(" AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) ");
                builder.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ");
                builder.Append(" LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ");
                builder.Append(" WHERE " + this.SqlWhere);
                builder.Append(" GROUP BY ");
                builder.Append(" EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(" ,CompanyDepartments.DepartmentName ");
                builder.Append(" ,EmployeePayments.DepartmentNo ");
                builder.Append(string.Concat(",", this.Options.CompanyID));
                builder.Append(" HAVING (((Sum(EmployeeAdjustments.CalculatedValue))<>0) AND ((CompanyAdjustments.Type)=0)) ");
                builder.Append(" ORDER BY CompanyAdjustments.Description ");
                return builder.ToString();
            }
        }

        /// <summary>
        /// Gets CompanyPayrollAnalysisDeductionsSQL.
        /// </summary>
        public string CompanyPayrollAnalysisDeductionsSQL
        {
            get
            {
                // Company-level deductions. With neither employee nor department grouped, each
                // adjustment gives one total for the whole filtered selection.
                var builder = new StringBuilder();
                builder.Append(" SELECT ");
                builder.Append(" EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(string.Concat(" ,", this.Options.CompanyID, " AS CoNo "));
                builder.Append(" FROM ((EmployeePayments LEFT JOIN ( ");
                builder.Append(" EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo ");
                builder.Append(" ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) ");
                builder.Append(" AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) ");
                builder.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ");
                builder.Append(" LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ");
                builder.Append(" WHERE " + this.SqlWhere);
                builder.Append(" GROUP BY ");
                builder.Append(" EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(string.Concat(",", this.Options.CompanyID));
                builder.Append(" HAVING (((Sum(EmployeeAdjustments.CalculatedValue))<>0) AND ((CompanyAdjustments.Type)>=1)) ");
                builder.Append(" ORDER BY CompanyAdjustments.Description ");
                return builder.ToString();
            }
        }

        /// <summary>
        /// Gets CompanyPayrollAnalysisAdditionsSQL.
        /// </summary>
        public string CompanyPayrollAnalysisAdditionsSQL
        {
            get
            {
                // Company-level additions, the Type 0 counterpart of the company deductions query,
                // so the report can show both company totals side by side.
                var builder = new StringBuilder();
                builder.Append(" SELECT ");
                builder.Append(" EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(string.Concat(" ,", this.Options.CompanyID, " AS CoNo "));
                builder.Append(" FROM ((EmployeePayments LEFT JOIN ( ");
                builder.Append(" EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo ");
                builder.Append(" ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) ");
                builder.Append(" AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) ");
                builder.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ");
                builder.Append(" LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo ");
                builder.Append(" WHERE " + this.SqlWhere);
                builder.Append(" GROUP BY ");
                builder.Append(" EmployeeAdjustments.AdjustmentNo ");
                builder.Append(" ,CompanyAdjustments.Description ");
                builder.Append(" ,CompanyAdjustments.Type ");
                builder.Append(string.Concat(",", this.Options.CompanyID));
                builder.Append(" HAVING (((Sum(EmployeeAdjustments.CalculatedValue))<>0) AND ((CompanyAdjustments.Type)=0)) ");
                builder.Append(" ORDER BY CompanyAdjustments.Description ");
                return builder.ToString();
            }
        }

        /// <summary>
        /// Gets SqlWhere.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                // The filter is built by appending, in order, the access-level, period and
                // employee-selection clauses. Each helper gets the builder so it can see the text
                // already built.
                var builder = new StringBuilder();
                builder.Append(this.GetAccessLevelSQL(builder));
                builder.Append(this.GetPeriodSQL(builder));
                builder.Append(this.GetEmployeeSelectionSQL(builder));

                // Additional selection criteria apply only to the Gross and Bureau products. Other
                // products skip this clause.
                if (this.Options.PayrollProduct == Product.Gross || this.Options.PayrollProduct == Product.Bureau)
                {
                    builder.Append(this.GetAdditionalSelectionSQL(builder));
                }

                // The leaver clause is added only when the prerequisites choose LeaversInclude.
                if (this.PreRequisites.LeaversOnSummary == LeaversOnSummaryPrereq.LeaversInclude)
                {
                    // AND is added only when earlier clauses left some non-blank text, so the
                    // status test never starts with a dangling AND.
                    if (!string.IsNullOrWhiteSpace(builder.ToString()))
                    {
                        builder.Append(" AND ");
                    }

                    // Rows are limited to ActiveStatus 1, 2 or 3. With no earlier clauses the
                    // result is "( (ActiveStatus = 1 or ActiveStatus = 2 or ActiveStatus = 3) )".
                    // With earlier text X it becomes "(X AND  (ActiveStatus = 1 ...) )".
                    builder.Append(" (ActiveStatus = 1 or ActiveStatus = 2 or ActiveStatus = 3) ");
                }

                // The whole filter is wrapped in parentheses. Callers can then put it straight
                // after WHERE, and any OR inside cannot join with other conditions.
                if (!string.IsNullOrEmpty(builder.ToString()))
                {
                    return "(" + builder.ToString() + ")";
                }

                // When nothing was appended, an empty string is returned instead of "()".
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets SortOrder.
        /// </summary>
        /// <returns>
        /// The <see cref="string" />.
        /// </returns>
        public override string GetSortOrder()
        {
            // A single space means no ORDER BY clause. The user's Order choice still reaches the
            // report as the Order parameter.
            return " ";
        }

        /// <summary>
        /// Populates the Report with its parameters which is different for each report.
        /// </summary>
        /// <param name="report">
        /// The report.
        /// </param>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            try
            {
                // Order and DetailLevel pass the enum names as text, and WeekNo and MonthNo pass
                // the period values held by the base summary.
                var sortOrder = new ReportParameter("Order", this.Options.Order.ToString());
                var weekParam = new ReportParameter("WeekNo", this.WeekPeriodNo);
                var monthParam = new ReportParameter("MonthNo", this.MonthPeriodNo);
                var detailLevel = new ReportParameter("DetailLevel", this.PreRequisites.DeptCoTotals.ToString());
                // All four parameters are set in one call. LocalReport.SetParameters throws if a
                // name is not defined in the report definition, so these names must match it.
                report.SetParameters(new[] { sortOrder, weekParam, monthParam, detailLevel });
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
