namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Series of types representing an adjustment for a payslip
    /// </summary>
    public enum AdjustmentType
    {
        /// <summary>
        /// Payment
        /// </summary>
        Payment,
        /// <summary>
        /// Deduction
        /// </summary>
        Deduction,
        /// <summary>
        /// Deduction Ignored (AOE Calc)
        /// </summary>
        DeductionIgnoredInAOECalc,
        /// <summary>
        /// Deduction Plus Interest
        /// </summary>
        DeductionPlusInterest,
    }
}
