/*
 * Produces a company-database payroll analysis export broken down per employee, with three
 * datasets. One is a header, one has a row per payment with its totals, and one has element totals
 * per employee within each department. Reading SqlStatements also rebuilds SubReports with a
 * single entry, loads that entry's table at once from the per-employee PayDeds query through
 * DatabaseAdmin, and sets SubReportIncluded. SqlWhere combines access level, period, employee
 * selection, product-specific selection and an optional leaver filter into one parenthesised
 * condition, which the PayDeds query places after WHERE. No ordering or preprocessing is added by
 * this class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Properties;
using Microsoft.Reporting.WinForms;
using ReportEngineCommon.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PayrollAnalysisbyEmployeeExport : AbstractSummary
    {
        public PayrollAnalysisbyEmployeeExport(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Payroll Analysis by Employee Export"; }
        }

        public override int ReportId
        {
            get { return 150; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The third statement is also the source of the sub-report table loaded below, so
                // the same query text serves both.
                var sqlStatements = new List<SQLStatement>
                {
                    new SQLStatement(DBType.Company, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Company, "PayrollAnalysisDataSet", PayrollAnalysisByEmployeeSQL, true),
                    new SQLStatement(DBType.Company, "PayrollAnalysisPayDedsEmployees", PayrollAnalysisForEmployeePayDeds, false)
                };

                var dbAdmin = new DatabaseAdmin(Options);
                // SubReports is replaced on every read, so entries never accumulate, but the
                // sub-report query runs again on each read.
                SubReports = new List<SubReport>();
                // The sub-report name equals its dataset name. Its table is loaded immediately
                // from PayrollAnalysisForEmployeePayDeds at Options.CompanyDBPath, which evaluates
                // SqlWhere at this point.
                var r = new SubReport
                {
                    SubReportName = "PayrollAnalysisPayDedsEmployees",
                    SubReportDT =
                        dbAdmin.AddSubreportDataSource("PayrollAnalysisPayDedsEmployees", PayrollAnalysisForEmployeePayDeds,
                                                       Options.CompanyDBPath)
                };
                SubReports.Add(r);
                r = null;
                SubReportIncluded = true;

                return sqlStatements;
            }
        }

        #region SQLStatements

        public string PayrollAnalysisForEmployeePayDeds
        {
            get
            {
                // DepartmentName is selected as stored, so unlike the main query, null or empty
                // names are not turned into 'BLANK' here. SqlWhere follows WHERE, so these totals
                // obey the report's period, access, selection and leaver filters.
                string sqlSelect = " SELECT "
                                         + " EmployeePayments.EmployeeNo "
                                         + " ,EmployeeAdjustments.AdjustmentNo "
                                         + " ,Sum(EmployeeAdjustments.CalculatedValue) AS [Value] "
                                         + " ,CompanyAdjustments.Description "
                                         + " ,CompanyAdjustments.Type "
                                         + " ,CompanyDepartments.DepartmentName "
                                         + " ,EmployeePayments.DepartmentNo "
                                         + " FROM ((EmployeePayments LEFT JOIN ( "
                                         + " EmployeeAdjustments LEFT JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo "
                                         + " ) ON (EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) "
                                         + " AND (EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) "
                                         + " ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) "
                                         + " LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo "
                                         + " WHERE " + SqlWhere;

                // Adding EmployeeNo to the grouping gives one total per employee, element and
                // department, and HAVING keeps non-zero totals of Type 0 or 1. For example, an
                // employee with values 40 and 10 for one element in one department gets a single
                // row of 50. A payment with no adjustment has a null sum and is dropped.
                const string sqlGroupBy = " GROUP BY "
                                          + " EmployeeAdjustments.AdjustmentNo "
                                          + " ,CompanyAdjustments.Description "
                                          + " ,CompanyAdjustments.Type "
                                          + " ,CompanyDepartments.DepartmentName "
                                          + " ,EmployeePayments.DepartmentNo "
                                          + " ,EmployeePayments.EmployeeNo "
                                          + " HAVING (Sum(EmployeeAdjustments.CalculatedValue)<>0 "
                                          + " AND "
                                          + "(CompanyAdjustments.Type=0 OR CompanyAdjustments.Type=1)) "
                                          + " ORDER BY CompanyAdjustments.Description ";

                return sqlSelect + sqlGroupBy;
            }
        }

        public string PayrollAnalysisByEmployeeSQL
        {
            // No WHERE or ORDER BY is written here. The inner join limits rows to payments that
            // have an Employees record, and each payment stays a separate row rather than being
            // summed.
            get
            {
                // Department here comes from EmployeePayments, the department each payment was
                // made under, matching the sub-report query's grouping. Blank and null names both
                // become 'BLANK' so they group together.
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
        /// Fragments are appended in a fixed order (access level, period, employee selection), and
        /// each helper receives the builder built so far.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                var sqlWhere = new StringBuilder();

                sqlWhere.Append(GetAccessLevelSQL(sqlWhere));
                sqlWhere.Append(GetPeriodSQL(sqlWhere));
                sqlWhere.Append(GetEmployeeSelectionSQL(sqlWhere));

                // Only the Enterprise and Departmental products add the additional selection
                // clause.
                if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.Enterprise || Options.PayrollProduct == ReportEngine.Common.Enums.Product.Departmental)
                {
                    sqlWhere.Append(GetAdditionalSelectionSQL(sqlWhere));
                }

                // The leaver filter keeps ActiveStatus 1, 2 or 3 and gets an AND prefix only when
                // an earlier fragment is non-blank. For instance, an access clause A alone becomes
                // (A AND (ActiveStatus = 1 or ...)).
                if (PreRequisites.LeaversOnSummary == LeaversOnSummaryPrereq.ExcludeLeavers)
                {
                    if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                    {
                        sqlWhere.Append(" AND ");
                    }
                    sqlWhere.Append(" (ActiveStatus = 1 or ActiveStatus = 2 or ActiveStatus = 3)");
                }

                // A non-empty condition is returned in parentheses; an empty one returns an empty
                // string.
                if (!String.IsNullOrEmpty(sqlWhere.ToString()))
                {
                    return "(" + sqlWhere + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// Only a space comes back, so this class adds no sort clause.
        /// </summary>
        public override string GetSortOrder()
        {
            var sqlOrderBy = new StringBuilder();

            sqlOrderBy.Append(" ");

            return sqlOrderBy.ToString();
        }

        /// <summary>
        /// Four parameters go to the report: the sort option's enum name, the base class's week and
        /// month period numbers, and the enum name of DeptCoTotals as DetailLevel. Any failure is
        /// rethrown unchanged.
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
        /// No preparation is needed; both queries read existing company tables.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            return true;
        }

    }
}
