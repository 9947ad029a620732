/*
 * Lists pensionable and qualifying earnings from employee payments for employees with ActiveStatus
 * 1. Rows come from the admin database through PensionSummaryForPeriodSQL, filtered by SqlWhere
 * and ordered by GetSortOrder. PopulateReportParameters passes the detail level, period numbers
 * and order to the report. The company details are supplied under the dataset name CompanyDataSet
 * rather than HeaderDataSet.
 */
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PensionSummaryPeriod : AbstractSummary
    {
        #region Constructors
        public PensionSummaryPeriod(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion

        #region Properties
        public override string ReportDescription
        {
            get
            {
                return "Pension Summary For Period";
            }
        }

        public override int ReportId
        {
            get
            {
                return 119;
            }
        }

        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            Microsoft.Reporting.WinForms.ReportParameter reportParameter1 = new Microsoft.Reporting.WinForms.ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter2 = new Microsoft.Reporting.WinForms.ReportParameter("WeekNo", WeekPeriodNo);
            Microsoft.Reporting.WinForms.ReportParameter reportParameter3 = new Microsoft.Reporting.WinForms.ReportParameter("MonthNo", MonthPeriodNo);
            Microsoft.Reporting.WinForms.ReportParameter reportParameter4 = new Microsoft.Reporting.WinForms.ReportParameter("Order", Options.Order.ToString());
            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { reportParameter1, reportParameter2, reportParameter3, reportParameter4 });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                {
                   new SQLStatement(DBType.ADMIN, "CompanyDataSet", CompanySQL),
                   new SQLStatement(DBType.ADMIN, "PensionSummaryForPeriodDataSet", PensionSummaryForPeriodSQL, true)
                };
            }
        }

        /// <summary>
        /// The INNER JOIN keeps only payment rows that have a matching employee. The outer join to
        /// departments keeps payments whose department is missing, with null department id and
        /// name. No WHERE is written here; SqlWhere supplies the filter.
        /// </summary>
        private string PensionSummaryForPeriodSQL
        {
            get
            {
                return " SELECT " +
                " companydepartments.departmentid,companydepartments.departmentname,employeepayments.assumedpenpay, " +
                " employees.activestatus,  employees.employeecode,employees.surname,employees.forename1,employees.forename2,employees.employeeno, " +
                " employees.nino,employeepayments.pensionableearningstp,employeepayments.qualifyingearningstp " +
                " FROM ((employeepayments " +
                " INNER JOIN employees " +
                " ON employeepayments.employeeno = employees.employeeno) " +
                " LEFT OUTER JOIN companydepartments " +
                " ON employeepayments.departmentno = companydepartments.departmentid) ";
            }
        }

        /// <summary>
        /// Adds the status test to any base filter. The AND is appended only when the base text has
        /// non-whitespace content, so a base filter of "" or "  " yields just the status test. A
        /// base filter of "X" yields "X AND  Employees.ActiveStatus = 1 ".
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                System.Text.StringBuilder sqlWhere = new System.Text.StringBuilder();

                sqlWhere.Append(base.SqlWhere);
                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }

                sqlWhere.Append(" Employees.ActiveStatus = 1 ");

                return sqlWhere.ToString();
            }
        }

        /// <summary>
        /// No order uses cost centre columns, since the query joins no cost centre table; the cost
        /// centre orders map to department ordering. The All variants match their plain
        /// counterparts, and ByDep falls to the default department-then-code ordering.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.ByEmpNo: return " Order By Employees.EmployeeCode"; 
                case SortOrder.ByEmpNoAll: return " Order By Employees.EmployeeCode";
                case SortOrder.ByName: return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode"; 
                case SortOrder.ByNameAll: return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                case SortOrder.ByDep2: return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.COSTCENTREEMP: return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.ByDep3Surname: return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                case SortOrder.COSTCENTRENAME: return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                default: return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
        }

        #endregion
    }
}
