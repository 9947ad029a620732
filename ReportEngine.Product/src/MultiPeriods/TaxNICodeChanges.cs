/*
 * Builds the tax/NI code changes report from per-period payment rows with each employee's NI code,
 * tax code, Week1 value and department. Rows are always ordered by employee number then pay
 * period, whatever sort option is chosen, yet that option is still passed to the layout. The
 * published file prefix uses the same tax year and week and month range format as the salary
 * changes report. PerformPreProcessing is not overridden here, so only the base preparation runs.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class TaxNICodeChanges : AbstractMulti
    {
        public TaxNICodeChanges(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Tax/NI Code Changes"; }
        }

        public override int ReportId
        {
            get { return 418; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.REP, "HeaderDataSet", CompanySQL),
                               new SQLStatement(DBType.CMP, "TaxNICodeChangesDataSet", EmployeeChangesSQL, true)
                           };
            }
        }

        /// <summary>
        /// Example: TaxYear 2020, WeekNo 0, MonthNo 2 and HistoryMonthTo 6 give "2020 Month 2-6",
        /// with no " &amp;" because there is no week range.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                var returnValue = new System.Text.StringBuilder();

                returnValue.Append(Options.TaxYear);

                if (Options.WeekNo > 0)
                {
                    returnValue.Append(" Week " + Options.WeekNo % 100 + "-" + Options.HistoryWeekTo % 100);
                }

                if (Options.MonthNo > 0 && Options.WeekNo > 0)
                {
                    returnValue.Append(" &");
                }

                if (Options.MonthNo > 0)
                {
                    returnValue.Append(" Month " + Options.MonthNo % 100 + "-" + Options.HistoryMonthTo % 100);
                }

                return returnValue.ToString();
            }
        }
        /// <summary>
        /// Employees is left-joined, so payment rows without a matching employee are kept with null
        /// employee columns. CostCentres is not joined, which matches GetSortOrder never naming it.
        /// </summary>
        public virtual string EmployeeChangesSQL
        {
            get
            {
                return
                    " SELECT EmployeePayments.NICode\t,EmployeePayments.PayrunPeriodNo\t,EmployeePayments.WeeklyPay\t,EmployeePayments.TaxCode  ,EmployeePayments.Week1\t,Employees.EmployeeCode\t,Employees.EmployeeNo\t,Employees.Surname  ,Employees.Forename1\t,Employees.Forename2\t,Employees.AccessLevel\t,CompanyDepartments.DepartmentName  FROM (EmployeePayments LEFT JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo)  LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID ";
            }
        }


        /// <summary>
        /// Options.Order is not read here. The fixed ordering keeps each employee's rows together
        /// with periods in sequence.
        /// </summary>
        public override string GetSortOrder()
        {
            return " Order By Employees.EmployeeNo,EmployeePayments.PayrunPeriodNo";
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            var parDept = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            var parOrder = new ReportParameter("Order", Options.Order.ToString());

            // Must be all parameters in the report
            report.SetParameters(new[] { parOrder, parDept });
        }
    }
}
