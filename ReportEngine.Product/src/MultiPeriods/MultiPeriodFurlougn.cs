/*
 * Defines the furlough reclaim report and a variant with hours, both multi-period reports.
 * Pre-processing reads furlough reclaim details from the dynamic options and builds repo payment
 * and employee tables for the chosen periods. It adds furlough data only when details were
 * supplied. The query joins FurloughReclaim rows to employees and their payment rows per period,
 * and GetSortOrder supplies the ORDER BY clause. The variant changes the report id and adds start
 * and end date parameters.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;




namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class MultiPeriodFurlough : AbstractMulti
    {
        /// <summary>
        /// Starts as an empty object but is replaced in PerformPreProcessing by the dynamic
        /// parameter value, which may be null.
        /// </summary>
        private FurloughReclaimReportDetails _FurloughReclaimReportData = new FurloughReclaimReportDetails();

        public MultiPeriodFurlough(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription => "Furlough Reclaim";
        public override int ReportId => 919;

        public override List<SQLStatement> SqlStatements => new List<SQLStatement>
        {
            new SQLStatement(DBType.pay, "CompanyDataSet", CompanySQL),
            new SQLStatement(DBType.repo, "MultiPeriodPayrollDataSet", MultiPeriodFurloughSQL, true, true)
        };

        public override string CompanySQL => "SELECT Name FROM Company " ;

        

        /// <summary>
        /// Because all joins are inner, a reclaim row appears only when its employee exists and has
        /// an EmployeePayments row with the same period number. It repeats once for each such
        /// payment row. Unqualified columns must exist in just one of the three tables.
        /// </summary>
        public string MultiPeriodFurloughSQL =>
            @"SELECT FurloughReclaim.EmployeeNo, FurloughReclaim.PeriodNumber, FurloughReclaim.EmployeeCode, FurloughReclaim.Surname, FurloughReclaim.Forename1, FurloughReclaim.Forename2, FurloughReclaim.NINumber, 
                  FurloughPayment, FurloughTopup, EmployerPension, EmployerNI, FurloughReclaim, NIReclaim, PensionReclaim, TotalReclaim, FurloughStartDate, FurloughEndDate, FurloughHours, PartTimeHours, PeriodSpansMonth
FROM     (FurloughReclaim INNER JOIN
                  Employees ON FurloughReclaim.EmployeeNo = Employees.EmployeeNo) INNER JOIN
                  EmployeePayments ON FurloughReclaim.PeriodNumber = EmployeePayments.PayrunPeriodNo AND FurloughReclaim.EmployeeNo = EmployeePayments.EmployeeNo";

        /// <summary>
        /// Sends six parameters. The range ends come from HistoryWeekTo and HistoryMonthTo, the
        /// starts from WeekNo and MonthNo, and the sort order is sent as its enum name.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            var endWeekFromNo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            var endMonthFromNo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            var startWeekFromNo = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            var startMonthFromNo = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            var order = new ReportParameter("Order", Options.Order.ToString());
            
            report.SetParameters(new[] { detailLevel, endWeekFromNo, endMonthFromNo, startWeekFromNo, startMonthFromNo, order });
            
        }

        /// <summary>
        /// The clause starts with a space so it can be appended to a query. Period number is the
        /// last key in each case, so each employee's periods come out in sequence.
        /// </summary>
        public override string GetSortOrder()
        {
           
            switch (Options.Order)
            {
                
                // EmployeeCodeSecondPage, EmployeeCode and any unlisted order give the same
                // ordering; only Name differs.
                case SortOrder.EmployeeCodeSecondPage:
                    return " Order By FurloughReclaim.EmployeeCode, FurloughReclaim.PeriodNumber";

                case SortOrder.EmployeeCode:
                    return " Order By FurloughReclaim.EmployeeCode, FurloughReclaim.PeriodNumber";

                case SortOrder.Name:
                    return " Order By FurloughReclaim.Surname, FurloughReclaim.Forename1, FurloughReclaim.PeriodNumber";

                default:
                    return " Order By FurloughReclaim.EmployeeCode, FurloughReclaim.PeriodNumber";
                    
            }
        }

      

        public override bool PerformPreProcessing()
        {
            var dbAdmin = new DatabaseAdmin(Options);

            // A null result skips only the furlough data step below, not the other tables.
            _FurloughReclaimReportData = Options.DynamicParameters.GetParamValueObject<FurloughReclaimReportDetails>("FurloughReclaimDetails");


            if (CreateREPODatabase())
            {
                var additionalSelection = new StringBuilder();

                additionalSelection.Append(GetAdditionalSelectionSQL(additionalSelection));
                string sel = additionalSelection.ToString();

                // Tables are built in this order: payments (from this period string and the extra
                // selection), then employees, then furlough data.
                string periodString = GetPeriodString(PeriodStringType.Employee);

                dbAdmin.CreateREPOPaymentTable(Options, PreRequisites, periodString, sel);

                dbAdmin.CreateREPOEmployees();

                if (!(_FurloughReclaimReportData is null))
                {
                    dbAdmin.CreateFurloughReportData(_FurloughReclaimReportData);
                }

                // Progress is reported only when the repo database was created.
                ReportPercentageCompleted(63);
            }

            
            return true;
        }



    }


    /// <summary>
    /// Keeps the parent's queries, sort order and pre-processing; only the report id and parameters
    /// change.
    /// </summary>
    public class MultiPeriodFurloughwithHours : MultiPeriodFurlough
    {
        private FurloughReclaimReportDetails _FurloughReclaimReportData = new FurloughReclaimReportDetails();

        public MultiPeriodFurloughwithHours(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }
        public override int ReportId => 920;

        /// <summary>
        /// Sends the parent's six parameters plus StartDate and EndDate. Both use the dd/MM/yyyy
        /// pattern: two-digit day and month, four-digit year.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            var endWeekFromNo = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            var endMonthFromNo = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            var startWeekFromNo = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            var startMonthFromNo = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            var order = new ReportParameter("Order", Options.Order.ToString());
            var startDate = new ReportParameter("StartDate", Options.StartDate.ToString("dd/MM/yyyy"));
            var endDate = new ReportParameter("EndDate", Options.EndDate.ToString("dd/MM/yyyy"));

            report.SetParameters(new[] { detailLevel, endWeekFromNo, endMonthFromNo, startWeekFromNo, startMonthFromNo, order, startDate, endDate });

        }

    }

}
