/*
 * Builds the salary changes report from per-period payment rows showing each employee's pay basis,
 * NI and tax codes, Week1 value and salary paid, with department names. The detail query is
 * ordered by GetSortOrder's choice. The published file name is prefixed with the tax year and the
 * week and month ranges. PerformPreProcessing runs the base preparation and, for cost-centre
 * orderings, the costing steps, and only the detail level goes to the layout as a parameter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class SalaryChanges : AbstractMulti
    {
        public SalaryChanges(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Salary Changes"; }
        }

        public override int ReportId
        {
            get { return 416; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.REP, "MainDataSet", CompanySQL),
                               new SQLStatement(DBType.CMP, "SalaryChangesDataSet", EmployeeChangesSQL, true)
                           };
            }
        }

        /// <summary>
        /// Starts with the tax year, then adds a week range when WeekNo is positive and a month
        /// range when MonthNo is positive, with " &amp;" between them when both are present. Every
        /// number after the year is taken modulo 100. Example: TaxYear 2019, WeekNo 3,
        /// HistoryWeekTo 10, MonthNo 1 and HistoryMonthTo 4 give "2019 Week 3-10 &amp; Month 1-4";
        /// with WeekNo and MonthNo both 0 the result is just "2019".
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
        /// EmployeeNumberAll and EmployeeNumberEmployed give the same ordering, and unlisted
        /// options fall back to department then employee code. No ordering includes PayrunPeriodNo.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmployeeNumberAll:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.EmployeeNumberEmployed:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.EmployeeName:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.DepartmentEmployeeNumberAll:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.DepartmentEmployeeName:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                case SortOrder.CostCentreEmployeeNumberAll:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode";
                case SortOrder.CostCentreEmployeeName:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";
            }
            return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
        }

        /// <summary>
        /// Employees is right-joined, so every payment row is kept; where no employee matches, the
        /// employee columns are null. None of the CostCentres columns is selected, but the join
        /// puts CostCentres.CostCentreName in scope for the cost-centre orderings in GetSortOrder.
        /// </summary>
        public virtual string EmployeeChangesSQL
        {
            get
            {
                return
                    "SELECT CompanyDepartments.DepartmentName, EmployeePayments.PayrunPeriodNo, EmployeePayments.EmployeeNo, EmployeePayments.WeeklyPay, EmployeePayments.NICode, EmployeePayments.TaxCode, EmployeePayments.Week1, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, EmployeePayments.SalaryPaidTP, Employees.AccessLevel  FROM ((Employees RIGHT JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo)  LEFT JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey)  LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID";
            }
        }


        public override void PopulateReportParameters(LocalReport report)
        {
            var parDept = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());

            // Must be all parameters in the report
            report.SetParameters(new[] {parDept});
        }



        /// <summary>
        /// The try also covers the base step, so an exception from it is shown in a message box and
        /// the method returns false instead of throwing. For cost-centre orderings, the costing
        /// database is created before the last payroll date is read and passed to the
        /// consolidation.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            var databaseAdmin = new DatabaseAdmin(Options);
            try
            {
                if (base.PerformPreProcessing())
                {
                    if (Options.Order == SortOrder.CostCentreEmployeeName ||
                        Options.Order == SortOrder.CostCentreEmployeeNumberAll)
                    {
                        CreateCostingDatabase();
                        var PayrollDate = databaseAdmin.GetLastPayrollDate();
                        databaseAdmin.CreateREPOEmpPayFromREPOCostConsolidation(PayrollDate);
                    }

                    ReportPercentageCompleted(75);

                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message,
                    "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            ReportPercentageCompleted(75);
            return false;
        }
    }
}
