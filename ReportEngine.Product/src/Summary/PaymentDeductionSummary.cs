/*
 * Summarises payments and deductions per employee for the selected period as a tabular report. The
 * header and the adjustment rows both come from the server database. PayDedSQL joins each employee
 * adjustment to its employee, its company adjustment and the payment row for the same period.
 * SqlWhere keeps only adjustments with a non-zero value, and GetSortOrder always groups by the
 * adjustment's display order first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PaymentDeductionSummary : AbstractSummary
    {

        public PaymentDeductionSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId) { }


        public override string ReportDescription { get { return "Payment Deduction Summary"; } }

        public override ReportType Type { get { return ReportType.Tabular; } }

        public override int ReportId
        {
            get { return 141; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.ServerDatabase, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.ServerDatabase, "PayDedDataSet", PayDedSQL,true)
                };
            }
        }


        public virtual string PayDedSQL
        {
            get
            {
               // The inner join to EmployeePayments on both period and employee keeps only
               // adjustments that have a payment row for that same period. The other joins are
               // outer, so a missing employee, company adjustment or department leaves those
               // columns null.
               return " SELECT EmployeeAdjustments.PeriodNo, EmployeeAdjustments.CalculatedValue, EmployeeAdjustments.ValueToDate, EmployeeAdjustments.AdjustmentNo, "
                                 + " EmployeeAdjustments.EmployeeNo, CompanyAdjustments.Description, CompanyAdjustments.DisplayOrder, Employees.EmployeeCode, Employees.Surname, "
                                 + " Employees.Forename1, Employees.Forename2, Employees.ActiveStatus, Employees.AccessLevel, EmployeePayments.PayrollDate, "
                                 + " EmployeePayments.DepartmentNo, CompanyDepartments.DepartmentName "
                                 + " FROM ((((EmployeeAdjustments LEFT OUTER JOIN "
                                 + " Employees ON EmployeeAdjustments.EmployeeNo = Employees.EmployeeNo) LEFT OUTER JOIN "
                                 + " CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo) INNER JOIN "
                                 + " EmployeePayments ON EmployeeAdjustments.PeriodNo = EmployeePayments.PayrunPeriodNo AND "
                                 + " EmployeeAdjustments.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN "
                                 + " CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {                
                ReportParameter detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
                // WeekNo and MonthNo come from the inherited WeekPeriodNo and MonthPeriodNo
                // strings rather than from Options.WeekNo and Options.MonthNo.
                ReportParameter weekNo = new ReportParameter("WeekNo", WeekPeriodNo);
                ReportParameter monthNo = new ReportParameter("MonthNo", MonthPeriodNo);                
                ReportParameter order = new ReportParameter("Order", Options.Order.ToString());

                report.SetParameters(new[] { detailLevel, weekNo, monthNo, order });
            }
            catch (Exception)
            {

                throw;
            }
        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder sqlWhere = new StringBuilder();
                sqlWhere.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }

                // A row survives if either value is non-zero. For example, CalculatedValue 0 with
                // ValueToDate 12.50 is kept, while both 0 is dropped; a NULL in both fails both
                // tests and is dropped too.
                sqlWhere.Append(" (EmployeeAdjustments.CalculatedValue <> 0 OR EmployeeAdjustments.ValueToDate <> 0) ");

                return sqlWhere.ToString();
            }
        }

        public override string GetSortOrder()
        {
            // Every branch starts with CompanyAdjustments.DisplayOrder, so rows are grouped per
            // adjustment type before any employee or department ordering.
            switch (Options.Order)
            {
                case SortOrder.EmployeeCode:
                    return " ORDER BY CompanyAdjustments.DisplayOrder, Employees.EmployeeCode ";
                case SortOrder.EmployeeNameSortable:
                    return " ORDER BY CompanyAdjustments.DisplayOrder, Employees.Surname, Employees.Forename1, Employees.EmployeeCode ";
                case SortOrder.DepartmentPayroll:
                // The two department options share the same ordering, and it is identical to the
                // default branch.
                case SortOrder.DepartmentSortable:
                    return " ORDER BY CompanyAdjustments.DisplayOrder, CompanyDepartments.DepartmentName, Employees.EmployeeCode ";
                default:
                    return " ORDER BY CompanyAdjustments.DisplayOrder, CompanyDepartments.DepartmentName, Employees.EmployeeCode ";
            }
        }

    }
}
