namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Used to identify what type of payslipItem this is
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1712:DoNotPrefixEnumValuesWithTypeName")]
    public enum AdjustmentClassification
    {
        /// <summary>
        /// Payment or Deduction
        /// </summary>
        PaymentDeduction,

        /// <summary>
        /// Attachment Of Earnings Order
        /// </summary>
        AttachmentOfEarningsOrder,
       
        /// <summary>
        /// Pension items
        /// </summary>
        Pension
    }
}
