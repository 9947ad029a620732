namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Used to identify if a report is part of a Reporting group e.g. Pension Groups
    /// </summary>
    public enum ReportGroup
    {
        /// <summary>
        /// No group flagged. 
        /// Ensure this is set at zero.
        /// </summary>
        None = 0, 
        /// <summary>
        /// Flags a report as displaying pension EE values
        /// </summary>
        PenEmployee,
        /// <summary>
        /// Flags a report as displaying pension ER values
        /// </summary>
        PenEmployer,
        /// <summary>
        /// Report grouping value 
        /// </summary>
        Group1,
        /// <summary>
        /// Report grouping value 
        /// </summary>
        Group2,
        /// <summary>
        /// Report grouping value 
        /// </summary>
        Group3,
        /// <summary>
        /// Report grouping value 
        /// </summary>
        Group4,
        /// <summary>
        /// Report grouping value 
        /// </summary>
        Group5,
        /// <summary>
        /// Report grouping value 
        /// </summary>
        Group6,
        /// <summary>
        /// Report grouping value 
        /// </summary>
        Group7,
        /// <summary>
        /// Report grouping value 
        /// </summary>
        Group8,
        /// <summary>
        /// Report grouping value 
        /// </summary>
        Contra,
        /// <summary>
        /// From here the values follow on implicitly from Contra, so inserting a member earlier
        /// shifts every later value.
        /// </summary>
        EEStakeholder,
        /// <summary>
        /// Employer counterpart of EEStakeholder.
        /// </summary>
        ERStakeholder,
        /// <summary>
        /// Teachers pension, employee values.
        /// </summary>
        TeachersEE,
        /// <summary>
        /// Teachers pension, employer values.
        /// </summary>
        TeachersER,
        /// <summary>
        /// LGPS pension, employee values.
        /// </summary>
        LGPSEE,
        /// <summary>
        /// LGPS pension, employer values.
        /// </summary>
        LGPSER,
        /// <summary>
        /// Pension tax rights
        /// </summary>
        FlexPenRightsTax,
        /// <summary>
        /// Pension non tax rights
        /// </summary>
        FlexPenRightsNonTax,
        /// <summary>
        /// Pension tax rights
        /// </summary>
        PenDeathBenTax,
        /// <summary>
        /// Pension non tax rights
        /// </summary>
        enDeathBenNonTax,
    }
}
