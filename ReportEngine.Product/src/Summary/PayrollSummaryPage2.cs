/*
 * Supplies a payroll summary page with the same report id, description and dataset names as
 * PayrollSummaryPage1, but with different preparation and ordering. PerformPreProcessing copies
 * cost centres into the report database and builds costing data for cost centre orders. It then
 * creates the payment table and copies company and employee adjustments, using the
 * weekly-as-monthly period string for both the payment table and the adjustments. The summary and
 * benefit-in-kind rows are then read from the report database, and the header from the admin
 * database.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using ReportEngine.Common;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PayrollSummaryPage2 : AbstractSummary
    {
        #region Constructors
        public PayrollSummaryPage2(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion

        #region Properties
        public override string ReportDescription
        {
            get
            {
                return "Payroll Summary";
            }
        }

        public override int ReportId
        {
            get
            {
                return 110;
            }
        }

        /// <summary>
        /// Sends five parameters; unlike PayrollSummaryPage1 there is no TaxYear.
        /// </summary>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            Microsoft.Reporting.WinForms.ReportParameter reportParameter1 = new Microsoft.Reporting.WinForms.ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter2 = new Microsoft.Reporting.WinForms.ReportParameter("Order", Options.Order.ToString());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter3 = new Microsoft.Reporting.WinForms.ReportParameter("WeekNo", WeekPeriodNo);
            Microsoft.Reporting.WinForms.ReportParameter reportParameter4 = new Microsoft.Reporting.WinForms.ReportParameter("MonthNo", MonthPeriodNo);
            Microsoft.Reporting.WinForms.ReportParameter reportParameter5 = new Microsoft.Reporting.WinForms.ReportParameter("IncludeLeavers", PreRequisites.LeaversOnSummary.ToString());
            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { reportParameter1, reportParameter2, reportParameter3, reportParameter4, reportParameter5 });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                {
                   new SQLStatement(DBType.ADMIN, "HeaderDataSet", CompanySQL),
                   new SQLStatement(DBType.REPORT, "PayrollSummaryDataSet", SummarySQL, true, true),
                   new SQLStatement(DBType.REPORT, "BenefitInKindDataSet", BenefitInKindSQL)
                };
            }
        }

        /// <summary>
        /// Here the cost centre orders fall back to employee code, or to surname and forename,
        /// without sorting on cost centre name.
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
                case SortOrder.COSTCENTREEMP: return " Order By Employees.EmployeeCode";
                case SortOrder.COSTCENTRENAME: return " Order By Employees.Surname, Employees.Forename1";
                default: return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
        }

        /// <summary>
        /// Returns true only when the base step and all steps below succeed. An exception is shown
        /// through ShowPreprocessingErrorMessage instead of being thrown. Progress is set to 75 on
        /// every path.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    // Cost centres are copied into the report database on every run, whatever the
                    // sort order.
                    dbAdmin.CopyCostCentresToREPO();
                    
                    string periodString;
                    //Report Percentage
                    ReportPercentageCompleted(70);

                    if (Options.Order == SortOrder.COSTCENTRENAME || Options.Order == SortOrder.COSTCENTREEMP)
                    {
                        base.CreateCostingDatabase();
                        DateTime dt = dbAdmin.GetLastPayrollDate();
                        dbAdmin.CreateREPOEmpPayFromREPOCostConsolidation(dt);
                    }

                    // This one string feeds both CreateREPOPaymentTable and
                    // CopyEmployeeAdjustments, so both work on the same periods.
                    periodString = GetPeriodString(PeriodStringType.WeeklyAsMonthly);
                    dbAdmin.CreateREPOPaymentTable(Options, PreRequisites, periodString, "");

                    //create a payment deduction summary page (2)
                    dbAdmin.CopyCompanyAdjustments();
                    // Runs after the company adjustments have been copied.
                    dbAdmin.CopyEmployeeAdjustments(periodString);

                    ReportPercentageCompleted(75);
                    return true;
                }
                catch (Exception ex)
                {
                    ShowPreprocessingErrorMessage(ex);
                }
            }
            ReportPercentageCompleted(75);
            return false;
        }

        /// <summary>
        /// Gives the same per-employee benefit-in-kind total as PayrollSummaryPage1, except the
        /// category test is 13 or 6 instead of 13 or 7. Rows with no matching company adjustment
        /// fail the WHERE and drop out.
        /// </summary>
        public string BenefitInKindSQL
        {
            get
            {
                return " SELECT EmployeeAdjustments.EmployeeNo as EmployeeNo, Sum(EmployeeAdjustments.CalculatedValue) as CalculatedValue " +
                       " FROM         ((EmployeePayments " +
                       " INNER JOIN EmployeeAdjustments ON EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo AND EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) " +
                       " LEFT OUTER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo) " +
                       " WHERE     (CompanyAdjustments.Category = 13 OR CompanyAdjustments.Category = 6) " +
                       " AND (CompanyAdjustments.BenefitInKind = True) " +
                       " Group By EmployeeAdjustments.EmployeeNo ";
            }
        }

        #endregion
    }
}
