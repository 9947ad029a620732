/*
 * Supplies a page of the payroll summary. PerformPreProcessing runs the base preparation, builds
 * costing data when a cost centre order is chosen, copies employee adjustments for the period and
 * fills the company adjustment table, reporting progress at 70 and 75 percent. The summary and
 * benefit-in-kind rows are then read from the report database and the company header from the
 * admin database. GetSortOrder picks the ORDER BY, which includes cost centre orders. ReportId 110
 * is also returned by PayrollSummaryPage2.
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
    public class PayrollSummaryPage1 : AbstractSummary
    {
        #region Constructors
        public PayrollSummaryPage1(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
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
        /// Sends six parameters; TaxYear is sent here and not by PayrollSummaryPage2.
        /// </summary>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            Microsoft.Reporting.WinForms.ReportParameter reportParameter1 = new Microsoft.Reporting.WinForms.ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter2 = new Microsoft.Reporting.WinForms.ReportParameter("Order", Options.Order.ToString());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter3 = new Microsoft.Reporting.WinForms.ReportParameter("WeekNo", WeekPeriodNo);
            Microsoft.Reporting.WinForms.ReportParameter reportParameter4 = new Microsoft.Reporting.WinForms.ReportParameter("MonthNo", MonthPeriodNo);
            Microsoft.Reporting.WinForms.ReportParameter reportParameter5 = new Microsoft.Reporting.WinForms.ReportParameter("TaxYear", Options.TaxYear.ToString());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter6 = new Microsoft.Reporting.WinForms.ReportParameter("IncludeLeavers", PreRequisites.LeaversOnSummary.ToString());
            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { reportParameter1, reportParameter2, reportParameter3, reportParameter4, reportParameter5, reportParameter6 });
        }

        /// <summary>
        /// SummarySQL is inherited from the base class; only BenefitInKindSQL is defined here.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                //need this setup just for the first page which goes off the copied database so the employees etc are not filtered by the accesslevel
                return new List<SQLStatement>()
                {
                   new SQLStatement(DBType.ADMIN, "HeaderDataSet", CompanySQL),
                   new SQLStatement(DBType.REPORT, "PayrollSummaryDataSet", SummarySQL, true, true),
                   new SQLStatement(DBType.REPORT, "BenefitInKindDataSet", BenefitInKindSQL)
                };
            }
        }

        /// <summary>
        /// The two cost centre orders sort on CostCentres.CostCentreName; these are the same two
        /// orders for which PerformPreProcessing builds costing data. ByDep, ByDep2 and any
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

        /// <summary>
        /// Returns true only when the base step and every step below succeed. If the base step
        /// fails, everything here is skipped. An exception from any step is shown through
        /// ShowPreprocessingErrorMessage instead of being thrown. On every failing path, progress
        /// is still set to 75 before false is returned.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    // For cost centre orders the costing database is created first. The last
                    // payroll date is then read and passed on to build the consolidated employee
                    // payment data.
                    if (Options.Order == SortOrder.COSTCENTRENAME || Options.Order == SortOrder.COSTCENTREEMP)
                    {
                        base.CreateCostingDatabase();
                        DateTime dt = dbAdmin.GetLastPayrollDate();
                        dbAdmin.CreateREPOEmpPayFromREPOCostConsolidation(dt);
                    }

                    string periodString = GetPeriodString(PeriodStringType.WeeklyAsMonthly);
                    //Report Percentage
                    ReportPercentageCompleted(70);

                    // CopyEmployeeAdjustments receives the record-number period string here;
                    // PayrollSummaryPage2 passes the weekly-as-monthly string instead.
                    periodString = GetPeriodString(PeriodStringType.RecordNumberPeriodNo);
                    dbAdmin.CopyEmployeeAdjustments(periodString);

                    //create a payment deduction summary page (1)
                    dbAdmin.PopulateCompanyAdjustmentTable();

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
        /// Sums CalculatedValue into one row per employee, for adjustments whose company adjustment
        /// is in category 13 or 7 and flagged BenefitInKind. Because the WHERE tests
        /// CompanyAdjustments columns, adjustment rows with no matching company adjustment drop out
        /// despite the outer join. The INNER JOIN keeps only adjustments that have a payment row
        /// for the same period. For example, two qualifying rows of 100 and 50 for one employee
        /// give a single row of 150.
        /// </summary>
        public string BenefitInKindSQL
        {
            get
            {
                return " SELECT EmployeeAdjustments.EmployeeNo as EmployeeNo, Sum(EmployeeAdjustments.CalculatedValue) as CalculatedValue " +
                       " FROM         ((EmployeePayments " +
                       " INNER JOIN EmployeeAdjustments ON EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo AND EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) " +
                       " LEFT OUTER JOIN CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo) " +
                       " WHERE     (CompanyAdjustments.Category = 13 OR CompanyAdjustments.Category = 7) " +
                       " AND (CompanyAdjustments.BenefitInKind = True) " +
                       " Group By EmployeeAdjustments.EmployeeNo ";
            }
        }

        #endregion
    }
}
