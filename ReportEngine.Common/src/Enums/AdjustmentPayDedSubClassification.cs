namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Used to identify what type of payslipItem this is
    /// </summary>
    public enum AdjustmentPayDedSubClassification
    {
        /// <summary>
        /// Type: Payment
        /// Payments
        /// </summary>
        Payment = 0,
        /// <summary>
        /// Type: Deduction
        /// Deductions
        /// </summary>
        Deduction = 1,
        /// <summary>
        /// Type: SSP Contra
        /// Payments
        /// </summary>
        SSPContra = 2,
        /// <summary>
        /// Type: Net to Gross payment
        /// Payments
        /// </summary>
        NetToGross = 3,
        /// <summary>
        /// Type: Loan
        /// Deductions
        /// </summary>
        Loan = 4,
        /// <summary>
        /// Type: Display only item
        /// Payments and Deductions
        /// </summary>
        DisplayItem = 5
    }
}
