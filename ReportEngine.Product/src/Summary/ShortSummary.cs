/*
 * Short summary that lists each employee payment row with its department and cost-centre names. It
 * is filtered by the summary base clause plus an optional active-status test and ordered by the
 * chosen sort option. The report receives the detail level, order, week and month numbers and the
 * leavers flag as parameters.
 */
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using System.Collections.Generic;
using System.Text;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class ShortSummary : AbstractSummary
    {
        public ShortSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId
            )
            : base(preRequisites, options, operatorId)
        { }

        public override string ReportDescription
        {
            get
            {
                return ("Short Summary");
            }
        }

        public override int ReportId
        {
            get
            {
                return (115);
            }
        }

        /// <summary>
        /// Week and month numbers come from the base WeekPeriodNo and MonthPeriodNo values, not
        /// directly from the options. IncludeLeavers is sent in its text form.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter DetailLevelParameter = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter OrderParameter = new ReportParameter("Order", Options.Order.ToString());
            ReportParameter WeekNoParameter = new ReportParameter("WeekNo", base.WeekPeriodNo);
            ReportParameter MonthNoParameter = new ReportParameter("MonthNo", base.MonthPeriodNo);
            ReportParameter InclLeaversParameter = new ReportParameter("InclLeavers", Options.IncludeLeavers.ToString());
            report.SetParameters(new[] { DetailLevelParameter, OrderParameter, WeekNoParameter, MonthNoParameter, InclLeaversParameter });
        }

        /// <summary>
        /// The header comes from SQL Server and the payment rows come from Jet; the extra true flag
        /// is set only on the payment query.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return (new List<SQLStatement>()
                {
                    new SQLStatement(DBType.SQLServer, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.JetEngine, "SummaryDataSet", ShortSummarySQL, true)

                });
            }
        }

        /// <summary>
        /// Because of the INNER JOIN, only employees with at least one EmployeePayments row appear,
        /// once per payment row. Departments and cost centres are LEFT joined on the payment's
        /// DepartmentNo, so a missing match leaves the name null instead of dropping the row. The
        /// tab characters in the string are treated as whitespace by SQL.
        /// </summary>
        public string ShortSummarySQL
        {
            get
            {
                return (" SELECT Employees.EmployeeNo	,EmployeePayments.PayrunPeriodNo	,CompanyDepartments.DepartmentName	,EmployeePayments.PayrollDate	" +
                        ",EmployeePayments.GrossTaxableTP  ,EmployeePayments.TaxPaidTP	,EmployeePayments.EmployeeNITP	,EmployeePayments.EmployerNITP	" +
                        ",EmployeePayments.ActualPayTP	,EmployeePayments.AfterTaxAdditionsTP  ,EmployeePayments.AfterTaxDeductionsTP	,Employees.ActiveStatus	" +
                        ",Employees.EmployeeCode	,Employees.Surname	,Employees.Forename1	,Employees.Forename2  ,EmployeePayments.GrossNIableTP	" +
                        ",Employees.AccessLevel	,CostCentres.CostCentreName, EmployeePayments.NIAdjEmployee, EmployeePayments.NIAdjEmployer, EmployeePayments.Class1ATP " +
                        " FROM (  (  Employees INNER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo  ) " +
                        "LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID  ) " +
                        " LEFT JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey ");
            }
        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder joinSb = new StringBuilder();
                joinSb.Append(base.SqlWhere);
                // The extra condition is added only when the IncludeLeavers option is not set.
                if (Options.IncludeLeavers != true)
                {
                    // The AND is added only when the base clause is non-blank, so an empty base
                    // produces just the active-status test.
                    if (!string.IsNullOrWhiteSpace(joinSb.ToString()))
                    {
                        joinSb.Append(" AND ");
                    }
                    joinSb.Append(" Employees.ActiveStatus = 1 ");
                }
                return (joinSb.ToString());
            }
        }

        /// <summary>
        /// Each sort option maps to fixed ORDER BY text, and Payroll and None both sort by employee
        /// code. Any other value, including DepartmentName, falls through to department name and
        /// then employee code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.Payroll:
                    return (" Order By Employees.EmployeeCode");
                case SortOrder.None:
                    return (" Order By Employees.EmployeeCode");
                case SortOrder.EmployeeSurname:
                    return (" Order By Employees.Surname,Employees.Forename1");
                case SortOrder.DepartmentCodeEmployeeCode:
                    return (" Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode");
                case SortOrder.DepartmentCodeEmployeeSurname:
                    return (" Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1");
                case SortOrder.CostCenterEmployeeCode:
                    return (" Order By CostCentres.CostCentreName, Employees.EmployeeCode");
                case SortOrder.CostCenterEmployeeSurname:
                    return (" Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1");
            }
            return (" Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode");
        }
    }
}
