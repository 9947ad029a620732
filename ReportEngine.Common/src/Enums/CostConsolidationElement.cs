namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Details the various elements that may compose the net cost/costs.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1712:DoNotPrefixEnumValuesWithTypeName")]
    public enum CostConsolidationElement
    {
        /// <summary>
        /// Total salary paid minus total tax and nationalinsurance paid.
        /// </summary>
        SalaryPaid = 0,
        /// <summary>
        /// Total statutory Sick Pay Paid.
        /// </summary>
        SSPPaid = 1,
        /// <summary>
        /// Total statutory pregnancy pay paid.
        /// </summary>
        SMPPaid = 2,
        /// <summary>
        /// Total tax paid.
        /// </summary>
        TaxPaid = 3,
        /// <summary>
        /// Total employees national insurance contributions paid.
        /// </summary>
        EmployeeNITP = 4,
        /// <summary>
        /// Total employers national insurance contributions paid.
        /// </summary>
        EmployerNITP = 5,
        /// <summary>
        /// Total gross amount of pay.                         
        /// </summary>
        ActualPay = 6,
        /// <summary>
        /// Holiday taken.
        /// </summary>
        HolidayTaken = 14,
        /// <summary>
        /// Tax Credit.
        /// </summary>
        TaxCredit = 16,
        /// <summary>
        /// StudentLoan.
        /// </summary>
        StudentLoan = 17,
        /// <summary>
        /// Total health insurance.
        /// </summary>
        H = 100,
        /// <summary>
        /// Total pensions.
        /// </summary>
        P = 101,
        /// <summary>
        /// Total deductions.      
        /// </summary>
        D = 102,
        /// <summary>
        /// Other.
        /// </summary>
        Other = 103
    }
}
