namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// All adjustment category types used on employee payments form
    /// </summary>
    public enum AdjustmentCategoriesForEmployeePayments
    {
        /// <summary>
        /// Used by taxable payments and non-taxable deductions
        /// </summary>
        ApplyBeforeTaxAndNICalc = 0,

        /// <summary>
        /// Used by taxable deductions and non-taxable payments
        /// </summary>
        ApplyBeforeTaxCalcOnly = 1,

        /// <summary>
        /// Non-taxable payment or deduction that does not affect NI calculation.
        /// </summary>
        ApplyAfterTaxAndNICalc = 3,
       
        /// <summary>
        /// Community charge attachment of earnings (England and Wales)
        /// </summary>
        CommunityChargeAOEEnglandWales = 8,

        /// <summary>
        /// Teachers Pension (Employee Element) 
        /// </summary>
        TeachersPensionEE = 16,

        /// <summary>
        /// Teachers Pension (Employer Element)
        /// </summary>
        TeachersPensionER = 28
    }
}
