namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Used to identify what type of payslipItem this is
    /// </summary>
    public enum AdjustmentPensionSubClassification
    {
        /// <summary>
        /// Personal Pension
        /// Payment (+ve) or Deduction (-ve)
        /// </summary>
        Personal = 0,
        /// <summary>
        /// Tax Relief
        /// Deduction (-ve)
        /// </summary>
        Normal = 1,
        /// <summary>
        /// Compressed
        /// Payment (+ve) or Deduction (-ve)
        /// </summary>
        COMP = 2,
        /// <summary>
        /// Additional Voluntary Contribution
        /// Payment (+ve) or Deduction (-ve)
        /// </summary>
        AVC = 3,
        /// <summary>
        /// Funded Additional Voluntary Contribution
        /// Payment (+ve) or Deduction (-ve)
        /// </summary>
        FSAVC = 4,
        /// <summary>
        /// Salary Sacrifice 
        /// Payment (+ve) or Deduction (-ve)
        /// </summary>
        SalarySacrifice = 5,
        /// <summary>
        /// Auto Enroled
        /// </summary>
        AutoEnrolment = 6,
        /// <summary>
        /// Auto Enroled Salary Sacrifice
        /// </summary>
        AutoEnrolmentSS = 7,
        /// <summary>
        /// Personal part of auto enrolment
        /// </summary>
        AutoEnrolmentPer = 8,
        /// <summary>
        /// SSNI Saving Adjustment
        /// </summary>
        SSNISaving = 9,
    }
}
