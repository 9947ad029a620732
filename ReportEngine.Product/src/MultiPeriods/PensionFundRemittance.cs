/*
 * Produces a pension fund remittance report for one fund over the FromDate to ToDate range. The
 * constructor takes a contribution data object and a fund name from the options' dynamic
 * parameters. The name feeds the published file prefix, and the object is handed to DatabaseAdmin
 * during pre-processing. PerformPreProcessing deletes and recreates the report database, rebuilds
 * departments, employees and the payment table, writes the contribution report data and then loads
 * the report pages. It turns any exception into a message box and a false return. The report then
 * reads three datasets: company details and the fund list from the Repo database, and the
 * contribution schedule from the Payroll database.
 */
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
using ConvertedItems = ReportEngine.Common.ConvertedItems;
using SortOrder = ReportEngine.Common.Enums.SortOrder;
using static ReportEngine.Common.Enums.DBType;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class PensionFundRemittance : AbstractMulti
    {
       /// <summary>
       /// Stays null when the options carry no dynamic parameters. PublishFilePrefix then yields
       /// just " - ", because C# treats a null string operand in concatenation as empty.
       /// </summary>
       private string _PensionFundName;

       /// <summary>
       /// Starts as an empty instance, so pre-processing has an object to pass even when no dynamic
       /// parameters are supplied. The constructor replaces it with the parameter value when they
       /// are present.
       /// </summary>
       private ConvertedItems.WPRContribData _wprContributionData = new ConvertedItems.WPRContribData();

        public PensionFundRemittance(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                _wprContributionData = options.DynamicParameters.GetParamValueObject<ConvertedItems.WPRContribData>("WPRContributionData");
                _PensionFundName = options.DynamicParameters.GetParamValueString("PensionFundName", "");

            }
           

        }

        /// <summary>
        /// Both dates use the day-month-year pattern with dashes, so the name reads as the report
        /// title followed by the from and to dates joined by " to ".
        /// </summary>
        public override string PublishFileNameCustomisation =>"Pension Fund Remittance " +base.Options.FromDate.ToString("dd-MM-yyyy") 
                                                              +" to "+base.Options.ToDate.ToString("dd-MM-yyyy");

        public override string PublishFilePrefix => _PensionFundName +" - ";

        public override string ReportDescription => "Pension Fund Remittance";

        public override int ReportId => 423;

        /// <summary>
        /// Sends the date range and both the week and month period bounds to the report. Each
        /// parameter name has to be declared in the report definition, since
        /// LocalReport.SetParameters rejects names the report does not declare.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());

            var fromdate = new ReportParameter("FromDate", Options.FromDate.ToString());
            var todate = new ReportParameter("ToDate", Options.ToDate.ToString());


            var weekheto = new ReportParameter("WeekToNo",Options.HistoryWeekTo.ToString());

            var monthToNo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());

            var weekfromNo = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());

            var monthFromNo = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());

            report.SetParameters(new[] { detailLevel, fromdate, todate, weekheto, weekfromNo, monthToNo, monthFromNo });

        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                {
                    new SQLStatement(Repo, "CompanyDataSet", CompanySQL),
                    new SQLStatement(Payroll, "PensionSummaryDataSet", NESTCSSQL),
                    new SQLStatement(Repo, "FundDataSet", FundSQL),
                };
            }
        }

        public virtual string FundSQL
        {
            get
            {
                return "SELECT FundNo, Name, SchemeRef FROM PensionFunds";
            }
        }

        public virtual string NESTCSSQL
        {
            get
            {
                // The query carries no WHERE or ORDER BY of its own. GetSortOrder's clauses are
                // written against this same NESTContributionSchedule table.
                return @"SELECT Code, Name, NINumber, Pensionable, EesContr, ErsContr, Reason, [Date], NIRate, FundNo, Excluded, EmployeeNo" +
                       " " +
                       "FROM NESTContributionSchedule ";
            }
        }

        public override string GetSortOrder()
        {
            // Only two orderings exist. The three code-based sort options order by Code, and every
            // other option, including the department and cost-centre name sorts, falls to Name.
            switch (base.Options.Order)
            {
                case SortOrder.EmployeeCode:
                case SortOrder.DeptEmpCode:
                case SortOrder.CCEmpCode:
                    return " Order By NESTContributionSchedule.Code";
                case SortOrder.DeptCode:
                case SortOrder.Surname:
                case SortOrder.DeptEmpName:
                case SortOrder.CCSurname:
                    return " Order By NESTContributionSchedule.Name";
                default:
                    return " Order By NESTContributionSchedule.Name";
            }
        }

        public override bool PerformPreProcessing()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // The builder is empty when it is passed in, so SQLString is only what
                // GetAdditionalSelectionSQL returns. It is handed to CreateREPOPaymentTable
                // together with the pension period string.
                sb.Append(GetAdditionalSelectionSQL(sb));
                string SQLString = sb.ToString();
                DatabaseAdmin dbadmin = new DatabaseAdmin(base.Options);
                // The existing report database is deleted before CreateReportDatabase runs, so the
                // following steps build into a newly created database.
                dbadmin.REPOEditor.DeleteReportDabase(base.Options);
                CreateReportDatabase(true, false);
                dbadmin.CreateREPOCompanyDepartments();
                dbadmin.CreateREPOEmployees();
                base.ReportPercentageCompleted(65);

                string periodString = GetPeriodString(PeriodStringType.Pension);

                dbadmin.CreateREPOPaymentTable(Options, PreRequisites, periodString, SQLString);
                // Uses the contribution object captured in the constructor. That object is the
                // empty default when no dynamic parameters were given.
                dbadmin.CreateWPRContribReportData(_wprContributionData);
                base.ReportPercentageCompleted(75);

                LoadReportPages();

                base.ReportPercentageCompleted(60);
                return true;
            }
            catch (System.Exception ex)
            {

                // A failure in any step above skips the remaining ones and shows the error text in
                // a message box, then returns false. The report database is left as far as the
                // steps got.
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message,
                    "Print Report Error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;

            }
        }
    }
}
