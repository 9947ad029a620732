/*
 * Produces a pension summary over a range of weeks and/or months. It lists, per employee and
 * period, combined figures from several adjustment groups alongside pay and earnings columns.
 * PerformPreProcessing first runs the base pre-processing. Then, for cost-centre sorts only, it
 * builds costing data and rebuilds employee payments from it, and finally it creates the pay and
 * deductions table for the chosen periods. SqlWhere supplies the filter for the detail dataset and
 * is also embedded in MaxPeriodSQL, which finds each filtered employee's latest period.
 * PublishFilePrefix and PopulateReportParameters both describe the same week and month range from
 * Options.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common;
using ReportEngine.Common.ReportClasses;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Product.ReportClasses.MultiPeriods;
using SortOrder = ReportEngine.Common.Enums.SortOrder;
using static ReportEngine.Common.Enums.DBType;




namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class PensionSummary : AbstractMulti
    {
        public PensionSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Pension Summary"; }
        }

        public override int ReportId
        {
            get { return 415; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                {
                    new SQLStatement(Repo,"CompanyDataSet", CompanySQL),
                    new SQLStatement(Payroll, "PensionSummaryDataSet", PensionSummarySQL, true),
                    new SQLStatement(Payroll, "MaxPeriodDataSet", MaxPeriodSQL)
                };
            }
        }

        /// <summary>
        /// Builds the tax year plus the ranges, keeping only the last two digits of each period
        /// number. For example, WeekNo 2301 and HistoryWeekTo 2304 give " Week 1-4". If MonthNo is
        /// also above zero, " &amp;" and a month range follow. With both at zero, only the tax year
        /// remains.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Options.TaxYear);

                if (Options.WeekNo > 0)
                {
                    sb.Append(" Week " + Options.WeekNo%100 + "-" + Options.HistoryWeekTo%100);
                }


                if ((Options.MonthNo > 0) && (Options.WeekNo > 0))
                {
                    sb.Append(" &");
                }
                if (Options.MonthNo > 0 )
                {
                    sb.Append(" Month " + Options.MonthNo % 100 + "-" + Options.HistoryMonthTo % 100);
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Overrides the inherited company query to return only the number and name from Company.
        /// </summary>
        public override string CompanySQL
        {
            get
            {
                return "SELECT CompanyNo, Name "
                       + "FROM Company ";
            }
        }

        public string PensionSummarySQL
        {
            get
            {
                // Each of the four computed columns adds three adjustment groups and turns NULL
                // into 0 through IIF(IsNull(...)), so one missing group does not make the sum
                // NULL. Group1 combines groups 1, 14 and 16, and Group2 combines 2, 15 and 17, for
                // both TP and YTD. For example, 10, NULL and 5 give 15. The INNER JOIN keeps only
                // payments with an employee row, while the outer joins keep payments lacking a
                // cost centre, department or AdjGroups row; missing AdjGroups rows are what the
                // NULL handling covers. The aliases reuse the single-group column names.
                return " SELECT " +
                                   "   IIF(IsNull(AdjGroups.Group1TP),  0, AdjGroups.Group1TP)  + " +
                                   "   IIF(IsNull(AdjGroups.Group14TP),  0, AdjGroups.Group14TP)  + " +
                                   "   IIF(IsNull(AdjGroups.Group16TP),  0, AdjGroups.Group16TP)  " +
                                   "   AS Group1TP, " +
                                   "   IIF(IsNull(AdjGroups.Group1YTD), 0, AdjGroups.Group1YTD) + " +
                                   "   IIF(IsNull(AdjGroups.Group14YTD), 0, AdjGroups.Group14YTD) + " +
                                   "   IIF(IsNull(AdjGroups.Group16YTD), 0, AdjGroups.Group16YTD) " +
                                   "   AS Group1YTD, " +
                                   "   IIF(IsNull(AdjGroups.Group2TP),  0, AdjGroups.Group2TP)  + " +
                                   "   IIF(IsNull(AdjGroups.Group15TP),  0, AdjGroups.Group15TP)  + " +
                                   "   IIF(IsNull(AdjGroups.Group17TP),  0, AdjGroups.Group17TP)  " +
                                   "   AS Group2TP, " +
                                   "   IIF(IsNull(AdjGroups.Group2YTD), 0, AdjGroups.Group2YTD) + " +
                                   "   IIF(IsNull(AdjGroups.Group15YTD), 0, AdjGroups.Group15YTD) + " +
                                   "   IIF(IsNull(AdjGroups.Group17YTD), 0, AdjGroups.Group17YTD) " +
                                   "   AS Group2YTD, " +
                                   "EmployeePayments.PayrunPeriodNo, " +
                                   "EmployeePayments.WeeklyPay, " +
                                   "EmployeePayments.SCONNo, " +
                                   "EmployeePayments.GrossTaxableTP, " +
                                   "EmployeePayments.GrossNIableTP, " +
                                   "CompanyDepartments.DepartmentID, " +
                                   "CompanyDepartments.DepartmentName, " +
                                   "Employees.EmployeeNo, " +
                                   "Employees.EmployeeCode, " +
                                   "Employees.Surname, " +
                                   "Employees.Forename1, " +
                                   "Employees.Forename2, " +
                                   "Employees.NINo, " +
                                   "EmployeePayments.PensionableEarningsTP, " +
                                   "EmployeePayments.QualifyingEarningsTP, " +
                                   "EmployeePayments.AssumedPenPay, " +
                                   "CostCentres.CostCentreName " +
                                   "FROM ((((EmployeePayments " +
                                   "INNER JOIN  Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) " +
                                   "LEFT OUTER JOIN  CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey) " +
                                   "LEFT OUTER JOIN  CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) " +
                                   "LEFT OUTER JOIN  AdjGroups ON EmployeePayments.PayrunPeriodNo = AdjGroups.PeriodNo " +
                                   "AND EmployeePayments.EmployeeNo = AdjGroups.EmployeeNo) " +
                                   "";
            }
        }

        public string MaxPeriodSQL
        {
            get
            {
                // The WHERE text is SqlWhere followed by whatever GetPeriodSQL returns when handed
                // the same builder. The joins repeat PensionSummarySQL's, so the filter's column
                // names resolve against the same tables here.
                StringBuilder sb = new StringBuilder();
                sb.Append(SqlWhere);
                sb.Append(GetPeriodSQL(sb));
                // Returns one row per employee with the highest PayrunPeriodNo among the filtered
                // payments. For example, rows for periods 3, 5 and 4 give MaxPeriod 5.
                return "SELECT Employees.EmployeeNo, Max(EmployeePayments.PayrunPeriodNo) As MaxPeriod " +

                "FROM ((((EmployeePayments " +
                "INNER JOIN  Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) " +
                "LEFT OUTER JOIN  CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey) " +
                "LEFT OUTER JOIN  CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) " +
                "LEFT OUTER JOIN  AdjGroups ON EmployeePayments.PayrunPeriodNo = AdjGroups.PeriodNo " +
                "AND EmployeePayments.EmployeeNo = AdjGroups.EmployeeNo) " +

                " WHERE " + sb.ToString() + " GROUP BY Employees.EmployeeNo";
            }
        }

        public override string SqlWhere
        {
            get
            {
                // Requires a non-zero year-to-date value in at least one of the six groups that
                // PensionSummarySQL combines. A payment with no AdjGroups row has NULL in all six,
                // so no comparison is true and the row is excluded.
                string PensionCriteria = " (Group1YTD <> 0 or Group2YTD <> 0 or Group14YTD <> 0 or Group15YTD <> 0 or Group16YTD <> 0 or Group17YTD <> 0) ";

                // A bespoke clause replaces the access-level, employee and additional selections
                // entirely; only the pension criterion is added to it.
                if ((string.IsNullOrWhiteSpace(base.Options.BespokeWhereClause)))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(GetAccessLevelSQL(sb));
                    sb.Append(GetEmployeeSelectionSQL(sb));
                    // Add any additional user defined selection
                    if ((base.Options.PayrollProduct == ReportEngine.Common.Enums.Product.Payroll) || ( base.Options.PayrollProduct == ReportEngine.Common.Enums.Product.HRPlusPayroll))
                    {
                        // Additional user-defined selection is added only for the Payroll and
                        // HRPlusPayroll products. Other products get access-level and employee
                        // selection alone.
                        sb.Append(GetAdditionalSelectionSQL(sb));
                    }
                    // The AND is added only when an earlier part produced text, so with no other
                    // selection the clause is just the pension criterion.
                    if (!string.IsNullOrWhiteSpace(sb.ToString()))
                    {
                        sb.Append(" AND ");
                    }

                    sb.Append(PensionCriteria );

                    return sb.ToString();
                }

                return base.Options.BespokeWhereClause + " AND ( + " + PensionCriteria + ")";
            }
        }

        /// <summary>
        /// Passes the detail level, both week and month period bounds, and the sort order as text.
        /// The Order value is the enum member's ToString name.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            var weekHTo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());

            var monthToNo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());

            var weekFromNo = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());

            var monthFromNo = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());


            var order = new ReportParameter("Order", Options.Order.ToString());



            report.SetParameters(new[] { detailLevel, weekHTo, monthToNo, weekFromNo, monthFromNo, order });
        }

        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbadmin = new DatabaseAdmin(base.Options);
                // Base pre-processing must succeed before anything here runs. If it returns false,
                // the method skips straight to reporting 57 percent and returning false.
                if (base.PerformPreProcessing())
                {
                    try
                    {
                        string SQLString = "";
                        // The costing database and the cost-consolidated payment rebuild happen
                        // only for the two cost-centre sorts, using the last payroll date that
                        // DatabaseAdmin returns.
                        if ((base.Options.Order == SortOrder.CCEmpCode) ||
                        (base.Options.Order == SortOrder.CCSurname))
                        {
                            CreateCostingDatabase();
                            // Create Costing Database and Employee Pay download WITH Costing Information ONLY WHEN
                            // Data need to be grouped by Cost Centre
                            DateTime lastPayrunDate = dbadmin.GetLastPayrollDate();
                            dbadmin.CreateREPOEmpPayFromREPOCostConsolidation(lastPayrunDate);
                        }
                        base.ReportPercentageCompleted(65);
                        // The period string is built with PeriodStringType.NoQualifer and passed
                        // with the options to CreateREPOPayDedsTable.
                        SQLString = GetPeriodString(PeriodStringType.NoQualifer);
                        // Overwrite which periods to select from based on Pension Summary Methods
                        dbadmin.CreateREPOPayDedsTable(Options, SQLString);
                        base.ReportPercentageCompleted(70);


                        return true;

                    }
                    catch (System.Exception ex)
                    {

                        // The failure is shown to the user and not rethrown. Execution then falls
                        // through to the same 57 percent and false return as a failed base step.
                        MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message,
                            "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                    base.ReportPercentageCompleted(57);
                    return false;
        }
    }
}
