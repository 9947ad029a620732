/*
 * Lists each employee's standard cost splits with cost-centre names and analysis levels one to
 * ten. Both datasets come from the payroll database. Rows are filtered to those with a non-blank
 * employee surname, and the report receives the department/company totals setting as its detail
 * level. PerformPreProcessing is overridden to return true without running the base preprocessing.
 */
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using Microsoft.Reporting.WinForms;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class EmployeeCostSplits : AbstractOther
    {
        public EmployeeCostSplits(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Employee Accounts Splits"; }
        }

        public override int ReportId
        {
            get { return 603; }
        }

        /// <summary>
        /// DetailLevel is PreRequisites.DeptCoTotals rendered as text.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var parmDetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            report.SetParameters(new ReportParameter[]
				{
                    parmDetailLevel
				});
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> { new SQLStatement(DBType.PayrollOTE, "CompanyDataSet", CompanySQL),   //Company
                                                new SQLStatement(DBType.PayrollOTE, "CostSplitDataSet", CostSplitSql, true)
                };
            }
        }

        /// <summary>
        /// Every employeestdcostsplits row is kept by the RIGHT OUTER JOIN even without a matching
        /// analysis setup. Cost centre, employee and department are attached with left joins, so
        /// their columns may be null.
        /// </summary>
        private string CostSplitSql
        {
            get
            {
                return " SELECT costcentres.costcentrename,costcentres.costcentredescription,employees.employeeno,employees.employeecode, " +
" employees.surname,employees.forename1,employees.forename2,employeestdcostsplits.[value],analysissetups.level1, " +
" analysissetups.level2,analysissetups.level3,analysissetups.level4,analysissetups.level5,analysissetups.level6, " +
" analysissetups.level7,analysissetups.level8,analysissetups.level9,analysissetups.level10, CostCentres.MyKey " +
" FROM (((analysissetups " +
 " RIGHT OUTER JOIN employeestdcostsplits " +
 " ON analysissetups.id = employeestdcostsplits.analysisid) " +
 " LEFT OUTER JOIN costcentres " +
 " ON employeestdcostsplits.costcentreid = costcentres.mykey) " +
 " LEFT OUTER JOIN employees " +
 " ON employeestdcostsplits.empno = employees.employeeno) " +
 " LEFT OUTER JOIN companyDepartments " +
 " ON employees.departmentno = companydepartments.departmentid ";
            }
        }

        /// <summary>
        /// Trim of a null surname is null, and null &lt;&gt; '' is not true. This test therefore
        /// also drops split rows with no matching employee.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                //#PARAM musn't use exceptions,  same with sortorder
                var SqlWhere = new StringBuilder();
                SqlWhere.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(SqlWhere.ToString()))
                {
                    SqlWhere.Append(" AND ");
                }
                //add additional where clauses here between the ANDs, remember spaces between words
                SqlWhere.Append(" Trim(Employees.Surname) <> '' ");
                return SqlWhere.ToString();
            }
        }

        /// <summary>
        /// Cost-centre orders sort by employee code or employee name here, with no department
        /// grouping. Any unlisted order falls back to employee code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmployeeCode:
                case SortOrder.EmployeeCode_Departmental:
                case SortOrder.CostCentreCode:
                case SortOrder.CostCentreCode_Departmental:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.EmployeeName:
                case SortOrder.EmployeeName_Departmental:
                case SortOrder.CostCentreName:
                case SortOrder.CostCentreName_Departmental:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                default:
                    return " Order By Employees.EmployeeCode";
            }
        }

        /// <summary>
        /// Returns true at once and never calls base.PerformPreProcessing, so no base preprocessing
        /// or progress update happens for this report.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            return true;
        }
    }
}
