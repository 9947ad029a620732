/*
 * Produces the pay elements summary from six server-database queries: a header, employees, rates
 * worked in the chosen periods, standard rates, payment totals and pay adjustments. Only
 * EmpRatesSQL carries its own period filter, built from Options.MonthNo and Options.WeekNo. The
 * other queries are plain SELECT and FROM text. Parameters pass totals level, order, periods, tax
 * year, the leavers flag and the show-rates flag, and PublishFilePrefix combines tax year and
 * period.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PaymentElementsSummary : AbstractSummary
    {
        public PaymentElementsSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId){}

        public override string ReportDescription{get { return "Pay Elements Summary"; }}

        public override ReportType Type { get { return ReportType.Tabular; } }

        public override int ReportId {get { return 107; }}

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
            ReportParameter weekNo = new ReportParameter("WeekNo", WeekPeriodNo);
            ReportParameter monthNo = new ReportParameter("MonthNo", MonthPeriodNo);
            ReportParameter taxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());
            ReportParameter includeLeavers = new ReportParameter("IncludeLeavers", PreRequisites.LeaversOnSummary.ToString());
            ReportParameter showRates = new ReportParameter("ShowRates", PreRequisites.PopulateHoursRates.ToString());

            report.SetParameters(new[] { detailLevel, order, weekNo, monthNo, taxYear, includeLeavers, showRates });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // All six statements read the server database; only the payments and adjustments
                // statements pass true as the fourth argument.
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.ServerDatabase, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.ServerDatabase, "EmployeeDataSet", EmployeesSQL),
                    new SQLStatement(DBType.ServerDatabase, "EmpRatesDataSet", EmpRatesSQL),
                    new SQLStatement(DBType.ServerDatabase, "EmpStdRatesDataSet", EmpStdRatesSQL),
                    new SQLStatement(DBType.ServerDatabase, "EmpPayments", EmpPaymentsSQL,true),
                    new SQLStatement(DBType.ServerDatabase, "EmpPayAdjustment", EmpPayAdjustmentSQL,true)
                };
            }
           
        }

        public string EmployeesSQL
        {
            get
            {
                // No join or filter is written here, so this text on its own selects every row of
                // Employees with the listed columns.
                return "SELECT EmployeeCode, Surname, Forename1, EmployeeNo, ActiveStatus, Forename2, NINO FROM Employees";
            }
        }


        public string EmpRatesSQL
        {
            get
            {     
                // Rows are summed per payroll date, rate number, rate paid, employee and period.
                // Two rows at the same rate with 8 and 4 hours and factor 1.5 give
                // SumOfHoursWorked 12 and FactorxHoursWorked 18. HAVING RatePaid > 0 also removes
                // payments whose outer join found no hours row. With MonthNo 3 and WeekNo 12 the
                // period test reads PayrunPeriodNo=3 Or PayrunPeriodNo=12.
                return " SELECT EmployeePayments.PayrollDate, EmployeeHoursPaid.RateNo, EmployeeHoursPaid.RatePaid,"
                    + " Sum(EmployeeHoursPaid.HoursWorked) AS SumOfHoursWorked, EmployeePayments.EmployeeNo, Sum(EmployeeHoursPaid.HoursWorked* EmployeeHoursPaid.FactorValue) AS FactorxHoursWorked, EmployeePayments.PayrunPeriodNo "
                    + " FROM ((EmployeePayments LEFT JOIN EmployeeHoursPaid ON (EmployeePayments.PayrunPeriodNo = EmployeeHoursPaid.PeriodNo) AND (EmployeePayments.EmployeeNo = EmployeeHoursPaid.EmployeeNo)) INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID "
                    + " GROUP BY EmployeePayments.PayrollDate, EmployeeHoursPaid.RateNo, EmployeeHoursPaid.RatePaid, EmployeePayments.EmployeeNo, EmployeePayments.PayrunPeriodNo "
                    + " HAVING (EmployeeHoursPaid.RatePaid>0) AND (EmployeePayments.PayrunPeriodNo=" + Options.MonthNo.ToString() + " Or EmployeePayments.PayrunPeriodNo=" + Options.WeekNo.ToString()+") ";
            }
        }

        public string EmpStdRatesSQL
        {
            get
            {
                // Both joins are inner, so a company rate with no narrative or no employee
                // standard rate row is left out. The rows are ordered by narrative text inside the
                // query itself.
                return "SELECT CompanyRateFactorNarratives.Narrative, CompanyRateFactorNarratives.ID, CompanyRates.RateNo, CompanyRates.NarrativeNo, EmployeeStandardRates.HoursToDate, EmployeeStandardRates.ValueToDate, EmployeeStandardRates.EmployeeNo FROM ((CompanyRates INNER JOIN CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID) INNER JOIN EmployeeStandardRates ON CompanyRates.RateNo = EmployeeStandardRates.RateNo) ORDER BY CompanyRateFactorNarratives.Narrative ";
            }
        }

        public string EmpPaymentsSQL
        {
            get
            {
               // BeforeTax and AfterTax are each computed as the sum of the additions and
               // deductions columns for that stage, and every other figure is passed through as
               // stored.
               return "SELECT EmployeePayments.PayrunPeriodNo, EmployeePayments.EmployeeNo, EmployeePayments.EmployerNITP, EmployeePayments.SSPPaidTP,"
                    + " EmployeePayments.TotalHoursTP, EmployeePayments.TotalHoursPayTP, EmployeePayments.SalaryPaidTP, EmployeePayments.SMPPaidTP, EmployeePayments.BeforeTaxAdditionsTP + EmployeePayments.BeforeTaxDeductionsTP AS BeforeTax,"
                    + " EmployeePayments.GrossTaxableTP, EmployeePayments.TaxPaidTP, EmployeePayments.EmployeeNITP, EmployeePayments.AfterTaxAdditionsTP + EmployeePayments.AfterTaxDeductionsTP AS AfterTax,"
                    + " EmployeePayments.NIAdjEmployee, EmployeePayments.NetPayTP, EmployeePayments.SAPPaidTP, EmployeePayments.SPPPaidTP, EmployeePayments.ASPPPaidTP, EmployeePayments.HolidayTakenTP, EmployeePayments.HolidayPeriod, EmployeePayments.HolidayRateTP,"
                    + " EmployeePayments.HolidayValueTP, EmployeePayments.StudentLoanTP, EmployeePayments.SPBPPaidTP, EmployeePayments.SNCPPaidTP"
                    + " FROM ((EmployeePayments INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) LEFT OUTER JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
        }

        public string EmpPayAdjustmentSQL
        {
            get
            {
                // The inner join on both employee and period ties each adjustment to the payment
                // of the same period; the company adjustment and department joins are outer, so
                // their columns may be null.
                return "SELECT CompanyAdjustments.Description, Employees.EmployeeCode, Employees.Surname, EmployeeAdjustments.CalculatedValue, Employees.Forename1, Employees.Forename2, CompanyAdjustments.AdjustmentNo,"
                   +" Employees.EmployeeNo, CompanyAdjustments.DisplayOrder "
                   + "FROM  ((((EmployeePayments INNER JOIN EmployeeAdjustments ON EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo AND "
                   + "EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo) LEFT OUTER JOIN  CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo) INNER JOIN  "
                   + "Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) LEFT OUTER JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID)";
            }
        }

        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                // The code-based and payroll-style options, including ProcessingCentre, sort by
                // employee code only.
                case SortOrder.EmployeeCode:
                case SortOrder.DepartmentPayroll:
                case SortOrder.ProcessingCentrePayroll:
                case SortOrder.ProcessingCentre:
                    return " Order By Employees.EmployeeCode";
                // The sortable-name options and NotCalculable sort by surname, then first
                // forename, then employee code as a tiebreak.
                case SortOrder.EmployeeNameSortable:
                case SortOrder.DepartmentSortable:
                case SortOrder.ProcessingCentreSortable:
                case SortOrder.NotCalculable:                    
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                default:
                    return " Order By Employees.EmployeeCode";
            }
        }

        /// <summary>
        /// The prefix is the tax year's text, one space, then OpenSpacePeriodString.
        /// </summary>
        public override string PublishFilePrefix {get { return Options.TaxYear + " " + OpenSpacePeriodString; }}

        

        private string EmpRatesGroupBy
        {
            get
            {
                return " GROUP BY EmployeePayments.PayrollDate, EmployeeHoursPaid.RateNo, EmployeeHoursPaid.RatePaid, EmployeePayments.EmployeeNo, EmployeePayments.PayrunPeriodNo ";
            }
        }

    }
}
