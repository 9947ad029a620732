/*
 * Builds the multi-period payment and deduction summary. PrepareReport first asks the user for a
 * description prefix, a step skipped for report-pack prints, and then hands over to the base
 * class. PerformPreProcessing fills the REPO tables the report reads, and SqlStatements pairs a
 * company-name query with PayDedsSQL. SqlWhere keeps only non-zero adjustment values and, unless
 * the stored description is ALL, only adjustments whose description starts with it. The
 * description is held in one instance field, so the prefix filter takes effect only after
 * PrepareReport has run on the same object; before that, SqlWhere sees the default ALL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Utilities;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    /// <summary>
    /// :version 22.150.028.36: initial version
    /// </summary>
    public class MultiPeriodPayDeds : AbstractMulti
    {
        /// <summary>
        /// Value that turns the description filter off; SqlWhere compares the upper-cased
        /// description against it, so "all" or "All" typed at the prompt also turns the filter off.
        /// </summary>
        private const string ALL_PAYMENTS = "ALL";
        /// <summary>
        /// Trimmed description prefix taken from the prompt. It keeps its current value when the
        /// prompt is skipped for a report-pack print or closed with a result other than OK or
        /// Cancel.
        /// </summary>
        private string PayDedDescription = ALL_PAYMENTS;
        
        /// <summary>
        /// :version: 22.150.028.30: initial version
        /// </summary>
        public MultiPeriodPayDeds(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        /// <summary>
        /// :version: 22.150.028.30: initial version
        /// </summary>
        public override string ReportDescription
        {
            get { return "Multi Period Payment Deduction Summary"; }
        }

        /// <summary>
        /// :version: 25.120.065.37: initial version
        /// </summary>
        public override int ReportId
        {
            get { return (int)ReportType.MultiPeriodPayDedsSummary; }
        }

        /// <summary>
        /// Hands the layout seven string parameters. The from-week and from-month come from
        /// Options.WeekNo and Options.MonthNo, while the to-values come from HistoryWeekTo and
        /// HistoryMonthTo. Order is sent as the enum member's name, for example
        /// "NumericalClockNoAsc".
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
            ReportParameter weekToNo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            ReportParameter monthToNo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            ReportParameter weekFromNo = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            ReportParameter monthFromNo = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            ReportParameter showLeavers = new ReportParameter("ShowLeavers", PreRequisites.LeaversOnSummary.ToString());

            report.SetParameters(new ReportParameter[] { detailLevel, order, weekToNo, monthToNo, weekFromNo, monthFromNo, showLeavers });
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
                    new SQLStatement((int) DBType.Processing, "PayDedsDataSet", PayDedsSQL, true)
                 };
            }
        }

        /// <summary>
        /// :version:22.150.028.30: initial version
        /// </summary>
        public override string CompanySQL
        {
            // Returns the Name column of every Company row, with no condition.
            get { return "SELECT Name FROM Company "; }
        }


        /// <summary>
        /// :version:25.090.061.34
        /// </summary>
        public virtual string PayDedsSQL
        {
            get
            {
                // Joins employees to their payment rows and keeps those rows even when no
                // department matches, in which case the department columns come back null. It then
                // attaches that employee's adjustments for the same period by matching
                // payrunperiodno to periodno; an adjustment with no matching company adjustment
                // still appears, with a null description and display order. The text has no WHERE
                // or ORDER BY and ends in a space, so further clauses can follow it.
                return "" +
                    " SELECT companyadjustments.description,companyadjustments.displayorder,companydepartments.departmentid," +
                    "  companydepartments.departmentname,employeeadjustments.periodno,employeeadjustments.calculatedvalue," +
                    "  employeepayments.employeeno," +
                        "  employeepayments.weeklypay,employees.activestatus,employees.employeecode,employees.surname,employees.forename1," +
                    "  employees.forename2,employees.accesslevel" +
                    "  FROM ((companydepartments" +
                    "  RIGHT OUTER JOIN (employees" +
                    "  INNER JOIN employeepayments" +
                    "  ON employees.employeeno = employeepayments.employeeno)" +
                    "  ON companydepartments.departmentid = employeepayments.departmentno)" +
                    "  LEFT OUTER JOIN (companyadjustments" +
                    "  RIGHT OUTER JOIN employeeadjustments" +
                    "  ON companyadjustments.adjustmentno = employeeadjustments.adjustmentno)" +
                    "  ON employeepayments.employeeno = employeeadjustments.employeeno" +
                    "  AND employeepayments.payrunperiodno = employeeadjustments.periodno) ";
            }
        }


        /// <summary>
        /// Returns conditions without the WHERE keyword, built on top of whatever the base class
        /// supplies.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sqlWhereBuilder = new StringBuilder();

                sqlWhereBuilder.Append(base.SqlWhere);

                // The AND joiner is added only when the base returned non-blank text, so an empty
                // base condition gives a clause that starts directly with the CalculatedValue
                // test.
                if (!String.IsNullOrWhiteSpace(sqlWhereBuilder.ToString()))
                    sqlWhereBuilder.Append(" AND ");

                // Drops adjustments whose value is zero or null. This also drops payment rows that
                // the outer join paired with no adjustment, because their CalculatedValue is null.
                sqlWhereBuilder.Append(" CalculatedValue <> 0 and not CalculatedValue is null ");

                // An empty entry is not ALL, so it still reaches the prefix test below with a
                // length of 0 and an empty literal.
                if (PayDedDescription.ToUpper() != ALL_PAYMENTS)
                {
                    // Backslashes and single quotes are doubled inside the literal, so a typed
                    // O'Neil becomes O''NEIL.
                    string description = PayDedDescription.ToUpper().Replace("\\", "\\\\").Replace("'", "''");
                    // Prefix match on the upper-cased description, using the length of the
                    // unescaped text. For "Pension" the clause is
                    // MID(UCASE(CompanyAdjustments.Description), 1, 7) = 'PENSION', so "Pension
                    // Scheme" also matches.
                    sqlWhereBuilder.Append(" AND MID(UCASE(CompanyAdjustments.Description), 1, " + PayDedDescription.Length + ") = '" + description + "' ");
                }
                return sqlWhereBuilder.ToString();
            }
        }

        /// <summary>
        /// Each pair of options shares one clause, and no clause carries DESC. The two cost-centre
        /// options fall into the department-name clauses here, and None or any unlisted value
        /// orders by Employees.EmployeeNo.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.NumericalClockNoAsc:
                case SortOrder.NumericalClockNoDesc:
                    return " Order By Employees.EmployeeCode";

                case SortOrder.NumericalEmpNameAsc:
                // NumericalEmpNmaeDesc is the enum member's name as it stands and pairs with
                // NumericalEmpNameAsc.
                case SortOrder.NumericalEmpNmaeDesc:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";

                case SortOrder.NumericalDepartmentAsc:
                case SortOrder.NumericalCostCentresAsc:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";

                case SortOrder.DepartmentEmpNameAsc:
                case SortOrder.NumericalCostCentresDesc:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";

                default:
                    return " Order By Employees.EmployeeNo";
            }
        }

        /// <summary>
        /// :version:25.090.061.34: Converted to REPO table(s)
        /// </summary>
        public override bool PrepareReport(string reportName)
        {
            // The && short-circuits: when the prompt is cancelled, base.PrepareReport is never
            // called and false is returned.
            if ((GetPromptedParametersFromForm()) && (base.PrepareReport(reportName)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// :version: 25.120.065.37: PE-6447
        /// </summary>
        /// <returns></returns>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbHandler = new DatabaseAdmin(this.Options);

                // Base pre-processing must succeed first; when it fails, every REPO step is
                // skipped and the method ends at the shared 75 percent and false exit.
                if (base.PerformPreProcessing())
                {
                    try
                    {
                        // The steps run in sequence and report 65, 70 and 75 percent as they go.
                        // An exception at any step stops the rest, including the pay/deduction
                        // table build.
                        dbHandler.CopyCostCentresToREPO();
                        base.ReportPercentageCompleted(65);
                        dbHandler.PopulateCompanyAdjustmentTable();
                        base.ReportPercentageCompleted(70);

                        // Only the two cost-centre orders need the costing database and the
                        // employee-payment rows rebuilt from the cost consolidation, dated by the
                        // last payroll date.
                        if ((this.Options.Order == SortOrder.NumericalCostCentresAsc) || (this.Options.Order == SortOrder.NumericalCostCentresDesc))
                        {
                            base.CreateCostingDatabase();
                            DateTime lastPayrollDate = dbHandler.GetLastPayrollDate();
                            dbHandler.CreateREPOEmpPayFromREPOCostConsolidation(lastPayrollDate);
                        }
                        base.ReportPercentageCompleted(75);

                        // Uses the cost-centre-and-contractor filtered period text, which goes
                        // with Options to the pay/deduction table builder.
                        string period = base.GetPeriodString(PeriodStringType.CostCentreAndContractorFiltered);
                        //
                        // Added leavers
                        //
                        dbHandler.CreateREPOPayDedsTable(Options, period);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Shows the exception text in a message box; control then falls through to
                        // the shared exit, which reports 75 percent and returns false.
                        MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            base.ReportPercentageCompleted(75);
            return false;
        }
        /// <summary>
        /// :version:25.090.061.34: skip if in Report Pack context
        /// </summary>
        /// <returns></returns>
        private bool GetPromptedParametersFromForm()
        {
            // Report-pack prints skip the dialog entirely and return true, leaving
            // PayDedDescription as it is.
            if (!Options.IsReportPackPrint)
            {
                DynamicParameters parameters = new DynamicParameters();

                string name = "Enter Payment Deduction Description";
                string displayName = "Enter Payment/Deduction Description";
                const string defaultValue = ALL_PAYMENTS;

                ArrayList listValues = new ArrayList();
                // ALL is both the default and the only entry in the offered list.
                listValues.Add(defaultValue);

                DynamicParameter parameter = new DynamicParameter(name, displayName, "String", "", defaultValue, "", "", false, false, listValues, true, true);

                parameters.Add(parameter);

                using (ParameterPromptForm promptForm = new ParameterPromptForm(parameters))
                {
                    DialogResult result = promptForm.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        // The single parameter added above is read back at index 0 and trimmed, so
                        // surrounding spaces do not lengthen the prefix that SqlWhere matches.
                        parameter = (DynamicParameter)parameters[0];
                        PayDedDescription = parameter.Value.ToString().Trim();
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        // Only Cancel aborts the report; any other non-OK result falls through to
                        // true with the description unchanged.
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
