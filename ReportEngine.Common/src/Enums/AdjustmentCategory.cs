namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// RecordType bit field for identifying the the category of an Adjustment
    /// </summary>
    public enum AdjustmentCategory
    {
        /// <summary>
        /// Single bit in usage only
        /// </summary>
        ApplyBeforeTaxAndNICalc = 0,

        /// <summary>
        /// Single bit in usage Always
        /// </summary>
        ApplyBeforeTaxCalcOnly = 1,

        /// <summary>
        /// Single bit in usage only
        /// </summary>
        ApplyBeforeNICalcOnly = 2,
       
        /// <summary>
        /// Single bit in usage Always
        /// </summary>
        ApplyAfterTaxAndNICalc = 3,
     
        /// <summary>
        /// Single bit in usage Always
        /// </summary>
        DisplayOnly = 4,

        /// <summary>
        /// Single bit in usage Only
        /// </summary>
        PayAdvance = 5,

        /// <summary>
        /// Single bit in usage Only
        /// </summary>
        NIablePaymentInKind = 6,
       
        /// <summary>
        /// Single bit in usage Only
        /// </summary>
        TaxablePaymentInKind = 7,

        /// <summary>
        /// Bit values 128, 512, 640, 768 in usage but only 2 bits required for validation.
        /// Set via AssignAdjustmentCategory() in the GetValuesFrom method.
        /// Maintained via AdjustmentsViewModel.
        /// </summary>
        CommunityChargeAOEEnglandWales = 8,

        /// <summary>
        /// Bit values 1024, 1536 in usage but only 2 bits required for validation.
        /// Set via AssignAdjustmentCategory() in the GetValuesFrom method.
        /// Maintained via AdjustmentsViewModel.
        /// </summary>
        CommunityChargeAOEEnglandWales1998 = 9,

        /// <summary>
        /// Bit values 4096, 15360 in usage but only 2 bits required for validation.
        /// Set via AssignAdjustmentCategory() in the GetValuesFrom method.
        /// Maintained via AdjustmentsViewModel.
        /// </summary>
        CommunityChargeAOEScotland = 10,

        /// <summary>
        /// Single bit in usage Only
        /// </summary>
        LinkedToPreviousItem = 11,

        /// <summary>
        /// Single bit in usage Only
        /// </summary>
        NetToGross = 12,
       
        /// <summary>
        /// Not used anywhere
        /// </summary>
        BothPaymentInKind = 13,

        /// <summary>
        /// Single bit in usage Only
        /// </summary>
        AoEFine = 14,

        /// <summary>
        /// Bit values 32768, 98304, 163840 in usage but only 2 bits required for validation.
        /// Set via AssignAdjustmentCategory() in the GetValuesFrom method.
        /// Maintained via AdjustmentsViewModel.
        /// </summary>
        CommunityChargeAOEEnglandWales2007 = 15,

        /// <summary>
        /// Bit values 65536, 262144, 393216 in usage but only 2 bits required for validation.
        /// Set via AssignAdjustmentCategory() in the GetValuesFrom method.
        /// Maintained via AdjustmentsViewModel.
        /// </summary>
        DeductionFromEarningsOrder = 16,

        /// <summary>
        /// Teachers Pension Employer element
        /// </summary>
        TeachersPensionER = 28,

        Pension = 17,
        AutoEnrolmentPension = 18,
        AttachmentOfEarnings = 19,
        SalarySacrifice = 20,
        SalarySacrificePension = 21,
        Loan = 22,
    }
}
