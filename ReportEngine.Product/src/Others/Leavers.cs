/*
 * Produces a list of leavers: employees whose finish date falls inside a chosen date range.
 * PrepareReport first collects the range, either from a prompt dialog or, when printing a report
 * pack, from the bureau work period. Only if that step succeeds does it continue with the base
 * preparation. The two stored dates are then read by SqlWhere, as the FinishDate filter, and by
 * PopulateReportParameters, as display text, so the prompt must run before either. GetSortOrder
 * maps the chosen sort option to an ORDER BY clause, with DATE sorting on the finish date.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Forms;

namespace ReportEngine.Product.ReportClasses.Others
{
    /// <summary>
    /// This report can be constructed from Get Other -> Leavers 
    /// </summary>
    public class Leavers : AbstractOther
    {
        #region Accessors

        /// <summary>
        /// Defaults put the end one day before the start (6 and 5 April 2010), so if the dates are
        /// never replaced, the FinishDate filter matches no row.
        /// </summary>
        private DateTime EnteredStartDate = new DateTime(2010, 4, 6);
        private DateTime EnteredEndDate = new DateTime(2010, 4, 5);
        #endregion Accessors

        #region Constructors

        public Leavers(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId)
        {
        }

        #endregion Constructors
        #region Overrides of AbstractOther

        public override string ReportDescription
        {
            get { return "Leavers"; }
        }

        public override int ReportId
        {
            get { return 713; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The finally block sets only the local variable to null; the list has already
                // been taken as the return value, so the caller still receives both statements.
                List<SQLStatement> sqlStatements = new List<SQLStatement>();
                try
                {
                    sqlStatements.Add(new SQLStatement(DBType.ENTERPRISE, "HeaderDataSet", CompanySQL));
                    sqlStatements.Add(new SQLStatement(DBType.ENTERPRISE, "EmployeesDataSet", EmployeeDetailsSQL, true));
                    return sqlStatements;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlStatements = null;
                }
            }
        }
        #endregion Overrides of AbstractOther

        #region Overrides of AbstractReport

        public override bool PrepareReport(string reportName)
        {
            // The && stops evaluation early, so a cancelled prompt returns false without running
            // the base preparation.
            return GetPromptedParametersFromForm() && base.PrepareReport(reportName);
        }

        #endregion

        #region Private Method(s)

        private bool GetPromptedParametersFromForm()
        {
            // Report-pack printing skips the dialog entirely and takes the bureau work period
            // instead.
            if (!Options.IsReportPackPrint)
            {
                DynamicParameters dps = new DynamicParameters();

                //selection list box values
                var calList = new System.Collections.ArrayList();
                // The list offered to the user and both defaults are today's date as dd/MM/yyyy
                // text.
                calList.Add(DateTime.Now.ToString("dd/MM/yyyy"));
                DynamicParameter dp1 =
                    new DynamicParameter("From", "Enter the date from", "DateTime", "", DateTime.Now.ToString("dd/MM/yyyy"), "", "", false, false, calList, false, false);
                dps.Add(dp1);

                DynamicParameter dp2 =
                    new DynamicParameter("To", "Enter date to", "DateTime", "", DateTime.Now.ToString("dd/MM/yyyy"), "", "", false, false, calList, false, false);
                dps.Add(dp2);

                // The dialog edits the DynamicParameters collection in place, so values are read
                // back from dps after it closes.
                using (ParameterPromptForm fpm = new ParameterPromptForm(dps))
                {
                    System.Windows.Forms.DialogResult dr = fpm.ShowDialog();
                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        // get input parameter values
                        dp1 = dps.GetParameterByName("From");
                        // Convert.ToDateTime parses with the current culture, so a dd/MM/yyyy
                        // value reads as day-first only under a day-first culture.
                        EnteredStartDate = Convert.ToDateTime(dp1.Value.ToString());
                        dp2 = dps.GetParameterByName("To");
                        EnteredEndDate = Convert.ToDateTime(dp2.Value.ToString());

                        // The names change only after both values have been read, because the
                        // lookups above still search for "From" and "To".
                        dp1.Name = "StartDate"; //changing the parameter name to match the datasettbl column name
                        dp2.Name = "EndDate"; //changing the parameter name to match the datasettbl column name
                        EarnieReportParameters = dps;
                    }
                    else if (dr == System.Windows.Forms.DialogResult.Cancel)
                    {
                        // Cancel is the only result that stops the report; any other non-OK result
                        // falls through and returns true with the default dates unchanged.
                        return false;
                    }
                }
                return true;
            }
            else
            {
                // The bureau work period dates replace the defaults without any prompt.
                EnteredStartDate = Options.WorkPeriodStartDateForBureau;
                EnteredEndDate = Options.WorkPeriodEndDateForBureau;
                return true;
            }
        }

        #endregion

        #region Overrides of AbstractReport

        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                // Both dates go to the report as dd/MM/yyyy text, separate from the ISO form used
                // in the SQL filter.
                ReportParameter startDateRP = new ReportParameter("StartDate", EnteredStartDate.ToString("dd/MM/yyyy"));
                ReportParameter endDateRP = new ReportParameter("EndDate", EnteredEndDate.ToString("dd/MM/yyyy"));
                ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
                report.SetParameters(new[] { startDateRP, endDateRP, order });
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion Overrides of AbstractReport

        #region Overrides of AbstractReport

        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(base.SqlWhere);

                if (!String.IsNullOrWhiteSpace(sb.ToString()))
                {
                    sb.Append(" AND ");
                }
                // The range includes both end dates, written as #yyyy-MM-dd# date literals, so the
                // SQL text does not depend on the machine's date culture. Worked example: 1 to 30
                // June 2024 gives "Employees.FinishDate >= #2024-06-01# AND Employees.FinishDate
                // <= #2024-06-30#".
                sb.Append(" Employees.FinishDate >= #" + EnteredStartDate.ToString("yyyy-MM-dd") +
                          "# AND Employees.FinishDate <= #" + EnteredEndDate.ToString("yyyy-MM-dd") + "# ");
                return sb.ToString();
            }
        }
        #endregion Overrides of AbstractReport
        #region Overrides of AbstractOther

        /// <summary>
        /// Gets the sort Order for Other Reports . Can be overridden for Different Behaviour
        /// </summary>
        /// <returns></returns>
        public override string GetSortOrder()
        {
            // Several options share a clause: PAYROLL_NO, DEPT_PAY and TAX_PAY sort by
            // EmployeeCode, and WORK_NO, ALPHA and DEPT_ALPHA sort by surname then first forename.
            switch (Options.Order)
            {
                case SortOrder.PAYROLL_NO:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.WORK_NO:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.ALPHA:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.DEPT_PAY:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.DEPT_ALPHA:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.TAX_PAY:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.DATE:
                    // DATE sorts on the finish date, the same column the range filter uses.
                    return " Order By FinishDate ";
            }
            // Any sort option not listed above falls back to EmployeeCode.
            return " Order By Employees.EmployeeCode";
        }
        #endregion Overrides of AbstractOther
    }
}
