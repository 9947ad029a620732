/*
 * Produces a tax summary of employees whose EmployeePayments.ActualPayTP is nonzero. The inherited
 * SummarySQL runs against the admin database as TaxSummaryDataSet, alongside the company header.
 * SqlWhere adds the pay condition to the base filter, and GetSortOrder chooses the ordering.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class TaxSummary : AbstractSummary
    {
        #region Constructors
        public TaxSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion

        #region Properties
        public override string ReportDescription
        {
            get
            {
                return "Tax Summary";
            }
        }

        public override int ReportId
        {
            get
            {
                return 116;
            }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                {
                   new SQLStatement(DBType.ADMIN, "HeaderDataSet", CompanySQL),
                   new SQLStatement(DBType.ADMIN, "TaxSummaryDataSet", SummarySQL, true)
                };
            }
        }

        /// <summary>
        /// The two cost centre orders sort on CostCentres.CostCentreName. ByDep, ByDep2 and any
        /// unlisted order share the department-then-code ordering.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.ByEmpNo: return " Order By Employees.EmployeeCode"; 
                case SortOrder.ByDep: return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.ByName: return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.ByDep2: return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.ByDep3Surname: return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                case SortOrder.COSTCENTREEMP: return " Order By CostCentres.CostCentreName, Employees.EmployeeCode";
                case SortOrder.COSTCENTRENAME: return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";
                default: return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
        }

        #endregion

        /// <summary>
        /// Passes detail level, period numbers and order to the report in a single SetParameters
        /// call.
        /// </summary>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            try
            {
                Microsoft.Reporting.WinForms.ReportParameter reportParameter1 = new Microsoft.Reporting.WinForms.ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
                Microsoft.Reporting.WinForms.ReportParameter reportParameter2 = new Microsoft.Reporting.WinForms.ReportParameter("WeekNo", WeekPeriodNo);
                Microsoft.Reporting.WinForms.ReportParameter reportParameter3 = new Microsoft.Reporting.WinForms.ReportParameter("MonthNo", MonthPeriodNo);
                Microsoft.Reporting.WinForms.ReportParameter reportParameter4 = new Microsoft.Reporting.WinForms.ReportParameter("Order", Options.Order.ToString());
                report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { reportParameter1, reportParameter2, reportParameter3, reportParameter4 });
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Appends the pay condition after any base filter. With base "X" the result is "X AND
        /// EmployeePayments.ActualPayTP &lt;&gt; 0 "; the AND needs no trailing space because the
        /// condition starts with one. With an empty base the result is just the condition.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sqlWhere = new StringBuilder();
                
                sqlWhere.Append(base.SqlWhere);
                if (sqlWhere.Length > 0)
                {
                    sqlWhere.Append(" AND");
                }

                sqlWhere.Append(" EmployeePayments.ActualPayTP <> 0 ");

                return sqlWhere.ToString();
            }
        }
    }
}
