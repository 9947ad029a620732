namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Used to identify what type of AOE a payslipItem is
    /// </summary>
    public enum AdjustmentAOESubClassification
    {
        /// <summary>
        /// Type: Council Tax
        /// Deductions/AOE
        /// </summary>
        CouncilTax,
        /// <summary>
        /// Type: Earnings Arrestment
        /// Deductions/AOE
        /// </summary>
        EarningsArrestmentScotland,
        /// <summary>
        /// Type: Do not pay (leave as zero)
        /// Deductions/AOE
        /// </summary>
        DEO,
        /// <summary>
        /// Type: Fines
        /// Payments/Deductions/AOE
        /// </summary>
        Fine,
        /// <summary>
        /// Type: Magistrate Order
        /// Deductions/AOE
        /// </summary>
        PriorityOrder,
        /// <summary>
        /// Type: Non Magistrate Order
        /// Deductions/AOE
        /// </summary>
        NonPriorityOrder,
        /// <summary>
        /// Type: Admin fee
        /// Deductions/AOE
        /// </summary>
        AdminFee,
        /// <summary>
        /// Type: Do not pay (leave as zero) PEP
        /// Deductions/AOE
        /// </summary>
        DEOPEP,
        /// <summary>
        /// Type: Deductions in aid of an AOE
        /// Payment/Deduction
        /// Classification
        /// </summary>
        DEA,
        /// <summary>
        /// Type: Deductions in aid of an AOE (Fixed amount)
        /// Payment/Deduction
        /// Classification
        /// </summary>
        DEAFixed
    }
}
