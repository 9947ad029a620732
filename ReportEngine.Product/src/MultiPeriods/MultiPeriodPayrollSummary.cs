/*
 * Builds the multi-period history summary from the shared MultiPeriodPayrollSQL query, with rows
 * ordered so each employee's periods appear in pay-run order. PerformPreProcessing takes one of
 * two routes based on Options.IsBespoke. The bespoke route runs base pre-processing and then the
 * cost-centre copy. The other route never calls base pre-processing: it creates the REPO database
 * itself and fills either cost-consolidated payment rows or a payment table for the period plus
 * any extra employee selection. Multi-page publishes get a page suffix on each name after the
 * first.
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
    /// <summary>
    /// Processing date: 21/02/2019
    /// :version: 23.230.044.32: PE-4889 allow +/- 1 weeks/months in valid periods calculation
    /// :version: 22.250.020.34: initial version
    /// </summary>
    public class MultiPeriodPayrollSummary : AbstractMulti
    {

        /// <summary>
        /// :version: 22.250.020.34: initial version
        /// </summary>
        public MultiPeriodPayrollSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// :version: 22.250.020.34: initial version
        /// </summary>
        public override string ReportDescription
        {
            get { return "History Summary"; }
        }

        /// <summary>
        /// PE-5450 Add document index number to page names
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageNameBuilder"></param>
        protected override void IncludePageNumberInPublishName(int pageNumber, System.Text.StringBuilder pageNameBuilder)
        {
            // Adds a suffix only when there is more than one page and the index is at least 1,
            // with one added to the index. With three pages, index 0 gets nothing, 1 gets " Page
            // 2" and 2 gets " Page 3".
            if (this.Pages.Count > 1 && pageNumber >= 1)
            {
                pageNameBuilder.Append(" Page " + (pageNumber+1).ToString());
            }
        }

        /// <summary>
        /// :version: 22.250.020.34: initial version
        /// </summary>
        public override int ReportId
        {
            // MultiPeriodPayrollSummaryPage2 returns this same ReportType value.
            get { return (int)ReportType.MultiPeriodPayrollSummary; }
        }

        /// <summary>
        /// Get the SQL statements to run
        /// :version:24.290.033.33 use just ACUNIQUE
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                //
                // Get rid of repo sql when this process uses common db
                //
                return new List<SQLStatement>
                {
                    new SQLStatement((int) DBType.Company, "CompanyDataSet", CompanySQL),
                    new SQLStatement((int) DBType.Processing, "MultiPeriodPayrollDataSet", MultiPeriodPayrollSQL, true, true)
                 };
            }
        }

        /// <summary>
        /// :version: 22.250.020.34: initial version
        /// </summary>
        public override string CompanySQL
        {
            get { return "SELECT Name FROM Company "; }
        }

        /// <summary>
        /// :version: 22.250.020.34: initial version
        /// </summary>
        /// <param name="report"></param>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter weekToNo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            ReportParameter monthToNo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            ReportParameter weekFromNo = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            ReportParameter monthFromNo = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
            // The leavers setting travels as IncludeLeavers here, whereas the payment/deduction
            // report sends the same LeaversOnSummary value as ShowLeavers.
            ReportParameter includeLeavers = new ReportParameter("IncludeLeavers", PreRequisites.LeaversOnSummary.ToString());


            report.SetParameters(new ReportParameter[] { detailLevel, weekToNo, monthToNo, weekFromNo, monthFromNo, order, includeLeavers });
        }

        /// <summary>
        /// Every clause ends with EmployeePayments.PayrunPeriodNo, so each employee's rows stay in
        /// period order inside the chosen grouping.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.NumericalClockNoAsc:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";

                // None gets the same clause as NumericalClockNoAsc.
                case SortOrder.None:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";

                case SortOrder.NumericalEmpNameAsc:
                    return " Order By Employees.Surname,Employees.Forename1,EmployeePayments.PayrunPeriodNo";

                case SortOrder.NumericalDepartmentAsc:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";

                case SortOrder.DepartmentEmpNameAsc:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";

                // The cost-centre orders sort by CostCentres.CostCentreName, matching the two
                // options for which PerformPreProcessing prepares costing data.
                case SortOrder.NumericalCostCentresAsc:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";

                case SortOrder.NumericalCostCentresDesc:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1,EmployeePayments.PayrunPeriodNo";

                // Any unlisted value falls to department name, then employee code.
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode,EmployeePayments.PayrunPeriodNo";
            }
        }

        /// <summary>
        /// :version: 24.110.036.28: use SearchCacheRepo for bespoke report lookups
        /// </summary>
        /// <returns></returns>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbHandler = new DatabaseAdmin(this.Options);

            // Bespoke runs go through base pre-processing; all other runs build their REPO tables
            // in the else branch without it.
            if (this.Options.IsBespoke)
            {
                // A failed base step goes to the shared 75 percent and false exit. An exception
                // inside the try instead returns false at once, without that last progress report.
                if (base.PerformPreProcessing())
                {
                    try
                    {
                        dbHandler.CopyCostCentresToREPO();
                        base.ReportPercentageCompleted(70);

                        // Only the cost-centre orders build the costing database and rebuild
                        // employee payments from the cost consolidation as of the last payroll
                        // date.
                        if ((this.Options.Order == SortOrder.NumericalCostCentresAsc) || (this.Options.Order == SortOrder.NumericalCostCentresDesc))
                        {
                            base.CreateCostingDatabase();
                            DateTime lastPayrollDate = dbHandler.GetLastPayrollDate();
                            dbHandler.CreateREPOEmpPayFromREPOCostConsolidation(lastPayrollDate);
                        }
                        base.ReportPercentageCompleted(75);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                }
            }
            else
            {

                try
                {
                    //
                    // PE-5450 for a mobile filter supply the employee numbers in the payment table
                    //
                    System.Text.StringBuilder empNumbers = new System.Text.StringBuilder();
                    // The builder is passed to GetAdditionalSelectionSQL, and that call's returned
                    // text is appended to the same builder; the combined text is later passed to
                    // CreateREPOPaymentTable.
                    empNumbers.Append(GetAdditionalSelectionSQL(empNumbers));
                    string empNumbersSQL = empNumbers.ToString();
                    //
                    // Make the dynamic REPO tables
                    //
                    base.CreateREPODatabase();
                    //
                    // if the costcentres/contractors are required we need to copy
                    // the data to the REPO database from the sc_repo database so that we can do the
                    // join to the costings table to get the analysed totals rather than the payroll totals
                    //
                    if ((this.Options.Order == SortOrder.NumericalCostCentresAsc) || (this.Options.Order == SortOrder.NumericalCostCentresDesc))
                    {
                        // For cost-centre orders the costing database is built first, with
                        // progress at 65 and then 70 percent around the consolidation.
                        base.CreateCostingDatabase();
                        base.ReportPercentageCompleted(65);
                        DateTime lastPayrollDate = dbHandler.GetLastPayrollDate();
                        dbHandler.CreateREPOEmpPayFromREPOCostConsolidation(lastPayrollDate);
                        base.ReportPercentageCompleted(70);
                    }
                    else
                    {
                        base.ReportPercentageCompleted(65);
                        // Other orders use the standard period string and build the payment table
                        // from Options, PreRequisites, that period and the extra employee
                        // selection.
                        string period = base.GetPeriodString(PeriodStringType.Standard);
                        //
                        // Added leavers
                        //
                        dbHandler.CreateREPOPaymentTable(Options, PreRequisites, period, empNumbersSQL);
                    }
                    base.ReportPercentageCompleted(75);
                    return true;
                }
                catch (Exception ex)
                {
                    // Failures on the non-bespoke route show the exception text and return false
                    // straight away.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // Reached only when the bespoke route's base pre-processing returns false.
            base.ReportPercentageCompleted(75);
            return false;
        }
    }
}
