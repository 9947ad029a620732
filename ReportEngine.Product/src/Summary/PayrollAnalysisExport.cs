/*
 * Produces a company-database payroll analysis export with three datasets: a header, one row per
 * employee payment with its totals, and pay elements summed per department. Reading SqlStatements
 * has side effects. It rebuilds SubReports with a single entry whose table is loaded at once
 * through DatabaseAdmin from the PayDeds query, and it sets SubReportIncluded. SqlWhere joins
 * access level, period, employee selection, product-specific selection and an optional leaver
 * filter into one parenthesised condition, which the PayDeds query embeds after WHERE.
 * GetSortOrder adds no ordering and PerformPreProcessing prepares nothing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Properties;
using ReportEngineCommon.Utilities;
using System.Text;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PayrollAnalysisExport : AbstractSummary
    {
        public PayrollAnalysisExport(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Payroll Analysis Export"; }
        }

        public override int ReportId
        {
            get { return 149; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The PayDeds statement appears here as a dataset and also serves as the source of
                // the sub-report table built below.
                var sqlStatements = new List<SQLStatement>
                {
                    new SQLStatement(DBType.Company, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Company, "PayrollAnalysisDataSet", PayrollAnalysisByEmployeeSQL, true),
                    new SQLStatement(DBType.Company, "PayrollAnalysisPayDeds", PayrollAnalysisPayDeds, false)
                };

                var dbAdmin = new DatabaseAdmin(Options);
                // SubReports is replaced on every read of this property, so repeated reads never
                // pile up entries, but each read reruns the sub-report query.
                SubReports = new List<SubReport>();
                // The sub-report name matches its dataset name. Its table is filled now from the
                // PayDeds SQL against the company database file, so SqlWhere is evaluated at this
                // point.
                var r = new SubReport
                {
                    SubReportName = "PayrollAnalysisPayDeds",
                    SubReportDT =
                        dbAdmin.AddSubreportDataSource("PayrollAnalysisPayDeds", PayrollAnalysisPayDeds,
                                                       Options.CompanyDBPath)
                };
                SubReports.Add(r);
                r = null;
                SubReportIncluded = true;

                return sqlStatements;
            }
        }


        #region SQLStatements

        public string PayrollAnalysisPayDeds
        {
            get
            {
                // SqlWhere follows WHERE, so element totals obey the same access, period,
                // selection and leaver filters as the report. Blank and null department names both
                // come out as 'BLANK'.
                string sqlSelect = " SELECT "
                                         + " EmployeeAdjustments.AdjustmentNo "
                                         + " ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] "
                                         + " ,CompanyAdjustments.Description "
                                         + " ,CompanyAdjustments.Type "
                                         + ",iif(CompanyDepartments.DepartmentName = '' "
                                         + " OR CompanyDepartments.DepartmentName IS NULL, 'BLANK', CompanyDepartments.DepartmentName) AS DepartmentName "
                                         + " ,EmployeePayments.DepartmentNo "
                                         + " FROM ((EmployeePayments LEFT JOIN ( "
                                         + " EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo "
                                         + " ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) "
                                         + " AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) "
                                         + " ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) "
                                         + " LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo "
                                         + " WHERE " + SqlWhere;

                // Rows group per element and department, and HAVING keeps only non-zero totals of
                // CompanyAdjustments Type 0 or 1. A payment with no adjustment drops out because
                // its null sum fails the test. For example, values 50 and -50 for one element in
                // one department cancel and vanish, while 50 and 25 give one row of 75.
                const string sqlGroupBy = " GROUP BY "
                                          + " EmployeeAdjustments.AdjustmentNo "
                                          + " ,CompanyAdjustments.Description "
                                          + " ,CompanyAdjustments.Type "
                                          + " ,CompanyDepartments.DepartmentName "
                                          + " ,EmployeePayments.DepartmentNo "
                                          + " HAVING (Sum(EmployeeAdjustments.CalculatedValue)<>0 "
                                          + " AND "
                                          + "(CompanyAdjustments.Type=0 OR CompanyAdjustments.Type=1)) "
                                          + " ORDER BY CompanyAdjustments.Description ";

                return sqlSelect + sqlGroupBy;
            }
        }

        public string PayrollAnalysisByEmployeeSQL
        {
            // No WHERE or ORDER BY is written here. The inner join drops payments without an
            // Employees row, and the department left join keeps payments whose department number
            // has no match.
            get
            {
                // Department here comes from EmployeePayments, the department each payment was
                // made under, matching the sub-report's grouping.
                const string sqlSelect = " SELECT Employees.EmployeeCode "
                                         + ",Employees.Surname "
                                         + ",Employees.Forename1 "
                                         + ",Employees.Forename2 "
                                         + ",Employees.CurrentPayMethod "
                                         + ",EmployeePayments.PayrollDate "
                                         + ",EmployeePayments.EmployeeNo "
                                         + ",EmployeePayments.NIAdjEmployer "
                                         + ",EmployeePayments.NIAdjEmployee "
                                         + ",EmployeePayments.SalaryPaidTP "
                                         + ",EmployeePayments.TaxPaidTP "
                                         + ",EmployeePayments.EmployeeNITP "
                                         + ",EmployeePayments.EmployerNITP "
                                         + ",EmployeePayments.SMPPaidTP "
                                         + ",EmployeePayments.SSPPaidTP "
                                         + ",EmployeePayments.ActualPayTP "
                                         + ",EmployeePayments.BeforeTaxAdditionsTP "
                                         + ",EmployeePayments.AfterTaxAdditionsTP "
                                         + ",EmployeePayments.BeforeTaxDeductionsTP "
                                         + ",EmployeePayments.AfterTaxDeductionsTP "
                                         + ",EmployeePayments.TotalHoursPayTP "
                                         + ",EmployeePayments.HolidayTakenTP "
                                         + ",EmployeePayments.HolidayValueTP "
                                         + ",EmployeePayments.HolidayPeriod "
                                         + ",EmployeePayments.NIRebateEETP "
                                         + ",EmployeePayments.StudentLoanTP "
                                         + ",EmployeePayments.TaxCreditTP "
                                         + ",EmployeePayments.SAPPaidTP "
                                         + ",EmployeePayments.SPPPaidTP "
                                         + ",EmployeePayments.ASPPPaidTP "
                                         + ",EmployeePayments.SPBPPaidTP "
                                         + ",EmployeePayments.SNCPPaidTP "
                                         + ",EmployeePayments.Class1ATP "
                                         + ",iif(CompanyDepartments.DepartmentName = '' "
                                         + " OR CompanyDepartments.DepartmentName IS NULL, 'BLANK', CompanyDepartments.DepartmentName) AS DepartmentName "
                                         + ",EmployeePayments.PayMethod "
                                         + ",EmployeePayments.NetPayTP "
                                         + ",EmployeePayments.DepartmentNo "
                                         + ",EmployeePayments.PayrunPeriodNo "
                                         + ",EmployeePayments.NIRebateTP "
                                         + "FROM (Employees INNER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) "
                                         + "LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID ";

                return sqlSelect;
            }
        }
        #endregion

        /// <summary>
        /// Each helper is handed the builder as built so far, and its returned fragment is appended
        /// in a fixed order: access level, period, employee selection.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                var sqlWhere = new StringBuilder();

                sqlWhere.Append(GetAccessLevelSQL(sqlWhere));
                sqlWhere.Append(GetPeriodSQL(sqlWhere));
                sqlWhere.Append(GetEmployeeSelectionSQL(sqlWhere));

                // Additional selection applies only to the Enterprise and Departmental products.
                if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.Enterprise || Options.PayrollProduct == ReportEngine.Common.Enums.Product.Departmental)
                {
                    sqlWhere.Append(GetAdditionalSelectionSQL(sqlWhere));
                }

                // When leavers are excluded, the ActiveStatus test is joined with AND only if an
                // earlier fragment is non-blank. With a period clause P the result becomes (P AND
                // (ActiveStatus = 1 or ...)); with nothing before it the test stands alone.
                if (PreRequisites.LeaversOnSummary == LeaversOnSummaryPrereq.ExcludeLeavers)
                {
                    if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                    {
                        sqlWhere.Append(" AND ");
                    }
                    sqlWhere.Append(" (ActiveStatus = 1 or ActiveStatus = 2 or ActiveStatus = 3)");
                }

                // The parentheses keep the whole condition together when it is embedded in a
                // query; an empty builder yields an empty string rather than ().
                if (!String.IsNullOrEmpty(sqlWhere.ToString()))
                {
                    return "(" + sqlWhere + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// A single space is returned, so this class contributes no ORDER BY.
        /// </summary>
        public override string GetSortOrder()
        {
            var sqlOrderBy = new StringBuilder();

            sqlOrderBy.Append(" ");

            return sqlOrderBy.ToString();
        }

        /// <summary>
        /// Order and DetailLevel pass the enum names of the chosen sort option and of DeptCoTotals;
        /// WeekNo and MonthNo come from the base class. The catch rethrows the exception unchanged.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                var orderPara = new ReportParameter("Order", Options.Order.ToString());
                var weekNo = new ReportParameter("WeekNo", WeekPeriodNo);
                var monthNo = new ReportParameter("MonthNo", MonthPeriodNo);
                var detLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
                report.SetParameters(new[] { orderPara, weekNo, monthNo, detLevel });
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// No tables are prepared here; the queries read existing company data directly.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            return true;
        }

    }
}
