/*
 * Names the kinds of period string, each fixed to an explicit integer from 0 to 51 with no gaps
 * among distinct values. Several names are aliases that share a number with another member, so the
 * stored number alone cannot tell them apart.
 */
namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Enumeration controls the production of period strings
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
    public enum PeriodStringType
    {
        /// <summary>
        /// Being 0, this is the value of an unset or default PeriodStringType field.
        /// </summary>
        EmployeePayments_PayrunPeriodNo = 0,
        PeriodNo = 1,
        PayrunPeriodNo = 2,
        PeriodNumber = 3,
        EmployeeAdjustments_PeriodNo = 4,
        PeriodNo2 = 5,
        All_Periods = 6,
        Both = 7,
        Company = 8,
        CostCentreAndContractorFiltered = 9,
        DateWherePayrollDate = 10,
        Earnings_Only = 11,
        EmpPayDeds = 12,
        Employee = 13,
        /// <summary>
        /// Alias of EmployeeAdjustments_PeriodNo, so both compare equal as 4.
        /// </summary>
        EmployeeAdjustments = EmployeeAdjustments_PeriodNo,
        EndOfYear = 14,
        GrossReportSummary = 15,
        HoursPaid = 16,
        InsertedProcessedDateTime = 17,
        LessThanRangeOnly = 18,
        MONTH_IF_BREAKDOWN_OR_PER_PERIOD = 19,
        NoLeaversCurrentMonth = 20,
        NoQualifer = 21,
        ONE_OTHERWISE_TREE = 22,
        OpenSpace = 23,
        P = 24,
        P2 = 25,
        /// <summary>
        /// PERIOD, Period and PeriodNo all hold 1, so a switch may list only one of them.
        /// </summary>
        PERIOD = PeriodNo,
        PayDates = 26,
        PayDeds = 27,
        PayDedsPeriodNo = 28,
        PayPeriods = 29,
        Paydays = 30,
        Payment = 31,
        PaymentPeriod = 32,
        Payments = 33,
        /// <summary>
        /// Alias of PayrunPeriodNo (2), not a separate value.
        /// </summary>
        Payrun = PayrunPeriodNo,
        Pension = 34,
        Period = PeriodNo,
        PeriodAndAdjust = 35,
        PeriodNoLessThanEqual = 36,
        PeriodStringTypemPayDedsCustom = 37,
        PeriodStringTypemPaymentsCustom = 38,
        PeriodTaxDateDesc = 39,
        RecordNumberPeriodNo = 40,
        ReportSummary = 41,
        SingleReportSummary = 42,
        Standard = 43,
        StartofTaxMonth = 44,
        StartofTaxYear = 45,
        Summary = 46,
        UpToEnd = 47,
        WSTAR = 48,
        Weekly = 49,
        WeeklyAsMonthly = 50,
        /// <summary>
        /// A new distinct member should take 52 so it does not alias an existing value.
        /// </summary>
        YEAR_START = 51,
    }
}
